/*
 * Holds one receive note in a form ready for data binding, with prices already formatted as text.
 * From_ReceiveNote copies values from a library ReceiveNote through the public setters. Each
 * setter writes the field and raises a change notification only when the new value differs from
 * the stored one. Setting StockIn also notifies the computed StockInColorValue, which has no field
 * or setter of its own. Load failures are logged and swallowed, so a partly filled model can
 * remain.
 */
using System;

namespace IXVOTRO.Models.ReceiveNote.ReceiveNotes
{
    public class ReceiveNoteModel : BaseModel
    {
        #region Variables
        /// <summary>
        /// Backing fields. Each setter reads the field only to compare it with the new value, so
        /// writing a field directly skips change notification.
        /// </summary>
        private string prp_RecordGUID;
        private string prp_Document_Number;
        private System.DateTime prp_Document_Date;
        /// <summary>
        /// The only non-string state besides the date. StockInColorValue is computed from it on
        /// every read.
        /// </summary>
        private Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote.enm_HasAmountStockIn prp_StockIn;
        /// <summary>
        /// Prices are kept as preformatted currency text rather than numbers, so the display never
        /// reformats them. Code that needs arithmetic must use the source note's numeric values.
        /// </summary>
        private string prp_TotalPrice;
        private string prp_BusinessPartner_Name;
        private string prp_BusinessPartner_AddressStreetWithCity;
        private string prp_MovementDocumentType;
        private string prp_PriceWithVAT;
        private string prp_PriceWithoutVAT;
        private string prp_PhoneContacts;
        private string prp_EmailContact;

        #endregion

        #region Properties
        public string RecordGUID
        {
            get
            {
                return prp_RecordGUID;
            }
            set
            {
                // Static String.Equals accepts null on either side, so null to null is treated as
                // no change. It compares ordinally, so a change of letter case counts as a change.
                if (String.Equals(prp_RecordGUID, value))
                {
                    return;
                }

                prp_RecordGUID = value;

                OnPropertyChanged(nameof(RecordGUID));
            }
        }
        public string Document_Number
        {
            get
            {
                return prp_Document_Number;
            }
            set
            {
                if (String.Equals(prp_Document_Number, value))
                {
                    return;
                }

                prp_Document_Number = value;

                OnPropertyChanged(nameof(Document_Number));
            }
        }
        public DateTime Document_Date
        {
            get
            {
                return prp_Document_Date;
            }
            set
            {
                // DateTime.Equals compares only the tick count. A value that differs from the
                // stored one only in DateTimeKind is treated as unchanged and raises no
                // notification.
                if (DateTime.Equals(prp_Document_Date, value))
                {
                    return;
                }

                prp_Document_Date = value;

                OnPropertyChanged(nameof(Document_Date));
            }
        }
        public Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote.enm_HasAmountStockIn StockIn
        {
            get
            {
                return this.prp_StockIn;
            }
            set
            {
                if (prp_StockIn == value)
                {
                    return;
                }

                // The field is assigned before either notification, so a listener that reads
                // StockInColorValue already sees the colour for the new state.
                prp_StockIn = value;

                // StockInColorValue has no setter, so this notification is the only thing that
                // makes a bound colour refresh when StockIn changes.
                OnPropertyChanged(nameof(StockInColorValue));
                OnPropertyChanged(nameof(StockIn));
            }
        }
        public string TotalPrice
        {
            get
            {
                return prp_TotalPrice;
            }
            set
            {
                if (String.Equals(prp_TotalPrice, value))
                {
                    return;
                }

                prp_TotalPrice = value;

                OnPropertyChanged(nameof(TotalPrice));
            }
        }
        public string BusinessPartner_Name
        {
            get
            {
                return prp_BusinessPartner_Name;
            }
            set
            {
                if (String.Equals(prp_BusinessPartner_Name, value))
                {
                    return;
                }

                prp_BusinessPartner_Name = value;

                OnPropertyChanged(nameof(BusinessPartner_Name));
            }
        }
        public string BusinessPartner_AddressStreetWithCity
        {
            get
            {
                return prp_BusinessPartner_AddressStreetWithCity;
            }
            set
            {
                if (String.Equals(prp_BusinessPartner_AddressStreetWithCity, value))
                {
                    return;
                }

                prp_BusinessPartner_AddressStreetWithCity = value;

                OnPropertyChanged(nameof(BusinessPartner_AddressStreetWithCity));
            }
        }
        public string MovementDocumentType
        {
            get
            {
                return prp_MovementDocumentType;
            }
            set
            {
                if (String.Equals(prp_MovementDocumentType, value))
                {
                    return;
                }

                prp_MovementDocumentType = value;

                OnPropertyChanged(nameof(MovementDocumentType));
            }
        }
        public string PriceWithVAT
        {
            get
            {
                return prp_PriceWithVAT;
            }
            set
            {
                if (String.Equals(prp_PriceWithVAT, value))
                {
                    return;
                }

                prp_PriceWithVAT = value;

                OnPropertyChanged(nameof(PriceWithVAT));
            }
        }
        public string PriceWithoutVAT
        {
            get
            {
                return prp_PriceWithoutVAT;
            }
            set
            {
                if (String.Equals(prp_PriceWithoutVAT, value))
                {
                    return;
                }

                prp_PriceWithoutVAT = value;

                OnPropertyChanged(nameof(PriceWithoutVAT));
            }
        }
        public string PhoneContacts
        {
            get
            {
                return this.prp_PhoneContacts;
            }
            set
            {
                if (string.Equals(prp_PhoneContacts, value))
                {
                    return;
                }

                prp_PhoneContacts = value;

                OnPropertyChanged(nameof(PhoneContacts));
            }
        }
        public string EmailContact
        {
            get
            {
                return this.prp_EmailContact;
            }
            set
            {
                if (string.Equals(prp_EmailContact, value))
                {
                    return;
                }

                prp_EmailContact = value;

                OnPropertyChanged(nameof(EmailContact));
            }
        }

