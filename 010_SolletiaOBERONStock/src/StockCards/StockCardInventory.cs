/*
 * Holds one card's data in a stock count: recorded and counted amounts, the previous count,
 * difference and surplus, the VAT rate and four with-VAT prices, and variant rows with their own
 * counts. Both classes are data holders whose Dispose only marks them as disposed.
 */
using Solletia.OBERON.Stock.SerialNumbers;
using System;
using System.Collections.Generic;

namespace Solletia.OBERON.Stock.StockCards
{
    public class StockCardInventory : IDisposable
    {
        #region Data

        public long IDNum { get; set; }
        public long IDNum_Stock { get; set; }
        public string StockName { get; set; }
        public string Number { get; set; }
        public string CashRegisterCode { get; set; }

        public string CashRegisterCode_LinkedItem { get; set; }

        public string Name { get; set; }

        public string TextAdditional { get; set; }
        public string Barcode { get; set; }

        public string Unit { get; set; }
        public DateTime DateTime_LastUpdate_Inventory { get; set; }

        public List<UnitInfo> UnitOthers { get; set; }
        public List<StockCardInventory_Variant> Variants { get; set; }
        /// <summary>
        /// True whenever Variants is non-null, even when the list is empty, unlike
        /// StockCard.HasVariants, which also needs at least one entry. No constructor here creates
        /// the list, so the value stays false until a list is assigned.
        /// </summary>
        public bool HasVariants
        {
            get
            {
                try
                {
                    if (Variants != null)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        public decimal AmountEvidence { get; set; }
        public bool AmountPhysicalIsSet { get; set; }
        public decimal AmountPhysicalPrevious { get; set; }
        public decimal AmountPhysical { get; set; }
        public decimal AmountDifference { get; set; }
        public decimal Amount_Surplus { get; set; }
        public decimal VATRate { get; set; }
        public decimal PriceWithVAT1 { get; set; }
        public decimal PriceWithVAT2 { get; set; }
        public decimal PriceWithVAT3 { get; set; }
        public decimal PriceWithVAT4 { get; set; }

        public string Location { get; set; }

        public bool Unavailable { get; set; }

        public byte[] ImageData { get; set; }
        #endregion

        // Get Price
        public decimal GetPriceWithVAT(int u_PriceLevel)
        {
            try
            {
                // Levels 1 to 4 map to PriceWithVAT1 to PriceWithVAT4. Every other value,
                // including 0, returns PriceWithVAT1, so there is no maximum rule as in
                // StockCard.GetPriceWithVAT. The catch rethrows the exception unchanged.
                switch (u_PriceLevel)
                {
                    case 1:
                        return this.PriceWithVAT1;
                    case 2:
                        return this.PriceWithVAT2;
                    case 3:
                        return this.PriceWithVAT3;
                    case 4:
                        return this.PriceWithVAT4;
                    default:
                        return this.PriceWithVAT1;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only sets the flag; nothing is released, and repeated calls do nothing more.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }

    /// <summary>
    /// One variant's row in a count: recorded, counted and previously counted amounts and their
    /// difference, plus identity, barcode, sort order and disabled flag. Dispose only marks it as
    /// disposed.
    /// </summary>
    public class StockCardInventory_Variant : IDisposable
    {
        #region Data

        public decimal AmountDifference { get; set; }
        public decimal AmountEvidence { get; set; }
        public decimal AmountPhysical { get; set; }
        public decimal AmountPhysicalPrevious { get; set; }
        public string Barcode { get; set; }
        public bool Disabled { get; set; }
        public long IDNum { get; set; }
        public string Name { get; set; }
        public long SortOrder { get; set; }
        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }

}
