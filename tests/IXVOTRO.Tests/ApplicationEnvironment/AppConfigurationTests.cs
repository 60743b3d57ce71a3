/*
 * Checks AppConfiguration as a new instance builds it: the Common section's decimal places and VAT
 * rates, the Company address, stock settings and user privileges, then the currency mark and
 * clearing the privileges. Each test builds its own configuration, so no state passes between
 * them.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Xunit;

namespace IXVOTRO.Tests.ApplicationEnvironment
{
    public class AppConfigurationTests
    {
        [Fact]
        public void NewConfiguration_HasEverySectionWithItsDefaults()
        {
            AppConfiguration lc_Config = new AppConfiguration();
            Assert.Equal(4, lc_Config.Common.Document_DecimalPlace_Price_WithoutVAT_Unit);
            Assert.Equal(4, lc_Config.Common.Document_DecimalPlace_Price_WithVAT_Unit);
            // A single zero rate is expected, the same list VATRatesInfoTests gets for VAT_None.
            Assert.Equal(new[] { 0m }, lc_Config.Common.VATRatesInfo.GetRateList());
            Assert.NotNull(lc_Config.Company.Address);
            Assert.False(lc_Config.Stock.Firm_StockCardDifferentVATRate);
            Assert.False(lc_Config.UserInfo.Privileges.Stock.StockCard_PricesSupply_Visible);
        }

        [Fact]
        public void CurrencyCodeMark_ShowsTheSymbolOfEuroAndDollarOnly()
        {
            AppConfiguration lc_Config = new AppConfiguration();
            lc_Config.Common.CurrencyCode = "EUR";
            Assert.Equal("€", lc_Config.Common.CurrencyCodeMark);
            lc_Config.Common.CurrencyCode = "USD";
            Assert.Equal("$", lc_Config.Common.CurrencyCodeMark);
            // Any code other than EUR and USD, here CZK, is shown as the code itself.
            lc_Config.Common.CurrencyCode = "CZK";
            Assert.Equal("CZK", lc_Config.Common.CurrencyCodeMark);
        }

        [Fact]
        public void PrivilegesClear_TakesEveryStockPrivilegeAway()
        {
            UserInfo lc_User = new AppConfiguration().UserInfo;
            lc_User.Privileges.Stock.StockCard_Amount_Negative_Enabled = true;
            lc_User.Privileges.Stock.StockCard_PricesSupply_Visible = true;
            // Both flags were set to true first, so the asserts show that Clear resets them and
            // that the false values are not just left over from the defaults.
            lc_User.Privileges.Clear();
            Assert.False(lc_User.Privileges.Stock.StockCard_Amount_Negative_Enabled);
            Assert.False(lc_User.Privileges.Stock.StockCard_PricesSupply_Visible);
        }
    }
}