        /// <summary>
        /// Computed on each read from StockIn and never stored, so it is always consistent with the
        /// current enum value.
        /// </summary>
        public Xamarin.Forms.Color StockInColorValue
        {
            get
            {
                // No and Yes each have their own colour. Partial and any other value fall back to
                // grey, so a new enum member shows grey until it gets a case here.
                switch (StockIn)
                {
                    case Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote.enm_HasAmountStockIn.No:
                        return Xamarin.Forms.Color.FromHex("#BE4646");
                    case Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote.enm_HasAmountStockIn.Yes:
                        return Xamarin.Forms.Color.FromHex("#519A25");
                    case Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote.enm_HasAmountStockIn.Partial:
                    default:
                        return Xamarin.Forms.Color.FromHex("#A1A1A1"); 
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Copies the note field by field through the setters, so every value that changes raises
        /// its own notification. If any member access throws, the assignments made before it are
        /// kept, the later properties keep their earlier values, and the error is logged rather
        /// than passed to the caller.
        /// </summary>
        internal void From_ReceiveNote(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote u_ReceiveNote)
        {
            try
            {
                RecordGUID = u_ReceiveNote.RecordGUID;
                Document_Number = u_ReceiveNote.Document_Number;
                Document_Date = u_ReceiveNote.Document_Date;
                // "C2" with the sk-SK culture gives two decimals, a comma as decimal separator and
                // the culture's currency symbol. For example, 12.5 becomes "12,50 €". A new
                // culture object is created on each call.
                TotalPrice = u_ReceiveNote.PriceValues.PriceTotal.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
                // Assigned through the setter so that the status colour is notified together with
                // the value.
                StockIn = u_ReceiveNote.StockIn;
                // Document_BusinessPartner is dereferenced without a null check. A null partner
                // throws here, so the address, movement type, price without VAT, phone and email
                // keep their previous values.
                BusinessPartner_Name = u_ReceiveNote.Document_BusinessPartner.Name;
                BusinessPartner_AddressStreetWithCity = u_ReceiveNote.Document_BusinessPartner.Address_StreetWithCity;
                MovementDocumentType = u_ReceiveNote.MovementDocumentType;
                // PriceVATBaseAll, the VAT base, is what fills the "without VAT" text, formatted
                // the same way as the total.
                PriceWithoutVAT = u_ReceiveNote.PriceValues.PriceVATBaseAll.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
                PhoneContacts = u_ReceiveNote.Document_BusinessPartner.Phone_Number;
                EmailContact = u_ReceiveNote.Document_BusinessPartner.Email;
            }
            catch (Exception ex)
            {
                // The exception is only reported through TrackError with a message such as
                // "ReceiveNoteModel - From_ReceiveNote: <message>." getClassName supplies the
                // first part. The caller is not told that loading stopped.
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), "From_ReceiveNote", ex.Message));
            }
        }
        #endregion
    }
}
