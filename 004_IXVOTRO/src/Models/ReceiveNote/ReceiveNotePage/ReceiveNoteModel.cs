/*
 * Holds the header of one receive note for display. From_ReceiveNote copies identity and date,
 * formats the two totals once as Slovak-culture currency text, builds a business-partner model
 * from the document partner, and loads the stock-in mode from user settings. Setters store and
 * notify only on change, and the Document_Number setter also re-announces Caption, which is built
 * from it.
 */
using System;
using System.Globalization;

namespace IXVOTRO.Models.ReceiveNote.ReceiveNotePage
{
	public class ReceiveNoteModel : BaseModel
	{
        #region Properties
        string prp_RecordGUID;
		public string RecordGUID { get => prp_RecordGUID;
			set
            {
                if (string.Equals(prp_RecordGUID, value))
                    return;

                prp_RecordGUID = value;
                OnPropertyChanged(nameof(RecordGUID));
            }
        }

		string prp_Document_Number;
		public string Document_Number { get => prp_Document_Number;
			set
            {
                if (string.Equals(prp_Document_Number, value))
                    return;

                prp_Document_Number = value;
                OnPropertyChanged(nameof(Caption));
                OnPropertyChanged(nameof(Document_Number));
            }
        }

		DateTime prp_Document_Date;
		public DateTime Document_Date { get => prp_Document_Date;
			set
            {
                if (DateTime.Equals(prp_Document_Date, value))
                    return;

                prp_Document_Date = value;
                OnPropertyChanged(nameof(Document_Date));
            }
        }

		string prp_PriceWithVAT;
		public string PriceWithVAT { get => prp_PriceWithVAT;
			set
            {
                if (string.Equals(prp_PriceWithVAT, value))
                    return;

                prp_PriceWithVAT = value;
                OnPropertyChanged(nameof(PriceWithVAT));
            }
        }

		string prp_PriceWithoutVAT;
		public string PriceWithoutVAT { get => prp_PriceWithoutVAT;
			set
            {
                if (string.Equals(prp_PriceWithoutVAT, value))
                    return;

                prp_PriceWithoutVAT = value;
                OnPropertyChanged(nameof(PriceWithoutVAT));
            }
        }

		Models.Common.BusinessPartner.BusinessPartnerBillModel prp_BusinessPartnerModel;
		public Models.Common.BusinessPartner.BusinessPartnerBillModel BusinessPartnerModel { get => prp_BusinessPartnerModel;
			set
            {
                if (object.Equals(prp_BusinessPartnerModel, value))
                    return;

                prp_BusinessPartnerModel = value;
                OnPropertyChanged(nameof(BusinessPartnerModel));
            }
        }

		/// <summary>
		/// With a null number the caption is the label followed by a trailing space.
		/// </summary>
		public string Caption => Resources.Language.AppResources.lbl_ReceiveNote + " " + Document_Number;
        #endregion

        #region StockIn mode
        bool prp_StockInMode;
        public bool StockInMode { get => prp_StockInMode;
            set
            {
                if (prp_StockInMode == value)
                    return;

                prp_StockInMode = value;
                OnPropertyChanged(nameof(StockInMode));

                // The save follows the notification and runs only for an actual change; setting
                // the same value returns early and writes nothing.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save_ReceiveNoteStockInMode(value);
            }
        }
        #endregion
        #region Functions
		internal void From_ReceiveNote(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote u_ReceiveNote)
		{
			try
			{
                RecordGUID = u_ReceiveNote.RecordGUID;
                Document_Number = u_ReceiveNote.Document_Number;
                Document_Date = u_ReceiveNote.Document_Date;
                // Totals are kept as formatted text rather than numbers, e.g. 12.5 becomes "12,50
                // €".
                PriceWithVAT = u_ReceiveNote.PriceValues.PriceTotal.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));
                PriceWithoutVAT = u_ReceiveNote.PriceValues.PriceVATBaseAll.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));
                // The new partner model is assigned before From_DocumentBusinessPartner runs on
                // it, so the BusinessPartnerModel notification fires while the model is still
                // unfilled.
                BusinessPartnerModel = new Models.Common.BusinessPartner.BusinessPartnerBillModel();
                BusinessPartnerModel.From_DocumentBusinessPartner(u_ReceiveNote.Document_BusinessPartner);

                #region StockIn mode
                // Writing the backing field directly skips the setter, so loading neither raises a
                // StockInMode notification nor saves the value straight back to the settings it
                // came from.
                prp_StockInMode = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_StockInMode;
                #endregion

            }
            catch (Exception e)
			{
                // A failure ends the copy and leaves the values set before it in place.
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_ReceiveNote: {1}.", getClassName(), e.Message));
            }
		}
        #endregion
    }
}
