/*
 * Holds the name of one price-formatting option, given at construction and changeable later; the
 * setter skips the assignment when the new name equals the current one.
 */
namespace Solletia.OBERON.Shared.Common.Document
{
    public class DocumentPriceOption
    {
        public DocumentPriceOption(string u_Name)
        {
            _Name = u_Name;
        }

        private string _Name;

        /// <summary>
        /// Numele optiunii de formatare a preturilor 
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name == value)
                    return;

                _Name = value;
            }
        }
    }
}
