/*
 * Carries the amounts verified for a received order so they can be sent on: the record GUID, the
 * stock name and one entry per item with its IDNum and verified amount. The constructor starts
 * Items as an empty list.
 */
using System.Collections.Generic;

namespace Solletia.OBERON.Stock.OrderReceived
{
    /// <summary>
    /// Overené množstvá položiek prijatej objednávky na odoslanie do OBERON-u.
    /// </summary>
    public class OrderReceivedVerifyAmount
    {
        public OrderReceivedVerifyAmount()
        {
            this.Items = new List<OrderReceivedVerifyAmountItem>();
        }
        public string RecordGuid { get; set; }
        public string StockName { get; set; }
        public List<OrderReceivedVerifyAmountItem> Items { get; set; }
    }

    public class OrderReceivedVerifyAmountItem
    {
        public long IDNum { get; set; }
        public decimal VerifiedAmount { get; set; }
    }
}
