/*
 * Builds release notes from the shared stock test data and checks the partner's price level,
 * picking in cartons and pieces, the refusal of more than the stock holds, the markup pricing of a
 * stock transfer type, the search over sent lines, and recomputed totals. Item converts the card
 * into an outgoing line and then overrides its amount in ks, so each test states exactly how many
 * pieces the line holds. The privilege check depends on the note and its lines sharing the one
 * configuration passed to Objects.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.ReleaseNotes;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace IXVOTRO.Tests.Stock
{
    public class ReleaseNoteTests
    {
        /// <summary>
        /// Setting the amount after the conversion replaces the default carton of 12 with the
        /// requested number of ks; the price is left for the caller.
        /// </summary>
        static ReleaseNoteItem Item(AppConfiguration u_Config, StockCard u_Card, ReleaseNote u_Note, decimal u_Amount)
        {
            ReleaseNoteItem lc_Item = new ReleaseNoteItem(u_Config) { StockCard = u_Card, IDNum_StockCard = u_Card.IDNum };
            DocumentItem lc_Values = new DocumentItem(u_Config);
            Assert.True(u_Card.ConvertTo_DocumentItem(UnitInfo.enm_UnitMovementType.Outcoming, ref lc_Values, u_Note.MovementDocument_Type_Object).Result);
            lc_Values.Amount_SET(u_Amount, "ks");
            lc_Item.ItemValues = lc_Values;
            return lc_Item;
        }

        [Fact]
        public async System.Threading.Tasks.Task ReleaseNote_ItemsWithPartnerPriceStockOutAndStockCheck()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            ReleaseNote lc_Note = new ReleaseNote(StockTestData.Objects(lc_Config));
            // Level 2 here makes the engine offer the card's second price, 18 with VAT.
            lc_Note.Document_BusinessPartner.LS_Pricing_PriceLevel = 2;
            StockCard lc_Card = StockTestData.Card(lc_Config);

            // the partner's price level 2 is the default offer
            ReleaseNoteItem lc_Item = Item(lc_Config, lc_Card, lc_Note, 6m);
            PriceEngine lc_Engine = new PriceEngine();
            Assert.True(lc_Note.PriceEngineSet(ref lc_Engine, lc_Card).Result);
            Assert.True(lc_Note.PriceEngineSetOutputMode(ref lc_Engine, lc_Item.ItemValues).Result);
            Assert.Equal(2, lc_Engine.Prices[lc_Engine.GetDefaultPriceIndex()].PriceLevel);
            lc_Item.ItemValues.PriceSET(18m, "ks", DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT);
            Assert.True((await lc_Note.AddItem_Async(lc_Item)).Result);
            // 6 ks at 18 with VAT is 108.
            Assert.Equal(108m, lc_Note.PriceValues.PriceTotal);

            // picking half a carton is 6 ks: the whole line is out
            Assert.Equal(ReleaseNote.enm_HasAmountStockOut.No, lc_Item.HasAmountStockOut);
            // Half a carton of 12 is 6 ks, exactly the line's amount, so the state moves from No
            // to Yes.
            Assert.True(lc_Note.UpdateItemAmountStockOut(lc_Item.ItemValues.RecordGUID, 0.5m, "krt").Result);
            Assert.Equal(ReleaseNote.enm_HasAmountStockOut.Yes, lc_Item.HasAmountStockOut);
            Assert.True(lc_Note.UpdateItemAmountStockOut(lc_Item.ItemValues.RecordGUID, 1m, "ks", true).Result);
            Assert.Equal(ReleaseNote.enm_HasAmountStockOut.Partial, lc_Item.HasAmountStockOut);

            // more than the 10 ks in stock is refused unless the user may go negative
            ReleaseNoteItem lc_TooMany = Item(lc_Config, lc_Card, lc_Note, 11m);
            var lc_Result = await lc_Note.AddItem_Async(lc_TooMany);
            Assert.False(lc_Result.Result);
            Assert.Contains("-1 ks", lc_Result.Message);
            // The note was built with this same configuration, so granting the privilege after
            // construction lets the same line be added.
            lc_Config.UserInfo.Privileges.Stock.StockCard_Amount_Negative_Enabled = true;
            Assert.True((await lc_Note.AddItem_Async(lc_TooMany)).Result);
        }

        [Fact]
        public void StockTransfer_PricesTheSupplyPriceWithTheTypesMarkup()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            // Choosing the third movement type from the test list makes the note a transfer
            // between stocks whose type carries a 10 % markup.
            ReleaseNote lc_Note = new ReleaseNote(StockTestData.Objects(lc_Config)) { MovementDocumentType = "Prevod" };
            StockCard lc_Card = StockTestData.Card(lc_Config);
            PriceEngine lc_Engine = new PriceEngine();
            Assert.True(lc_Note.PriceEngineSet(ref lc_Engine, lc_Card).Result);
            // PriceEngineSet copies the type's markup into the note's PriceSettings, which the
            // call below reuses.
            Assert.Equal((DocumentItem.enm_PriceLevelType.Markup_Percentage, 10m), (lc_Note.PriceSettings.PriceLevel_Type, lc_Note.PriceSettings.Markup));

            // 20 is passed as the VAT rate for the outgoing prices.
            DocumentBasePrice lc_Prices = lc_Card.Prices_DocumentOutcomingGet(20m, lc_Note.PriceSettings.PriceLevel_Type, lc_Note.PriceSettings.Markup);
            // supply 8 + 10 % is the default offer, then the selling levels
            DocumentBasePrice.stc_PriceDocument lc_Default = lc_Prices.Prices[lc_Prices.DefaultPrice_Index];
            // Supply 8 × 1.10 = 8.80 without VAT, and 8.80 × 1.20 = 10.56 with VAT, rounded to the
            // card's two decimals.
            Assert.Equal(("Navýšenie 10 %", 8.80m, 10.56m), (lc_Default.Name, lc_Default.Price_WithoutVAT_Unit, lc_Default.Price_WithVAT_Unit));
            // The markup price comes first, followed by levels 1 and 2 at 12 and 18 with VAT.
            Assert.Equal(new[] { 10.56m, 12m, 18m }, lc_Prices.Prices.Select(p => p.Price_WithVAT_Unit));
        }

        [Fact]
        public void FindItem_SearchesOnlyLinesAlreadySent()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            ReleaseNote lc_Note = new ReleaseNote(StockTestData.Objects(lc_Config));
            StockCard lc_Card = StockTestData.Card(lc_Config);
            // Adding straight to Items skips AddItem_Async, so the line stays unsent.
            lc_Note.Items.Add(Item(lc_Config, lc_Card, lc_Note, 1m));

            // While no line is marked sent, the search returns error number 9170 rather than an
            // empty list.
            Assert.Equal(9170, lc_Note.FindItem("Skrutka", StockCard.enm_FindMethod.StockCard_Name, out List<StockDocumentItem> lc_Found).ErrNumber);
            lc_Note.Items[0].SynchroState = ReleaseNoteItem.enm_SynchroState.Sent;
            Assert.True(lc_Note.FindItem("8580001000013", StockCard.enm_FindMethod.StockCard_Barcode, out lc_Found).Result);
            // The found line refers to the very card instance the line was built from.
            Assert.Same(lc_Card, Assert.Single(lc_Found).StockCard);
        }

        [Fact]
        public async System.Threading.Tasks.Task UpdateItemAmount_RecomputesTheTotals()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            ReleaseNote lc_Note = new ReleaseNote(StockTestData.Objects(lc_Config));
            ReleaseNoteItem lc_Item = Item(lc_Config, StockTestData.Card(lc_Config), lc_Note, 6m);
            lc_Item.ItemValues.PriceSET(18m, "ks", DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT);
            Assert.True((await lc_Note.AddItem_Async(lc_Item)).Result);
            Assert.True(lc_Note.UpdateItemAmount(lc_Item.ItemValues.RecordGUID, "ks", 8m).Result);
            // 8 ks at 18 with VAT is 144.
            Assert.Equal(144m, lc_Note.PriceValues.PriceTotal);
        }
    }
}
