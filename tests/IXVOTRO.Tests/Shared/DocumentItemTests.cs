/*
 * Checks how a document item derives its unit and line prices, with and without VAT, from one
 * typed-in price. Item builds a fresh item in unit "ks" with a VAT rate. It then sets the amount,
 * then the price in the given VAT mode, and finally an optional discount. The tests read back the
 * derived prices. Each test passes its own AppConfiguration, so the decimal places stay at their
 * defaults unless a test changes them.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Xunit;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;

namespace IXVOTRO.Tests.Shared
{
    public class DocumentItemTests
    {
        /// <summary>
        /// Discount is assigned only when it is non-zero, so a call without it leaves the item's
        /// default discount untouched.
        /// </summary>
        internal static DocumentItem Item(AppConfiguration u_Config, decimal u_Rate, decimal u_Price, decimal u_Amount, enm_Price_UserInput_VATMode u_Mode, decimal u_Discount = 0)
        {
            DocumentItem lc_Item = new DocumentItem(u_Config) { Unit = "ks", VAT_Rate = u_Rate };
            lc_Item.Amount_SET(u_Amount, "ks");
            lc_Item.PriceSET(u_Price, "ks", u_Mode);
            if (u_Discount != 0)
                lc_Item.Discount = u_Discount;
            return lc_Item;
        }

        [Fact]
        public void PriceWithVAT_GivesTheNetPriceAndLineTotals()
        {
            // 12.30 / 1.23 = 10.00 net per unit. For 2 pieces that gives 24.60 with VAT and 20.00
            // without. PriceGET in without-VAT mode returns the 10.00 unit price.
            DocumentItem lc_Item = Item(new AppConfiguration(), 23m, 12.30m, 2m, enm_Price_UserInput_VATMode.set_price_WithVAT);
            Assert.Equal(10.00m, lc_Item.Price_WithoutVAT_Unit);
            Assert.Equal(24.60m, lc_Item.Price_WithVAT);
            Assert.Equal(20.00m, lc_Item.Price_WithoutVAT);
            Assert.Equal(10.00m, lc_Item.PriceGET("ks", null, enm_Price_UserInput_VATMode.set_price_WithoutVAT));
        }

        [Fact]
        public void PriceWithoutVAT_GivesThePriceWithVATAndLineTotals()
        {
            // 10 × 1.19 = 11.90 per unit, and 3 pieces give 35.70 and 30.
            DocumentItem lc_Item = Item(new AppConfiguration(), 19m, 10m, 3m, enm_Price_UserInput_VATMode.set_price_WithoutVAT);
            Assert.Equal(11.90m, lc_Item.Price_WithVAT_Unit);
            Assert.Equal(35.70m, lc_Item.Price_WithVAT);
            Assert.Equal(30m, lc_Item.Price_WithoutVAT);
            Assert.Equal(11.90m, lc_Item.PriceGET("ks", null, enm_Price_UserInput_VATMode.set_price_WithVAT));
        }

        [Fact]
        public void Discount_LowersBothPricesAndKeepsThePriceBeforeDiscount()
        {
            // A net 10 at 23 % is 12.30 before the discount. Taking 10 % off gives 11.07 with VAT
            // and 9.00 without.
            DocumentItem lc_Item = Item(new AppConfiguration(), 23m, 10m, 1m, enm_Price_UserInput_VATMode.set_price_WithoutVAT, 10m);
            Assert.Equal(12.30m, lc_Item.Price_WithVAT_WithoutDiscount);
            Assert.Equal(11.07m, lc_Item.Price_WithVAT);
            Assert.Equal(9.00m, lc_Item.Price_WithoutVAT);
        }

        [Fact]
        public void Rounding_KeepsEachPriceAtItsConfiguredPlaces()
        {
            AppConfiguration lc_Config = new AppConfiguration();
            // Only the places for the unit price with VAT change, to 2.
            lc_Config.Common.Document_DecimalPlace_Price_WithVAT_Unit = 2;

            // an amount change re-derives the unit price with VAT at its 2 places
            DocumentItem lc_Item = Item(lc_Config, 20m, 1.2345m, 1m, enm_Price_UserInput_VATMode.set_price_WithoutVAT);
            // The net line is 1.2345 × 7 = 8.6415, and × 1.2 = 10.3698, which rounds to 10.37. The
            // unit price with VAT is 1.2345 × 1.2 = 1.4814, which rounds to 1.48.
            lc_Item.Amount_SET(7m, "ks");
            Assert.Equal(10.37m, lc_Item.Price_WithVAT);
            Assert.Equal(1.48m, lc_Item.Price_WithVAT_Unit);

            // a unit price with VAT gives the net unit price at the unit places (4), not the line places (3)
            Assert.Equal(0.8333m, Item(lc_Config, 20m, 1m, 3m, enm_Price_UserInput_VATMode.set_price_WithVAT).Price_WithoutVAT_Unit);

            // a discounted price splits its VAT like a typed-in price: 11.00 at 20 % is 9.17 net
            Assert.Equal(9.17m, Item(lc_Config, 20m, 12.2222m, 1m, enm_Price_UserInput_VATMode.set_price_WithVAT, 10m).Price_WithoutVAT);
            // 12.2222 less 10 % is 10.99998, which rounds to 11.00. So the discounted line above
            // and this plain 11 both give 11 / 1.2 = 9.1666, which rounds to 9.17.
            Assert.Equal(9.17m, Item(lc_Config, 20m, 11m, 1m, enm_Price_UserInput_VATMode.set_price_WithVAT).Price_WithoutVAT);
        }

        [Fact]
        public void UnitOtherSet_KeepsTheDiscountedTotal()
        {
            // 24 pieces at 10 with a 10 % discount is 9 each, 216 in all. A carton of 12 makes 2
            // cartons at 9 × 12 = 108 each, and the total stays 216.
            DocumentItem lc_Item = Item(new AppConfiguration(), 20m, 10m, 24m, enm_Price_UserInput_VATMode.set_price_WithVAT, 10m);
            lc_Item.UnitOtherSET(new DocumentItemUnitInfo { Name = "krt", Coeficient = 12 }, true);
            Assert.Equal((2m, 216m, 108m), (lc_Item.Amount_UnitOther, lc_Item.Price_WithVAT, lc_Item.Price_WithVAT_Unit_Other));
        }
    }
}
