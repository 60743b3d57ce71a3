/*
 * Two stock-related on/off settings, both false until set.
 */
namespace Solletia.OBERON.ApplicationEnvironment
{
    public class AppConfiguration_Stock
    {

        public bool Firm_StockCardDifferentVATRate { get; set; }
        public bool StockCard_Variant_InputRequired { get; set; }

    }
}
