/*
 * Builds the list of unit prices a stock card offers on a document and picks which one is the
 * default, then copies that list into a price engine. The four-argument constructor fills the list
 * according to the requested price-level mode, and the helper for selling prices adds one entry
 * per level and can move the default index. The list and the default index are the only state the
 * constructor, the helper and the properties share. Callers read Prices and DefaultPrice_Index
 * after construction, or call ToPriceEngine to hand the entries on.
 */
using System.Collections.Generic;
using Solletia.OBERON.Basic.Common.VAT;
using Solletia.OBERON.Shared.Common.Document;
using static Solletia.OBERON.Shared.Stock.MovementDocument_Type;
using static Solletia.OBERON.Shared.Common.Document.PriceEngine.BasePricesCollection;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;
namespace Solletia.OBERON.Stock.StockCards
{
    public class DocumentBasePrice
    {

        /// <summary>
        /// One offered price. Name, type, VAT rate and unit are filled for every entry; PriceLevel,
        /// DiscountMode and DiscountMax only by the selling-price helper; the before-discount
        /// prices and Discount only for the promotional entry.
        /// </summary>
        public struct stc_PriceDocument
        {
            public decimal Price_WithoutVAT_Unit;
            public decimal Price_WithVAT_Unit;
            public decimal Price_WithoutVAT_Unit_BeforeDiscount;
            public decimal Price_WithVAT_Unit_BeforeDiscount;
            public decimal Discount;
            public string Name;
            public decimal VatRate;
            public string UnitName;
            public enm_PriceType PriceType;
            public byte PriceLevel;
            public stc_BasePriceItem.enm_DiscountMode DiscountMode;
            public decimal DiscountMax;
            public string ExtendedPriceRuleText;
            public long ExtendedPriceRuleIDNum;
            public bool ExtendedPriceAmountDependent;
        }

