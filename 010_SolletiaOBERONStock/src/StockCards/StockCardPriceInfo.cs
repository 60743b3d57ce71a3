/*
 * Holds a stock card's price settings: how sale prices are derived and rounded, whether discounts
 * may be applied and their maximum percentage, the VAT rates, and stored prices. The stored prices
 * cover four levels, the recommended price, supply and last purchase prices, and promotion prices.
 * StockCard reads these values in Price_Get, GetPriceWithVAT and ConvertTo_DocumentItem.
 * PriceRoundingDecimalPlaces turns the rounding choice into a number of decimal places.
 */
using System;
using System.ComponentModel;

namespace Solletia.OBERON.Stock.StockCards
{
    public class StockCardPriceInfo
    {
        #region Consts

        #endregion
        #region Types
        /// <summary>
        /// The values do not follow declaration order. Markup_Value is 0, so it is the calculation
        /// type of a new instance.
        /// </summary>
        public enum enm_PriceCalculationType : byte
        {
            [Description("Pevná predajná cena")]
            Fixed_Price = 0x02,
            [Description("Navýšenie (suma)")]
            Markup_Value = 0x00,
            [Description("Navýšenie v percentách")]
            Markup_Percentage = 0x01,
            [Description("Zľava z doporučenej predajnej ceny")]
            RecomendedPrice = 0x03
        }

        /// <summary>
        /// Percentual price reevaluation (up, down, set)
        /// </summary>
        public enum enm_PricesReevaluation : byte
        {
            Price_Percentage_Up = 1,
            Price_Percentage_Down = 2,
            Price_Percentage_Set = 3
        }

        /// <summary>
        /// Values 0 to 4 double as decimal-place counts, which PriceRoundingDecimalPlaces relies
        /// on. The five-cent modes use 8 and 9 and are mapped separately there.
        /// </summary>
        public enum enm_PricesRounding : byte
        {
            [Description("12,7777 => 13,0000")]
            Decimal_0 = 0,
            [Description("12,7777 => 12,8000")]
            Decimal_1 = 1,
            [Description("12,7777 => 12,7800")]
            Decimal_2 = 2,
            [Description("12,7777 => 12,7780")]
            Decimal_3 = 3,
            [Description("12,7777 => 12,7777")]
            Decimal_4 = 4,
            [Description("5 centov (0.05 €)")]
            Cents_5 = 8,
            [Description("5 centov nahor")]
            Cents_5_Up = 9  
        }

        /// <summary>
        /// Stored as sbyte. NotSet (0) is the value of a new instance.
        /// </summary>
        public enum enm_DiscountApplyMode : sbyte
        {
            NotSet = 0,
            [Description("Umožniť zadať")]
            Allow = 1,
            [Description("Pýtať sa")]
            Ask = 2,
            [Description("Neumožniť")]
            Disallow = 3
        }

        #endregion
        #region Data

        public enm_PriceCalculationType PriceCalculationType { get; set; }

        public enm_PricesRounding PriceRounding { get; set; }

        public enm_DiscountApplyMode DiscountApplyMode { get; set; }

        public decimal PriceDiscountMaxPercento { get; set; }

        public decimal VATRate { get; set; }
        /// <summary>
        /// StockCard.ConvertTo_DocumentItem uses this instead of VATRate for Outgo_Incoming
        /// documents when it is non-zero.
        /// </summary>
        public decimal VATRateonSupply { get; set; }
        

        public decimal Price1WithoutVAT { get; set; }
        public decimal Price1WithVAT { get; set; }
        public decimal Price2WithoutVAT { get; set; }
        public decimal Price2WithVAT { get; set; }
        public decimal Price3WithoutVAT { get; set; }
        public decimal Price3WithVAT { get; set; }
        public decimal Price4WithoutVAT { get; set; }
        public decimal Price4WithVAT { get; set; }
        public decimal PriceWithVATRecommended { get; set; }
        public decimal PriceSupply { get; set; }

        public decimal PriceLastPurchase { get; set; }

        public string PriceInActionName { get; set; }
        public decimal PriceInActionWithoutVAT { get; set; }
        public decimal PriceInActionWithVAT { get; set; }
        public decimal PriceInActionDiscount { get; set; }

        /// <summary>
        /// Преискурантна цена без ДДС с отбита акция
        /// </summary>
        public decimal PriceInActionPriceWithoutVATWithoutDiscount { get; set; }
        /// <summary>
        /// Преискурантна цена с ДДС с отбита акция
        /// </summary>
        public decimal PriceInActionPriceWithVATWithoutDiscount { get; set; }

        public bool PricesIgnoreExtendedSalePricing { get; set; }

        /// <summary>
        /// Example: Decimal_3 gives 3, and Cents_5 (8) and Cents_5_Up (9) give 2. An undefined
        /// stored value above 127 overflows sbyte in Convert.ToSByte, and the catch then returns 2.
        /// </summary>
        public sbyte PriceRoundingDecimalPlaces
        {
            get
            {
                try
                {
                    if (this.PriceRounding == enm_PricesRounding.Cents_5 || this.PriceRounding == enm_PricesRounding.Cents_5_Up)
                    {
                        return 2;
                    }
                    else
                    {
                        return Convert.ToSByte(this.PriceRounding);  // DecimalPlaces SByte
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return Convert.ToSByte(enm_PricesRounding.Decimal_2);
                }
            }
        }
        #endregion
    }
}
