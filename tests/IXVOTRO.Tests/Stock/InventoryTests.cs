/*
 * Checks how an inventory stock card becomes a document line. The card is converted with
 * ConvertTo_DocumentItem, which fills a DocumentItem passed by ref. The line takes its price from
 * the card's preferred price level, or from an action price whenever that has a name.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockCards_Inventory;
using Xunit;

namespace IXVOTRO.Tests.Stock
{
    public class InventoryTests
    {
        static StockCards_Inventory Counted()
        {
            // Price_2 is the preferred level, so the line should take 18 with VAT and 15 without
            // rather than the level-1 prices. PriceInActionName is empty, so no action price
            // applies.
            StockCards_Inventory lc_Card = new StockCards_Inventory
            {
                IDNum = 7, StockIDNum = 1, CardNumber = "000123", Name = "Skrutka M8", Unit = "ks", BarCode = "8580001000013",
                Location = "A-01", Description = "regál", Preferred_Price = StockCards_Inventory.enm_Preferred_Price.Price_2,
                StockCardPriceInfo = new StockCardPriceInfo { VATRate = 20, Price1WithoutVAT = 10, Price1WithVAT = 12, Price2WithoutVAT = 15, Price2WithVAT = 18, PriceInActionName = "" },
            };
            // The card carries one variant, and the line below is expected to take it.
            lc_Card.Inventory_Variants.Add(new StockCards_Inventory_Variant { IDNum = 31, Name = "Zinok" });
            return lc_Card;
        }

        [Fact]
        public void InventoryList_CardBecomesALineAtItsPreferredPrice()
        {
            StockCards_Inventory_List lc_List = new StockCards_Inventory_List();
            lc_List.StockCards.Add(Counted());

            DocumentItem lc_Item = null;
            // lc_Item starts null and is created by the conversion, which reports success through
            // Result.
            Assert.True(lc_List.StockCards[0].ConvertTo_DocumentItem(ref lc_Item, StockTestData.Config()).Result);
            Assert.Equal(("Skrutka M8", "ks", 1m, 18m, 15m), (lc_Item.Name, lc_Item.Unit, lc_Item.Amount_Unit, lc_Item.Price_WithVAT, lc_Item.Price_WithoutVAT));
            // The card's Location goes into Tag and its Description into Notice. The variant's
            // IDNum and Name go onto the line.
            Assert.Equal(("A-01", "regál", 31L, "Zinok"), ((string)lc_Item.Tag, lc_Item.Notice, lc_Item.IDNum_StockCardVariant, lc_Item.VariantName));
        }

        [Fact]
        public void ConvertTo_DocumentItem_ActionPriceWins()
        {
            StockCards_Inventory lc_Card = Counted();
            // Giving the action price a name makes 9.60 win over the preferred 18.
            lc_Card.StockCardPriceInfo.PriceInActionName = "Akcia";
            lc_Card.StockCardPriceInfo.PriceInActionWithVAT = 9.60m;
            lc_Card.StockCardPriceInfo.PriceInActionWithoutVAT = 8m;

            DocumentItem lc_Item = null;
            lc_Card.ConvertTo_DocumentItem(ref lc_Item, StockTestData.Config());
            Assert.Equal(9.60m, lc_Item.Price_WithVAT);
        }
    }
}
