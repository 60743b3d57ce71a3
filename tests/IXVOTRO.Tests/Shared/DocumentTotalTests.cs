/*
 * Checks DocumentTotal against one configuration with three VAT rates. Set_Items splits the items
 * into a base and a tax per rate, and sums the discounts as a value and a percent. A rate outside
 * the settings makes Set_Items fail. A total typed in payment mode moves the zero-rate base so
 * that the parts still add up to it.
 */
using System.Collections.Generic;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Xunit;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;

namespace IXVOTRO.Tests.Shared
{
    public class DocumentTotalTests
    {
        /// <summary>
        /// Every test builds a fresh configuration with rates of 23, 19 and 5 %. These and 0 are
        /// the rates the items may use; any other rate makes Set_Items fail.
        /// </summary>
        static AppConfiguration Config()
        {
            AppConfiguration lc_Config = new AppConfiguration();
            VATRatesInfo lc_Rates = lc_Config.Common.VATRatesInfo;
            lc_Rates.VatType = VATRatesInfo.enm_VAT_Type.Monthly;
            lc_Rates.RateStandard = 23m;
            lc_Rates.RateReduced1 = 19m;
            lc_Rates.RateReduced2 = 5m;
            return lc_Config;
        }

        [Fact]
        public void Totals_AreSplitByVATRate()
        {
            AppConfiguration lc_Config = Config();
            DocumentTotal lc_Total = new DocumentTotal(lc_Config);
            var lc_Result = lc_Total.Set_Items(new List<DocumentItem>
            {
                DocumentItemTests.Item(lc_Config, 23m, 12.30m, 2m, enm_Price_UserInput_VATMode.set_price_WithVAT),
                DocumentItemTests.Item(lc_Config, 19m, 10m, 3m, enm_Price_UserInput_VATMode.set_price_WithoutVAT),
                DocumentItemTests.Item(lc_Config, 5m, 10.50m, 1m, enm_Price_UserInput_VATMode.set_price_WithVAT),
                DocumentItemTests.Item(lc_Config, 0m, 5m, 1m, enm_Price_UserInput_VATMode.set_price_WithVAT),
            });

            // Gross 12.30 at 23 % is net 10, so two pieces give a base of 20.00 and a tax of 4.60.
            // Net 10 at 19 % times three gives 30 and 5.70, and gross 10.50 at 5 % gives 10.00 and
            // 0.50. With the 0 % item's 5, the sum is 24.60 + 35.70 + 10.50 + 5 = 75.80.
            Assert.True(lc_Result.Result, lc_Result.Message);
            Assert.Equal(20.00m, lc_Total.PriceVATBaseStandard);
            Assert.Equal(4.60m, lc_Total.PriceVATStandard);
            Assert.Equal(30m, lc_Total.PriceVATBaseReduced1);
            Assert.Equal(5.70m, lc_Total.PriceVATReduced1);
            Assert.Equal(10.00m, lc_Total.PriceVATBaseReduced2);
            Assert.Equal(0.50m, lc_Total.PriceVATReduced2);
            Assert.Equal(5m, lc_Total.PriceVATBaseZero);
            Assert.Equal(75.80m, lc_Total.PriceTotal);
            Assert.Equal(75.80m, lc_Total.PriceToPay);
        }

        [Fact]
        public void Discounts_AreSummedAsValueAndPercent()
        {
            AppConfiguration lc_Config = Config();
            DocumentTotal lc_Total = new DocumentTotal(lc_Config);
            lc_Total.Set_Items(new List<DocumentItem>
            {
                DocumentItemTests.Item(lc_Config, 23m, 10m, 1m, enm_Price_UserInput_VATMode.set_price_WithoutVAT, 10m),
                DocumentItemTests.Item(lc_Config, 23m, 10m, 1m, enm_Price_UserInput_VATMode.set_price_WithoutVAT),
            });

            // Each item is net 10 at 23 %, which is gross 12.30. The 10 passed to the first item
            // takes 1.23 off its 12.30, so the total is 24.60 - 1.23 = 23.37.
            Assert.Equal(23.37m, lc_Total.PriceTotal);
            Assert.Equal(1.23m, lc_Total.DiscountValue);
            // 1.23 of 24.60 before discount
            Assert.Equal(5.00m, lc_Total.Discount_Percento);
        }

        [Fact]
        public void TypedTotal_InPaymentMode_KeepsTheRounding()
        {
            DocumentTotal lc_Total = new DocumentTotal(Config());
            lc_Total.PriceVATBaseZero = 50m;
            lc_Total.PriceVATBaseStandard = 50m;
            lc_Total.PriceVATStandard = 11.50m;
            lc_Total.PriceRounding = 0.03m;
            // The mode and the flag are set before PriceTotal is assigned. The parts then sum to
            // 50 + 50 + 11.50 + 0.03 = 111.53, and only the zero-rate base changes: 50 becomes
            // 38.47.
            lc_Total._Prices_Calculation_Mode = DocumentTotal.enm_PricesCalculation_Mode.AccountingBook_Payment;
            lc_Total._Prices_Calculating_Flag = true;

            lc_Total.PriceTotal = 100m;

            // the parts lose 11.53, so that with the rounding they give the typed total
            Assert.Equal(38.47m, lc_Total.PriceVATBaseZero);
            Assert.Equal(0.03m, lc_Total.PriceRounding);
            Assert.Equal(100m, lc_Total.PriceTotal);
        }

        [Fact]
        public void RateOutsideTheSettings_IsAnError()
        {
            AppConfiguration lc_Config = Config();
            // A rate of 10 is none of the configured rates and is not 0. Set_Items reports this
            // through its result and message, and the test expects no exception.
            var lc_Result = new DocumentTotal(lc_Config).Set_Items(new List<DocumentItem>
            {
                DocumentItemTests.Item(lc_Config, 10m, 11m, 1m, enm_Price_UserInput_VATMode.set_price_WithVAT),
            });
            Assert.False(lc_Result.Result);
            Assert.Contains("neznáma sadzba DPH", lc_Result.Message);
        }
    }
}
