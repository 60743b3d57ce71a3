/*
 * Holds one variant of a stock card: its stock and card links, the amount with its minimum and
 * maximum, catalog number, barcode, name, sort order, disabled flag and variant definition text.
 * StockCard keeps these objects in its Variants list.
 */
namespace Solletia.OBERON.Stock.StockCards
{
    public class StockCard_Variant
    {
        #region Data

        public decimal Amount { get; set; }
        public decimal AmountMaximal { get; set; }
        public decimal AmountMinimal { get; set; }
        public string CatalogNumber { get; set; }
        public string DateTime_LastUpdate { get; set; }
        public bool Disabled { get; set; }
        public long IDNum { get; set; }
        // SE.2144.9D.30065
        public long IDNumSource { get; set; }
        public long IDNumStock { get; set; }
        public long IDNumStockCard { get; set; }
        public string Notice { get; set; }
        public long SortOrder { get; set; }
        // SE.2144.9D.30065
        public string VariantsDefinition { get; set; }
        public string Barcode { get; set; }
        public string Name { get; set; }
        #endregion

        /// <summary>
        /// Every member is a value type or a string, so the member-wise copy shares no mutable
        /// state with the source.
        /// </summary>
        public StockCard_Variant Clone()
        {
            return (StockCard_Variant)this.MemberwiseClone();
        }
    }
}
