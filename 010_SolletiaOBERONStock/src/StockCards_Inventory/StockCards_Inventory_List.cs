/*
 * Holds the stock cards of one inventory list together with the stock name and an evidence-amount
 * display flag. It owns a SafeHandle that Dispose releases.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Solletia.OBERON.Stock.StockCards_Inventory
{
    public class StockCards_Inventory_List : IDisposable
    {
        private bool disposed;
        public bool AmountEvidenceShow;
        public string StockName;
        /// <summary>
        /// Wraps a zero handle; Dispose(true) disposes it once, and the disposed flag makes later
        /// calls return early.
        /// </summary>
        private SafeHandle handle = new SafeFileHandle(IntPtr.Zero, true);

        public StockCards_Inventory_List()
        {
            StockCards = new List<StockCards_Inventory>();
        }

        public virtual List<StockCards_Inventory> StockCards { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clean-up code
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
                handle.Dispose();

            disposed = true;
        }
    }
}
