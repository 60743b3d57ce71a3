/*
 * Builds receive notes from the shared stock test data and follows a line from its default carton
 * amount and supply price, through the amount stocked in and a scanned serial number, to a merge
 * with a second line of the same card. Item converts the card into an incoming line using the
 * note's movement type; the tests then set the price themselves and check how amounts and totals
 * follow.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Devices.Barcode;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Stock.StockCards;
using System;
using Xunit;

namespace IXVOTRO.Tests.Stock
{
    public class ReceiveNoteTests
    {
        /// <summary>
        /// The line comes out in the card's carton of 12 with no price set; callers set the price
        /// per ks before adding it.
        /// </summary>
        internal static ReceiveNoteItem Item(AppConfiguration u_Config, StockCard u_Card, ReceiveNote u_Note)
        {
            ReceiveNoteItem lc_Item = new ReceiveNoteItem(u_Config) { StockCard = u_Card, IDNum_StockCard = u_Card.IDNum };
            DocumentItem lc_Values = new DocumentItem(u_Config);
            Assert.True(u_Card.ConvertTo_DocumentItem(UnitInfo.enm_UnitMovementType.Incoming, ref lc_Values, u_Note.MovementDocument_Type_Object).Result);
            lc_Item.ItemValues = lc_Values;
            return lc_Item;
        }

        [Fact]
        public async System.Threading.Tasks.Task ReceiveNote_ItemsWithPricesStockInAndSerials()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            ReceiveNote lc_Note = new ReceiveNote(StockTestData.Objects(lc_Config));
            StockCard lc_Card = StockTestData.Card(lc_Config);

            // a card line comes in one carton (12 ks), priced by default at the card's supply price
            ReceiveNoteItem lc_Item = Item(lc_Config, lc_Card, lc_Note);
            Assert.Equal("krt", lc_Item.ItemValues.UnitOther.Name);
            Assert.Equal(12m, lc_Item.ItemValues.Amount_Unit);
            PriceEngine lc_Engine = new PriceEngine();
            Assert.True(lc_Note.PriceEngineSet(ref lc_Engine, lc_Card).Result);
            Assert.True(lc_Note.PriceEngineSetOutputMode(ref lc_Engine, lc_Item.ItemValues).Result);
            // With true the default index points at the supply price, which is the one an incoming
            // note offers first.
            PriceEngine.stc_PriceItem lc_Price = lc_Engine.Prices[lc_Engine.GetDefaultPriceIndex(true)];
            Assert.Equal((DocumentItem.enm_PriceType.Supply, "Obstarávacia cena"), (lc_Price.PriceType, lc_Price.Name));
            // 8 per ks without VAT, the card's supply price, so the note's total picks up the
            // card's 20 % VAT on top.
            lc_Item.ItemValues.PriceSET(8m, "ks", DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT);

            // 2 cartons received give 24 ks stocked in
            Assert.True((await lc_Note.AddItem_Async(lc_Item)).Result);
            // Two cartons of 12 give the 24 ks stocked in; this amount is kept apart from
            // Amount_Unit, which stays at one carton until the merge below.
            Assert.True(lc_Note.UpdateItemAmountStockIn(lc_Item.ItemValues.RecordGUID, 2, "krt").Result);
            Assert.Equal(24m, lc_Item.AmountStockIn);

            // a scanned GS1 code adds the serial number with its dates
            Assert.True(lc_Item.FromDataBar(new Barcode("(01)08580001000013(11)250301(17)270300(21)SN-001")).Result);
            Assert.Equal("SN-001", lc_Item.SerialNumbers[0].SerialNumber);
            Assert.Equal(new DateTime(2025, 3, 1), lc_Item.SerialNumbers[0].DateProduction);
            Assert.Equal(new DateTime(2027, 3, 1), lc_Item.SerialNumbers[0].DateWarrantedIn);

            // the same card again merges into the unsent line; totals follow
            ReceiveNoteItem lc_Same = Item(lc_Config, lc_Card, lc_Note);
            lc_Same.ItemValues.PriceSET(8m, "ks", DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT);
            // The first line is still unsent, so the second one's 12 ks join it and the note keeps
            // a single line of 24 ks.
            Assert.True((await lc_Note.AddItem_Async(lc_Same)).Result);
            Assert.Single(lc_Note.Items);
            Assert.Equal(24m, lc_Note.Items[0].ItemValues.Amount_Unit);
            // With a single line on the note, the total equals that line's price with VAT.
            Assert.Equal(lc_Note.Items[0].ItemValues.Price_WithVAT, lc_Note.PriceValues.PriceTotal);
        }

        [Fact]
        public async System.Threading.Tasks.Task UpdateItemAmount_RecomputesTheTotals()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            ReceiveNote lc_Note = new ReceiveNote(StockTestData.Objects(lc_Config));
            ReceiveNoteItem lc_Item = Item(lc_Config, StockTestData.Card(lc_Config), lc_Note);
            lc_Item.ItemValues.PriceSET(8m, "ks", DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT);
            Assert.True((await lc_Note.AddItem_Async(lc_Item)).Result);
            // 24 ks at 8 without VAT is 192, and with the card's 20 % VAT that is 230.40.
            Assert.True(lc_Note.UpdateItemAmount(lc_Item.ItemValues.RecordGUID, "ks", 24m).Result);
            Assert.Equal(230.40m, lc_Note.PriceValues.PriceTotal);
        }
    }
}
