/*
 * Holds one stock card's data for an inventory count, including amounts, codes, prices and any
 * variants, and turns it into a DocumentItem for a document. ConvertTo_DocumentItem reads the
 * card's fields and StockCardPriceInfo, picks a unit price, fixes the amount at one and copies the
 * first variant if there is one. It reports success or failure through the returned
 * ZalvonoException instead of throwing. The constructor creates Inventory_Variants empty, and
 * HasVariants is derived from that list.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;

namespace Solletia.OBERON.Stock.StockCards_Inventory
{
    public class StockCards_Inventory : IDisposable
    {
        private bool disposedValue;

        public StockCards_Inventory()
        {
            // Starts with an empty list, so HasVariants is false and callers can add variants
            // without a null check.
            Inventory_Variants = new List<StockCards_Inventory_Variant>();
        }

        public long IDNum { get; set; }

        public long StockIDNum { get; set; }

        public string StockName { get; set; }

        public string CardNumber { get; set; }

        public string Name { get; set; }

        public string CatalogNumber { get; set; }

        public string CashRegisterCode { get; set; }

        public string Unit { get; set; }

        public bool UnitCalculation { get; set; }

        public string BarCodes { get; set; }

        public string BarCode { get; set; }

        public string StockGroup { get; set; }

        public string ProductGroup { get; set; }

        public string Location { get; set; }

        public decimal StockCardAmount_Actual { get; set; }

        public decimal AmountEvidence { get; set; }

        public bool AmountPhysicalIsSet { get; set; }

        public decimal AmountPhysicalPrevious { get; set; }

        public decimal AmountPhysical { get; set; }

        public decimal AmountDifference { get; set; }

        public decimal Amount_Surplus { get; set; }

        public string Description { get; set; }

        public bool AmountIsSet { get; set; }

        public bool IsStockCardSelected { get; set; }

        public DateTime DateTime_LastUpdate_Inventory { get; set; }

        public StockCardPriceInfo StockCardPriceInfo { get; set; }

        /// <summary>
        /// Selects which of the four price pairs ConvertTo_DocumentItem uses when no action price
        /// applies; a new instance holds 0, which matches no enum member.
        /// </summary>
        public enm_Preferred_Price Preferred_Price { get; set; }

        public List<StockCards_Inventory_Variant> Inventory_Variants { get; set; }

        /// <summary>
        /// Computed from Inventory_Variants: false when the list is null or empty, true otherwise;
        /// the setter discards any assigned value.
        /// </summary>
        public bool HasVariants
        {
            get
            {
                if (Inventory_Variants == null)
                    return false;
                if (Inventory_Variants.Count == 0)
                    return false;
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Builds a new DocumentItem into urf_DocumentItem, replacing whatever reference the caller
        /// passed. A null StockCardPriceInfo or any other exception is caught and returned as a
        /// failed result carrying the exception message; on success Result is set to true.
        /// </summary>
        public ZalvonoException ConvertTo_DocumentItem(
            ref DocumentItem urf_DocumentItem, AppConfiguration u_AppConfiguration)
        {
            ZalvonoException result = ZalvonoException.GetDefault();
            try
            {
                if (this == null)
                {
                    result = ZalvonoException.Get("Chyba pri konverzii zo skladovej karty. Objekt skladovej karty je prázdny.");
                    return result;
                }
                urf_DocumentItem = new DocumentItem(u_AppConfiguration);
                urf_DocumentItem.BarCode = BarCode;
                urf_DocumentItem.CashRegister_Code = CashRegisterCode;
                urf_DocumentItem.IDNum_Stock = StockIDNum;
                urf_DocumentItem.IDNum_StockCard = IDNum;
                urf_DocumentItem.Name = Name;
                urf_DocumentItem.Notice = Description;
                urf_DocumentItem.Number = CardNumber;
                urf_DocumentItem.Unit = Unit;
                // The card's Location is carried in the item's Tag, and its Description in Notice.
                urf_DocumentItem.Tag = Location;
                urf_DocumentItem.VAT_Rate = StockCardPriceInfo.VATRate;
                urf_DocumentItem._AutoCalculate = false;
                // An action price wins only when it has a name and a nonzero with-VAT price; a
                // named action priced at 0 falls through to the preferred price.
                if (StockCardPriceInfo.PriceInActionName != string.Empty && StockCardPriceInfo.PriceInActionWithVAT != 0M)
                {
                    urf_DocumentItem.Price_WithVAT_Unit = StockCardPriceInfo.PriceInActionWithVAT;
                    urf_DocumentItem.Price_WithoutVAT_Unit = StockCardPriceInfo.PriceInActionWithoutVAT;
                }
                else
                {
                    // Each case copies a matching with-VAT and without-VAT pair; any other value,
                    // such as the default 0, leaves both prices as the new DocumentItem had them.
                    switch (Preferred_Price)
                    {
                        case enm_Preferred_Price.Price_1:
                            urf_DocumentItem.Price_WithVAT_Unit = StockCardPriceInfo.Price1WithVAT;
                            urf_DocumentItem.Price_WithoutVAT_Unit = StockCardPriceInfo.Price1WithoutVAT;
                            break;
                        case enm_Preferred_Price.Price_2:
                            urf_DocumentItem.Price_WithVAT_Unit = StockCardPriceInfo.Price2WithVAT;
                            urf_DocumentItem.Price_WithoutVAT_Unit = StockCardPriceInfo.Price2WithoutVAT;
                            break;
                        case enm_Preferred_Price.Price_3:
                            urf_DocumentItem.Price_WithVAT_Unit = StockCardPriceInfo.Price3WithVAT;
                            urf_DocumentItem.Price_WithoutVAT_Unit = StockCardPriceInfo.Price3WithoutVAT;
                            break;
                        case enm_Preferred_Price.Price_4:
                            urf_DocumentItem.Price_WithVAT_Unit = StockCardPriceInfo.Price4WithVAT;
                            urf_DocumentItem.Price_WithoutVAT_Unit = StockCardPriceInfo.Price4WithoutVAT;
                            break;
                    }
                }
                // The amount is fixed at one unit, then the chosen with-VAT unit price is passed
                // to PriceSET with the with-VAT input mode.
                urf_DocumentItem.Amount_Unit = 1M;
                urf_DocumentItem.PriceSET(urf_DocumentItem.Price_WithVAT_Unit, Unit, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                // Reassigned after PriceSET so the item ends with the card's unit whatever
                // PriceSET left there.
                urf_DocumentItem.Unit = Unit;
                // Only the first variant is copied; variants with IDNum 12 and 15 give the item
                // variant 12 and that variant's name.
                if (HasVariants)
                {
                    urf_DocumentItem.IDNum_StockCardVariant = Inventory_Variants[0].IDNum;
                    urf_DocumentItem.VariantName = Inventory_Variants[0].Name;
                }
                result.Result = true;
                return result;
            }
            catch (Exception ex)
            {
                result = ZalvonoException.Get(string.Format("Chyba pri konverzii zo skladovej karty. '{0}'", ex.Message));
                return result;
            }
        }

        /// <summary>
        /// Only records that disposal happened; repeated calls change nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
                disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Backed by a byte and numbered from 1, so Price_1 to Price_4 are 1 to 4, and 0 names no
        /// price.
        /// </summary>
        public enum enm_Preferred_Price : byte
        {
            Price_1 = 1,
            Price_2,
            Price_3,
            Price_4,
        }
    }
}
