/*
 * Builds the configuration, lists and stock card the stock tests share; every call returns new
 * objects, so one test's changes never reach another. The numbers documented on Card are the ones
 * the tests trace their totals from.
 */
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared;
using Solletia.OBERON.Shared.Common.Units;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.StockCards;
using System.Collections.Generic;

namespace IXVOTRO.Tests.Stock
{
    /// <summary>A company's lists and a stock card as the web service would load them.</summary>
    internal static class StockTestData
    {
        /// <summary>A VAT payer with the standard rate 20 % and the reduced rate 10 %.</summary>
        internal static AppConfiguration Config()
        {
            // The monthly VAT type and the two rates are all the stock tests rely on from the
            // configuration.
            AppConfiguration lc_Config = new AppConfiguration();
            lc_Config.Common.VATRatesInfo.VatType = VATRatesInfo.enm_VAT_Type.Monthly;
            lc_Config.Common.VATRatesInfo.RateStandard = 20m;
            lc_Config.Common.VATRatesInfo.RateReduced1 = 10m;
            return lc_Config;
        }

        internal static ObjectsOBERON Objects(AppConfiguration u_Config = null)
        {
            // When no configuration is passed a fresh one is made; the stock tests pass their own,
            // so the note and its lines share it. The list holds three movement types, the third a
            // transfer between stocks with a 10 % markup, and two units, ks with integer amounts
            // only and krt.
            return new ObjectsOBERON(u_Config ?? Config())
            {
                MovementDocument_Type_List = new List<MovementDocument_Type>
                {
                    new MovementDocument_Type { Name = "Príjem", MovementType = MovementDocument_Type.enm_MovementTypes.Communicate },
                    new MovementDocument_Type { Name = "Výdaj", MovementType = MovementDocument_Type.enm_MovementTypes.Expenditure },
                    new MovementDocument_Type { Name = "Prevod", MovementType = MovementDocument_Type.enm_MovementTypes.Outgo_Incoming, Circulation = MovementDocument_Type.enm_CirculationTypes.Stocks, Markup_Percentage = 10 },
                },
                Unit_List = new List<Unit> { new Unit { Name = "ks", OnlyIntegerAmount = true }, new Unit { Name = "krt" } },
            };
        }

        /// <summary>Card 10 ks in stock, VAT 20 %, levels 1 = 10.00/12.00 and 2 = 15.00/18.00, supply 8, carton of 12.</summary>
        internal static StockCard Card(AppConfiguration u_Config)
        {
            StockCard lc_Card = new StockCard(u_Config)
            {
                IDNum = 7, StockIDNum = 1, CardNumber = "000123", Name = "Skrutka M8", Unit = "ks",
                CashRegisterCode = "123", BarCodes = new[] { "8580001000013" }, Amount = 10,
                SerialNumbersMode = StockCard.enm_StockCard_SerialNumbers_Mode.SerialNumber,
            };
            lc_Card.StockCardPriceInfo.VATRate = 20;
            lc_Card.StockCardPriceInfo.Price1WithoutVAT = 10; lc_Card.StockCardPriceInfo.Price1WithVAT = 12;
            lc_Card.StockCardPriceInfo.Price2WithoutVAT = 15; lc_Card.StockCardPriceInfo.Price2WithVAT = 18;
            lc_Card.StockCardPriceInfo.PriceSupply = 8;
            // Two decimals is the rounding behind results such as 8.80 and 10.56.
            lc_Card.StockCardPriceInfo.PriceRounding = StockCardPriceInfo.enm_PricesRounding.Decimal_2;
            // The carton, valid in both directions, has unit and price coefficient 12, which is
            // why converted lines start at 12 ks and carton prices are 12 times the ks price.
            lc_Card.UnitOthers.Add(new UnitInfo { UnitName = "krt", UnitCoeficient = 12, PriceCoeficient = 12, UnitMovementType = UnitInfo.enm_UnitMovementType.IncomingAndOutcoming });
            return lc_Card;
        }
    }
}
