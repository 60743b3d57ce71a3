/*
 * Describes one variant of a stock card in an inventory: its evidence, physical and difference
 * amounts, barcode, identity and sort position.
 */
namespace Solletia.OBERON.Stock.StockCards_Inventory
{
    public class StockCards_Inventory_Variant
    {
        public decimal AmountDifference { get; set; }

        public decimal AmountEvidence { get; set; }

        public decimal AmountPhysical { get; set; }

        public bool AmountPhysicalIsSet { get; set; }

        public string AmountPhysical_ToShow
        {
            get
            {
                // Returns, for example, "4 ks" for AmountPhysical 4 once a physical amount is set,
                // and an empty string before that, so an unset amount and a zero amount display
                // differently.
                if (AmountPhysicalIsSet)
                    return string.Format("{0} ks", AmountPhysical);
                return string.Empty;
            }
        }

        public decimal AmountPhysicalPrevious { get; set; }

        public string Barcode { get; set; }

        public bool Disabled { get; set; }

        public long IDNum { get; set; }

        public string Name { get; set; }

        public long SortOrder { get; set; }
    }
}
