using Solletia.OBERON.Basic.Common.VAT;
using Xunit;

namespace IXVOTRO.Tests.OBERONBasic
{
    public class VATCalculatingTests
    {
        [Fact]
        public void PriceWithVAT_AddsTheRoundedTaxToTheNetPrice()
        {
            Assert.Equal(120.00m, VAT_Calculating.Get_PriceWithVAT(100m, 20m));
            // tax 2.111 -> 2.11, then 10.555 + 2.11 = 12.665 -> 12.67 (half away from zero)
            Assert.Equal(12.67m, VAT_Calculating.Get_PriceWithVAT(10.555m, 20m));
            // zero rate: only the net price is rounded
            Assert.Equal(1.01m, VAT_Calculating.Get_PriceWithVAT(1.005m, 0m));
        }

        [Fact]
        public void PriceWithoutVAT_BacksTheRoundedTaxOutOfTheGrossPrice()
        {
            Assert.Equal(100.00m, VAT_Calculating.Get_PriceWithoutVAT(120m, 20m));
            // tax 10 - 10/1.2 = 1.666.. -> 1.67, so net + tax give the gross exactly
            Assert.Equal(8.33m, VAT_Calculating.Get_PriceWithoutVAT(10m, 20m));
            Assert.Equal(1.67m, VAT_Calculating.Get_VAT_FromPriceWithVAT(10m, 20m));
            Assert.Equal(10m, VAT_Calculating.Get_PriceWithoutVAT(10m, 0m));
        }

        [Fact]
        public void DecimalPlaces_DecideTheRoundingOfTaxAndPrice()
        {
            // unit prices with 4 places: tax 0.16666 -> 0.1667, price 1.0000
            Assert.Equal(1.0000m, VAT_Calculating.Get_PriceWithVAT(0.8333m, 20m, 4, 4));
            // with 2 places the tax is 0.17 and the price 1.0033 -> 1.00
            Assert.Equal(1.00m, VAT_Calculating.Get_PriceWithVAT(0.8333m, 20m, 2, 2));
            Assert.Equal(0.8333m, VAT_Calculating.Get_PriceWithoutVAT(1m, 20m, 4, 4));
            Assert.Equal(0.1667m, VAT_Calculating.Get_VAT_FromPriceWithVAT(1m, 20m, 4));
        }
    }
}
