/*
 * Converts receive-note line items between the app's local model and the back-office service
 * model, and builds new local lines from stock cards. From_StockCard fills a local item through a
 * document item whose conversion depends on the movement type of the receive note currently
 * selected in RunTimeData, so a note must be selected first. From_WsReceiveNoteItem copies a
 * service item into a local one marked as sent, and To_WsReceiveNoteItem copies the other way.
 * To_WsReceiveNote_Items runs that last copy over a whole list through the engine's own
 * ReceiveNoteItemFeatures instance. Serial numbers are converted through SerialNumberFeatures in
 * both directions.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Stock.SerialNumbers;
using Solletia.OBERON.Stock.StockCards;
using OBERONServiceGen2;
using StockCard = Solletia.OBERON.Stock.StockCards.StockCard;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static IXVOTRO.AppEngine.AppConfiguration.ReceiveNoteSettings;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;
using static Solletia.OBERON.Shared.Common.Document.DocumentItemUnitInfo;
using static Solletia.OBERON.Stock.ReceiveNotes.ReceiveNoteItem;
using static Solletia.OBERON.Stock.StockCards.UnitInfo;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    /// <summary>
    /// Holds no item data of its own; every method reads or writes the items passed in and reaches
    /// settings, the selected note and serial-number conversion through the engine kept by the base
    /// class.
    /// </summary>
    public class ReceiveNoteItemFeatures : BaseFeatures, IDisposable
    {
        #region IDisposable Support.

        /// <summary>
        /// Only flipped by Dispose(bool); nothing else reads it.
        /// </summary>
        private bool disposedValue;

        #endregion IDisposable Support.

        /// <summary>
        /// The engine given here is what every method uses as _AppEngine.
        /// </summary>
        public ReceiveNoteItemFeatures(AppEngine u_AppEngine) : base(u_AppEngine) { }

        /// <summary>
        /// Nothing is cached here: each read goes straight to the user settings, so a change made
        /// elsewhere in the settings shows up at once.
        /// </summary>
        public enm_ReceiveNoteItem_VATType ItemSelectedPriceType
        {
            get { return _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.SelectedPriceType; }

            set
            {
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.SelectedPriceType = value;
                // Save runs on every assignment, even one that sets the value already stored, so
                // each change is written immediately.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();
            }
        }

        /// <summary>
        /// Fills a new receipt line from a stock card, using the movement type of the currently
        /// selected receipt note; that note must be selected, or the exception is logged and returned.
        /// </summary>
        public ZalvonoException From_StockCard(StockCard u_StockCard, ref Solletia.OBERON.Stock.ReceiveNotes.ReceiveNoteItem urf_ReceiveNote_Item)
        {
            // Starts as the default result and is returned unchanged when no step replaces it.
            ZalvonoException vr_Exception = ZalvonoException.GetDefault();
            try
            {
                // NotSent marks the line as created locally, unlike From_WsReceiveNoteItem, which
                // marks lines that came from the service as Sent.
                urf_ReceiveNote_Item.SynchroState = enm_SynchroState.NotSent;
                urf_ReceiveNote_Item.IDNum_Stock = u_StockCard.StockIDNum;
                urf_ReceiveNote_Item.IDNum_StockCard = u_StockCard.IDNum;
                urf_ReceiveNote_Item.StockCard = u_StockCard;

                // A fresh document item built from the app configuration; the stock card writes
                // its values into it through the ref argument.
                DocumentItem vr_DocumentItem = new DocumentItem(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);

                // ReceiveNote_Selected is dereferenced here, so with no note selected the
                // resulting exception ends up in the catch below and is returned instead of
                // thrown.
                vr_Exception = u_StockCard.ConvertTo_DocumentItem(enm_UnitMovementType.Incoming, ref vr_DocumentItem, _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.MovementDocument_Type_Object);

                // On failure the identifiers and stock card set above stay on the item, but
                // ItemValues is not replaced.
                if (!vr_Exception.Result)
                {
                    return vr_Exception;
                }

                // The whole document item is assigned, replacing any values the line held before.
                urf_ReceiveNote_Item.ItemValues = vr_DocumentItem;

                //SERIAL NUMBERS
                if (u_StockCard.SerialNumbers?.Count > 0)
                {
                    // Only an empty list is created: the card's serial numbers are not copied.
                    // When the card has none, or its list is null, the line's SerialNumbers keeps
                    // its previous value.
                    urf_ReceiveNote_Item.SerialNumbers = new List<Solletia.OBERON.Stock.SerialNumbers.SerialNumberItem>();
                }
            }
            catch (Exception vr_Exception_Internal)
            {
                // The failure is logged and also returned, so callers must check Result rather
                // than rely on an exception.
                _AppEngine.TrackError(vr_Exception_Internal, TraceEventType.Error, 3, $"{getClassName()} - {nameof(From_StockCard)}: {vr_Exception_Internal.Message}.");
                vr_Exception = ZalvonoException.Get(vr_Exception_Internal.Message, vr_Exception_Internal);
            }
            return vr_Exception;
        }

        /// <summary>
        /// Errors are logged and swallowed, so the caller cannot tell a failure and may keep a
        /// partly filled item. The target must already have an ItemValues object, because its
        /// fields are set directly rather than replaced.
        /// </summary>
        public void From_WsReceiveNoteItem(OBERONServiceGen2.ReceiveNoteItem u_Ws_ReceiveNote_Item, ref Solletia.OBERON.Stock.ReceiveNotes.ReceiveNoteItem urf_ReceiveNote_Item)
        {
            try
            {
                // Items arriving from the service are marked as already synchronised.
                urf_ReceiveNote_Item.SynchroState = enm_SynchroState.Sent;
                urf_ReceiveNote_Item.IDNum = u_Ws_ReceiveNote_Item.IDNum;
                urf_ReceiveNote_Item.IDNum_Stock = u_Ws_ReceiveNote_Item.IDNum_Stock;
                urf_ReceiveNote_Item.IDNum_StockCard = u_Ws_ReceiveNote_Item.IDNum_StockCard;

                // A new GUID is made on every call, so importing the same service item twice gives
                // two different record GUIDs.
                urf_ReceiveNote_Item.ItemValues.RecordGUID = Guid.NewGuid().ToString();
                urf_ReceiveNote_Item.ItemValues.IDNum_Stock = u_Ws_ReceiveNote_Item.IDNum_Stock;
                urf_ReceiveNote_Item.ItemValues.IDNum_StockCard = u_Ws_ReceiveNote_Item.IDNum_StockCard;
                urf_ReceiveNote_Item.ItemValues.IDNum_StockCardVariant = u_Ws_ReceiveNote_Item.IDNum_StockCardVariant;
                urf_ReceiveNote_Item.ItemValues.VariantName = u_Ws_ReceiveNote_Item.VariantName;
                urf_ReceiveNote_Item.ItemValues.Number = u_Ws_ReceiveNote_Item.Number;
                urf_ReceiveNote_Item.ItemValues.CashRegister_Code = u_Ws_ReceiveNote_Item.CashRegisterCode;
                urf_ReceiveNote_Item.ItemValues.BarCode = u_Ws_ReceiveNote_Item.BarCode;
                // The calculation type is not taken from the service item; it is always Standard
                // here.
                urf_ReceiveNote_Item.ItemValues.ItemCalculateType = enm_ItemCalculateTypes.Standard;
                urf_ReceiveNote_Item.ItemValues.Name = u_Ws_ReceiveNote_Item.Name;
                urf_ReceiveNote_Item.ItemValues.Notice = u_Ws_ReceiveNote_Item.Notice;
                urf_ReceiveNote_Item.ItemValues.Unit = u_Ws_ReceiveNote_Item.Unit;
                urf_ReceiveNote_Item.ItemValues.VAT_Rate = u_Ws_ReceiveNote_Item.VatRate;

                // The alternative unit is set only when it exists, has a name other than the empty
                // string and a non-zero coefficient; otherwise ItemValues keeps whatever
                // alternative unit it had.
                if (u_Ws_ReceiveNote_Item.UnitOther != null && u_Ws_ReceiveNote_Item.UnitOther.Name != string.Empty && u_Ws_ReceiveNote_Item.UnitOther.Coeficient != decimal.Zero)
                {
                    DocumentItemUnitInfo vr_UnitOtherItem = new DocumentItemUnitInfo();
                    vr_UnitOtherItem.Name = u_Ws_ReceiveNote_Item.UnitOther.Name;
                    vr_UnitOtherItem.Coeficient = u_Ws_ReceiveNote_Item.UnitOther.Coeficient;
                    vr_UnitOtherItem.PriceCoeficient = u_Ws_ReceiveNote_Item.UnitOther.PriceCoeficient;
                    vr_UnitOtherItem.OnlyIntegerAmount = u_Ws_ReceiveNote_Item.UnitOther.OnlyIntegerAmount;
                    urf_ReceiveNote_Item.ItemValues.UnitOtherSET(vr_UnitOtherItem);
                }

                // The amount is passed in the base Unit, matching To_WsReceiveNoteItem, which
                // sends Amount_Unit as Amount.
                urf_ReceiveNote_Item.ItemValues.Amount_SET(u_Ws_ReceiveNote_Item.Amount, u_Ws_ReceiveNote_Item.Unit);
                urf_ReceiveNote_Item.AmountStockIn = u_Ws_ReceiveNote_Item.AmountStockIn;

                // With a discount, the undiscounted price is set first and Discount afterwards;
                // for example a per-unit price of 100 with DiscountPercent 10 sets price 100, then
                // Discount 10.
                if (u_Ws_ReceiveNote_Item.DiscountPercent != 0)
                {
                    // Same check as for setting the alternative unit above; when it passes, the
                    // undiscounted price is read as a price for the alternative unit's name.
                    if (u_Ws_ReceiveNote_Item.UnitOther != null && u_Ws_ReceiveNote_Item.UnitOther.Name != string.Empty && u_Ws_ReceiveNote_Item.UnitOther.Coeficient != 0)
                    {
                        urf_ReceiveNote_Item.ItemValues.PriceSET(u_Ws_ReceiveNote_Item.PriceWithVATWithoutDiscount_Unit, u_Ws_ReceiveNote_Item.UnitOther.Name, enm_Price_UserInput_VATMode.set_price_WithVAT);
                        urf_ReceiveNote_Item.ItemValues.Discount = u_Ws_ReceiveNote_Item.DiscountPercent;
                    }
                    else
                    {
                        urf_ReceiveNote_Item.ItemValues.PriceSET(u_Ws_ReceiveNote_Item.PriceWithVATWithoutDiscount_Unit, u_Ws_ReceiveNote_Item.Unit, enm_Price_UserInput_VATMode.set_price_WithVAT);
                        urf_ReceiveNote_Item.ItemValues.Discount = u_Ws_ReceiveNote_Item.DiscountPercent;
                    }
                }
                else
                {
                    // With no discount the final per-unit price is used, and always in the base
                    // Unit, even when an alternative unit was set above.
                    urf_ReceiveNote_Item.ItemValues.PriceSET(u_Ws_ReceiveNote_Item.PriceWithVATUnit, u_Ws_ReceiveNote_Item.Unit, enm_Price_UserInput_VATMode.set_price_WithVAT);
                }

                if (u_Ws_ReceiveNote_Item.SerialNumbers != null && u_Ws_ReceiveNote_Item.SerialNumbers.Count() > 0)
                {
                    List<Solletia.OBERON.Stock.SerialNumbers.SerialNumberItem> vr_SerialNumberItems = new List<Solletia.OBERON.Stock.SerialNumbers.SerialNumberItem>();
                    // The service array is converted into a new list, which then replaces the
                    // item's list.
                    _AppEngine.RunTimeData.SerialNumberFeatures.From_Ws_SerialNumberItems(u_Ws_ReceiveNote_Item.SerialNumbers, ref vr_SerialNumberItems);
                    urf_ReceiveNote_Item.SerialNumbers = vr_SerialNumberItems;
                }
            }
            catch (Exception vr_Exception_Internal)
            {
                _AppEngine.TrackError(vr_Exception_Internal, TraceEventType.Error, 3, $"{getClassName()} - From_WsReceiveNote: {vr_Exception_Internal.Message}.");
            }
        }

        /// <summary>
        /// Copies a local item onto a back-office item; exceptions are logged and passed on, so a
        /// partly filled target is not sent.
        /// </summary>
        public void To_WsReceiveNoteItem(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNoteItem u_ReceiveNote_Item, ref OBERONServiceGen2.ReceiveNoteItem urf_Ws_ReceiveNote_Item)
        {
            try
            {
                urf_Ws_ReceiveNote_Item.IDNum = u_ReceiveNote_Item.IDNum;
                urf_Ws_ReceiveNote_Item.IDNum_Stock = u_ReceiveNote_Item.IDNum_Stock;
                urf_Ws_ReceiveNote_Item.IDNum_StockCard = u_ReceiveNote_Item.IDNum_StockCard;
                urf_Ws_ReceiveNote_Item.IDNum_StockCardVariant = u_ReceiveNote_Item.ItemValues.IDNum_StockCardVariant;
                urf_Ws_ReceiveNote_Item.VariantName = u_ReceiveNote_Item.ItemValues.VariantName;
                urf_Ws_ReceiveNote_Item.Number = u_ReceiveNote_Item.ItemValues.Number;

                urf_Ws_ReceiveNote_Item.CashRegisterCode = u_ReceiveNote_Item.ItemValues.CashRegister_Code;

                //SERIAL NUMBERS
                if (u_ReceiveNote_Item.SerialNumbers != null)
                {
                    if (u_ReceiveNote_Item.SerialNumbers?.Count >= 1)
                    {
                        // The array is sized to the list and each slot is filled from the item at
                        // the same index; an empty or null list leaves the target's SerialNumbers
                        // untouched.
                        OBERONServiceGen2.SerialNumberItem[] vr_Ws_SerialNumberItem = new OBERONServiceGen2.SerialNumberItem[u_ReceiveNote_Item.SerialNumbers.Count];
                        for (int vr_Index = 0; vr_Index < u_ReceiveNote_Item.SerialNumbers.Count; vr_Index++)
                        {
                            OBERONServiceGen2.SerialNumberItem vr_WS_SerialNumberItem = null;
                            _AppEngine.RunTimeData.SerialNumberFeatures.To_WS_SerialNumberItem(u_ReceiveNote_Item.SerialNumbers[vr_Index], out vr_WS_SerialNumberItem);
                            vr_Ws_SerialNumberItem[vr_Index] = vr_WS_SerialNumberItem;
                        }
                        urf_Ws_ReceiveNote_Item.SerialNumbers = vr_Ws_SerialNumberItem;
                    }
                }

                // Unit Other.
                if (u_ReceiveNote_Item.ItemValues.IsUnitOther)
                {
                    // Created only for items using an alternative unit; otherwise the target's
                    // UnitOther and AmountUnitOther keep their previous values.
                    urf_Ws_ReceiveNote_Item.UnitOther = new Document_ItemUnitInfo();
                    urf_Ws_ReceiveNote_Item.AmountUnitOther = u_ReceiveNote_Item.ItemValues.Amount_UnitOther;
                    urf_Ws_ReceiveNote_Item.UnitOther.Name = u_ReceiveNote_Item.ItemValues.UnitOther.Name;
                    urf_Ws_ReceiveNote_Item.UnitOther.Coeficient = u_ReceiveNote_Item.ItemValues.UnitOther.Coeficient;
                    urf_Ws_ReceiveNote_Item.UnitOther.PriceCoeficient = u_ReceiveNote_Item.ItemValues.UnitOther.PriceCoeficient;
                    urf_Ws_ReceiveNote_Item.UnitOther.OnlyIntegerAmount = u_ReceiveNote_Item.ItemValues.UnitOther.OnlyIntegerAmount;
                }

                urf_Ws_ReceiveNote_Item.Name = u_ReceiveNote_Item.ItemValues.Name;
                // Amount is the quantity in the base unit, while AmountUnitOther above carries the
                // quantity in the alternative unit.
                urf_Ws_ReceiveNote_Item.Amount = u_ReceiveNote_Item.ItemValues.Amount_Unit;
                urf_Ws_ReceiveNote_Item.AmountStockIn = u_ReceiveNote_Item.AmountStockIn;
                urf_Ws_ReceiveNote_Item.Unit = u_ReceiveNote_Item.ItemValues.Unit;
                // Prices with and without VAT, both per unit and total, are sent as computed by
                // ItemValues; none is recalculated here.
                urf_Ws_ReceiveNote_Item.PriceWithVATUnit = u_ReceiveNote_Item.ItemValues.Price_WithVAT_Unit;
                urf_Ws_ReceiveNote_Item.PriceWithVAT = u_ReceiveNote_Item.ItemValues.Price_WithVAT;
                urf_Ws_ReceiveNote_Item.PriceWithoutVATUnit = u_ReceiveNote_Item.ItemValues.Price_WithoutVAT_Unit;
                urf_Ws_ReceiveNote_Item.PriceWithoutVAT = u_ReceiveNote_Item.ItemValues.Price_WithoutVAT;
                urf_Ws_ReceiveNote_Item.BarCode = u_ReceiveNote_Item.ItemValues.BarCode;
                urf_Ws_ReceiveNote_Item.VatRate = u_ReceiveNote_Item.ItemValues.VAT_Rate;
                urf_Ws_ReceiveNote_Item.DiscountPercent = u_ReceiveNote_Item.ItemValues.Discount;
                // The undiscounted prices are sent too, which From_WsReceiveNoteItem uses to
                // rebuild the price when the discount is not zero.
                urf_Ws_ReceiveNote_Item.PriceWithVATWithoutDiscount = u_ReceiveNote_Item.ItemValues.Price_WithVAT_WithoutDiscount;
                urf_Ws_ReceiveNote_Item.PriceWithVATWithoutDiscount_Unit = u_ReceiveNote_Item.ItemValues.Price_WithVAT_WithoutDiscount_Unit;
                urf_Ws_ReceiveNote_Item.Notice = u_ReceiveNote_Item.ItemValues.Notice;

                // Always false; no currency information is taken from the local item.
                urf_Ws_ReceiveNote_Item.ForeignCurrency = false;
            }
            catch (Exception vr_Exception_Internal)
            {
                _AppEngine.TrackError(vr_Exception_Internal, TraceEventType.Error, 3, $"{getClassName()} - To_WsReceiveNote: {vr_Exception_Internal.Message}.");
                // The plain rethrow keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// A null or empty list returns early and leaves the ref array as it was, possibly null.
        /// Otherwise a new array of the same length replaces it; three items give an array of
        /// three.
        /// </summary>
        public void To_WsReceiveNote_Items(List<Solletia.OBERON.Stock.ReceiveNotes.ReceiveNoteItem> u_ReceiveNote_Items, ref OBERONServiceGen2.ReceiveNoteItem[] urf_WS_ReceiveNote_Items)
        {
            try
            {
                if (u_ReceiveNote_Items == null) { return; }
                if (u_ReceiveNote_Items.Count == 0) { return; }

                // The new array is assigned before the loop, so if a conversion throws, the
                // caller's reference already points to it with the earlier slots filled and the
                // rest null.
                urf_WS_ReceiveNote_Items = new OBERONServiceGen2.ReceiveNoteItem[u_ReceiveNote_Items.Count];
                for (int vr_Index = 0; vr_Index < u_ReceiveNote_Items.Count; vr_Index++)
                {
                    OBERONServiceGen2.ReceiveNoteItem vr_Temp_Ws_Item = new OBERONServiceGen2.ReceiveNoteItem();
                    // Goes through the engine's ReceiveNoteItemFeatures instance; a failure there
                    // is logged by that method and again by the catch below before being rethrown.
                    _AppEngine.RunTimeData.ReceiveNoteItemFeatures.To_WsReceiveNoteItem(u_ReceiveNote_Items[vr_Index], ref vr_Temp_Ws_Item);
                    urf_WS_ReceiveNote_Items[vr_Index] = vr_Temp_Ws_Item;
                }
            }
            catch (Exception vr_Exception_Internal)
            {
                _AppEngine.TrackError(vr_Exception_Internal, TraceEventType.Error, 3, $"{getClassName()} - {nameof(To_WsReceiveNote_Items)}: {vr_Exception_Internal.Message}.");
                throw;
            }
        }

        // IDisposable.
        protected virtual void Dispose(bool disposing)
        {
            // Only the flag is set; there are no resources to release, and the disposing argument
            // is not used.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object, even though the class
            // declares none.
            GC.SuppressFinalize(this);
        }
    }
}