        /// <summary>
        /// Reset to -1 by z_New, so DefaultPrice_IsExtendedPrices reports false until something
        /// sets it to zero or more.
        /// </summary>
        private int lc_DefaultPrice_ExtendedPricesIndex;
        /// <summary>
        /// Position of the default entry in prp_Prices. It stays 0 when no branch sets it,
        /// including on an empty list.
        /// </summary>
        private byte prp_DefaultPriceIndex;
        private List<stc_PriceDocument> prp_Prices;
        /// <summary>
        /// In supply mode (level None) the list holds only the supply price and, when it is nonzero, the
        /// last purchase price. In every other mode the order is: supply price (if visible), cost
        /// plus markup, selling levels 1 to 4, promotional price, then last purchase price (if
        /// visible). If anything throws, the list keeps whatever was added up to that point.
        /// </summary>
        public DocumentBasePrice(StockCard u_StockCard, decimal u_VAT_Rate, enm_PriceLevelType u_PriceMaking_PriceLevel_Type, decimal u_PriceMaking_Markup)
        {
            // Running highest with-VAT price. Selling levels are compared against it only in
            // SellPrice_Max mode, and it starts at 0, so the first nonzero level wins over it.
            decimal price_WithVAT_Unit_MainPurchasePrice = 0;
            z_New();
            try
            {
                // Scratch item with quantity 1 and the document VAT rate: the code sets
                // Price_WithoutVAT_Unit and reads Price_WithVAT_Unit back to get the gross price
                // for supply and last-purchase entries.
                DocumentItem di = new DocumentItem(null);
                di.Amount_Unit = 1;
                di.VAT_Rate = u_VAT_Rate;
         
                if (u_PriceMaking_PriceLevel_Type is enm_PriceLevelType.None)//obstarávacia cena (stock)
                {
                    stc_PriceDocument prc = new stc_PriceDocument();
                    prc = new stc_PriceDocument();
                    // In supply mode the supply price is added even when it is zero and becomes
                    // the default.
                    prc.Name = "Obstarávacia cena";
                    prc.PriceType = enm_PriceType.Supply;
                    prc.VatRate = u_VAT_Rate;
                    prc.UnitName = u_StockCard.Unit;
                    prc.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceSupply;

                    di.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceSupply;
                    prc.Price_WithVAT_Unit = di.Price_WithVAT_Unit;

                    prp_Prices.Add(prc);
                    prp_DefaultPriceIndex = 0;

                    //posledná nákupná cena (stock)
                    if (u_StockCard.StockCardPriceInfo.PriceLastPurchase != 0)
                    {
                        // prc is a struct, so the copy already added to the list is unaffected;
                        // every field the first entry set is overwritten here, and the rest keep
                        // their default values.
                        prc.Name = "Posledná nákupná cena";
                        prc.PriceType = enm_PriceType.LastPurchase;
                        prc.VatRate = u_VAT_Rate;
                        prc.UnitName = u_StockCard.Unit;
                        prc.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceLastPurchase;

                        di.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceLastPurchase;
                        prc.Price_WithVAT_Unit = di.Price_WithVAT_Unit;
                        prp_Prices.Add(prc);
                        // When a last purchase price exists it replaces the supply price as the
                        // default.
                        prp_DefaultPriceIndex = 1;
                    }

                }
                else //ak je prodejna, skontroluj predajnú cenu. Nastav default najvyssiu cenu
                {

                    //ak chceli pouzit cenu 1-4, ale jej hodnota je 0, tak pouzi uroven 0.
                    if (u_PriceMaking_PriceLevel_Type == enm_PriceLevelType.SellPrice_1 && u_StockCard.StockCardPriceInfo.Price1WithVAT == 0)
                    {
                        // A chosen level whose stored with-VAT price is zero falls back to picking
                        // the highest selling price. For example, SellPrice_2 with Price2WithVAT =
                        // 0 runs the SellPrice_Max comparison in the loop below.
                        u_PriceMaking_PriceLevel_Type = enm_PriceLevelType.SellPrice_Max;
                    }
                    else if (u_PriceMaking_PriceLevel_Type == enm_PriceLevelType.SellPrice_2 && u_StockCard.StockCardPriceInfo.Price2WithVAT == 0)
                    {
                        u_PriceMaking_PriceLevel_Type = enm_PriceLevelType.SellPrice_Max;
                    }
                    else if (u_PriceMaking_PriceLevel_Type == enm_PriceLevelType.SellPrice_3 && u_StockCard.StockCardPriceInfo.Price3WithVAT == 0)
                    {
                        u_PriceMaking_PriceLevel_Type = enm_PriceLevelType.SellPrice_Max;
                    }
                    else if (u_PriceMaking_PriceLevel_Type == enm_PriceLevelType.SellPrice_4 && u_StockCard.StockCardPriceInfo.Price4WithVAT == 0)
                    {
                        u_PriceMaking_PriceLevel_Type = enm_PriceLevelType.SellPrice_Max;
                    }




                    //obstarávacia cena  
                    stc_PriceDocument prc;

                    // Supply price is listed only for users whose privileges show supply prices
                    // and only when it is nonzero. It becomes the default for now, and later
                    // entries may replace it.
                    if (u_StockCard._AppConfiguration.UserInfo.Privileges.Stock.StockCard_PricesSupply_Visible 
                        && u_StockCard.StockCardPriceInfo.PriceSupply != 0)
                    {
                        prc = new stc_PriceDocument();
                        prc.Name = "Obstarávacia cena";
                        prc.PriceType = enm_PriceType.Supply;
                        prc.VatRate = u_VAT_Rate;
                        prc.UnitName = u_StockCard.Unit;
                        prc.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceSupply;

                        di.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceSupply;
                        prc.Price_WithVAT_Unit = di.Price_WithVAT_Unit;

                        prp_Prices.Add(prc);
                        prp_DefaultPriceIndex = 0;
                    }

                    //purchase price +markup (stockcard)
                    if (u_PriceMaking_PriceLevel_Type is enm_PriceLevelType.Markup_Percentage)
                    {
                        decimal price_WithoutVAT_Unit;

                        // Markup is applied to the last purchase price when it is nonzero,
                        // otherwise to the supply price.
                        if (u_StockCard.StockCardPriceInfo.PriceLastPurchase != 0)
                        {
                            price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceLastPurchase;
                        }
                        else
                        {
                            price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceSupply;
                        }

                        prc = new stc_PriceDocument();

                        prc.PriceType = enm_PriceType.SellMarkup;
                        prc.VatRate = u_VAT_Rate;
                        prc.UnitName = u_StockCard.Unit;

                        if (u_PriceMaking_Markup == 0)
                        {
                            prc.Name = string.Format("Nulové navýšenie");
                            prc.Price_WithoutVAT_Unit = price_WithoutVAT_Unit;
                            // Zero markup keeps the base price unchanged without VAT and only adds
                            // VAT through VAT_Calculating.
                            prc.Price_WithVAT_Unit = VAT_Calculating.Get_PriceWithVAT(price_WithoutVAT_Unit, u_VAT_Rate, 3, 2);
                        }
                        else
                        {
                            prc.Name = string.Format("Navýšenie {0} %", u_PriceMaking_Markup);

                            // With the calculating flag on, setting VAT rate, supply price and
                            // markup percentage lets the profit calculator produce both selling
                            // prices, rounded to the decimal places set here.
                            ItemProfitCalculating ip = new ItemProfitCalculating() { _Prices_Calculating_Flag = true, _DecimalPlace_Price_WithoutVAT = 4, _DecimalPlace_Price_WithVAT = 3, _DecimalPlace_Price_VAT = 2 };
                            ip.VAT_Rate = u_VAT_Rate;
                            ip.Price_Supply_WithoutVAT = price_WithoutVAT_Unit;
                            ip.Markup_Percento = u_PriceMaking_Markup;

                            prc.Price_WithoutVAT_Unit = ip.Price_WithoutVAT;
                            prc.Price_WithVAT_Unit = ip.Price_WithVAT;
                        }

                        prp_Prices.Add(prc);
                        // The markup entry becomes the default in Markup_Percentage mode. Its
                        // index is at most 1 here, so the byte conversion fits.
                        prp_DefaultPriceIndex = System.Convert.ToByte(prp_Prices.Count - 1);

                        price_WithVAT_Unit_MainPurchasePrice = prc.Price_WithVAT_Unit;
                    }

                    //prodejne ceny (4 sektory)
                    DocumentItem prc_di = new DocumentItem(null) { _DecimalPlace_Price_WithVAT_Unit = System.Convert.ToSByte(u_StockCard.StockCardPriceInfo.PriceRoundingDecimalPlaces), _AutoCalculate = true, Amount_Unit = 1, VAT_Rate = u_VAT_Rate, Unit = u_StockCard.Unit };
                    prc_di.DiscountClear();


                    // Levels are added in order 1 to 4; a level whose price without VAT is zero
                    // adds no entry.
                    for (byte rp = 1; rp <= 4; rp++)
                    {
                        z_GeneratePriceSell(u_StockCard, rp, u_VAT_Rate, u_PriceMaking_PriceLevel_Type);

                        //default price nechame len na sellingprice
                        if (u_PriceMaking_PriceLevel_Type is enm_PriceLevelType.SellPrice_Max && Prices.Count != 0)
                        {
                            decimal price_WithVAT_Unit = prp_Prices[prp_Prices.Count-1].Price_WithVAT_Unit;

                            if (price_WithVAT_Unit > price_WithVAT_Unit_MainPurchasePrice)
                            {
                                price_WithVAT_Unit_MainPurchasePrice = price_WithVAT_Unit;
                                prp_DefaultPriceIndex = System.Convert.ToByte(prp_Prices.Count - 1);
                               
                            }
                        }
                    }

                    // v akcii price
                    if (!string.IsNullOrEmpty(u_StockCard.StockCardPriceInfo.PriceInActionName))
                    {
                        // The promotional entry keeps the card's own VAT rate and stored prices
                        // rather than recalculating for the document rate. Its nonzero Discount
                        // later selects the discount overload in ToPriceEngine.
                        prc = new stc_PriceDocument();
                        prc.Name = u_StockCard.StockCardPriceInfo.PriceInActionName;
                        prc.PriceType = enm_PriceType.SellExtendedAction;
                        prc.VatRate = u_StockCard.StockCardPriceInfo.VATRate;
                        prc.UnitName = u_StockCard.Unit;
                        prc.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceInActionWithoutVAT;
                        prc.Price_WithVAT_Unit = u_StockCard.StockCardPriceInfo.PriceInActionWithVAT;
                        prc.Price_WithoutVAT_Unit_BeforeDiscount = u_StockCard.StockCardPriceInfo.PriceInActionPriceWithoutVATWithoutDiscount;
                        prc.Price_WithVAT_Unit_BeforeDiscount = u_StockCard.StockCardPriceInfo.PriceInActionPriceWithVATWithoutDiscount;
                        prc.Discount = u_StockCard.StockCardPriceInfo.PriceInActionDiscount;
                        prp_Prices.Add(prc);
                    }

                    //posledná nákupná cena (stock)
                    if (u_StockCard.StockCardPriceInfo.PriceLastPurchase != 0 && u_StockCard._AppConfiguration.UserInfo.Privileges.Stock.StockCard_PricesSupply_Visible)
                    {
                        prc = new stc_PriceDocument();
                        prc.Name = "Posledná nákupná cena";
                        prc.PriceType = enm_PriceType.LastPurchase;
                        prc.VatRate = u_VAT_Rate;
                        prc.UnitName = u_StockCard.Unit;
                        prc.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceLastPurchase;

                        di.Price_WithoutVAT_Unit = u_StockCard.StockCardPriceInfo.PriceLastPurchase;
                        prc.Price_WithVAT_Unit = di.Price_WithVAT_Unit;
                        prp_Prices.Add(prc);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Errors are only written to the console, so the caller gets a partly filled list
                // and whatever default index had been set by then.
                System.Console.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Empty list with default index 0, for callers that fill nothing.
        /// </summary>
        public DocumentBasePrice()
        {
            try
            {
                z_New();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Reads 0 for an empty list as well, so callers should check Prices.Count before using it
        /// as an index.
        /// </summary>
        public byte DefaultPrice_Index
        {
            get
            {
                return prp_DefaultPriceIndex;
            }
        }
        /// <summary>
        /// True only when the list has entries and the extended-price index field is zero or more.
        /// </summary>
        public bool DefaultPrice_IsExtendedPrices
        {
            get
            {
                if (Prices == null || Prices.Count == 0)
                {
                    return false;
                }

                if (lc_DefaultPrice_ExtendedPricesIndex >= 0)
                {
                    return true;
                }

                return false;

            }
        }
        /// <summary>
        /// Returns the internal list itself, so changes made by callers alter this object's prices
        /// and may leave DefaultPrice_Index out of range.
        /// </summary>
        public List<stc_PriceDocument> Prices
        {
            get
            {
                return prp_Prices;
            }
        }
        /// <summary>
        /// A null engine leaves everything untouched. An empty list clears the engine's prices
        /// whatever u_ClearExisting says. Otherwise the engine's Prices collection is always
        /// emptied, PricesClear runs only when asked, and each entry is added to BasePrices.
        /// </summary>
        public void ToPriceEngine(ref Shared.Common.Document.PriceEngine u_PriceEngine, bool u_ClearExisting, enm_MovementTypes u_MovementType)
        {
            try
            {
                if (u_PriceEngine == null)
                {
                    return;
                }

                if (Prices == null || Prices.Count == 0)
                {
                    u_PriceEngine.PricesClear();
                    return;
                }

                if (u_ClearExisting)
                {
                    u_PriceEngine.PricesClear();
                }

                u_PriceEngine.Prices.Clear();

                foreach (stc_PriceDocument pr in Prices)
                {
                    
                    // On a received purchase invoice the supply and last-purchase entries are not
                    // offered, so only selling and markup prices reach the engine.
                    if (u_MovementType == enm_MovementTypes.InInvoice_Received && (pr.PriceType == enm_PriceType.LastPurchase || pr.PriceType == enm_PriceType.Supply))
                    {
                        continue;
                    }

                    
                    // Only entries with a discount pass the before-discount prices and
                    // extended-rule fields. The shorter overload drops Discount, both
                    // before-discount prices and the three extended-rule fields.
                    if (pr.Discount != 0)
                    {
                        u_PriceEngine.BasePrices.Add(
                        pr.Name,
                        pr.Price_WithoutVAT_Unit,
                        pr.Price_WithVAT_Unit,
                        pr.Discount,
                        pr.Price_WithoutVAT_Unit_BeforeDiscount,
                        pr.Price_WithVAT_Unit_BeforeDiscount,
                        pr.VatRate,
                        pr.UnitName,
                        pr.PriceType,
                        pr.PriceLevel,
                        pr.DiscountMode,
                        pr.DiscountMax,
                        pr.ExtendedPriceRuleText,
                        pr.ExtendedPriceRuleIDNum,
                        pr.ExtendedPriceAmountDependent);
                    }
                    else
                    {
                        u_PriceEngine.BasePrices.Add(
                        pr.Name,
                        pr.Price_WithoutVAT_Unit,
                        pr.Price_WithVAT_Unit,
                        pr.VatRate,
                        pr.UnitName,
                        pr.PriceType,
                        pr.PriceLevel,
                        pr.DiscountMode,
                        pr.DiscountMax);
                    }
                }

            }
            catch (System.Exception e)
            {
                // Failures are written to the console; entries added before the failure stay in
                // the engine.
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Clears the existing list instead of replacing it, so references already handed out
        /// through Prices see it emptied. Also resets the default index to 0 and the extended-price
        /// index to -1.
        /// </summary>
        private void z_New()
        {
            try
            {
                if (prp_Prices != null)
                {
                    prp_Prices.Clear();
                }
                else
                {
                    prp_Prices = new List<stc_PriceDocument>();
                }

                prp_DefaultPriceIndex = 0;
                lc_DefaultPrice_ExtendedPricesIndex = -1;

            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        
        /// <summary>
        /// Adds the selling price of one level (1 to 4) and, when that level matches the requested
        /// level type, makes it the default. Nothing is added when the level's price without VAT is
        /// zero, and any exception leaves the list without this level.
        /// </summary>
        private void z_GeneratePriceSell(StockCard u_StockCard, byte u_PriceLevel, decimal u_VAT_Rate, enm_PriceLevelType u_PriceMaking_PriceLevel_Type)
        {
            try
            {
                decimal price_sell_withoutVAT = u_StockCard.Price_Get(u_PriceLevel, false, 0);
                if (price_sell_withoutVAT == 0)
                {
                    return;
                }

                stc_PriceDocument prc;
                DocumentItem di = null;
                // The item is built with the card's configuration when it has one, otherwise with
                // none.
                if (u_StockCard._AppConfiguration != null)
                {
                    di = new DocumentItem(u_StockCard._AppConfiguration);
                }
                else
                {
                    di = new DocumentItem(null);
                }

                // The card's rounding setting goes into the item's with-VAT decimal places; a
                // value outside the sbyte range throws here, and the level is then skipped.
                di._DecimalPlace_Price_WithVAT_Unit = System.Convert.ToSByte(u_StockCard.StockCardPriceInfo.PriceRoundingDecimalPlaces);
                di._AutoCalculate = true;


                di.Amount_Unit = 1;
                di.VAT_Rate = u_VAT_Rate;
                di.Unit = u_StockCard.Unit;
                di.DiscountClear();

                prc = new stc_PriceDocument();
                prc.Name = string.Format("Predajná cena {0}", u_PriceLevel);
                prc.PriceLevel = u_PriceLevel;
                prc.VatRate = u_VAT_Rate;
                prc.UnitName = u_StockCard.Unit;
                prc.PriceType = enm_PriceType.SellStandard;
                prc.DiscountMax = u_StockCard.StockCardPriceInfo.PriceDiscountMaxPercento;

                // Only the Disallow apply mode sets a mode; any other mode leaves the enum's
                // default value.
                if (u_StockCard.StockCardPriceInfo.DiscountApplyMode == StockCardPriceInfo.enm_DiscountApplyMode.Disallow)
                {
                    prc.DiscountMode = stc_BasePriceItem.enm_DiscountMode.Disabled;
                }


                prc.Price_WithoutVAT_Unit = price_sell_withoutVAT;

                // When the card's VAT rate equals the document rate the stored gross price is used
                // unchanged. Otherwise the gross price is recomputed from the net price. For
                // example, a card rate of 20 on a document at 10 recomputes the gross price at 10.
                if (u_StockCard.StockCardPriceInfo.VATRate == u_VAT_Rate)
                {
                    prc.Price_WithVAT_Unit = u_StockCard.Price_Get(u_PriceLevel, true, 0);
                }
                else
                {
                    di.Price_WithoutVAT_Unit = prc.Price_WithoutVAT_Unit;
                    prc.Price_WithVAT_Unit = di.PriceGET(u_StockCard.Unit, string.Empty, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT);
                }

                prp_Prices.Add(prc);

                // Only an exact level match moves the default. SellPrice_Max is handled by the
                // caller's loop instead.
                if (u_PriceLevel == 1 && u_PriceMaking_PriceLevel_Type is enm_PriceLevelType.SellPrice_1)
                {
                    prp_DefaultPriceIndex = System.Convert.ToByte(prp_Prices.Count - 1);
                }
                else if (u_PriceLevel == 2 && u_PriceMaking_PriceLevel_Type is enm_PriceLevelType.SellPrice_2)
                {
                    prp_DefaultPriceIndex = System.Convert.ToByte(prp_Prices.Count - 1);
                }
                else if (u_PriceLevel == 3 && u_PriceMaking_PriceLevel_Type is enm_PriceLevelType.SellPrice_3)
                {
                    prp_DefaultPriceIndex = System.Convert.ToByte(prp_Prices.Count - 1);
                }
                else if (u_PriceLevel == 4 && u_PriceMaking_PriceLevel_Type is enm_PriceLevelType.SellPrice_4)
                {
                    prp_DefaultPriceIndex = System.Convert.ToByte(prp_Prices.Count - 1);
                }

            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
