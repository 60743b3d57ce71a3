/*
 * Pairs a document item's values with the stock card they refer to.
 */
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.StockCards;

namespace Solletia.OBERON.Stock.StockDocumentItems
{
    public class StockDocumentItem
    {
        public DocumentItem ItemValues { get; set; }

        public StockCard StockCard { get; set; }
    }
}
