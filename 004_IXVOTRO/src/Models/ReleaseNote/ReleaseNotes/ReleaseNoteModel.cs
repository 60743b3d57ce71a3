/*
 * Holds one release note as display-ready values for a list, mostly strings already formatted for
 * the view. From_ReleaseNote fills the properties from a source release note and formats the total
 * and VAT-base prices as Slovak-culture currency. Each setter raises PropertyChanged only when the
 * value actually changes. StockOutColorValue is derived from StockOut, and the StockOut setter
 * notifies it, so the colour follows the state.
 */
using Solletia.OBERON.Stock.ReleaseNotes;
using System;
using System.Diagnostics;
using System.Globalization;
using Xamarin.Forms;

namespace IXVOTRO.Models.ReleaseNote.ReleaseNotes
{
    using ReleaseNote = Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote;
    public class ReleaseNoteModel : BaseModel
    {
        private string kjc;
        public string RecordGUID
        {
            get
            {
                return kjc;
            }

            set
            {
                // Equal values return early so no redundant notification reaches bindings; all
                // setters here share this guard.
                if (kjc == value)
                    return;

                kjc = value;
                OnPropertyChanged();
            }
        }
        private string kjd;
        public string Document_Number
        {
            get
            {
                return kjd;
            }

            set
            {
                if (kjd == value)
                    return;

                kjd = value;
                OnPropertyChanged();
            }
        }
        private DateTime kje;
        public DateTime Document_Date
        {
            get
            {
                return kje;
            }

            set
            {
                if (kje == value)
                    return;

                kje = value;
                OnPropertyChanged();
            }
        }
        private ReleaseNote.enm_HasAmountStockOut kjf;
        public ReleaseNote.enm_HasAmountStockOut StockOut
        {
            get
            {
                return kjf;
            }

            set
            {
                if (kjf == value)
                    return;

                kjf = value;
                OnPropertyChanged("StockOutColorValue");
                OnPropertyChanged();
            }
        }
        private string kjg;
        /// <summary>
        /// Stores only the formatted text, so the numeric total cannot be read back from this
        /// model.
        /// </summary>
        public string TotalPrice
        {
            get
            {
                return kjg;
            }

            set
            {
                if (kjg == value)
                    return;

                kjg = value;
                OnPropertyChanged();
            }
        }
        private string kjh;
        public string BusinessPartner_Name
        {
            get
            {
                return kjh;
            }

            set
            {
                if (kjh == value)
                    return;

                kjh = value;
                OnPropertyChanged();
            }
        }
        private string kji;
        public string BusinessPartner_AddressStreetWithCity
        {
            get
            {
                return kji;
            }

            set
            {
                if (kji == value)
                    return;

                kji = value;
                OnPropertyChanged();
            }
        }
        private string kjj;
        public string MovementDocumentType
        {
            get
            {
                return kjj;
            }

            set
            {
                if (kjj == value)
                    return;

                kjj = value;
                OnPropertyChanged();
            }
        }
        private string kjk;
        public string PriceWithVAT
        {
            get
            {
                return kjk;
            }

            set
            {
                if (kjk == value)
                    return;

                kjk = value;
                OnPropertyChanged();
            }
        }
        private string kjl;
        public string PriceWithoutVAT
        {
            get
            {
                return kjl;
            }

            set
            {
                if (kjl == value)
                    return;

                kjl = value;
                OnPropertyChanged();
            }
        }
        private string kjm;
        public string PhoneContacts
        {
            get
            {
                return kjm;
            }

            set
            {
                if (kjm == value)
                    return;

                kjm = value;
                OnPropertyChanged();
            }
        }
        private string kjn;
        public string EmailContact
        {
            get
            {
                return kjn;
            }

            set
            {
                if (kjn == value)
                    return;

                kjn = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Order of assignment decides what survives a failure. For example, a null business
        /// partner throws at the first partner read; the exception is only logged. Properties set
        /// before that line keep their new values, and every later one keeps its old value,
        /// including MovementDocumentType and PriceWithoutVAT.
        /// </summary>
        internal void From_ReleaseNote(ReleaseNote u_ReleaseNote)
        {
            try
            {
                RecordGUID = u_ReleaseNote.RecordGUID;
                Document_Number = u_ReleaseNote.Document_Number;
                Document_Date = u_ReleaseNote.Document_Date;
                // Formatted once here with two decimals under the Slovak culture, so the stored
                // text does not follow any later change of culture.
                TotalPrice = u_ReleaseNote.PriceValues.PriceTotal.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));
                // Assigned through the setter so that StockOutColorValue is notified too.
                StockOut = u_ReleaseNote.StockOut;
                BusinessPartner_Name = u_ReleaseNote.Document_BusinessPartner.Name;
                BusinessPartner_AddressStreetWithCity = u_ReleaseNote.Document_BusinessPartner.Address_StreetWithCity;
                MovementDocumentType = u_ReleaseNote.MovementDocumentType;
                PriceWithoutVAT = u_ReleaseNote.PriceValues.PriceVATBaseAll.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));
                PhoneContacts = u_ReleaseNote.Document_BusinessPartner.Phone_Number;
                EmailContact = u_ReleaseNote.Document_BusinessPartner.Email;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e,  System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_ReleaseNote: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Colour by stock-out state: No gives red, Yes gives green, and Partial or any other value
        /// falls through to grey.
        /// </summary>
        public Color StockOutColorValue
        {
            get
            {
                switch (StockOut)
                {
                    case ReleaseNote.enm_HasAmountStockOut.No:
                        return Color.FromHex("#BE4646");
                    case ReleaseNote.enm_HasAmountStockOut.Yes:
                        return Color.FromHex("#519A25");
                    case ReleaseNote.enm_HasAmountStockOut.Partial:
                    default: return Color.FromHex("#A1A1A1");
                }
            }
        }
    }
}
