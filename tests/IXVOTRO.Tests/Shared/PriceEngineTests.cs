/*
 * Checks how PriceEngine builds its offer list. Base prices are recomputed for the output VAT mode
 * and the document's rate. A unit that can't be converted gives a failed result. Document
 * discounts add SellDiscount offers where a price's discount mode and cap allow them, and a
 * default or typed-in price is matched to an index in Prices.
 */
using System.Linq;
using Solletia.OBERON.Shared.Common.Document;
using Xunit;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;
using static Solletia.OBERON.Shared.Common.Document.PriceEngine.BasePricesCollection.stc_BasePriceItem;

namespace IXVOTRO.Tests.Shared
{
    public class PriceEngineTests
    {
        /// <summary>
        /// The output unit has the same name as the base prices' unit, so the prices pass through
        /// unchanged.
        /// </summary>
        static readonly DocumentItemUnitInfo Pcs = new DocumentItemUnitInfo { Name = "ks" };

        // the card's prices at 20 % VAT: level 1-4 sell prices, level 2 forbids discounts, level 3 caps them at 5 %
        static PriceEngine Engine()
        {
            PriceEngine lc_Engine = new PriceEngine();
            lc_Engine.BasePrices.Add("Predajná cena 1", 10m, 12m, 20m, "ks", enm_PriceType.SellStandard, 1, enm_DiscountMode.Default, 0);
            lc_Engine.BasePrices.Add("Predajná cena 2", 9m, 10.8m, 20m, "ks", enm_PriceType.SellStandard, 2, enm_DiscountMode.Disabled, 0);
            lc_Engine.BasePrices.Add("Predajná cena 3", 8m, 9.6m, 20m, "ks", enm_PriceType.SellStandard, 3, enm_DiscountMode.Default, 5m);
            lc_Engine.BasePrices.Add("Predajná cena 4", 7m, 8.4m, 20m, "ks", enm_PriceType.SellStandard, 4, enm_DiscountMode.Default, 0);
            return lc_Engine;
        }

        /// <summary>
        /// Keeps the order of Prices, so the arrays can be compared position by position.
        /// </summary>
        static decimal[] Prices(PriceEngine u_Engine) => u_Engine.Prices.Select(p => p.Price).ToArray();

        [Fact]
        public void Prices_AtEachLevel_FollowTheVATModeAndTheDocumentRate()
        {
            PriceEngine lc_Engine = Engine();
            lc_Engine.SetOutputMode(enm_Price_UserInput_VATMode.set_price_WithVAT, 20m, Pcs);
            Assert.Equal(new[] { 12m, 10.8m, 9.6m, 8.4m }, Prices(lc_Engine));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, lc_Engine.Prices.Select(p => p.PriceLevel).ToArray());

            lc_Engine.SetOutputMode(enm_Price_UserInput_VATMode.set_price_WithoutVAT, 20m, Pcs);
            Assert.Equal(new[] { 10m, 9m, 8m, 7m }, Prices(lc_Engine));

            // another rate: the net price gets the document's rate
            lc_Engine.SetOutputMode(enm_Price_UserInput_VATMode.set_price_WithVAT, 10m, Pcs);
            // At 10 % the net prices are grossed up again: 10 × 1.1 = 11 and 9 × 1.1 = 9.9. At 0 %
            // the gross price equals the net price.
            Assert.Equal(new[] { 11m, 9.9m, 8.8m, 7.7m }, Prices(lc_Engine));
            lc_Engine.SetOutputMode(enm_Price_UserInput_VATMode.set_price_WithVAT, 0m, Pcs);
            Assert.Equal(new[] { 10m, 9m, 8m, 7m }, Prices(lc_Engine));
        }

        [Fact]
        public void Prices_ThatCannotBeCalculated_GiveAnErrorAndNoPriceOfMinusOne()
        {
            // an output unit without a name: the card's price can't be converted to it
            PriceEngine lc_Engine = Engine();
            Assert.False(lc_Engine.SetOutputMode(enm_Price_UserInput_VATMode.set_price_WithVAT, 20m, new DocumentItemUnitInfo { Name = null }).Result);
            // Besides the failed result, no offer may carry -1 as its price.
            Assert.DoesNotContain(-1m, Prices(lc_Engine));
        }

