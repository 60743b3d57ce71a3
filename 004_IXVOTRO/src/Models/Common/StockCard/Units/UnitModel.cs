/*
 * Plain data holder pairing a quantity and unit with a VAT-inclusive price.
 */
namespace IXVOTRO.Models.Common.StockCard.Units
{
    public class UnitModel
    {
        public decimal Amount { get; set; }
        public string Unit { get; set; }
        public decimal PriceWithVAT { get; set; }
    }
}
