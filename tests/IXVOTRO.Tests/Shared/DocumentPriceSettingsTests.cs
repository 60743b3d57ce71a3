/*
 * Checks how SetPriceSettings picks a document's price level, discount, markup and VAT handling.
 * It reads them from the VAT type in the app configuration, the business partner and the movement
 * document type. Config builds a configuration that differs from the default only in its VAT type.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Stock;
using Xunit;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;

namespace IXVOTRO.Tests.Shared
{
    public class DocumentPriceSettingsTests
    {
        static AppConfiguration Config(VATRatesInfo.enm_VAT_Type u_Type)
        {
            AppConfiguration lc_Config = new AppConfiguration();
            lc_Config.Common.VATRatesInfo.VatType = u_Type;
            return lc_Config;
        }

        [Fact]
        public void PartnerLevelAndDiscount_SetTheDocumentPricing()
        {
            DocumentPriceSettings lc_Settings = new DocumentPriceSettings();
            DocumentBusinessPartner lc_Partner = new DocumentBusinessPartner { LS_Pricing_PriceLevel = 3, LS_Pricing_Discount_Percent = 7m };
            // Partner level 3 maps to SellPrice_3. The discount comes from the partner and the
            // markup from the document type. Under a Monthly VAT type the items are priced with
            // VAT.
            lc_Settings.SetPriceSettings(Config(VATRatesInfo.enm_VAT_Type.Monthly), lc_Partner, new MovementDocument_Type { Markup_Percentage = 15m });

            Assert.Equal(enm_PriceLevelType.SellPrice_3, lc_Settings.PriceLevel_Type);
            Assert.Equal(3, lc_Settings.PriceLevel);
            Assert.Equal(7m, lc_Settings.Discount);
            Assert.Equal(15m, lc_Settings.Markup);
            Assert.False(lc_Settings.ItemWithoutVAT);
        }

        [Fact]
        public void StockTransfers_UseTheMarkup_AndNonPayersPriceWithoutVAT()
        {
            DocumentPriceSettings lc_Settings = new DocumentPriceSettings();
            MovementDocument_Type lc_Transfer = new MovementDocument_Type { Circulation = MovementDocument_Type.enm_CirculationTypes.Stocks };
            // For a document type with Stocks circulation, the partner's price level 2 gives way
            // to Markup_Percentage. The VAT_None type makes the items priced without VAT.
            lc_Settings.SetPriceSettings(Config(VATRatesInfo.enm_VAT_Type.VAT_None), new DocumentBusinessPartner { LS_Pricing_PriceLevel = 2 }, lc_Transfer);
            Assert.Equal(enm_PriceLevelType.Markup_Percentage, lc_Settings.PriceLevel_Type);
            Assert.True(lc_Settings.ItemWithoutVAT);

            // a payer prices without VAT only where the document type says so
            lc_Settings.SetPriceSettings(Config(VATRatesInfo.enm_VAT_Type.Quarterly), new DocumentBusinessPartner(), new MovementDocument_Type { DocumentItemsWithoutVAT = true });
            // The same settings object is filled again, this time under a Quarterly VAT type with
            // DocumentItemsWithoutVAT set on the document type.
            Assert.True(lc_Settings.ItemWithoutVAT);
        }
    }
}
