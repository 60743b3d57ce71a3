/*
 * Holds the display values of one received order and copies them from a stock order object in
 * From_OrderReceived, turning prices into culture-formatted currency strings and the order state
 * into an image. Each property setter stores its value and calls OnPropertyChanged with the
 * property name only when the new value differs, so mapping an unchanged order again raises no
 * notifications. Mapping errors are reported through _AppEngine.TrackError rather than thrown, so
 * callers get a partly filled model instead of an exception.
 */
using Solletia.OBERON.Stock.OrderReceived;
using Xamarin.Forms;

namespace IXVOTRO.Models.OrderReceived.OrdersReceived
{
    using OrderReceived = Solletia.OBERON.Stock.OrderReceived.OrderReceived;
    public class OrderReceivedModel : BaseModel
    {
        #region Properties

        // Fields properies 
        private string koc;
        private string kod;
        private System.DateTime koe;
        private string kof;
        private string kog;
        private string koh;
        private string koi;
        private string koj;
        private string kok;
        private string kol;
        private ImageSource kom;

        public string RecordGUID
        {
            get
            {
                return this.koc;
            }
            set
            {
                // Ordinal comparison skips the update only for an identical character sequence or
                // when both values are null; every string property in this class uses the same
                // rule.
                if (string.Equals(this.koc, value, System.StringComparison.Ordinal)) return;

                this.koc = value;
                this.OnPropertyChanged("RecordGUID");
            }
        }
        public string Number
        {
            get
            {
                return this.kod;
            }
            set
            {
                if (string.Equals(this.kod, value, System.StringComparison.Ordinal)) return;

                this.kod = value;
                this.OnPropertyChanged("Number");
            }
        }

        public System.DateTime DateTimeEvidence
        {
            get
            {
                return this.koe;
            }
            set
            {
                // DateTime.Equals compares ticks only, so values that differ only in DateTimeKind
                // count as equal and raise no notification.
                if (System.DateTime.Equals(this.koe, value)) return;

                this.koe = value;
                this.OnPropertyChanged("DateTimeEvidence");
            }
        }

        /// <summary>
        /// TotalPrice holds text, not a number; From_OrderReceived fills it already formatted as
        /// currency.
        /// </summary>
        public string TotalPrice
        {
            get
            {
                return this.kof;
            }
            set
            {
                if (string.Equals(this.kof, value, System.StringComparison.Ordinal)) return;

                this.kof = value;
                this.OnPropertyChanged("TotalPrice");
            }
        }

        public string BusinessPartner_Name
        {
            get
            {
                return this.kog;
            }
            set
            {
                if (string.Equals(this.kog, value, System.StringComparison.Ordinal)) return;

                this.kog = value;
                this.OnPropertyChanged("BusinessPartner_Name");
            }
        }

        public string BusinessPartner_AddressStreetWithCity
        {
            get
            {
                return this.koh;
            }
            set
            {
                if (string.Equals(this.koh, value, System.StringComparison.Ordinal)) return;

                this.koh = value;
                this.OnPropertyChanged("BusinessPartner_AddressStreetWithCity");
            }
        }

        public string PriceWithVAT
        {
            get
            {
                return this.koi;
            }
            set
            {
                if (string.Equals(this.koi, value, System.StringComparison.Ordinal)) return;

                this.koi = value;
                this.OnPropertyChanged("PriceWithVAT");
            }
        }

        public string PriceWithoutVAT
        {
            get
            {
                return this.koj;
            }
            set
            {
                if (string.Equals(this.koj, value, System.StringComparison.Ordinal)) return;

                this.koj = value;
                this.OnPropertyChanged("PriceWithoutVAT");
            }
        }

        public string PhoneContacts
        {
            get
            {
                return this.kok;
            }
            set
            {
                if (string.Equals(this.kok, value, System.StringComparison.Ordinal)) return;

                this.kok = value;
                this.OnPropertyChanged("PhoneContacts");
            }
        }

        public string EmailContact
        {
            get
            {
                return this.kol;
            }
            set
            {
                if (string.Equals(this.kol, value, System.StringComparison.Ordinal)) return;

                this.kol = value;
                this.OnPropertyChanged("EmailContact");
            }
        }

        public ImageSource StateImage
        {
            get
            {
                return this.kom;
            }
            set
            {
                // object.Equals is true for the same instance or when both are null, and otherwise
                // defers to the ImageSource's own Equals.
                if (object.Equals(this.kom, value)) return;

                this.kom = value;
                this.OnPropertyChanged("StateImage");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each property is assigned through its setter, so only changed values raise
        /// notifications. The steps run in order and stop at the first exception, leaving earlier
        /// properties updated and later ones as they were.
        /// </summary>
        internal void From_OrderReceived(OrderReceived u_OrderReceived)
        {
            try
            {
                this.RecordGUID = u_OrderReceived.RecordGUID;
                this.Number = u_OrderReceived.Number;
                this.DateTimeEvidence = u_OrderReceived.DateTimeEvidence;
                // C2 with the sk-SK culture gives two decimals plus that culture's currency symbol
                // and separators, whatever the device culture is; a null PriceValues ends the
                // mapping here.
                this.TotalPrice = u_OrderReceived.PriceValues.PriceTotal.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
                // A null Document_BusinessPartner throws here, so everything assigned from this
                // line down keeps its previous value.
                this.BusinessPartner_Name = u_OrderReceived.Document_BusinessPartner.Name;
                this.BusinessPartner_AddressStreetWithCity = u_OrderReceived.Document_BusinessPartner.Address_StreetWithCity;
                // PriceWithoutVAT takes the VAT base, PriceWithVAT the total with VAT.
                this.PriceWithoutVAT = u_OrderReceived.PriceValues.PriceVATBaseAll.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
                // Copies the string already formatted for TotalPrice instead of formatting again,
                // so the two match after a successful mapping.
                this.PriceWithVAT = this.TotalPrice;
                this.PhoneContacts = u_OrderReceived.Document_BusinessPartner.Phone_Number;
                this.EmailContact = u_OrderReceived.Document_BusinessPartner.Email;
                // The image comes from a lookup on shared application runtime data, keyed by the
                // order's OrderState.
                this.StateImage = _AppEngine.RunTimeData.OrderReceivedFeatures.GetOrderStateImage(u_OrderReceived.OrderState);
            }
            catch(System.Exception error)
            {
                // The exception is logged with Error severity, the class name and the method name,
                // then swallowed; the model keeps whatever was assigned before the failure.
                _AppEngine.TrackError(error, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_OrderReceived: {1}.", this.getClassName(), error.Message));
            }
        }
        #endregion
    }
}
