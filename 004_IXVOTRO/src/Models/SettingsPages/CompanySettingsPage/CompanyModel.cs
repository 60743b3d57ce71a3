/*
 * Holds company details for a settings page as bindable strings; each setter raises
 * PropertyChanged only when the value changes. From_Company copies them from a configuration
 * object and merges street and city into one Address line.
 */
using System;

namespace IXVOTRO.Models.SettingsPages.CompanySettingsPage
{
    public class CompanyModel : BaseModel
    {
        private string kiv;
        public string Name
        {
            get
            {
                return kiv;
            }

            set
            {
                // Equal values return early, so bindings get no notification for unchanged data;
                // every setter here works the same way.
                if (kiv == value)
                    return;

                kiv = value;
                OnPropertyChanged();
            }
        }
        private string kiw;
        public string BranchName
        {
            get
            {
                return kiw;
            }

            set
            {
                if (kiw == value)
                    return;

                kiw = value;
                OnPropertyChanged();
            }
        }
        private string kix;
        public string WebPage
        {
            get
            {
                return kix;
            }

            set
            {
                if (kix == value)
                    return;

                kix = value;
                OnPropertyChanged();
            }
        }
        private string kiy;
        public string IdentificationNumber
        {
            get
            {
                return kiy;
            }

            set
            {
                if (kiy == value)
                    return;

                kiy = value;
                OnPropertyChanged();
            }
        }
        private string kiz;
        public string IdentificationNumber_TAX
        {
            get
            {
                return kiz;
            }

            set
            {
                if (kiz == value)
                    return;

                kiz = value;
                OnPropertyChanged();
            }
        }
        private string kja;
        public string IdentificationNumber_VAT
        {
            get
            {
                return kja;
            }

            set
            {
                if (kja == value)
                    return;

                kja = value;
                OnPropertyChanged();
            }
        }
        private string kjb;
        public string Address
        {
            get
            {
                return kjb;
            }

            set
            {
                if (kjb == value)
                    return;

                kjb = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies the company values through the setters. Any exception is logged, and the fields
        /// assigned before it keep their new values.
        /// </summary>
        internal void From_Company(AppEngine.AppConfiguration.CompanyInfo u_CompanyInfo)
        {
            try
            {
                Name = u_CompanyInfo.Name;
                BranchName = u_CompanyInfo.Branch_Name;
                WebPage = u_CompanyInfo.WebPage;
                IdentificationNumber = u_CompanyInfo.IdentificationNumber;
                IdentificationNumber_TAX = u_CompanyInfo.IdentificationNumber_TAX;
                IdentificationNumber_VAT = u_CompanyInfo.IdentificationNumber_VAT;
                // Street and city are joined by one space, and a null part formats as empty, e.g.
                // street "Main 1" with a null city gives "Main 1 ".
                Address = string.Format("{0} {1}", u_CompanyInfo.Address_Street, u_CompanyInfo.Address_City);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e,  System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_Company - Constructor: {1}.", getClassName(), e.Message));
            }
        }
    }
}
