/*
 * Builds the list of price options for one document item from stored base prices, converting each
 * to the document's unit, VAT rate, VAT input mode, amount and optional foreign currency. Callers
 * fill BasePrices, then call SetOutputMode, which always regenerates, or SetDocumentSettings,
 * which regenerates only when base prices exist. Generation rebuilds Prices from scratch: one
 * entry per base price, plus one SellDiscount entry per eligible standard price when a document
 * discount is set. Each value comes from z_GenerateOnePrice, which returns plain cases directly
 * and otherwise calculates through a temporary DocumentItem. GetDefaultPriceIndex and
 * GetPriceIndex then pick an entry by type priority or by value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solletia.Basic.Exceptions;
using Solletia.Basic;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Basic.Common.VAT;

namespace Solletia.OBERON.Shared.Common.Document
{
    public class PriceEngine : IDisposable
    {
        #region Structs
        /// <summary>
        /// One price option as offered after conversion. Price is in domestic currency, in the
        /// output unit and VAT mode. PriceFC is filled only while IsForeignCurrency is true and
        /// otherwise stays zero. The other fields are copied from the base price by ToPriceItem,
        /// except that discount options get PriceType SellDiscount and their own Discount.
        /// </summary>
        public struct stc_PriceItem
        {
            public string Name;
            public decimal Price;
            public decimal PriceFC;
            public decimal PriceBeforeDiscount;
            public decimal Discount;
            public DocumentItem.enm_PriceType PriceType;
            public byte PriceLevel;
            public PriceEngine.BasePricesCollection.stc_BasePriceItem.enm_DiscountMode DiscountMode;
            public decimal DiscountMax;
            public string ExtendedPriceRuleText;
            public long ExtendedPriceRuleIDNum;
            public bool ExtendedPriceAmountDependent;

            /// <summary>
            /// Resets every field; strings become empty rather than null, and both enums go back to
            /// their Default members.
            /// </summary>
            public void Clear()
            {
                try
                {
                    Name = string.Empty;
                    Price = decimal.Zero;
                    PriceFC = decimal.Zero;
                    PriceBeforeDiscount = decimal.Zero;
                    Discount = decimal.Zero;
                    PriceType = DocumentItem.enm_PriceType.Default;
                    PriceLevel = 0;
                    DiscountMode = PriceEngine.BasePricesCollection.stc_BasePriceItem.enm_DiscountMode.Default;
                    DiscountMax = decimal.Zero;
                    ExtendedPriceRuleText = string.Empty;
                    ExtendedPriceRuleIDNum = 0;
                    ExtendedPriceAmountDependent = false;
                }
                catch (Exception ex)
                {
                    ZalvonoException.Throw("PriceEngine - stc_PriceItem.Clear: " + ex.Message);
                }

            }
        }
        #endregion

        #region Variables
        /// <summary>
        /// Starts at 1, so prices are generated for one unit until a caller sets another amount.
        /// </summary>
        decimal prp_Amount = decimal.One;
        PriceEngine.BasePricesCollection prp_BasePrices;
        /// <summary>
        /// Built only by z_GeneratePrices; adding base prices does not change it until prices are
        /// generated again.
        /// </summary>
        List<stc_PriceItem> prp_Prices;
        DocumentItemUnitInfo prp_UnitInfo;
        /// <summary>
        /// Null until SetOutputMode runs. Afterwards it holds either a clone of the caller's
        /// currency or a cleared instance whose Code is null.
        /// </summary>
        cls_ForeignCurrencyInfo prp_ForeignCurrencyInfo;
        /// <summary>
        /// Set only when SetOutputMode receives a currency. A later call without one keeps the old
        /// rate, but the rate is not used because IsForeignCurrency is then false.
        /// </summary>
        decimal  prp_ForeignCurrencyExchangeRate;
        decimal prp_VatRate;
        /// <summary>
        /// Decides whether generated prices are read with or without VAT, both in the shortcut path
        /// and in PriceGET.
        /// </summary>
        DocumentItem.enm_Price_UserInput_VATMode prp_UserInputVATMode;
        cls_DocumentSettings prp_DocumentSettings;
        #endregion

        #region Properties
        public BasePricesCollection BasePrices
        {
            get { return prp_BasePrices; }
        }

        /// <summary>
        /// Creates the list on first access, so readers get an empty list before any generation and
        /// also after Dispose.
        /// </summary>
        public List<stc_PriceItem> Prices
        {
            get
            {
                try
                {
                    if (prp_Prices == null)
                    {
                        prp_Prices = new List<stc_PriceItem>();
                    }

                    return prp_Prices;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return null;
                }

            }
        }

        public DocumentItemUnitInfo UnitInfo
        {
            get { return prp_UnitInfo; }
        }

        public cls_ForeignCurrencyInfo ForeignCurrencyInfo
        {
            get { return prp_ForeignCurrencyInfo; }
        }

        public decimal ForeignCurrencyExchangeRate
        {
            get { return prp_ForeignCurrencyExchangeRate; }
        }

        /// <summary>
        /// True only when currency info exists and its Code has non-whitespace text. SetOutputMode
        /// without a currency clears Code to null, so this becomes false. Passing a freshly
        /// constructed cls_ForeignCurrencyInfo makes it true, since that object starts with a code.
        /// </summary>
        public Boolean IsForeignCurrency
        {
            get
            {
                try
                {
                    if (ForeignCurrencyInfo == null)
                    {
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(ForeignCurrencyInfo.Code))
                    {
                        return false;
                    }

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public decimal VatRate
        {
            get { return prp_VatRate; }
        }

        public DocumentItem.enm_Price_UserInput_VATMode UserInputVATMode
        {
            get { return prp_UserInputVATMode; }
        }

        public decimal Amount
        {
            get { return prp_Amount; }
            // Negative amounts are stored as their absolute value, so -3 prices the same as 3.
            // Zero is stored as zero and is replaced by 1 when a price is generated.
            set
            {
                prp_Amount = Math.Abs(value);
            }
        }

        public cls_DocumentSettings DocumentSettings
        {
            get { return prp_DocumentSettings; }
        }
        #endregion

        #region Class objects
        /// <summary>
        /// Document-level options. DefaultPriceLevel 0 means GetDefaultPriceIndex has no preferred
        /// level. Discount 0 means no extra SellDiscount prices are generated.
        /// </summary>
        public class cls_DocumentSettings
        {
            public Boolean ItemsWithoutVAT { get; set; }
            public byte DefaultPriceLevel { get; set; }
            public decimal Discount { get; set; }
            public decimal Markup { get; set; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates only the base price collection and the settings. UnitInfo and
        /// ForeignCurrencyInfo stay null until SetOutputMode runs, so SetOutputMode must come
        /// before any generation, because generation reads UnitInfo.
        /// </summary>
        public PriceEngine()
        {
            try
            {
                prp_BasePrices = new BasePricesCollection();
                prp_DocumentSettings = new cls_DocumentSettings();
            }
            catch (Exception ex)
            {
               System.Console.WriteLine(ex.Message);
               
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets how prices are output and regenerates all of them from the current base prices, so
        /// base prices should be added before this call. The optional currency, rate and amount
        /// default to none, zero and one. Any exception raised inside is caught and returned as an
        /// object built by ZalvonoException.Get; on success the returned object has Result true.
        /// </summary>
        public ZalvonoException SetOutputMode(DocumentItem.enm_Price_UserInput_VATMode u_UserInputVATMode, decimal u_VATRate, DocumentItemUnitInfo u_UnitInfo, cls_ForeignCurrencyInfo u_ForeignCurrencyInfo = null, decimal u_ExchangeRate = decimal.Zero, decimal u_Amount = decimal.One)
        {
            ZalvonoException result = ZalvonoException.GetDefault();

            try
            {
                prp_UserInputVATMode = u_UserInputVATMode;
                prp_VatRate = u_VATRate;
                Amount = u_Amount;

                // Without unit info from the caller, the existing object is cleared for reuse, or
                // a new one is made the first time.
                if (u_UnitInfo == null)
                {
                    if (prp_UnitInfo == null)
                    {
                        prp_UnitInfo = new DocumentItemUnitInfo();
                    }
                    else
                    {
                        UnitInfo.Clear();
                    }
                }
                else
                {
                    // A clone is kept so the caller can change its own object without affecting
                    // generated prices.
                    prp_UnitInfo = u_UnitInfo.Clone();
                }

                // Without a currency the info is cleared, leaving Code null; IsForeignCurrency is
                // then false and no PriceFC values are produced.
                if (u_ForeignCurrencyInfo == null)
                {
                    if (prp_ForeignCurrencyInfo == null)
                    {
                        prp_ForeignCurrencyInfo = new cls_ForeignCurrencyInfo();
                    }
                    prp_ForeignCurrencyInfo.Clear();
                }
                else
                {
                    prp_ForeignCurrencyInfo = u_ForeignCurrencyInfo.Clone();
                    prp_ForeignCurrencyExchangeRate = u_ExchangeRate;
                }

                z_GeneratePrices();
                result.Result = true;
            }
            catch (Exception ex)
            {
                result = ZalvonoException.Get("SetOutputMode error:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Stores the document options and regenerates prices only when base prices exist; with
        /// none, Prices is left as it was. Regeneration reads UnitInfo, so SetOutputMode must have
        /// run first whenever base prices are present.
        /// </summary>
        public ZalvonoException SetDocumentSettings( byte u_DefaultPriceLevel, decimal u_Discount, decimal u_Markup, Boolean u_ItemsWithoutVAT)
        {
            ZalvonoException result = ZalvonoException.GetDefault();

            try
            {
                DocumentSettings.DefaultPriceLevel = u_DefaultPriceLevel;
                DocumentSettings.ItemsWithoutVAT = u_ItemsWithoutVAT;
                DocumentSettings.Discount = u_Discount;
                DocumentSettings.Markup = u_Markup;

                if (BasePrices.Count > 0)
                {
                    z_GeneratePrices();
                }

                result.Result = true;
            }
            catch (Exception ex)
            {
                result = ZalvonoException.Get("SetOutputMode error:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Finds a price in Prices in two passes. The first pass looks for an exact match on both
        /// price and discount. The second takes the first entry whose price lies within 0.02 of the
        /// sought one, ignoring discount. Returns -1 when Prices is empty, when nothing matches, or
        /// when an error is caught.
        /// </summary>
        public int GetPriceIndex(decimal u_Price, decimal u_DiscountPercento)
        {
            int result = -1;

            try
            {
                if (Prices?.Count == 0)
                {
                    return result;
                }

                for (int i = 0; i <= Prices.Count - 1; i++)
                {
                    if (Prices[i].Price == u_Price && Prices[i].Discount == u_DiscountPercento)
                    {
                        result = i;
                        return result;
                    }
                }

                //Ak by nenašiel porovná miesto Fakt starí o 2 halier
                for (int i = 0; i <= Prices.Count - 1; i++)
                {
                    // Both prices pass through Numerics.Round with 3 places before comparison.
                    // Example: stored 10.005 and sought 10.02 differ by 0.015, which is under
                    // 0.02, so the index of 10.005 is returned. 10.00 and 10.02 differ by exactly
                    // 0.02 and do not match.
                    if (System.Math.Abs((double)(Numerics.Round(Prices[i].Price, 3) - Numerics.Round(u_Price, 3))) < 0.02)
                    {
                        result = i;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                ZalvonoException.Get("GetPriceIndex error: " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Picks the entry of Prices to offer by default by walking price types in a fixed
        /// priority, returning the first matching entry in list order. For incoming documents only
        /// LastPurchase and then Supply are tried, and -1 comes back if neither exists. Otherwise
        /// the order is SellMarkup, SellExtendedAction, SellExtended, SellDiscount at the default
        /// level, any SellDiscount, SellStandard at the default level, and finally the highest
        /// price.
        /// </summary>
        public int GetDefaultPriceIndex(Boolean u_Incoming = false)
        {
            int result = -1;

            try
            {
                if (Prices?.Count == 0)
                {
                    return result;
                }

                if (u_Incoming)
                {
                    //Posledná nákupná 
                    for (int i = 0; i <= Prices.Count - 1; i++)
                    {
                        if (Prices[i].PriceType == DocumentItem.enm_PriceType.LastPurchase)
                        {
                            result = i;

                            return result;
                        }

                    }
                    //Nákupná cena z ARTIKEL
                    for (int i = 0; i <= Prices.Count - 1; i++)
                    {
                        if (Prices[i].PriceType == DocumentItem.enm_PriceType.Supply)
                        {
                            result = i;
                            return result;
                        }

                    }

                    return result;
                }

                //Prirážka k nákupnej
                for (int i = 0; i <= Prices.Count - 1; i++)
                {
                    if (Prices[i].PriceType == DocumentItem.enm_PriceType.SellMarkup)
                    {
                        result = i;

                        return result;
                    }

                }

                //Akciova cena 
                for (int i = 0; i <= Prices.Count - 1; i++)
                {
                    if (Prices[i].PriceType == DocumentItem.enm_PriceType.SellExtendedAction)
                    {
                        result = i;

                        return result;
                    }

                }

                //Rozšírená predajná cena natvrdo
                for (int i = 0; i <= Prices.Count - 1; i++)
                {
                    if (Prices[i].PriceType == DocumentItem.enm_PriceType.SellExtended)
                    {
                        result = i;

                        return result;
                    }

                }

                //Zmluvná zľava - kŕtacia
                if (DocumentSettings.DefaultPriceLevel != 0)
                {
                    // The level-specific search runs only when a default level is set. Generated
                    // discount entries carry the level of their base price, so they can match
                    // here.
                    for (int i = 0; i <= Prices.Count - 1; i++)
                    {
                        if (Prices[i].PriceType == DocumentItem.enm_PriceType.SellDiscount)
                        {
                            if (Prices[i].PriceLevel == DocumentSettings.DefaultPriceLevel)
                            {
                                result = i;

                                return result;
                            }
                        }

                    }
                }

                //Zmluvná zľava - kŕtacia
                for (int i = 0; i <= Prices.Count - 1; i++)
                {
                    // Falls back to the first SellDiscount of any level, so an existing discount
                    // option is preferred over a standard price at the default level.
                    if (Prices[i].PriceType == DocumentItem.enm_PriceType.SellDiscount)
                    {
                        result = i;

                        return result;
                    }

                }

                //Predajná cena
                if (DocumentSettings.DefaultPriceLevel != 0)
                {
                    for (int i = 0; i <= Prices.Count - 1; i++)
                    {
                        // A SellStandard entry is chosen here only at the default level; without
                        // such an entry, selection falls through to the highest price.
                        if (Prices[i].PriceType == DocumentItem.enm_PriceType.SellStandard)
                        {
                            if (Prices[i].PriceLevel == DocumentSettings.DefaultPriceLevel)
                            {
                                result = i;

                                return result;
                            }
                        }

                    }
                }

                //Realne najvyssia ponuka
                decimal highestPrice = new decimal();

                // Last resort: the entry with the highest Price, starting from zero, where ties
                // keep the earlier entry. Example: prices 5, 8, 8 give index 1. If every price is
                // zero or below, the result stays -1.
                for (int i = 0; i <= Prices.Count - 1; i++)
                {
                    if (Prices[i].Price > highestPrice)
                    {
                        highestPrice = Prices[i].Price;
                        result = i;
                    }
                }

                if (result >= 0)
                {
                    return result;
                }


            }
            catch (Exception ex)
            {
                ZalvonoException.Get("GetPriceIndex error: " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Odstráni ceny, ktoré nemajú platne pre vsetky mnozstva
        /// </summary>
        public void RemoveSellExtended()
        {
            // Removes SellExtended and SellExtendedAction entries from both BasePrices and Prices,
            // so a later regeneration will not bring them back.
            try
            {
                // Runs from the end so that RemoveAt does not shift entries that have not been
                // checked yet.
                for (int i = BasePrices.Count - 1; i >= 0; i += -1)
                {
                    if (BasePrices[i].PriceType == DocumentItem.enm_PriceType.SellExtended | BasePrices[i].PriceType == DocumentItem.enm_PriceType.SellExtendedAction)
                    {
                        BasePrices.RemoveAt(i);
                    }
                }

                for (int i = Prices.Count - 1; i >= 0; i += -1)
                {
                    if (Prices[i].PriceType == DocumentItem.enm_PriceType.SellExtended | Prices[i].PriceType == DocumentItem.enm_PriceType.SellExtendedAction)
                    {
                        Prices.RemoveAt(i);
                    }
                }
            }
            catch (Exception exception)
            {
                ZalvonoException.Get("RemoveSellExtended error:  " + exception.Message);
            }

        }

        public void PricesClear()
        {
            // Empties both lists but keeps output mode, unit, currency and document settings, so
            // new base prices can be added and regenerated with the same settings.
            try
            {
                Prices.Clear();
                BasePrices.Clear();
            }
            catch (Exception ex)
            {
                ZalvonoException.Get("PricesClear error:  " + ex.Message);
            }
        }
        #endregion

        #region Methods private
        private ZalvonoException z_GeneratePrices()
        {
            ZalvonoException result = ZalvonoException.GetDefault();

            // Rebuilds Prices from scratch: first one entry per base price in BasePrices order,
            // then the discount entries. An index returned by an earlier GetPriceIndex call may
            // therefore point at a different entry afterwards.
            try
            {
                if (prp_Prices == null)
                {
                    prp_Prices = new List<stc_PriceItem>();
                }
                else
                {
                    prp_Prices.Clear();
                }

                for (int i = 0; i <= BasePrices.Count - 1; i++)
                {
                    // Discount argument 0 asks for no extra discount; a base price that carries
                    // its own discount is still priced with that discount inside
                    // z_GenerateOnePrice.
                    decimal price = z_GenerateOnePrice(BasePrices[i], 0, false);
                    stc_PriceItem priceItem = new stc_PriceItem();
                    // ToPriceItem copies name, type, level and discount fields; Price and PriceFC
                    // are then filled from the calculation.
                    priceItem = BasePrices[i].ToPriceItem();
                    priceItem.Price = price;

                    if (IsForeignCurrency)
                    {
                        // The foreign currency value is a second, separate calculation on the same
                        // base price.
                        priceItem.PriceFC = z_GenerateOnePrice(BasePrices[i], 0, true);
                    }

                    prp_Prices.Add(priceItem);
                }

                // The document discount adds an extra SellDiscount option only for standard sell
                // prices whose DiscountMode is not Disabled. The discount is capped by DiscountMax
                // unless DiscountMax is zero, which means no cap. Example: a discount of 15 with
                // DiscountMax 10 gives 10.
                if (DocumentSettings.Discount != decimal.Zero)
                {
                    //Prida ceny podla zľavy
                    for (int i = 0; i <= BasePrices.Count - 1; i++)
                    {
                        // A standard price with DiscountMode Disabled gets no discount entry. Each
                        // eligible standard price adds one entry, placed after all plain entries.
                        if (BasePrices[i].PriceType == DocumentItem.enm_PriceType.SellStandard && BasePrices[i].DiscountMode != PriceEngine.BasePricesCollection.stc_BasePriceItem.enm_DiscountMode.Disabled)
                        {
                            stc_PriceItem priceItem = new stc_PriceItem();
                            priceItem = BasePrices[i].ToPriceItem();
                            priceItem.PriceType = DocumentItem.enm_PriceType.SellDiscount;

                            if (BasePrices[i].DiscountMax != decimal.Zero)
                            {
                                if (DocumentSettings.Discount > BasePrices[i].DiscountMax)
                                {
                                    priceItem.Discount = BasePrices[i].DiscountMax;
                                }
                                else
                                {
                                    priceItem.Discount = DocumentSettings.Discount;
                                }
                            }
                            else
                            {
                                priceItem.Discount = DocumentSettings.Discount;
                            }

                            // The display name combines the base price level and the discount
                            // actually applied.
                            priceItem.Name= string.Format(string.Format("Predajná cena {0} - zľava {1} %", BasePrices[i].PriceLevel, priceItem.Discount));
                            priceItem.Price = z_GenerateOnePrice(BasePrices[i], priceItem.Discount, false);

                            if (IsForeignCurrency)
                            {
                                priceItem.PriceFC = z_GenerateOnePrice(BasePrices[i], priceItem.Discount, true);
                            }

                            prp_Prices.Add(priceItem);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ZalvonoException.Throw("z_GeneratePrices error:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Converts one base price to the document's unit, VAT rate, VAT input mode, amount and, on
        /// request, foreign currency, applying u_Discount as the discount. When the base price has
        /// its own discount, that discount and the before-discount prices are used instead. Plain
        /// cases return the stored price directly. All others are calculated by a temporary
        /// DocumentItem, which is disposed in the finally block.
        /// </summary>
        private decimal z_GenerateOnePrice(PriceEngine.BasePricesCollection.stc_BasePriceItem u_BasePrice, decimal u_Discount, Boolean u_CalcForeignCurrency)
        {
            decimal priceWithVAT = decimal.Zero;
            decimal priceWithoutVAT = decimal.Zero;

            DocumentItem documentItem = null;

            // Stays -1 only until the price is calculated; if any step below throws, the catch
            // throws the error on, so no price is returned.
            decimal calculatedPrice = decimal.MinusOne;

            try
            {
                //pretože nesmie byť nula, muselo by teraz byť u amount = 1, na CNew nemá taký vplyv
                if (Amount == decimal.Zero)
                {
                    Amount = decimal.One;
                }

                // With no base discount, the stored unit prices are used as they are. With a base
                // discount, the before-discount prices are used so the document item can apply the
                // discount again.
                if (u_BasePrice.Discount == decimal.Zero)
                {
                    priceWithVAT = u_BasePrice.PriceWithVATUnit;
                    priceWithoutVAT = u_BasePrice.PriceWithoutVATUnit;
                }
                else
                {
                    priceWithVAT = u_BasePrice.PriceWithVATUnit_BeforeDiscount;
                    priceWithoutVAT = u_BasePrice.PriceWithoutVATUnit_BeforeDiscount;

                    if (priceWithVAT == decimal.Zero || priceWithoutVAT == decimal.Zero)
                    {
                        try
                        {
                            ZalvonoException.Throw("GenerateOnePrice error:  cena pred zľavou nie je zadaná");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                    u_Discount = u_BasePrice.Discount;
                }

                // Shortcut when nothing needs converting: domestic currency, domestic price
                // requested, no price coefficient, the same VAT rate, the same unit name compared
                // case-insensitively, and no discount. The stored price is returned with or
                // without VAT according to the input mode, with no further rounding.
                if (IsForeignCurrency == false & u_CalcForeignCurrency == false & UnitInfo.PriceCoeficient == decimal.Zero & VatRate == u_BasePrice.VatRate & string.Compare(UnitInfo.Name, u_BasePrice.UnitName, true) == 0 && u_Discount == decimal.Zero)
                {
                    if (UserInputVATMode == DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT)
                    {
                        calculatedPrice = priceWithVAT;
                    }
                    else
                    {
                        calculatedPrice = priceWithoutVAT;
                    }

                    return calculatedPrice;
                }

                // A detached DocumentItem does the unit, VAT, discount and currency arithmetic. It
                // gets the document's VAT rate, not the base price's.
                documentItem = new DocumentItem(null);
                documentItem.VAT_Rate = VatRate;

                // When units differ, the item starts in the base price's unit and the output unit
                // is attached through UnitOtherSET without recalculating prices. The amount is
                // then set through Amount_SET with the base unit name. When units match, the
                // amount is assigned directly.
                if (string.Compare(u_BasePrice.UnitName, UnitInfo.Name, true) != 0)
                {
                    documentItem.Unit = u_BasePrice.UnitName;
                    documentItem.UnitOtherSET(UnitInfo, u_PricesCalculate: false);
                    documentItem.Amount_SET(Amount, u_BasePrice.UnitName, true);
                }
                else
                {
                    documentItem.Amount_Unit = Amount;
                    documentItem.Unit = u_BasePrice.UnitName;
                }

                documentItem._AutoCalculate = true;
                documentItem.DiscountClear();
                // Currency code and rate are set whenever a foreign currency is active, even for
                // the domestic calculation; PriceGET below decides which currency is read.
                if (IsForeignCurrency)
                {
                    documentItem.FC_CurrencyCode = ForeignCurrencyInfo.Code;
                    documentItem.FC_ExchangeRate = ForeignCurrencyExchangeRate;
                }

                // A price coefficient scales the base prices before they go into the item. With
                // Coeficient above 1, the multiply and divide by Coeficient cancel, leaving price
                // times PriceCoeficient passed through Numerics.Round with 4 places; otherwise the
                // product is rounded to 3 places. Example: 12.50 with PriceCoeficient 0.8 gives
                // 10.00 either way.
                if (UnitInfo.PriceCoeficient != decimal.Zero)
                {
                    if (UnitInfo.Coeficient > decimal.One)
                    {
                        priceWithVAT = priceWithVAT * UnitInfo.Coeficient * UnitInfo.PriceCoeficient / UnitInfo.Coeficient;
                        priceWithoutVAT = priceWithoutVAT * UnitInfo.Coeficient * UnitInfo.PriceCoeficient / UnitInfo.Coeficient;

                        priceWithVAT = Numerics.Round(priceWithVAT, 4);
                        priceWithoutVAT = Numerics.Round(priceWithoutVAT, 4);
                    }
                    else
                    {
                        priceWithVAT = Numerics.Round(priceWithVAT * UnitInfo.PriceCoeficient, 3);
                        priceWithoutVAT = Numerics.Round(priceWithoutVAT * UnitInfo.PriceCoeficient, 3);

                        priceWithVAT = Numerics.Round(priceWithVAT, 3);
                        priceWithoutVAT = Numerics.Round(priceWithoutVAT, 3);
                    }
                }

                // Without a discount, a unit price is set. It is the net price when the document
                // has no VAT, the price matching the input mode when the VAT rates agree, and the
                // net price when they differ, so the item adds the document's rate itself.
                if (u_Discount == decimal.Zero)
                {
                    if (VatRate == decimal.Zero)
                    {
                        documentItem.Price_WithoutVAT_Unit = priceWithoutVAT;
                    }
                    else if (VatRate == u_BasePrice.VatRate)
                    {
                        if (UserInputVATMode == DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT)
                        {
                            documentItem.Price_WithVAT_Unit = priceWithVAT;
                        }
                        else
                        {
                            documentItem.Price_WithoutVAT_Unit = priceWithoutVAT;
                        }
                    }
                    else
                    {
                        documentItem.Price_WithoutVAT_Unit = priceWithoutVAT;
                    }

                }
                else
                {
                    // With a discount, the gross line total before discount is set and the item
                    // applies the discount to it. With the same rate this is unit gross times
                    // Amount, rounded to 3 places. Example: 12.00 times 2 gives 24.000 before the
                    // discount.
                    if (VatRate == u_BasePrice.VatRate)
                    {
                        documentItem.Price_WithVAT_WithoutDiscount = Numerics.Round(Convert.ToDecimal(priceWithVAT * Amount), Convert.ToByte(3));
                        documentItem.Discount = u_Discount;
                    }
                    else
                    {
                        // All branches give the same result: the net price of the base is priced
                        // with the document rate (documentItem.VAT_Rate equals VatRate here), so
                        // the base rate never stays in the price.
                        decimal totalPrice = decimal.Zero;

                        if (documentItem.VAT_Rate != decimal.Zero && VatRate != decimal.Zero)
                        {
                            totalPrice = VAT_Calculating.Get_PriceWithVAT(priceWithoutVAT * Amount, VatRate);

                        }
                        else if (documentItem.VAT_Rate == decimal.Zero && VatRate != decimal.Zero)
                        {
                            totalPrice = VAT_Calculating.Get_PriceWithVAT(priceWithoutVAT * Amount, VatRate);
                        }
                        else
                        {
                            totalPrice = VAT_Calculating.Get_PriceWithVAT(priceWithoutVAT * Amount, documentItem.VAT_Rate);
                        }

                        // The converted total is rounded to 2 places, one place fewer than in the
                        // same-rate branch.
                        documentItem.Price_WithVAT_WithoutDiscount = Numerics.Round(totalPrice, Convert.ToByte(2));
                        documentItem.Discount = u_Discount;
                    }
                }

                // The foreign currency price is read only when a currency is active and a foreign
                // price was requested; otherwise the domestic price is read. Both are read in the
                // output unit and VAT mode.
                if (IsForeignCurrency && u_CalcForeignCurrency)
                {
                    calculatedPrice = documentItem.PriceGET(UnitInfo.Name, ForeignCurrencyInfo.Code, UserInputVATMode);
                }
                else
                {
                    calculatedPrice = documentItem.PriceGET(UnitInfo.Name, null, UserInputVATMode);
                }

                byte decimalPlaces = 3;
                decimalPlaces = documentItem._DecimalPlacePriceUnitGet(UserInputVATMode);

                // Final rounding uses the price decimal places the document item reports for the
                // chosen VAT mode.
                calculatedPrice = Numerics.Round(calculatedPrice, decimalPlaces);


            }
            catch (Exception ex)
            {
                ZalvonoException.Throw("PriceEngine GenerateOnePrice error: " + ex.Message);
                
            }
            finally
            {
                // Also runs after the shortcut return, where no item was created, and after an
                // error.
                if (documentItem != null)
                {
                    documentItem.Dispose();
                    documentItem = null;
                }
            }

            return calculatedPrice;
        }
        #endregion

        #region Constructor, Dispose, Destructor
        #region IDisposable Support
        private bool disposedValue = false;
        /// <summary>
        /// Clears and drops both price lists only when called from Dispose; the settings, unit info
        /// and currency references are dropped in either case. Later calls do nothing. Afterwards
        /// BasePrices returns null, while Prices creates a new empty list on access.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (prp_BasePrices != null)
                    {
                        prp_BasePrices.Clear();
                        prp_BasePrices = null;
                    }

                    if (prp_Prices != null)
                    {
                        prp_Prices.Clear();
                        prp_Prices = null;
                    }
                }

                prp_DocumentSettings = null;
                prp_UnitInfo = null;
                prp_ForeignCurrencyInfo = null;

                disposedValue = true;
            }
        }

        #region " IDisposable Support "
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
        #endregion


        #region Classes
        /// <summary>
        /// Stores stc_BasePriceItem values in CollectionBase's untyped list, so each item is boxed.
        /// The indexer unboxes a copy, so changing a field of the returned struct does not change
        /// the stored item. There is no setter, so an item can only be changed by removing it and
        /// adding it again.
        /// </summary>
        public class BasePricesCollection : CollectionBase
        {
            #region Structs
            /// <summary>
            /// One stored price as entered, with both unit prices, before-discount prices, its own
            /// VAT rate and its unit. z_GenerateOnePrice converts its prices, and ToPriceItem
            /// copies its descriptive fields.
            /// </summary>
            public struct stc_BasePriceItem
            {
                public string Name;
                public decimal PriceWithVATUnit;
                public decimal PriceWithoutVATUnit;
                public decimal PriceWithoutVATUnit_BeforeDiscount;
                public decimal PriceWithVATUnit_BeforeDiscount;
                public decimal Discount;
                public PriceEngine.BasePricesCollection.stc_BasePriceItem.enm_DiscountMode DiscountMode;
                public decimal DiscountMax;
                public string ExtendedPriceRuleText;
                public long ExtendedPriceRuleIDNum;
                public bool ExtendedPriceAmountDependent;
                public decimal VatRate;
                public string UnitName;
                public DocumentItem.enm_PriceType PriceType;
                public byte PriceLevel;

                /// <summary>
                /// Backed by a byte. Disabled keeps a SellStandard price out of the document
                /// discount entries, and it is the only value compared in this class.
                /// </summary>
                public enum enm_DiscountMode : byte
                {
                    Default = 0,
                    Disabled = 1,

                    IgnoreOther = 4
                }

                /// <summary>
                /// Copies the descriptive fields into a price item; Price and PriceFC stay zero for
                /// the caller to fill. PriceBeforeDiscount takes the gross before-discount price.
                /// It falls back to the gross unit price when that value is zero and the item has
                /// no discount.
                /// </summary>
                public PriceEngine.stc_PriceItem ToPriceItem()
                {
                    PriceEngine.stc_PriceItem result = new stc_PriceItem();

                    try
                    {
                        result.Name = Name;
                        result.PriceType = PriceType;
                        result.PriceLevel = PriceLevel;
                        result.Discount = Discount;
                        result.PriceBeforeDiscount = PriceWithVATUnit_BeforeDiscount;
                        if (result.PriceBeforeDiscount == decimal.Zero && Discount == decimal.Zero)
                        {
                            result.PriceBeforeDiscount = PriceWithVATUnit;
                        }


                        result.DiscountMode = DiscountMode;
                        result.DiscountMax = DiscountMax;
                        result.ExtendedPriceRuleText = ExtendedPriceRuleText;
                        result.ExtendedPriceRuleIDNum = ExtendedPriceRuleIDNum;
                        result.ExtendedPriceAmountDependent = ExtendedPriceAmountDependent;
                        result.Discount = Discount;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    return result;
                }
            }
            #endregion
            /// <summary>
            /// Adds a price without a discount: the before-discount prices equal the given prices
            /// and Discount stays zero. Failed checks for a blank name or unit or a zero price are
            /// caught by the inner catch and written to the console, and the item is still added.
            /// </summary>
            public void Add(string u_Name, decimal u_PriceWithoutVAT, decimal u_PriceWithVAT, decimal u_VAT_Rate, string u_UnitName, DocumentItem.enm_PriceType u_PriceType, byte u_PriceLevel, PriceEngine.BasePricesCollection.stc_BasePriceItem.enm_DiscountMode u_DiscountMode, decimal u_DiscountMax)
            {
                //  Musíme explicitne povedať, aký prvok kolekcie pridávame
                stc_BasePriceItem item;
                try
                {
                    
                    try
                    {
                        if (string.IsNullOrWhiteSpace(u_Name))
                        {
                            ZalvonoException.Throw("Price engine: u_Name is empty.");
                        }

                        if (string.IsNullOrWhiteSpace(u_UnitName))
                        {
                            ZalvonoException.Throw("Price engine: u_UnitName is empty.");
                        }                       
                        
                        if(u_PriceWithoutVAT==decimal.Zero)
                        {
                            ZalvonoException.Throw("Price engine: u_PriceWithoutVAT is zero.");
                        }
                        
                        if(u_PriceWithVAT==decimal.Zero)
                        {
                            ZalvonoException.Throw("Price engine: u_PriceWithVAT is zero.");
                        }
                    }
                    catch (Exception ex)
                    {                        
                        System.Console.WriteLine(ex.Message);
                    }

                    item = new stc_BasePriceItem();
                    item.Name = u_Name;
                    item.PriceWithVATUnit = u_PriceWithVAT;
                    item.PriceWithVATUnit_BeforeDiscount = u_PriceWithVAT;
                    item.PriceWithoutVATUnit = u_PriceWithoutVAT;
                    item.PriceWithoutVATUnit_BeforeDiscount = u_PriceWithoutVAT;
                    item.VatRate = u_VAT_Rate;
                    item.UnitName = u_UnitName;
                    item.PriceType = u_PriceType;
                    item.PriceLevel = u_PriceLevel;
                    item.DiscountMode = u_DiscountMode;
                    item.DiscountMax = u_DiscountMax;

                    List.Add(item);
                }
                catch (Exception ex)
                {
                    ZalvonoException.Throw("PriceEngine - BasePricesCollection.add: " + ex.Message);
                    System.Console.WriteLine(ex.Message);
                }

            }

            /// <summary>
            /// Adds a price that may carry its own discount percent and before-discount prices,
            /// using the same checks as the shorter overload. When the gross before-discount price
            /// is zero and there is no discount, both before-discount prices fall back to the
            /// current prices. With a discount but no before-discount price, a message is written
            /// to the console and the item is added with zero before-discount prices.
            /// </summary>
            public void Add(string u_Name, decimal u_PriceWithoutVAT, decimal u_PriceWithVAT, decimal u_DiscountPercento, decimal u_PriceWithoutVAT_BeforeDiscount, decimal u_PriceWithVAT_BeforeDiscount, decimal u_VAT_Rate, string u_UnitName, DocumentItem.enm_PriceType u_PriceType, byte u_PriceLevel, PriceEngine.BasePricesCollection.stc_BasePriceItem.enm_DiscountMode u_DiscountMode, decimal u_DiscountMax, string u_ExtendedPriceRuleText = null, long u_ExtendedPriceRuleIDNum = 0, bool u_ExtendedPriceAmountDependent = false)
            {
                try
                {
                    stc_BasePriceItem item = new stc_BasePriceItem();

                    try
                    {
                        if (string.IsNullOrWhiteSpace(u_Name))
                        {
                            ZalvonoException.Throw("Price engine: u_Name is empty.");
                        }

                        if (string.IsNullOrWhiteSpace(u_UnitName))
                        {
                            ZalvonoException.Throw("Price engine: u_UnitName is empty.");
                        }

                        if (u_PriceWithoutVAT == decimal.Zero)
                        {
                            ZalvonoException.Throw("Price engine: u_PriceWithoutVAT is zero.");
                        }

                        if (u_PriceWithVAT == decimal.Zero)
                        {
                            ZalvonoException.Throw("Price engine: u_PriceWithVAT is zero.");
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                    }

                    item.Name = u_Name;
                    item.PriceWithVATUnit = u_PriceWithVAT;
                    item.PriceWithoutVATUnit = u_PriceWithoutVAT;
                    item.Discount = u_DiscountPercento;
                    item.PriceWithoutVATUnit_BeforeDiscount = u_PriceWithoutVAT_BeforeDiscount;
                    item.PriceWithVATUnit_BeforeDiscount = u_PriceWithVAT_BeforeDiscount;
                    // Only the gross before-discount value decides the fallback, so a net
                    // before-discount value given alongside a zero gross one is replaced as well.
                    if (item.PriceWithVATUnit_BeforeDiscount == decimal.Zero)
                    {
                        if (item.Discount == decimal.Zero)
                        {
                            item.PriceWithoutVATUnit_BeforeDiscount = u_PriceWithoutVAT;
                            item.PriceWithVATUnit_BeforeDiscount = u_PriceWithVAT;
                        }
                        else
                        {
                            try
                            {
                                ZalvonoException.Throw("Cena pred zľavou nie je zadaná.");
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.Message);
                            }

                        }
                    }

                    item.DiscountMode = u_DiscountMode;
                    item.DiscountMax = u_DiscountMax;
                    item.ExtendedPriceRuleText = u_ExtendedPriceRuleText;
                    item.ExtendedPriceRuleIDNum = u_ExtendedPriceRuleIDNum;
                    item.ExtendedPriceAmountDependent = u_ExtendedPriceAmountDependent;
                    item.VatRate = u_VAT_Rate;
                    item.UnitName = u_UnitName;
                    item.PriceType = u_PriceType;
                    item.PriceLevel = u_PriceLevel;


                    List.Add(item);
                }
                catch (Exception ex)
                {
                    ZalvonoException.Throw("PriceEngine - BasePricesCollection.add: " + ex.Message);
                    System.Console.WriteLine(ex.Message);
                }

            }

            /// <summary>
            /// Read-only and returns a copy. An index outside the list raises the list's
            /// out-of-range exception, which is not caught here.
            /// </summary>
            public stc_BasePriceItem this[int u_Index]
            {
                get { return (stc_BasePriceItem)List[u_Index]; }
            }
        }
        #endregion
    }
}
