/*
 * Checks how ItemProfitCalculating ties the supply and sale prices to profit, margin and markup,
 * and keeps their with-VAT prices in step. Profit builds the base case: supply 100 net, sale 125
 * net, VAT 20 %, with 2 places for prices with VAT and 4 for net prices. Each test then changes
 * one value and reads the values derived from it.
 */
using Solletia.OBERON.Shared.Common.Document;
using Xunit;

namespace IXVOTRO.Tests.Shared
{
    public class ItemProfitCalculatingTests
    {
        static ItemProfitCalculating Profit()
        {
            ItemProfitCalculating lc_Profit = new ItemProfitCalculating
            {
                _Prices_Calculating_Flag = true,
                _DecimalPlace_Price_WithVAT = 2,
                _DecimalPlace_Price_WithoutVAT = 4,
                _DecimalPlace_Price_VAT = 2,
                VAT_Rate = 20m,
            };
            // The prices are assigned only after the flag, the decimal places and the rate are
            // set, so they are derived with those values.
            lc_Profit.Price_Supply_WithoutVAT = 100m;
            lc_Profit.Price_WithoutVAT = 125m;
            return lc_Profit;
        }

        [Fact]
        public void ProfitMarginAndMarkup_ComeFromTheNetPrices()
        {
            ItemProfitCalculating lc_Profit = Profit();
            // The profit is 125 − 100 = 25. Margin is 25 / 125 = 20 % and markup is 25 / 100 = 25
            // %. With VAT the prices are 125 × 1.2 = 150 and 100 × 1.2 = 120.
            Assert.Equal(25m, lc_Profit.Profit);
            Assert.Equal(20m, lc_Profit.Margin_Percento);
            Assert.Equal(25m, lc_Profit.Markup_Percento);
            Assert.Equal(150m, lc_Profit.Price_WithVAT);
            Assert.Equal(120m, lc_Profit.Price_Supply_WithVAT);
        }

        [Fact]
        public void SettingMarkupOrMargin_SetsTheSalePrice()
        {
            ItemProfitCalculating lc_Profit = Profit();
            // A 50 % markup on 100 gives 150 net and 180 with VAT.
            lc_Profit.Markup_Percento = 50m;
            Assert.Equal(150m, lc_Profit.Price_WithoutVAT);
            Assert.Equal(180m, lc_Profit.Price_WithVAT);
            // A 20 % margin gives 100 / (1 − 0.2) = 125.
            lc_Profit.Margin_Percento = 20m;
            Assert.Equal(125m, lc_Profit.Price_WithoutVAT);
            // a price with VAT gives the net price and so the markup
            lc_Profit.Price_WithVAT = 132m;
            // 132 / 1.2 = 110 net, and 110 over a supply of 100 is a 10 % markup.
            Assert.Equal(10m, lc_Profit.Markup_Percento);
        }

        [Fact]
        public void VATRateChange_RepricesBothPricesWithVAT_AtTheirDecimalPlaces()
        {
            ItemProfitCalculating lc_Profit = Profit();
            lc_Profit.Price_Supply_WithoutVAT = 8.3333m;
            // 8.3333 × 1.2 = 9.99996, which rounds to 10.00 at 2 places.
            Assert.Equal(10.00m, lc_Profit.Price_Supply_WithVAT);
            lc_Profit.VAT_Rate = 10m;
            // At 10 %, 125 × 1.1 = 137.50 and 8.3333 × 1.1 = 9.16663, which rounds to 9.17.
            Assert.Equal(137.50m, lc_Profit.Price_WithVAT);
            Assert.Equal(9.17m, lc_Profit.Price_Supply_WithVAT);
            lc_Profit.VAT_Rate = 20m;
            // Going back to 20 % gives 10.00 again, because the price is derived from the 8.3333
            // net and not from the rounded 9.17.
            Assert.Equal(10.00m, lc_Profit.Price_Supply_WithVAT);
        }
    }
}
