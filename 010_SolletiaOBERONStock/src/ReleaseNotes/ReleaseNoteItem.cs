/*
 * Represents one line of a release note. The line's quantities live in a DocumentItem, and the
 * line also tracks the amount issued so far, its stock card and an optional list of serial
 * numbers. AmountStockOutSet turns an entered quantity into AmountStockOut, converting it when it
 * is given in the alternate unit. HasAmountStockOut then compares AmountStockOut against
 * ItemValues.Amount_Unit. The internal validations check the line quantity against zero and
 * against the stock card balance, and expect StockCard and the constructor's configuration to be
 * set. Most operations report their outcome through a ZalvonoException whose Result flag marks
 * success, while Clone rethrows instead.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Devices.Barcode;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.SerialNumbers;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Solletia.OBERON.Stock.ReleaseNotes
{
    public class ReleaseNoteItem : IDisposable
    {
        /// <summary>
        /// Kept so that Validation_StockCardNegativeAmount can read the current user's stock
        /// privileges.
        /// </summary>
        private AppConfiguration _AppConfiguration;

        /// <summary>
        /// Binds ItemValues to the given configuration; an exception here is only written to the
        /// console, so the object is still returned.
        /// </summary>
        public ReleaseNoteItem(AppConfiguration u_AppConfiguration)
        {
            try
            {
                _AppConfiguration = u_AppConfiguration;
                ItemValues = new DocumentItem(u_AppConfiguration);
            } catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public DocumentItem ItemValues
        {
            get;
            set;        
        }

        public long IDNum
        {
            get;
            set;
        }

        public long IDNum_Stock
        {
            get;
            set;
        }

        public long IDNum_StockCard
        {
            get;
            set;
        }

        public decimal AmountStockOut
        {
            get;
            set;
        } = decimal.Zero;

        public Color ItemColor
        {
            get;
            set;
        }

        /// <summary>
        /// Derived on every read. With Amount_Unit 10, an AmountStockOut of 0 gives No, 10 gives
        /// Yes, and 4 gives Partial; any other value, including one above 10, also gives Partial.
        /// </summary>
        public ReleaseNote.enm_HasAmountStockOut HasAmountStockOut
        {
            get
            {
                if(AmountStockOut == decimal.Zero)
                {
                    return ReleaseNote.enm_HasAmountStockOut.No;
                }

                if(AmountStockOut == this.ItemValues.Amount_Unit)
                {
                    return ReleaseNote.enm_HasAmountStockOut.Yes;
                }

                return ReleaseNote.enm_HasAmountStockOut.Partial;
            }
        }

        /// <summary>
        /// Byte-backed with explicit values 0 and 1; new lines start as NotSent.
        /// </summary>
        public enum enm_SynchroState : byte
        {
            NotSent = 0,

            Sent = 1,
        }

        public enm_SynchroState SynchroState
        {
            get
            {
                return _SynchroState;
            }
            set
            {
                // Setting the same value is a no-op.
                if(this._SynchroState == value)
                {
                    return;
                }

                this._SynchroState = value;
            }
        }
        private enm_SynchroState _SynchroState = enm_SynchroState.NotSent;


        public Solletia.OBERON.Stock.StockCards.StockCard StockCard
        {
            get;
            set;
        } = null;


        public List<SerialNumberItem> SerialNumbers
        {
            get;
            set;
        } = null;

        /// <summary>
        /// Computes the quantity to store, then either replaces AmountStockOut or adds to it when
        /// u_Increment is true. Unit names are compared case-insensitively.
        /// </summary>
        public ZalvonoException AmountStockOutSet(decimal AmountStockOut, string UnitName, bool u_Increment = false)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            decimal AmountStockOut_CalculatedByUnit = AmountStockOut;

            try
            {
                // Conversion only happens for lines with an alternate unit. For example, with
                // coefficient 12 and UnitName matching UnitOther.Name, an input of 2 stores 24.
                if(this.ItemValues.IsUnitOther)
                {
                    if(UnitName.ToLower() == this.ItemValues.UnitOther.Name.ToLower())
                    {
                        // A zero coefficient leaves the input unchanged, so the value is never
                        // zeroed out.
                        if(this.ItemValues.UnitOther != null && this.ItemValues.UnitOther.Coeficient != decimal.Zero)
                        {
                            AmountStockOut_CalculatedByUnit = AmountStockOut * this.ItemValues.UnitOther.Coeficient;
                        }
                    }
                    else
                    { 
                        // If UnitName matches neither unit, the input is still used as given,
                        // because of the initial value above.
                        if(UnitName.ToLower() == this.ItemValues.Unit.ToLower())
                        {
                            AmountStockOut_CalculatedByUnit = AmountStockOut;
                        }
                    }
                }
                else
                {
                    AmountStockOut_CalculatedByUnit = AmountStockOut;
                }


                // Incremental mode lets repeated scans or entries accumulate; for example, 3
                // followed by an increment of 2 gives 5.
                if(u_Increment == true)
                {
                    this.AmountStockOut += AmountStockOut_CalculatedByUnit;
                }
                else
                {
                    this.AmountStockOut = AmountStockOut_CalculatedByUnit;
                }

                Result.Result = true;

            } catch(Exception ex)
            {
                Result = ZalvonoException.Get($"Chyba pri nastavení množsta pre vyskladnenie. {ex.Message}", 1);
                return Result;
            }

            return Result;
        }

        /// <summary>
        /// Checks whether issuing the line quantity would drive the stock card below zero; it
        /// compares Amount_Unit, not AmountStockOut.
        /// </summary>
        internal ZalvonoException Validation_StockCardNegativeAmount()
        {
            ZalvonoException Result = null;

            Result = ZalvonoException.GetDefault();

            try
            {
                // Users allowed negative stock pass without any comparison.
                if(this._AppConfiguration.UserInfo.Privileges.Stock.StockCard_Amount_Negative_Enabled == true)
                {
                    Result.Result = true;
                    return Result;
                }

                // Equal amounts pass. With Amount_Unit 7 and a card amount of 5, the shortfall is
                // 2 and the message reports -2 in the card's unit.
                if (ItemValues.Amount_Unit > this.StockCard.Amount)
                {
                    decimal AmountNegative = ItemValues.Amount_Unit - this.StockCard.Amount;
                    Result = ZalvonoException.Get($"Po vydaní zadaného množstva sa upraví množstvo na skladovej karte '{StockCard.Name}' na zápornú hodnotu '-{AmountNegative} {StockCard.Unit}'. Nie je možné pokračovať vo výdaji.", 1);
                    return Result;
                }

                Result.Result = true;


                return Result;

            } catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                Result = ZalvonoException.Get(ex.Message, 1);
                return Result;
            }
        }

        /// <summary>
        /// Fails only when the line quantity is exactly zero; negative quantities pass this check.
        /// </summary>
        internal ZalvonoException Validation_NonZeroAmount()
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                if (ItemValues.Amount_Unit == decimal.Zero)
                {
                    Result = ZalvonoException.Get($"Je potrebné zadať množstvo.", 1);
                    return Result;
                }

                Result.Result = true;
                return Result;
            } 
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                Result = ZalvonoException.Get(ex.Message, 1);
                return Result;
            }
        }

        /// <summary>
        /// Copies the line under the given configuration. StockCard is shared with the source,
        /// while ItemValues comes from DocumentItem.Clone and each serial number is a new
        /// SerialNumberItem. A null serial list stays null in the copy. Any failure is rethrown
        /// through ZalvonoException.Throw.
        /// </summary>
        public ReleaseNoteItem Clone(AppConfiguration u_AppConfiguration)
        {
            try
            {
                ReleaseNoteItem Result = new ReleaseNoteItem(u_AppConfiguration);

                // Scalar fields are copied as they are; StockCard is assigned by reference.
                Result.SynchroState = this.SynchroState;
                Result.IDNum = this.IDNum;
                Result.IDNum_Stock = this.IDNum_Stock;
                Result.IDNum_StockCard = this.IDNum_StockCard;
                Result.StockCard = this.StockCard;

                Result.AmountStockOut = this.AmountStockOut;
                Result.ItemColor = this.ItemColor;

                Result.ItemValues = new DocumentItem(u_AppConfiguration);
                // The result ends up holding the clone of ItemValues made with the Default field
                // mapping mode.
                Result.ItemValues = this.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.Default);

                if (this.SerialNumbers != null)
                {
                    List<SerialNumberItem> SerialNumbersList = new List<SerialNumberItem>();
                    foreach (var item in this.SerialNumbers)
                    {
                        // Only these six fields are copied; any other SerialNumberItem members
                        // keep their defaults.
                        SerialNumberItem newItem = new SerialNumberItem()
                        {
                            Amount = item.Amount,
                            SerialNumber = item.SerialNumber,
                            Unit = item.Unit,
                            DateProduction = item.DateProduction,
                            DateWarrantedIn = item.DateWarrantedIn,
                            DateWarrantedOut = item.DateWarrantedOut
                        };

                        SerialNumbersList.Add(newItem);
                    }

                    Result.SerialNumbers = SerialNumbersList;
                }

                return Result;
            }
            catch (Exception ex)
            {
                ZalvonoException.Throw($"ReleaseNoteItem clone error: {ex.Message}");
            }

            return null;
        }

        /// <summary>
        /// Adds one serial entry read from a barcode.
        /// </summary>
        public ZalvonoException FromDataBar(Barcode u_Barcode)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            // The list is created before the mode check, so after the call SerialNumbers is
            // non-null even for cards without serial tracking.
            if(this.SerialNumbers == null)
            {
                SerialNumbers = new List<SerialNumberItem>();
            }

            SerialNumberItem serialNumberItem = new SerialNumberItem();

            try
            {
                // Cards without serial tracking succeed without reading the barcode or adding
                // anything.
                if(this.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.None)
                {
                    Result.Result = true;
                    return Result;
                }

                Result = serialNumberItem.FromDataBar(u_Barcode);

                // Each scan counts as one unit in the stock card's unit, so scanning N barcodes
                // yields N entries.
                serialNumberItem.Amount = decimal.One;
                serialNumberItem.Unit = StockCard.Unit;

                SerialNumbers.Add(serialNumberItem);

                // Success is set after the entry is added, replacing the flag returned by the
                // barcode parse.
                Result.Result = true;
            } catch(Exception ex)
            {
                return ZalvonoException.Get($"ReleaseNoteItem FromDataBar error: {ex.Message}");
            }

            return Result;
        }




        #region IDisposable Support
        private bool disposedValue = false; // Zjistit nadbytečná volání

        /// <summary>
        /// Only records that disposal happened; later calls do nothing, and no resources are
        /// released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // Tento kód přidaný pro správnou implementaci zásady správného vzoru Disposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
