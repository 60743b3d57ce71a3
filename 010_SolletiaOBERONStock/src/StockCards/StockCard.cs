/*
 * Describes a stock card (its identifiers, units, barcodes, prices, variants and serial numbers)
 * and turns it into document data. Price lookups read the card's StockCardPriceInfo. Price_Get and
 * GetPriceWithVAT pick a price level, while Prices_DocumentOutcomingGet and
 * Prices_DocumentIncomingGet wrap the card in a DocumentBasePrice. ConvertTo_DocumentItem copies
 * the card onto a DocumentItem, taking the VAT rate from the document type and the unit from
 * UnitOtherGet. StockCardFeatures guesses a search method from typed search text and recognises
 * 13-character weight codes. Most methods catch their own exceptions and return null, zero, a
 * fallback value or an error object rather than throwing.
 */
using Solletia.Basic.Exceptions;
using Solletia.Basic;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Basic.Common.VAT;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.SerialNumbers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;


namespace Solletia.OBERON.Stock.StockCards
{
    /// <summary>
    /// Both constructors create empty Variants, SerialNumbers and UnitOthers lists and a new
    /// StockCardPriceInfo, so a freshly built card can be read without null checks on these
    /// members. Only the constructor taking an AppConfiguration sets _AppConfiguration.
    /// </summary>
    public class StockCard : IDisposable
    {

