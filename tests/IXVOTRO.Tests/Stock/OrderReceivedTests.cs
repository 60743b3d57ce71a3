/*
 * Builds received orders from the shared stock test data and checks that a line is offered the
 * partner's price level, that the same card added twice merges into one line, that verified
 * amounts can be entered in cartons or pieces, that the barcode search finds a line only once it
 * is marked sent, and that the order total follows every add, change and delete. The Item helper
 * fills one line from the card, and each test then drives the order through its calls in sequence,
 * checking the total after each step.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.OrderReceived;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace IXVOTRO.Tests.Stock
{
    public class OrderReceivedTests
    {
        /// <summary>
        /// Creates an outgoing line for the card and prices it at 12 with VAT per ks; with the test
        /// card's carton of 12 the converted line starts at 12 ks, so one line is worth 144.
        /// </summary>
        static OrderReceivedItem Item(AppConfiguration u_Config, StockCard u_Card)
        {
            OrderReceivedItem lc_Item = new OrderReceivedItem(u_Config) { StockCard = u_Card, IDNum_StockCard = u_Card.IDNum };
            DocumentItem lc_Values = new DocumentItem(u_Config);
            // The conversion result is asserted here so that a failed conversion stops the test at
            // its cause rather than at a later, harder to read total.
            Assert.True(u_Card.ConvertTo_DocumentItem(UnitInfo.enm_UnitMovementType.Outcoming, ref lc_Values).Result);
            lc_Values.PriceSET(12m, "ks", DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT);
            lc_Item.ItemValues = lc_Values;
            return lc_Item;
        }

        [Fact]
        public async Task OrderReceived_ItemsPricedForThePartnerAndAmountsVerified()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            OrderReceived lc_Order = new OrderReceived(StockTestData.Objects(lc_Config));
            // Price level 1 on the partner is what decides which of the card's prices the engine
            // offers by default, as checked just below.
            lc_Order.Document_BusinessPartner.LS_Pricing_PriceLevel = 1;
            StockCard lc_Card = StockTestData.Card(lc_Config);

            OrderReceivedItem lc_Item = Item(lc_Config, lc_Card);
            PriceEngine lc_Engine = new PriceEngine();
            // PriceEngineSet loads the card's prices for this order and PriceEngineSetOutputMode
            // then adjusts them to the line; both have to succeed before the default index is
            // read.
            Assert.True(lc_Order.PriceEngineSet(ref lc_Engine, lc_Card).Result);
            Assert.True(lc_Order.PriceEngineSetOutputMode(ref lc_Engine, lc_Item.ItemValues).Result);
            Assert.Equal(1, lc_Engine.Prices[lc_Engine.GetDefaultPriceIndex()].PriceLevel);

            // one carton ordered twice merges into 24 ks
            Assert.True((await lc_Order.AddItem_Async(lc_Item)).Result);
            Assert.True((await lc_Order.AddItem_Async(Item(lc_Config, lc_Card))).Result);
            Assert.Equal(24m, Assert.Single(lc_Order.Items).ItemValues.Amount_Unit);
            // Two lines of one carton each give 24 ks, and 24 ks at 12 with VAT is 288.
            Assert.Equal(288m, lc_Order.PriceValues.PriceTotal);

            // a carton and 3 ks picked are 15 ks verified
            string lc_GUID = lc_Item.ItemValues.RecordGUID;
            Assert.True(lc_Order.UpdateItemAmountVerify(lc_GUID, 1m, "krt").Result);
            // The trailing true adds the 3 ks to the carton already verified instead of replacing
            // it, so 12 + 3 = 15.
            Assert.True(lc_Order.UpdateItemAmountVerify(lc_GUID, 3m, "ks", true).Result);
            Assert.Equal((15m, true), (lc_Item.AmountVerified, lc_Item.AmountVerifiedIsSet));

            // only lines already saved in OBERON can be verified by search
            Assert.False(lc_Order.FindItem("8580001000013", StockCard.enm_FindMethod.StockCard_Barcode, out List<StockDocumentItem> lc_Found).Result);
            // Only after the line is marked sent does the same barcode search succeed.
            lc_Item.SynchroState = OrderReceivedItem.enm_SynchroState.Sent;
            Assert.True(lc_Order.FindItem("8580001000013", StockCard.enm_FindMethod.StockCard_Barcode, out lc_Found).Result);

            Assert.True(lc_Order.DeleteItem(lc_GUID).Result);
            // Deleting the order's only line brings the total back to zero.
            Assert.Equal(0m, lc_Order.PriceValues.PriceTotal);
        }

        [Fact]
        public async Task UpdateItemAmount_RecomputesTheTotals()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            OrderReceived lc_Order = new OrderReceived(StockTestData.Objects(lc_Config));
            OrderReceivedItem lc_Item = Item(lc_Config, StockTestData.Card(lc_Config));
            Assert.True((await lc_Order.AddItem_Async(lc_Item)).Result);
            // Two cartons of 12 are 24 ks, and at 12 with VAT per ks the total is again 288.
            Assert.True(lc_Order.UpdateItemAmount(lc_Item.ItemValues.RecordGUID, "krt", 2m).Result);
            Assert.Equal(288m, lc_Order.PriceValues.PriceTotal);
        }
    }
}
