/*
 * Holds the header of a received order as a bindable view model. From_OrderReceived fills it from
 * the stock document: identifiers and date are copied, totals become Slovak currency strings, and
 * the business partner is converted into a new BusinessPartnerBillModel. The same method reads the
 * verify mode from user settings and gives the transport field a fixed text when the document has
 * none. Setters skip equal values and notify bound views, and VerifyMode also writes each change
 * back to the user settings.
 */
using IXVOTRO.Models.Common.BusinessPartner;
using Solletia.OBERON.Stock.OrderReceived;
using System;
using System.Diagnostics;
using System.Globalization;

#nullable enable

namespace IXVOTRO.Models.OrderReceived.OrderReceivedPage
{
    using OrderReceived = Solletia.OBERON.Stock.OrderReceived.OrderReceived;
    public class OrderReceivedModel : BaseModel
    {
        private string RecordGUID_private;
        private string Number_private;
        private string NumberExternal_private;
        private DateTime DateTimeEvidence_private;
        /// <summary>
        /// Totals are kept as already formatted text, not as numbers.
        /// </summary>
        private string PriceWithVAT_private;
        private string PriceWithoutVAT_private;
        private BusinessPartnerBillModel BusinessPartnerModel_private;
        /// <summary>
        /// Read from settings by From_OrderReceived and written back by the VerifyMode setter.
        /// </summary>
        private bool prp_VerifyMode;
        private string TransportationTechnique_private;



        public string RecordGUID
        {
            get { return this.RecordGUID_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.RecordGUID_private, value, StringComparison.Ordinal)) { return; }

                this.RecordGUID_private = value;
                this_object.OnPropertyChanged(nameof(RecordGUID));
            }
        }

        public string Number
        {
            get { return this.Number_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.Number_private, value, StringComparison.Ordinal)) { return; }

                this.Number_private = value;
                // Caption is built from Number, so it is notified too.
                this_object.OnPropertyChanged(nameof(Caption));
                this_object.OnPropertyChanged(nameof(Number));
            }
        }

        public string NumberExternal
        {
            get { return this.NumberExternal_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.NumberExternal_private, value, StringComparison.Ordinal)) { return; }

                this.NumberExternal_private = value;
                this_object.OnPropertyChanged(nameof(NumberExternal));
            }
        }

        public DateTime DateTimeEvidence
        {
            get { return this.DateTimeEvidence_private; }
            set
            {
                BaseModel this_object = this;

                if (DateTime.Equals(this.DateTimeEvidence_private, value)) { return; }

                this.DateTimeEvidence_private = value;
                this_object.OnPropertyChanged(nameof(DateTimeEvidence));
            }
        }

        public string PriceWithVAT
        {
            get { return this.PriceWithVAT_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.PriceWithVAT_private, value, StringComparison.Ordinal)) { return; }

                this.PriceWithVAT_private = value;
                this_object.OnPropertyChanged(nameof(PriceWithVAT));
            }
        }

        public string PriceWithoutVAT
        {
            get { return this.PriceWithoutVAT_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.PriceWithoutVAT_private, value, StringComparison.Ordinal)) { return; }

                this.PriceWithoutVAT_private = value;
                this_object.OnPropertyChanged(nameof(PriceWithoutVAT));
            }
        }

        public BusinessPartnerBillModel BusinessPartnerModel
        {
            get { return this.BusinessPartnerModel_private; }
            set
            {
                BaseModel this_object = this;

                // This uses object.Equals, so a different instance with equal data still counts as
                // a change unless the model overrides Equals.
                if (object.Equals(this.BusinessPartnerModel_private, value)) { return; }

                this.BusinessPartnerModel_private = value;
                this_object.OnPropertyChanged(nameof(BusinessPartnerModel));
            }
        }

        /// <summary>
        /// The localized order label followed by a space and Number.
        /// </summary>
        public string Caption => Resources.Language.AppResources.lbl_Order + " " + Number;

        public bool VerifyMode {
            get { return this.prp_VerifyMode; }
            set {
                BaseModel this_object = this;
                if (this.prp_VerifyMode == value) { return; }

                this.prp_VerifyMode = value;
                this_object.OnPropertyChanged(nameof(VerifyMode));
                // Each real change is persisted after the notification; an equal value returns
                // above and saves nothing.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save_OrderReceivedVerifyMode(value);
            }
        }

        public string TransportationTechnique
        {
            get { return this.TransportationTechnique_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.TransportationTechnique_private, value, StringComparison.Ordinal)) { return; }

                this.TransportationTechnique_private = value;
                this_object.OnPropertyChanged(nameof(TransportationTechnique));
            }
        }

        internal void From_OrderReceived(OrderReceived u_OrderReceived)
        {
            try
            {
                RecordGUID = u_OrderReceived.RecordGUID;
                Number = u_OrderReceived.Number;
                NumberExternal = u_OrderReceived.NumberExternal;
                DateTimeEvidence = u_OrderReceived.DateTimeEvidence;

                // PriceTotal is shown as the price with VAT, and PriceVATBaseAll below as the
                // price without VAT, both with two decimals.
                PriceWithVAT = u_OrderReceived.PriceValues.PriceTotal.ToString(
                    "C2", CultureInfo.CreateSpecificCulture("sk-SK"));

                PriceWithoutVAT = u_OrderReceived.PriceValues.PriceVATBaseAll.ToString(
                    "C2", CultureInfo.CreateSpecificCulture("sk-SK"));

                // A new partner model is created on every call, so the setter's equality check
                // always sees a change.
                BusinessPartnerModel = new BusinessPartnerBillModel();
                BusinessPartnerModel.From_DocumentBusinessPartner(u_OrderReceived.Document_BusinessPartner);

                // The backing field is written directly, so loading raises no VerifyMode
                // notification and does not save the value back to settings.
                prp_VerifyMode = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_VerifyMode;

                // The placeholder stays when the document's transport text is null or empty; a
                // null DocumentShipping throws into the catch.
                TransportationTechnique = "Nezadané";

                if (!string.IsNullOrEmpty(u_OrderReceived.DocumentShipping.TransportationTechnique))
                {
                    TransportationTechnique = u_OrderReceived.DocumentShipping.TransportationTechnique;
                }
            }
            catch(Exception ex)
            {
                // Assignments made before a failure keep their values; the exception is logged and
                // not rethrown.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - From_OrderReceived: {ex.Message}.");
            }
        }
    }
}
