/*
 * Checks the stock card on its own: prices by level, VAT and unit coefficient, the choice of
 * another unit for a movement direction, the conversion of a card into a document line with its
 * VAT rate, the automatic choice of the search field, and matching a line by name, number,
 * barcode, variant or item code. Each test takes a fresh card from the shared data and changes
 * only what it needs.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;
using Xunit;

namespace IXVOTRO.Tests.Stock
{
    public class StockCardTests
    {
        [Fact]
        public void PriceInfo_LevelsHighestRecommendedAndUnitCoefficient()
        {
            StockCard lc_Card = StockTestData.Card(StockTestData.Config());
            lc_Card.StockCardPriceInfo.PriceWithVATRecommended = 24m;

            // The arguments are level, with VAT, and unit coefficient; level 2 without VAT is 15,
            // and a coefficient of 0 still gives the price for one ks.
            Assert.Equal(15m, lc_Card.Price_Get(2, false, 0));
            Assert.Equal(18m, lc_Card.Price_Get(0, true, 1));        // level 0 = the highest level
            // 12 with VAT per ks times 12 ks in the carton.
            Assert.Equal(144m, lc_Card.Price_Get(1, true, 12));      // per carton of 12
            // The recommended level uses the recommended 24 with VAT, which without VAT is 24 /
            // 1.20 = 20.
            Assert.Equal(20m, lc_Card.Price_Get(StockCard.CONST_PriceLevelRecommended, false, 0));
            // A level the card has no price for returns 0.
            Assert.Equal(0m, lc_Card.Price_Get(5, true, 0));
            Assert.Equal(18m, lc_Card.GetPriceWithVAT(0));
        }

        [Fact]
        public void UnitOtherGet_TakesTheUnitOfTheMovementElseTheCommonOne()
        {
            StockCard lc_Card = StockTestData.Card(StockTestData.Config());
            // Two direction-specific units are added beside the card's common carton, one of them
            // reusing the name krt.
            lc_Card.UnitOthers.Add(new UnitInfo { UnitName = "bal", UnitCoeficient = 6, UnitMovementType = UnitInfo.enm_UnitMovementType.Outcoming });
            lc_Card.UnitOthers.Add(new UnitInfo { UnitName = "krt", UnitCoeficient = 24, UnitMovementType = UnitInfo.enm_UnitMovementType.Incoming });

            Assert.Equal(("bal", 6m), Unit(lc_Card.UnitOtherGet(UnitInfo.enm_UnitMovementType.Outcoming)));
            // a receipt carton holds 24, though the common carton of the same name holds 12
            Assert.Equal(("krt", 24m), Unit(lc_Card.UnitOtherGet(UnitInfo.enm_UnitMovementType.Incoming)));
            // Index 1 is removed twice: first the bal unit, then the receipt carton of 24 that
            // moved into its place, leaving only the common carton.
            lc_Card.UnitOthers.RemoveAt(1);
            lc_Card.UnitOthers.RemoveAt(1);
            Assert.Equal(("krt", 12m), Unit(lc_Card.UnitOtherGet(UnitInfo.enm_UnitMovementType.Incoming)));
            lc_Card.UnitOthers.Clear();
            // With no other units there is nothing to return, and the result is null.
            Assert.Null(lc_Card.UnitOtherGet(UnitInfo.enm_UnitMovementType.Incoming));
        }

        static (string, decimal) Unit(DocumentItemUnitInfo u_Unit) => (u_Unit.Name, u_Unit.Coeficient);

        [Fact]
        public void ConvertTo_DocumentItem_VATRateFollowsTheMovementType()
        {
            AppConfiguration lc_Config = StockTestData.Config();
            StockCard lc_Card = StockTestData.Card(lc_Config);
            lc_Card.StockCardPriceInfo.VATRateonSupply = 10m;
            // Without other units the converted line keeps the base unit ks and an amount of 1.
            lc_Card.UnitOthers.Clear();

            // Passing null by ref lets the conversion create the line itself.
            DocumentItem lc_Item = null;
            Assert.True(lc_Card.ConvertTo_DocumentItem(UnitInfo.enm_UnitMovementType.Outcoming, ref lc_Item).Result);
            Assert.Equal((7L, "000123", "8580001000013", "ks", 1m, 20m), (lc_Item.IDNum_StockCard, lc_Item.Number, lc_Item.BarCode, lc_Item.Unit, lc_Item.Amount_Unit, lc_Item.VAT_Rate));

            // For an incoming line on an Outgo_Incoming type the rate comes from VATRateonSupply,
            // 10, not from the card's 20.
            lc_Card.ConvertTo_DocumentItem(UnitInfo.enm_UnitMovementType.Incoming, ref lc_Item, new MovementDocument_Type { MovementType = MovementDocument_Type.enm_MovementTypes.Outgo_Incoming });
            Assert.Equal(10m, lc_Item.VAT_Rate);
            // A type whose items are without VAT sets the line's rate to 0.
            lc_Card.ConvertTo_DocumentItem(UnitInfo.enm_UnitMovementType.Incoming, ref lc_Item, new MovementDocument_Type { DocumentItemsWithoutVAT = true });
            Assert.Equal(0m, lc_Item.VAT_Rate);
        }

        [Theory]
        [InlineData("8580001000013", false, StockCard.enm_FindMethod.StockCard_Barcode)]
        [InlineData("123", false, StockCard.enm_FindMethod.StockCard_ItemCode)]
        [InlineData("Skrutka", false, StockCard.enm_FindMethod.StockCard_Name)]
        public void ConvertAutomatic_ChoosesTheSearchField(string u_Value, bool u_WeightCode, StockCard.enm_FindMethod u_Expected)
        {
            // Each row checks one input: the 13-digit code maps to a barcode search, "123" to the
            // card's cash register code, and plain text to a name search.
            Assert.Equal(u_Expected, StockCardFeatures.ConvertAutomatic(u_Value, u_WeightCode));
        }

        [Fact]
        public void FindStockDocumentItem_MatchesTheChosenFieldAndVariant()
        {
            StockCard lc_Card = StockTestData.Card(StockTestData.Config());
            lc_Card.Variants.Add(new StockCard_Variant { IDNum = 31, Name = "Zinok", Barcode = "8580001000020" });
            lc_Card.Variants.Add(new StockCard_Variant { IDNum = 32, Name = "Nerez", Barcode = "8580001000037" });
            // The line points at variant 32, so a barcode only matches through that variant.
            DocumentItem lc_Line = new DocumentItem(null) { IDNum_StockCardVariant = 32 };

            // "krut" is part of the card's name, which the name search accepts.
            Assert.True(Features.FindStockDocumentItem("krut", StockCard.enm_FindMethod.StockCard_Name, lc_Card, lc_Line).Result);
            Assert.True(Features.FindStockDocumentItem("000123", StockCard.enm_FindMethod.StockCard_Number, lc_Card, lc_Line).Result);
            Assert.True(Features.FindStockDocumentItem("8580001000037", StockCard.enm_FindMethod.StockCard_Barcode, lc_Card, lc_Line).Result);
            // This is variant 31's barcode, and the line is for variant 32, so there is no match.
            Assert.False(Features.FindStockDocumentItem("8580001000020", StockCard.enm_FindMethod.StockCard_Barcode, lc_Card, lc_Line).Result);
            // The card's cash register code is "123", so "124" does not match.
            Assert.False(Features.FindStockDocumentItem("124", StockCard.enm_FindMethod.StockCard_ItemCode, lc_Card, lc_Line).Result);
            // Searching by IDNum returns error number 9170 instead of a match result.
            Assert.Equal(9170, Features.FindStockDocumentItem("x", StockCard.enm_FindMethod.StockCard_IDNum, lc_Card, lc_Line).ErrNumber);
        }
    }
}
