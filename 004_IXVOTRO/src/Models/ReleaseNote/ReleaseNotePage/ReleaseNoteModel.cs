/*
 * Holds a release note header for binding. From_ReleaseNote copies the number, order number, date
 * and two totals formatted as currency text, and builds a nested BusinessPartnerBillModel for the
 * partner. StockOutMode is a per-user setting: the loader reads it into the field without
 * notification, and each later change through the setter saves it back to the user settings.
 * Caption is computed from Document_Number, which is why that setter notifies it too.
 */
using System;

namespace IXVOTRO.Models.ReleaseNote.ReleaseNotePage
{
    public class ReleaseNoteModel : BaseModel
    {
        #region Variables
        private string prp_RecordGUID;
        private string prp_Document_Number;
        private string prp_NumberOrder;
        private DateTime prp_Document_Date;
        private string prp_PriceWithVAT;
        private string prp_PriceWithoutVAT;
        /// <summary>
        /// A new partner model is created on each load rather than updating the existing one.
        /// </summary>
        private Common.BusinessPartner.BusinessPartnerBillModel prp_BusinessPartnerModel;
        /// <summary>
        /// Mirrors ReleaseNoteSettings.ReleaseNote_StockOutMode. It is filled at load and saved by
        /// the setter.
        /// </summary>
        private bool prp_StockOutMode;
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

                // Caption has no field, so this notification is what refreshes a bound title when
                // the number changes.
                OnPropertyChanged(nameof(Caption));
                OnPropertyChanged(nameof(Document_Number));
            }
        }
        public string NumberOrder
        {
            get
            {
                return prp_NumberOrder;
            }
            set
            {
                if (String.Equals(prp_NumberOrder, value))
                {
                    return;
                }

                prp_NumberOrder = value;

                OnPropertyChanged(nameof(NumberOrder));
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
                if (DateTime.Equals(prp_Document_Date, value))
                {
                    return;
                }

                prp_Document_Date = value;

                OnPropertyChanged(nameof(Document_Date));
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
        public Common.BusinessPartner.BusinessPartnerBillModel BusinessPartnerModel
        {
            get
            {
                return prp_BusinessPartnerModel;
            }
            set
            {
                // Uses the partner model's Equals, which is reference equality unless that type
                // overrides it.
                if (Object.Equals(prp_BusinessPartnerModel, value))
                {
                    return;
                }

                prp_BusinessPartnerModel = value;

                OnPropertyChanged(nameof(BusinessPartnerModel));
            }
        }
        public string Caption
        {
            get
            {
                // A null Document_Number leaves the label followed by a trailing space.
                return Resources.Language.AppResources.lbl_ReleaseNote + " " + Document_Number;
            }
        }
        public bool StockOutMode
        {
            get
            {
                return prp_StockOutMode;
            }
            set
            {
                if (prp_StockOutMode == value)
                {
                    return;
                }

                prp_StockOutMode = value;

                // The notification is raised before saving, so if the save throws, the UI already
                // shows the new value.
                OnPropertyChanged(nameof(StockOutMode));

                // Saved only when the value actually changes, because the equality check above
                // returns early.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save_ReleaseNoteStockOutMode(value);
            }
        }
        #endregion

        #region Methods
        internal void From_ReleaseNote(Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote u_ReleaseNote)
        {
            try
            {
                RecordGUID = u_ReleaseNote.RecordGUID;
                Document_Number = u_ReleaseNote.Document_Number;
                NumberOrder = u_ReleaseNote.NumberOrder;
                Document_Date = u_ReleaseNote.Document_Date;
                PriceWithVAT = u_ReleaseNote.PriceValues.PriceTotal.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
                PriceWithoutVAT = u_ReleaseNote.PriceValues.PriceVATBaseAll.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
                // The empty partner model is assigned and notified before it is filled, so its own
                // properties have to notify bindings as From_DocumentBusinessPartner sets them.
                BusinessPartnerModel = new Common.BusinessPartner.BusinessPartnerBillModel();
                BusinessPartnerModel.From_DocumentBusinessPartner (u_ReleaseNote.Document_BusinessPartner);
                // Writes the field directly. Loading therefore raises no StockOutMode notification
                // and does not save the value it has just read back to the settings.
                prp_StockOutMode = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_StockOutMode;
            }
            catch (Exception ex)
            {
                // As in the receive note model, the error is logged and swallowed, and a partly
                // filled model is left in place.
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), "From_ReleaseNote", ex.Message));
            }
        }
        #endregion
    }
}
