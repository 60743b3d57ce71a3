/*
 * Holds one line of a receive note: its document values, stock and stock card ids, the quantity to
 * take into stock and any serial numbers. AmountStockInSet sets the quantity and converts it from
 * the item's alternate unit when the given unit name matches. FromDataBar adds one serial number
 * per scanned barcode and needs StockCard to be assigned first. Both methods, and
 * Validation_NonZeroAmount, report their outcome as a ZalvonoException whose Result flag marks
 * success, while Clone reports failure through ZalvonoException.Throw. ReceiveNoteStockIn and
 * ReceiveNoteStockInItem are plain containers pairing a record guid and stock name with per-item
 * ids and amounts.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.SerialNumbers;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Solletia.OBERON.Stock.ReceiveNotes
{
    public class ReceiveNoteItem : IDisposable
    {
        public enum enm_SynchroState : byte
        {
            NotSent = 0,
            Sent = 1,
            Unknown = 9
        }

        public DocumentItem ItemValues { get; set; }
        public Int64 IDNum { get; set; }

        public Int64 IDNum_Stock { get; set; }
        public Int64 IDNum_StockCard { get; set; }

        /// <summary>
        /// Holds the base-unit quantity only when it is set through AmountStockInSet; assigning
        /// this property directly skips the unit conversion.
        /// </summary>
        public decimal AmountStockIn { get; set; }

        public System.Drawing.Color ItemColor { get; set; }

        private enm_SynchroState _SynchroState;
        public enm_SynchroState SynchroState
        {
            get { return _SynchroState; }
            set
            {
                // Returns early when the value is unchanged, so the setter only ever stores the
                // new value.
                if (_SynchroState == value)
                    return;
                _SynchroState = value;
            }
        }

        public StockCard StockCard { get; set; }


        public List<SerialNumberItem> SerialNumbers { get; set; }

        /// <summary>
        /// Stored by the constructor; Clone takes its own configuration argument rather than
        /// reusing this one.
        /// </summary>
        private AppConfiguration _AppConfiguration;

        /// <summary>
        /// The amount is multiplied by UnitOther.Coeficient only when the item uses an alternate
        /// unit, UnitName matches that unit's name ignoring case, and the coefficient is non-zero;
        /// otherwise the amount is used as given. For example, 3 with a coefficient of 12 becomes
        /// 36. Any exception, such as a null UnitName, is caught and returned as a failure with
        /// code 1, and AmountStockIn is left unchanged.
        /// </summary>
        public ZalvonoException AmountStockInSet(decimal AmountStockIn, string UnitName, bool u_Increment = false)
        {
            ZalvonoException rException = ZalvonoException.GetDefault();
            decimal fcoef = AmountStockIn;

            try
            {
                if (ItemValues.IsUnitOther)
                {
                    if (UnitName.ToLower() == ItemValues.UnitOther.Name.ToLower())
                    {
                        if (ItemValues.UnitOther != null && ItemValues.UnitOther.Coeficient != 0)
                        {
                            fcoef = AmountStockIn * ItemValues.UnitOther.Coeficient;
                        }
                    }
                }
                else
                {
                    fcoef = AmountStockIn;
                }

                // With u_Increment the converted amount is added to the current one, so 10 already
                // stored plus 36 gives 46; otherwise 36 replaces it.
                if (u_Increment)
                    this.AmountStockIn += fcoef;
                else
                    this.AmountStockIn = fcoef;

                rException.Result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                rException = ZalvonoException.Get("Chyba pri nastavení množsta pre naskladnenie. " + ex.Message, 1);
                return rException;
            }
            return rException;
        }

        /// <summary>
        /// Checks ItemValues.Amount_Unit rather than AmountStockIn. Only exactly zero fails, with
        /// code 1, so a negative amount passes.
        /// </summary>
        internal ZalvonoException Validation_NonZeroAmount()
        {
            ZalvonoException rException = ZalvonoException.GetDefault();
            try
            {
                if (ItemValues.Amount_Unit == 0)
                {
                    rException = ZalvonoException.Get(string.Format("Je potrebné zadať množstvo."), 1);
                    return rException;
                }
                rException.Result = true;
                return rException;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                rException = ZalvonoException.Get(ex.Message, 1);
                return rException;
            }
        }

        /// <summary>
        /// Scalar fields are copied and StockCard is shared by reference. ItemValues is cloned with
        /// the Default mapping mode, and each serial number is rebuilt as a new SerialNumberItem,
        /// so changing the clone's list or its entries leaves the original untouched.
        /// </summary>
        public ReceiveNoteItem Clone(AppConfiguration u_AppConfiguration)
        {
            try
            {
                ReceiveNoteItem newRecordItem = new ReceiveNoteItem(u_AppConfiguration);
                newRecordItem.SynchroState = this.SynchroState;
                newRecordItem.IDNum = this.IDNum;
                newRecordItem.IDNum_Stock = this.IDNum_Stock;
                newRecordItem.IDNum_StockCard = this.IDNum_StockCard;
                newRecordItem.StockCard = this.StockCard;
                newRecordItem.ItemColor = this.ItemColor;
                newRecordItem.AmountStockIn = this.AmountStockIn;
                newRecordItem.ItemValues = new DocumentItem(u_AppConfiguration);
                newRecordItem.ItemValues = this.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.Default);

                // A null SerialNumbers list stays null in the clone rather than becoming an empty
                // list.
                if (this.SerialNumbers != null)
                {
                    List<SerialNumberItem> newSerialNumbers = new List<SerialNumberItem>();

                    foreach (SerialNumberItem newSerialNumber in this.SerialNumbers ?? Enumerable.Empty<SerialNumberItem>())
                    {
                        SerialNumberItem newSerialNumberItem = new SerialNumberItem
                        {
                            Amount = newSerialNumber.Amount,
                            SerialNumber = newSerialNumber.SerialNumber,
                            Unit = newSerialNumber.Unit,
                            DateProduction = newSerialNumber.DateProduction,
                            DateWarrantedIn = newSerialNumber.DateWarrantedIn,
                            DateWarrantedOut = newSerialNumber.DateWarrantedOut
                        };
                        newSerialNumbers.Add(newSerialNumberItem);
                    }

                    newRecordItem.SerialNumbers = newSerialNumbers;
                }

                return newRecordItem;
            }
            catch (Exception ex)
            {
                // If ZalvonoException.Throw does not throw, the method falls through and returns null.
                ZalvonoException.Throw("ReceiveNoteItem clone error: " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Exceptions are only written to the console and then swallowed, so ItemValues can remain
        /// null if creating the DocumentItem fails.
        /// </summary>
        public ReceiveNoteItem(AppConfiguration u_AppConfiguration)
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

        private bool disposedValue;
        /// <summary>
        /// Only sets the disposed flag; no resources are released here.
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

        public Devices.Barcode.Barcode BarcodeEnteredSerialNumber { get; set; }

        /// <summary>
        /// The SerialNumbers list is created before the try block, so it exists even when the
        /// method returns early. A stock card whose serial number mode is None yields success
        /// without adding anything. Otherwise the barcode is parsed into a new entry with amount 1
        /// and the stock card's unit. A parse failure returns the parser's result unchanged, and
        /// any exception, including a null StockCard, returns code 0.
        /// </summary>
        public ZalvonoException FromDataBar(Devices.Barcode.Barcode u_Barcode)
        {
            ZalvonoException rException = ZalvonoException.GetDefault();
            SerialNumberItem newSerial = new SerialNumberItem();

            if (this.SerialNumbers == null)
            {
                this.SerialNumbers = new List<SerialNumberItem>();
            }

            try
            {
                if (this.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.None)
                {
                    rException.Result = true;
                    return rException;
                }
                rException = newSerial.FromDataBar(u_Barcode);

                if (!rException.Result)
                {
                    return rException;
                }
                newSerial.Amount = 1;

                newSerial.Unit = this.StockCard.Unit;
                // There is no duplicate check, so scanning the same barcode three times adds three
                // entries of amount 1 each.
                this.SerialNumbers.Add(newSerial);
                rException.Result = true;
            }
            catch (Exception ex)
            {
                return ZalvonoException.Get("ReceiveNoteItem FromDataBar error: " + ex.Message, 0);
            }

            return rException;
        }
    }

    /// <summary>
    /// Items starts as an empty list, so callers can add to it without a null check.
    /// </summary>
    public class ReceiveNoteStockIn
    {
        public ReceiveNoteStockIn()
        {
            this.Items = new List<ReceiveNoteStockInItem>();
        }
        public string RecordGuid { get; set; }
        public string StockName { get; set; }
        public List<ReceiveNoteStockInItem> Items { get; set; }
    }
    public class ReceiveNoteStockInItem
    {
        public Int64 IDNum { get; set; }
        public decimal StockInAmount { get; set; }
    }
}
