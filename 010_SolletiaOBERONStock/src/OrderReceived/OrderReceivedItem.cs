/*
 * Holds one item of a received order: the document item with its units and amounts, the stock
 * card, the ids, the sort position, the amount verified while picking and a send state.
 * AmountVerifySet turns an amount entered in the item's other unit into the base unit by
 * multiplying by that unit's coefficient, then replaces or adds to AmountVerified. It and
 * Validation_NonZeroAmount return a ZalvonoException whose Result is true on success, and they
 * catch errors instead of throwing them. Clone copies the values, clones ItemValues and shares
 * StockCard with the source.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.StockCards;
using System;

namespace Solletia.OBERON.Stock.OrderReceived
{
    /// <summary>
    /// Položka prijatej objednávky: položka dokladu, skladová karta a množstvo overené pri
    /// vychystaní (v základnej MJ položky).
    /// </summary>
    public class OrderReceivedItem : IDisposable
    {
        public enum enm_SynchroState : byte
        {
            NotSent = 0,
            Sent = 1,
        }

        private AppConfiguration _AppConfiguration;

        /// <summary>
        /// If creating the DocumentItem fails, the error is only written to the console, and
        /// ItemValues keeps its default of null.
        /// </summary>
        public OrderReceivedItem(AppConfiguration u_AppConfiguration)
        {
            try
            {
                _AppConfiguration = u_AppConfiguration;
                ItemValues = new DocumentItem(u_AppConfiguration);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public DocumentItem ItemValues { get; set; }
        public Int64 IDNum { get; set; }
        public Int64 IDNum_Stock { get; set; }
        public Int64 IDNum_StockCard { get; set; }

        /// <summary>Poradie položky v objednávke (1, 2, 3 ... ako prišli z OBERON-u).</summary>
        public int SortOrder { get; set; }

        /// <summary>Overené množstvo v základnej MJ.</summary>
        public decimal AmountVerified { get; set; }

        /// <summary>Množstvo bolo overené (aj nulou).</summary>
        public bool AmountVerifiedIsSet { get; set; }

        public enm_SynchroState SynchroState { get; set; }

        public StockCard StockCard { get; set; }

        /// <summary>
        /// Nastaví overené množstvo, zadané v MJ u_UnitName, prepočítané na základnú MJ (ako
        /// ReceiveNoteItem.AmountStockInSet); u_Increment pripočíta k doterajšiemu overenému množstvu.
        /// </summary>
        public ZalvonoException AmountVerifySet(decimal u_AmountVerify, string u_UnitName, bool u_Increment = false)
        {
            ZalvonoException rException = ZalvonoException.GetDefault();
            // The amount starts as given, so an amount in any unit other than the item's other
            // unit is taken as already in the base unit.
            decimal fcoef = u_AmountVerify;

            try
            {
                // The conversion needs all three conditions: the item has another unit, its name
                // equals u_UnitName ignoring case, and its coefficient is not zero. For example, 3
                // in a unit with coefficient 12 gives 36. When the item has another unit and
                // u_UnitName is null, ToLower throws and the catch below returns an error.
                if (ItemValues.IsUnitOther && u_UnitName.ToLower() == ItemValues.UnitOther.Name.ToLower() && ItemValues.UnitOther.Coeficient != 0)
                {
                    fcoef = u_AmountVerify * ItemValues.UnitOther.Coeficient;
                }

                // With u_Increment, repeated scans add up (36 then another 36 gives 72); without
                // it, the last entry replaces the earlier one.
                if (u_Increment)
                    this.AmountVerified += fcoef;
                else
                    this.AmountVerified = fcoef;

                this.AmountVerifiedIsSet = true;
                rException.Result = true;
            }
            catch (Exception ex)
            {
                // If an exception is caught, AmountVerified and AmountVerifiedIsSet are left as
                // they were before the call.
                rException = ZalvonoException.Get("Chyba pri nastavení overeného množstva. " + ex.Message, 1);
            }
            return rException;
        }

        /// <summary>
        /// Fails when the document item's Amount_Unit is exactly zero; negative amounts pass this
        /// check.
        /// </summary>
        internal ZalvonoException Validation_NonZeroAmount()
        {
            ZalvonoException rException = ZalvonoException.GetDefault();
            try
            {
                if (ItemValues.Amount_Unit == 0)
                {
                    return ZalvonoException.Get("Je potrebné zadať množstvo.", 1);
                }
                rException.Result = true;
            }
            catch (Exception ex)
            {
                rException = ZalvonoException.Get(ex.Message, 1);
            }
            return rException;
        }

        /// <summary>
        /// Kópia položky; StockCard zostáva spoločná so zdrojom, ItemValues sa klonuje.
        /// </summary>
        public OrderReceivedItem Clone(AppConfiguration u_AppConfiguration)
        {
            try
            {
                OrderReceivedItem newRecordItem = new OrderReceivedItem(u_AppConfiguration);
                newRecordItem.SynchroState = this.SynchroState;
                newRecordItem.IDNum = this.IDNum;
                newRecordItem.IDNum_Stock = this.IDNum_Stock;
                newRecordItem.IDNum_StockCard = this.IDNum_StockCard;
                // Only the reference is copied, so the clone and the source point to the same
                // StockCard object.
                newRecordItem.StockCard = this.StockCard;
                newRecordItem.SortOrder = this.SortOrder;
                newRecordItem.AmountVerified = this.AmountVerified;
                newRecordItem.AmountVerifiedIsSet = this.AmountVerifiedIsSet;
                // This replaces the DocumentItem that the constructor of newRecordItem created
                // with a clone of this item's values.
                newRecordItem.ItemValues = this.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.Default);
                return newRecordItem;
            }
            catch (Exception ex)
            {
                // The error goes to ZalvonoException.Throw; null is returned only if that call
                // comes back.
                ZalvonoException.Throw("OrderReceivedItem clone error: " + ex.Message);
            }
            return null;
        }

        private bool disposedValue;
        /// <summary>
        /// Nothing is released here; the method only sets the flag, so later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
