/*
 * Data carriers for a stock-out: a RecordGuid and StockName with a list of entries, each pairing
 * an IDNum with a StockOutAmount.
 */
using System.Collections.Generic;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.Basic.Exceptions;

namespace Solletia.OBERON.Stock.ReleaseNotes
{
    public class ReleaseNoteStockOut
    {
        public ReleaseNoteStockOut()
        {
            // Starting with an empty list lets callers add entries without a null check, though
            // the setter can still replace it.
            Items = new List<ReleaseNoteStockOutItem>();
        }

        public string RecordGuid
        {
            get;
            set;
        }


        public string StockName
        {
            get;
            set;
        }


        public List<ReleaseNoteStockOutItem> Items
        {
            get;
            set;
        }


    }

    public class ReleaseNoteStockOutItem
    {
        public long IDNum
        {
            get;
            set;
        }


        public decimal StockOutAmount
        {
            get;
            set;
        }


    }
}
