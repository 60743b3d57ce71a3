/*
 * Holds the company's name, address, identification numbers, contact data, branch name and minimum
 * markup percentage as a plain set of properties with no validation. Name and BranchName start as
 * empty strings. The other strings start null, and Address starts as a new, empty Address object.
 * AppConfiguration creates one instance and lets callers replace it as a whole.
 */
namespace Solletia.OBERON.ApplicationEnvironment
{
    public class Company
    {

        private const string SECTION_NAME = "Company";
        private string prp_Name = string.Empty;
        private Basic.Common.Info.Address prp_Address = new Solletia.OBERON.Basic.Common.Info.Address();
        /// <summary>
        /// The general, tax and VAT identification numbers are kept as free strings and stay null
        /// until set.
        /// </summary>
        private string prp_IdentificationNumber;
        private string prp_IdentificationNumber_TAX;
        private string prp_IdentificationNumber_VAT;
        private string prp_WebPage;
        private string prp_Email;
        private string prp_Phone;
        /// <summary>
        /// Defaults to 0; any value, including a negative one, is accepted.
        /// </summary>
        private decimal prp_MarkupPercentMin;
        private string prp_BranchName = string.Empty;

        public Company()
        {
            // Address is therefore non-null after construction; it becomes null only if a caller
            // sets it so.
            prp_Address = new OBERON.Basic.Common.Info.Address();
        }

        public string Name
        {
            get
            {
                return prp_Name;
            }
            set
            {
                prp_Name = value;
            }
        }

        public Basic.Common.Info.Address Address
        {
            get
            {
                return prp_Address;
            }
            // Accepts null, so readers of Address cannot rely on it staying non-null.
            set
            {
                prp_Address = value;
            }
        }

        public string IdentificationNumber
        {
            get
            {
                return prp_IdentificationNumber;
            }
            set
            {
                prp_IdentificationNumber = value;
            }
        }

        public string IdentificationNumber_TAX
        {
            get
            {
                return prp_IdentificationNumber_TAX;
            }
            set
            {
                prp_IdentificationNumber_TAX = value;
            }
        }

        public string IdentificationNumber_VAT
        {
            get
            {
                return prp_IdentificationNumber_VAT;
            }
            set
            {
                prp_IdentificationNumber_VAT = value;
            }
        }

        public string WebPage
        {
            get
            {
                return prp_WebPage;
            }
            set
            {
                prp_WebPage = value;
            }
        }

        public string Email
        {
            get
            {
                return prp_Email;
            }
            set
            {
                prp_Email = value;
            }
        }

        public string Phone
        {
            get
            {
                return prp_Phone;
            }
            set
            {
                prp_Phone = value;
            }
        }

        public decimal MarkupPercentMin
        {
            get
            {
                return prp_MarkupPercentMin;
            }
            set
            {
                prp_MarkupPercentMin = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, like Name.
        /// </summary>
        public string BranchName
        {
            get
            {
                return prp_BranchName;
            }
            set
            {
                prp_BranchName = value;
            }
        }



    }
}