        [Fact]
        public void DocumentDiscount_IsOfferedOnPricesThatAllowIt_CappedByDiscountMax()
        {
            PriceEngine lc_Engine = Engine();
            // Sets partner level 1 and passes 10 as the document discount. Level 2 has discount
            // mode Disabled, so it gets no discount offer, and level 3 is held to its cap of 5.
            lc_Engine.SetDocumentSettings(1, 10m, 0m, false);
            lc_Engine.SetOutputMode(enm_Price_UserInput_VATMode.set_price_WithVAT, 20m, Pcs);

            var lc_Discounts = lc_Engine.Prices.Where(p => p.PriceType == enm_PriceType.SellDiscount).ToList();
            Assert.Equal(new byte[] { 1, 3, 4 }, lc_Discounts.Select(p => p.PriceLevel).ToArray());
            Assert.Equal(new[] { 10m, 5m, 10m }, lc_Discounts.Select(p => p.Discount).ToArray());
            // The discounted prices are 12 × 0.9 = 10.8, 9.6 × 0.95 = 9.12 and 8.4 × 0.9 = 7.56.
            Assert.Equal(new[] { 10.8m, 9.12m, 7.56m }, lc_Discounts.Select(p => p.Price).ToArray());
            Assert.Equal("Predajná cena 3 - zľava 5 %", lc_Discounts[1].Name);
            // the default offer is the discount at the partner's level
            Assert.Equal(lc_Engine.Prices.IndexOf(lc_Discounts[0]), lc_Engine.GetDefaultPriceIndex());

            // at another rate the discount is taken from the price at the document's rate
            lc_Engine.SetOutputMode(enm_Price_UserInput_VATMode.set_price_WithVAT, 10m, Pcs, null, 0m, 3m);
            // At 10 % the level-1 price is 11 gross, and 10 % off gives 9.9, not the 10.8 taken
            // from the 20 % price.
            Assert.Equal(9.9m, lc_Engine.Prices.First(p => p.PriceType == enm_PriceType.SellDiscount).Price);
        }

        [Fact]
        public void DefaultPrice_DependsOnDirectionAndPriceLevel()
        {
            PriceEngine lc_Engine = Engine();
            lc_Engine.BasePrices.Add("Nákupná cena", 5m, 6m, 20m, "ks", enm_PriceType.Supply, 0, enm_DiscountMode.Default, 0);
            lc_Engine.BasePrices.Add("Posledná nákupná cena", 5.5m, 6.6m, 20m, "ks", enm_PriceType.LastPurchase, 0, enm_DiscountMode.Default, 0);
            lc_Engine.SetOutputMode(enm_Price_UserInput_VATMode.set_price_WithVAT, 20m, Pcs);

            // No document discount is set, so the four sell prices sit at indexes 0-3. The
            // argument true makes the default index 5, which lies past them.
            Assert.Equal(5, lc_Engine.GetDefaultPriceIndex(true));
            // no partner level: the highest price
            Assert.Equal(0, lc_Engine.GetDefaultPriceIndex());
            // With partner level 3, the level-3 price at index 2 becomes the default.
            lc_Engine.SetDocumentSettings(3, 0m, 0m, false);
            Assert.Equal(2, lc_Engine.GetDefaultPriceIndex());

            // a typed-in price finds its offer, exactly or within two cents
            Assert.Equal(1, lc_Engine.GetPriceIndex(10.8m, 0m));
            // 10.79 is one cent off 10.8, so it is within the tolerance. 11.5 is 0.5 away from 12
            // and 0.7 away from 10.8, so no offer matches it.
            Assert.Equal(1, lc_Engine.GetPriceIndex(10.79m, 0m));
            Assert.Equal(-1, lc_Engine.GetPriceIndex(11.5m, 0m));
        }
    }
}