        /// <summary>
        /// Builds the sale-side price set by handing this card, the VAT rate, the price level type
        /// and the markup to the DocumentBasePrice constructor. If that constructor throws, the
        /// message is written to the console and null is returned, so callers must handle null.
        /// </summary>
        public DocumentBasePrice Prices_DocumentOutcomingGet(decimal u_VAT_Rate, DocumentItem.enm_PriceLevelType u_PriceMaking_PriceLevel_Type, decimal u_PriceMaking_Markup)
        {
            DocumentBasePrice tmp_DocumentBasePrice = null;
            try
            {
                tmp_DocumentBasePrice = new DocumentBasePrice(this, u_VAT_Rate, u_PriceMaking_PriceLevel_Type, u_PriceMaking_Markup);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return tmp_DocumentBasePrice;
        }
        /// <summary>
        /// Purchase-side counterpart of Prices_DocumentOutcomingGet. It passes the enum value cast
        /// from -1 as the price level type and a zero markup, and it also returns null when
        /// construction fails.
        /// </summary>
        public DocumentBasePrice Prices_DocumentIncomingGet(decimal u_VAT_Rate)
        {
            DocumentBasePrice tmp_DocumentBasePrice = null;
            try
            {
                tmp_DocumentBasePrice = new DocumentBasePrice(this, u_VAT_Rate, (DocumentItem.enm_PriceLevelType)(-1), decimal.Zero);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return tmp_DocumentBasePrice;
        }

        #region Types and consts

        /// <summary>
        /// Ways a card can be looked up. Automatic (0x63) lies outside both the card range (0 to 8)
        /// and the document-item range (0x10 to 0x13). StockCardFeatures turns it into a concrete
        /// method, or returns Automatic itself when it cannot decide.
        /// </summary>
        public enum enm_FindMethod
        {
            [Description("Automaticky")]
            Automatic = 0x63,
            StockCard_IDNum = 0,
            [Description("Číslo")]
            StockCard_Number = 1,
            [Description("EAN")]
            StockCard_Barcode = 2,
            [Description("Kód položky")]
            StockCard_ItemCode = 3,
            [Description("Názov")]
            StockCard_Name = 8,
            DocumentItem_IDNum = 0x10,
            DocumentItem_Number = 0x11,
            DocumentItem_Barcode = 0x12,
            DocumentItem_ItemCode = 0x13
        }

        /// <summary>
        /// Unit for GuaranteePeriodValue. None is zero, so it is the value on a new card.
        /// </summary>
        public enum enm_GuaranteePeriodUnit : byte
        {
            [Description("neuvedené")]
            None = 0,
            [Description("dni")]
            Days = 1,
            [Description("mesiace")]
            Months = 2,
            [Description("roky")]
            Years = 3,
            [Description("doživotná")]
            Life_Guarantee = 9
        }

        /// <summary>
        /// The numeric values do not follow declaration order (Service is 1, ReturnablePackaging is
        /// 9), so stored or compared values must use the numbers, not positions.
        /// </summary>
        public enum enm_StockCardType : byte
        {
            [Description("Jednoduchá karta")]
            Simple = 0,
            [Description("Vratný obal")]
            ReturnablePackaging = 0x09,
            [Description("Služba")]
            Service = 1,
            [Description("Sada")]
            Collection = 4,
            [Description("Výrobok")]
            Product = 2,
            [Description("Receptúra")]
            Recipe = 3
        }


        /// <summary>
        /// Controls how SerialNumbers entries are recorded. None (0) is what a new card has.
        /// </summary>
        public enum enm_StockCard_SerialNumbers_Mode : byte
        {
            [Description("Neevidovať")]
            None = 0,
            [Description("Evidovať výrobné čísla")]
            ProductionNumber = 1,
            [Description("Evidovať sériové čísla")]
            SerialNumber = 2
        }

        #endregion
        #region Properties

        /// <summary>
        /// Set only by the StockCard(AppConfiguration) constructor and passed to the DocumentItem
        /// created in ConvertTo_DocumentItem. It stays null on cards made with the parameterless
        /// constructor.
        /// </summary>
        public Solletia.OBERON.ApplicationEnvironment.AppConfiguration _AppConfiguration;
        public System.Drawing.Color ItemColor;


        public DateTime DateTime_Created { get; set; }

        public long IDNum { get; set; }

        public long StockIDNum { get; set; }

        public string StockName { get; set; }


        public string CardNumber { get; set; }

        public string Name { get; set; }
        public string CatalogNumber { get; set; }

        public string CashRegisterCode { get; set; }

        public string CashRegisterCode_LinkedItem { get; set; }

        public string Unit { get; set; }

        public bool UnitCalculation { get; set; }

        public List<UnitInfo> UnitOthers { get; set; }

        public StockCardPriceInfo StockCardPriceInfo { get; set; }

        public string UnitWeightUnit { get; set; }
        public decimal UnitWeight { get; set; }

        public string UnitPriceCompare { get; set; }
        public decimal UnitPriceCompareCoeficient { get; set; }

        public enm_GuaranteePeriodUnit GuaranteePeriodUnit { get; set; }
        public decimal GuaranteePeriodValue { get; set; }

        public string[] BarCodes { get; set; }
        /// <summary>
        /// Returns the first entry of BarCodes, or an empty string when the array is null or empty.
        /// An entry that is itself null is still returned as null.
        /// </summary>
        public string BarCode
        {
            get
            {
                if (BarCodes != null && BarCodes.Length > 0)
                {
                    return BarCodes[0];
                }
                return string.Empty;
            }
        }

        public string StockGroup { get; set; }

        public string ProductGroup { get; set; }

        // Location
        public string Location { get; set; }
        /// <summary>
        /// Quantity carried with the card. SetAmount_FromWeightCode resets it to one when a weight
        /// code has empty weight text.
        /// </summary>
        public decimal Amount { get; set; }

        public string SaleDescription { get; set; }

        public string TextAdditional { get; set; }

        public bool IsStockCardSelected { get; set; }

        public enm_StockCardType CardType { get; set; }

        public string MenuCategory { get; set; }

        public bool Unavailable { get; set; }

        public enm_StockCard_SerialNumbers_Mode SerialNumbersMode { get; set; }

        public List<SerialNumber> SerialNumbers { get; set; }

        public List<StockCard_Variant> Variants { get; set; }

        /// <summary>
        /// True only when Variants is non-null and has at least one entry. The setter ignores the
        /// value, so assigning it never changes the result.
        /// </summary>
        public bool HasVariants
        {
            get
            {
                if (Variants == null)
                {
                    return false;
                }

                if (Variants.Count == 0)
                {
                    return false;
                }

                return true;
            }

            set
            {
            }
        }

        public byte[] ImageData { get; set; }
        public string ImageString { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Debug.WriteLine output appears only in builds with DEBUG defined.
        /// </summary>
        public StockCard(AppConfiguration u_AppConfiguration)
        {
            Debug.WriteLine(nameof(StockCard) + " is constructing.");

            try
            {
                // configuration
                _AppConfiguration = u_AppConfiguration;

                Variants = new List<StockCard_Variant>();
                this.SerialNumbers = new List<SerialNumber>();

                this.UnitOthers = new List<UnitInfo>();
                this.StockCardPriceInfo = new StockCardPriceInfo();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public StockCard()
        {
            Debug.WriteLine(nameof(StockCard) + " is constructing.");

            try
            {
                Variants = new List<StockCard_Variant>();
                this.SerialNumbers = new List<SerialNumber>();

                this.UnitOthers = new List<UnitInfo>();
                this.StockCardPriceInfo = new StockCardPriceInfo();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region GetPrice
        /// <summary>
        /// Price level number that makes Price_Get return the recommended price.
        /// </summary>
        public const byte CONST_PriceLevelRecommended = 9;
        /// <summary>
        /// u_PriceLevel: 0 -> zľava, 1-4 -> hladiny, 9 -> Recommended 
        /// </summary>
        public decimal Price_Get(byte u_PriceLevel, bool u_FlagPriceWithVAT, decimal u_UnitCalculationCoefficient)
        {
            // Result holder. The catch also returns it, so a failure yields 0 unless a value was
            // already assigned.
            decimal tmp = 0;
            try
            {
                decimal tmp_priceWithVAT;
                decimal tmp_priceWithoutVAT;

                // Picks a with-VAT and without-VAT pair for the level. The flag then decides which
                // of the two is returned, and the coefficient scales it.
                switch (u_PriceLevel)
                {
                    case 1:
                        tmp_priceWithVAT = this.StockCardPriceInfo.Price1WithVAT;
                        tmp_priceWithoutVAT = this.StockCardPriceInfo.Price1WithoutVAT;
                        break;

                    case 2:
                        tmp_priceWithVAT = this.StockCardPriceInfo.Price2WithVAT;
                        tmp_priceWithoutVAT = this.StockCardPriceInfo.Price2WithoutVAT;
                        break;

                    case 3:
                        tmp_priceWithVAT = this.StockCardPriceInfo.Price3WithVAT;
                        tmp_priceWithoutVAT = this.StockCardPriceInfo.Price3WithoutVAT;
                        break;

                    case 4:
                        tmp_priceWithVAT = this.StockCardPriceInfo.Price4WithVAT;
                        tmp_priceWithoutVAT = this.StockCardPriceInfo.Price4WithoutVAT;
                        break;

                    // Level 0 calls this method for levels 1 to 4 with the same flag and
                    // coefficient and keeps the largest result, starting from 0. Example: levels
                    // at 10, 12, 0, 0 with coefficient 1 give 12, and if every level is 0 or
                    // negative the result is 0. The early return skips the coefficient step below,
                    // because each recursive call has already applied it.
                    case 0:
                        {
                            // Discount ... maximum from all prices
                            byte tmp_i;
                            tmp_i = 1;

                            decimal tmp_tmp;
                            while (tmp_i <= 4)
                            {
                                tmp_tmp = Price_Get(tmp_i, u_FlagPriceWithVAT, u_UnitCalculationCoefficient);

                                if (tmp_tmp > tmp)
                                {
                                    tmp = tmp_tmp;
                                }
                                tmp_i++;
                            }
                            return tmp;
                        }

                    // The recommended price is stored only with VAT. The without-VAT value is
                    // derived from it with the card's VATRate through
                    // VAT_Calculating.Get_PriceWithoutVAT.
                    case CONST_PriceLevelRecommended:
                        tmp_priceWithVAT = this.StockCardPriceInfo.PriceWithVATRecommended;
                        tmp_priceWithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(tmp_priceWithVAT, this.StockCardPriceInfo.VATRate, 3, 2);
                        break;

                    // Any other level is reported through ZalvonoException.Throw. If that call
                    // throws, the catch at the end returns 0; otherwise the explicit return gives
                    // the same 0.
                    default:
                        ZalvonoException.Throw("Chybná cenová hladina '" + u_PriceLevel.ToString() + "'.", 0);
                        return tmp;
                }

                // return decimal
                if (u_FlagPriceWithVAT)
                {
                    tmp = tmp_priceWithVAT;
                }
                else
                {
                    tmp = tmp_priceWithoutVAT;
                }
                // return decimal

                // Calculation
                if (u_UnitCalculationCoefficient != decimal.Zero & u_UnitCalculationCoefficient != decimal.One)
                {
                    // A coefficient of 0 or 1 leaves the price unchanged. Any other value
                    // multiplies the price and rounds it to three decimals with Numerics.Round in
                    // the Matematical_1 mode. Example: 2.50 with coefficient 6 gives 15.000.
                    tmp = Convert.ToDecimal(Numerics.Round(tmp * u_UnitCalculationCoefficient, 3, Numerics.enm_RoundType.Matematical_1));
                }
                // Calculation

                return tmp;
            }
            catch (Exception)
            {
                // Errors such as a null StockCardPriceInfo end here and return whatever tmp held,
                // usually 0.
                return tmp;
            }
        }
        #endregion

        /// <summary>
        /// Amount is set to one only when the weight text is empty; otherwise Amount keeps its
        /// current value. A failure is returned as an ZalvonoException with Result false, not thrown.
        /// </summary>
        public ZalvonoException SetAmount_FromWeightCode(WeightCode u_WeightCode)
        {
            // Starts from ZalvonoException.GetDefault, and Result is set to true once the check
            // passes.
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();

            try
            {
                // Only an exact empty string counts. A null Weight is not equal to string.Empty,
                // so Amount is left unchanged. A null u_WeightCode throws here and becomes the
                // error result below.
                if (u_WeightCode.Weight == string.Empty)
                {
                    Amount = decimal.One;
                }

                tmp_Result.Result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The exception text only goes to the console; the returned error carries a fixed
                // message.
                tmp_Result = ZalvonoException.Get("Chyba pri konverzii váženého čiarového kódu.", 0, ZalvonoException.enm_ExceptionTypes.System, null);
                tmp_Result.Result = false;
            }
            return tmp_Result;
        }

        #region Get Price
        // Get PriceLevel
        public decimal GetPriceWithVAT(int u_PriceLevel)
        {
            try
            {
                // Unlike Price_Get, this reads only with-VAT prices and applies no unit
                // coefficient.
                switch (u_PriceLevel)
                {
                    case 1:
                        return this.StockCardPriceInfo.Price1WithVAT;
                    case 2:
                        return this.StockCardPriceInfo.Price2WithVAT;
                    case 3:
                        return this.StockCardPriceInfo.Price3WithVAT;
                    case 4:
                        return this.StockCardPriceInfo.Price4WithVAT;
                    // Level 0 returns the largest of the four with-VAT prices, starting from
                    // Price1WithVAT, so a negative value can come back when all four are negative.
                    // Example: 10, 12, 8, 11 give 12.
                    case 0:
                        // max
                        decimal tmp = this.StockCardPriceInfo.Price1WithVAT;

                        if (this.StockCardPriceInfo.Price2WithVAT > tmp)
                        {
                            tmp = this.StockCardPriceInfo.Price2WithVAT;
                        }
                        if (this.StockCardPriceInfo.Price3WithVAT > tmp)
                        {
                            tmp = this.StockCardPriceInfo.Price3WithVAT;
                        }
                        if (this.StockCardPriceInfo.Price4WithVAT > tmp)
                        {
                            tmp = this.StockCardPriceInfo.Price4WithVAT;
                        }
                        return tmp;
                    // Any other level, including 9, falls back to Price1WithVAT rather than the
                    // recommended price.
                    default:
                        return this.StockCardPriceInfo.Price1WithVAT;
                }
            }
            catch (Exception)
            {
                return this.StockCardPriceInfo.Price1WithVAT;
            }
        }
        #endregion

        #region Unit Other


        /// <summary>
        /// Finds the alternative unit for a movement direction and copies its name, coefficient,
        /// price coefficient and whole-number flag into a new DocumentItemUnitInfo. It returns null
        /// when UnitOthers is null, when no unit matches, or when the empty catch swallows an
        /// exception.
        /// </summary>
        public DocumentItemUnitInfo UnitOtherGet(UnitInfo.enm_UnitMovementType u_UnitMovementType)
        {
            DocumentItemUnitInfo tmp_unitInfo = null;

            try
            {
                if (UnitOthers == null)
                {
                    return tmp_unitInfo;
                }

                // Index of the first unit of this movement type (not IndexOf: UnitInfo.Equals
                // compares names only). With no match it is -1.
                int tmp_index = this.UnitOthers.FindIndex(UnitInfo => UnitInfo.UnitMovementType == u_UnitMovementType);

                // With no exact match, this query can only find IncomingAndOutcoming units, and
                // the first one in list order is used. Example: for units [box Incoming, pack
                // IncomingAndOutcoming], a request for Outcoming yields pack and a request for
                // Incoming yields box.
                if (tmp_index == -1)
                {
                    // IncomingAndOutcoming

                    var tmp =
                                from UnitInfo
                                in UnitOthers
                                where UnitInfo.UnitMovementType == u_UnitMovementType || UnitInfo.UnitMovementType == Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType.IncomingAndOutcoming
                                select UnitInfo;

                    foreach (var item in tmp ?? Enumerable.Empty<UnitInfo>())
                    {
                        tmp_unitInfo = new DocumentItemUnitInfo()
                        {
                            Coeficient = item.UnitCoeficient,
                            Name = item.UnitName, PriceCoeficient = item.PriceCoeficient,
                            OnlyIntegerAmount = item.OnlyIntegerAmount
                        };
                        // Only the first matching unit is taken.
                        break;
                    }
                }
                else
                {
                    tmp_unitInfo = new DocumentItemUnitInfo()
                    {
                        Name = UnitOthers[tmp_index].UnitName,
                        Coeficient = UnitOthers[tmp_index].UnitCoeficient,
                        PriceCoeficient = UnitOthers[tmp_index].PriceCoeficient,
                        OnlyIntegerAmount = UnitOthers[tmp_index].OnlyIntegerAmount
                    };
                }
            }
            catch (Exception)
            {
            }
            return tmp_unitInfo;
        }


        #endregion

        /// <summary>
        /// Fills the given line, or a new one when the reference is null. Quantity is always one,
        /// in the alternative unit when one applies. Errors are returned as an ZalvonoException, not
        /// thrown.
        /// </summary>
        public ZalvonoException ConvertTo_DocumentItem(UnitInfo.enm_UnitMovementType u_UnitMovementType, ref DocumentItem urf_DocumentItem, MovementDocument_Type u_MovementDocument_Type = null)
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();

            try
            {
                if (this == null)
                {
                    tmp_Result = ZalvonoException.Get("Chyba pri konverzii zo skladovej karty. Objekt skladovej karty je prázdny.", 0, ZalvonoException.enm_ExceptionTypes.System, null);
                    return tmp_Result;
                }

                // A null reference is replaced by a new item built with _AppConfiguration. Because
                // the parameter is ref, the caller receives that new item.
                if (urf_DocumentItem == null)
                {
                    urf_DocumentItem = new DocumentItem(_AppConfiguration);
                }

                // These values overwrite whatever a passed-in item already held.
                urf_DocumentItem.IDNum_Stock = this.StockIDNum;
                urf_DocumentItem.IDNum_StockCard = this.IDNum;
                urf_DocumentItem.Number = this.CardNumber;
                urf_DocumentItem.CashRegister_Code = this.CashRegisterCode;
                urf_DocumentItem.BarCode = this.BarCode;
                urf_DocumentItem.ItemCalculateType = DocumentItem.enm_ItemCalculateTypes.Standard;
                urf_DocumentItem.Name = this.Name;
                urf_DocumentItem.Unit = this.Unit;

                // The VAT rate is chosen in four ways. With no document type, VATRate is used. A
                // type with DocumentItemsWithoutVAT gives 0. An Outgo_Incoming type gives
                // VATRateonSupply when it is non-zero and VATRate otherwise, and any other
                // movement type gives VATRate. Example: VATRate 20 and VATRateonSupply 0 on
                // Outgo_Incoming give 20.
                if (u_MovementDocument_Type != null)
                {
                    if (u_MovementDocument_Type.DocumentItemsWithoutVAT)
                    {
                        urf_DocumentItem.VAT_Rate = 0;
                    }
                    else
                    {
                        if (u_MovementDocument_Type.MovementType == MovementDocument_Type.enm_MovementTypes.Outgo_Incoming)
                        {
                            if (!string.IsNullOrEmpty(this.StockCardPriceInfo.VATRateonSupply.ToString()) && this.StockCardPriceInfo.VATRateonSupply != decimal.Zero)
                            {
                                urf_DocumentItem.VAT_Rate = this.StockCardPriceInfo.VATRateonSupply;
                            }
                            else
                            {
                                urf_DocumentItem.VAT_Rate = this.StockCardPriceInfo.VATRate;
                            }
                        }
                        else
                        {
                            urf_DocumentItem.VAT_Rate = this.StockCardPriceInfo.VATRate;
                        }
                    }
                }
                else
                {
                    urf_DocumentItem.VAT_Rate = this.StockCardPriceInfo.VATRate;
                }

                DocumentItemUnitInfo tmp_DocumentItemUnitInfo = null;
                // The unit is looked up for the direction the caller passes in, which is
                // independent of the document type.
                tmp_DocumentItemUnitInfo = this.UnitOtherGet(u_UnitMovementType);

                // With no alternative unit, one piece is set in the card's base Unit. Otherwise
                // UnitOtherSET must run first, because the amount is then set in
                // urf_DocumentItem.UnitOther.Name, which is read from the item after that call.
                if (tmp_DocumentItemUnitInfo == null)
                {
                    // Amount
                    urf_DocumentItem.Amount_SET(decimal.One, this.Unit, false);
                    // Amount
                }
                else
                {
                    // PackageMode
                    urf_DocumentItem.UnitOtherSET(tmp_DocumentItemUnitInfo, true);
                    // PackageMode

                    // Amount
                    urf_DocumentItem.Amount_SET(decimal.One, urf_DocumentItem.UnitOther.Name, false);
                    // Amount
                }

                tmp_Result.Result = true;
                return tmp_Result;
            }
            catch (Exception u_Ex)
            {
                // The error message includes the exception text. The item passed by ref may
                // already be partly filled at this point.
                tmp_Result = ZalvonoException.Get(string.Format("Chyba pri konverzii zo skladovej karty. '{0}'", u_Ex.Message), 0, ZalvonoException.enm_ExceptionTypes.System, null);
                return tmp_Result;
            }
        }

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only flips the flag; nothing is released, and later calls have no further effect.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
    #region Descendants


    /// <summary>
    /// Chooses a StockCard.enm_FindMethod from search text by whether Numerics.IsNumeric accepts it
    /// and by its length. Seven or more characters mean a barcode and six or fewer mean an item
    /// code.
    /// </summary>
    public static class StockCardFeatures
    {
        // Find method
        public static StockCard.enm_FindMethod StockCard_AutomaticSearchDetection(string[] u_SearchValue, bool u_WeighCode = false)
        {
            // Only the first element is examined. A null or empty array throws inside First and
            // ends in the catch, which gives Automatic.
            try
            {
                if (Numerics.IsNumeric(u_SearchValue.First()))
                {
                    if (u_SearchValue.First().Length >= 7)
                    {
                        // In this overload a weight code is searched as an item code when
                        // u_WeighCode is set. Example: "2012345000017" gives StockCard_ItemCode
                        // with the flag and StockCard_Barcode without it.
                        if (u_WeighCode && StockCardFeatures.WeightCode_Detection(u_SearchValue.First()))
                        {
                            return StockCard.enm_FindMethod.StockCard_ItemCode;
                        }
                        else
                        {
                            return StockCard.enm_FindMethod.StockCard_Barcode;
                        }
                    }
                    else if (u_SearchValue.First().Length <= 6)
                    {
                        return StockCard.enm_FindMethod.StockCard_ItemCode;
                    }
                }
                // Text that is not numeric stays Automatic, leaving the choice to the caller.
                return StockCard.enm_FindMethod.Automatic;
            }
            catch (Exception)
            {
                return StockCard.enm_FindMethod.Automatic;
            }
        }
        /// <summary>
        /// In this overload a numeric value of seven or more characters is a barcode whether or not
        /// it is a weight code. There is no catch, so exceptions from the checks reach the caller.
        /// Example: "12345" gives StockCard_ItemCode and "ABC" gives Automatic.
        /// </summary>
        public static StockCard.enm_FindMethod StockCard_AutomaticSearchDetection(string u_SearchValue, bool u_WeighCode = false)
        {
            if (Numerics.IsNumeric(u_SearchValue))
            {
                if (u_SearchValue.Length >= 7)
                {
                    if (u_WeighCode)
                    {
                        if (StockCardFeatures.WeightCode_Detection(u_SearchValue))
                        {
                            return StockCard.enm_FindMethod.StockCard_Barcode;
                        }
                        else
                        {
                            return StockCard.enm_FindMethod.StockCard_Barcode;
                        }
                    }
                    else
                    {
                        return StockCard.enm_FindMethod.StockCard_Barcode;
                    }
                }
                else if (u_SearchValue.Length <= 6)
                {
                    return StockCard.enm_FindMethod.StockCard_ItemCode;
                }
            }
            return StockCard.enm_FindMethod.Automatic;
        }
        /// <summary>
        /// Works like the string overload, except that non-numeric text is searched by name instead
        /// of returning Automatic, and any exception also gives StockCard_Name. Example: "Milk"
        /// gives StockCard_Name and "123" gives StockCard_ItemCode.
        /// </summary>
        public static StockCard.enm_FindMethod ConvertAutomatic(string u_SearchValue, bool u_WeighCode = false)
        {
            try
            {
                if (Numerics.IsNumeric(u_SearchValue))
                {
                    if (u_SearchValue.Length >= 7)
                    {
                        if (u_WeighCode)
                        {
                            if (StockCardFeatures.WeightCode_Detection(u_SearchValue))
                            {
                                return StockCard.enm_FindMethod.StockCard_Barcode;
                            }
                            else
                            {
                                return StockCard.enm_FindMethod.StockCard_Barcode;
                            }
                        }
                        else
                        {
                            return StockCard.enm_FindMethod.StockCard_Barcode;
                        }
                    }
                    else if (u_SearchValue.Length <= 6)
                    {
                        return StockCard.enm_FindMethod.StockCard_ItemCode;
                    }
                }
                return StockCard.enm_FindMethod.StockCard_Name;
            }
            catch (Exception)
            {
                return StockCard.enm_FindMethod.StockCard_Name;
            }
        }

        /// <summary>
        /// True for a 13-character value starting with 20 through 29; the characters after the
        /// prefix are not checked. Example: "2512345000019" is true, while "1912345000019" and the
        /// 12-character "251234500001" are false. A null value is caught, logged, and gives false.
        /// </summary>
        public static bool WeightCode_Detection(string u_Value)
        {
            try
            {
                if (u_Value.Length == 13 &&
                    (u_Value.StartsWith("20") |
                    u_Value.StartsWith("21") |
                    u_Value.StartsWith("22") |
                    u_Value.StartsWith("23") |
                    u_Value.StartsWith("24") |
                    u_Value.StartsWith("25") |
                    u_Value.StartsWith("26") |
                    u_Value.StartsWith("27") |
                    u_Value.StartsWith("28") |
                    u_Value.StartsWith("29")))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

    }

    #endregion

}
