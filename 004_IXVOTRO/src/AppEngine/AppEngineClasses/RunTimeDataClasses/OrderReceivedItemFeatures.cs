/*
 * Converts order-received lines between three forms: a stock card, the local OrderReceivedItem
 * whose ItemValues holds a DocumentItem, and the generated web-service OrderReceivedItem. Lines
 * picked from a stock card start as not sent, while lines read from the service are copied into an
 * existing local item, marked as sent, and have their amount and price set through DocumentItem
 * setters. Going out, To_WsOrderReceived_Items may sort the list by a user setting and then calls
 * To_WsOrderReceivedItem once per line, which copies prices as they already are. The price-type
 * property reads and saves the user settings held by the app engine.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.OrderReceived;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static IXVOTRO.AppEngine.AppConfiguration.OrderReceivedSettings;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
    {

    /// <summary>
    /// Besides a dispose flag, the class keeps no state of its own. Data moves through the ref
    /// parameters, and settings and logging go through the engine passed to the base constructor.
    /// </summary>
    public class OrderReceivedItemFeatures : BaseFeatures, IDisposable
        {
        /// <summary>
        /// Set by the first Dispose call, so later calls do nothing more.
        /// </summary>
        private bool disposedValue;

        #region Инициализации

        public OrderReceivedItemFeatures(AppEngine u_AppEngine)
        : base(u_AppEngine)
            {
            }

        #endregion
        #region Методы

        /// <summary>
        /// The getter reads the live user settings on each access. The setter saves the settings on
        /// every assignment, even when the value has not changed.
        /// </summary>
        public enm_OrderReceivedItem_VATType ItemSelectedPriceType
            {
            get
                {
                return _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.SelectedPriceType;
                }

            set
                {
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.SelectedPriceType = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                }
            }

        /// <summary>
        /// Builds a local line from a stock card, using receipt as the unit movement type. If the
        /// card conversion fails, that result is returned straight away and ItemValues is left
        /// unchanged, although the ids and card are already set. An exception is logged and
        /// returned as the result.
        /// </summary>
        public ZalvonoException From_StockCard(StockCard u_StockCard, ref OrderReceivedItem urf_OrderReceived_Item)
            {
            ZalvonoException WSE_result = ZalvonoException.GetDefault();
            try {
                // A line built from a card has not yet been sent to the service. Lines loaded from
                // the service are marked Sent instead.
                urf_OrderReceived_Item.SynchroState = OrderReceivedItem.enm_SynchroState.NotSent;

                urf_OrderReceived_Item.IDNum_Stock = u_StockCard.StockIDNum;
                urf_OrderReceived_Item.IDNum_StockCard = u_StockCard.IDNum;
                urf_OrderReceived_Item.StockCard = u_StockCard;

                // A new DocumentItem is filled by the card conversion. It replaces ItemValues only
                // after that conversion reports success.
                DocumentItem stockcard_documentitem = new DocumentItem(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                WSE_result = u_StockCard.ConvertTo_DocumentItem(UnitInfo.enm_UnitMovementType.Incoming, ref stockcard_documentitem, null);
                if (!WSE_result.Result) { return WSE_result; }

                urf_OrderReceived_Item.ItemValues = stockcard_documentitem;
                }
            catch (Exception e) {
                // The error is logged and returned as a wrapped result rather than thrown, so
                // callers have to check Result to see that it failed.
                _AppEngine.TrackError(e, TraceEventType.Error, 1, $"{getClassName()} - From_StockCard: {e.Message}.");
                WSE_result = ZalvonoException.Get(e.Message, e);
                }
            return WSE_result;
            }

        /// <summary>
        /// ItemValues on the target must already exist, because fields are written into it rather
        /// than replacing it. Exceptions are logged and not rethrown, and nothing is returned, so
        /// the caller gets no sign of failure. A line that fails partway keeps only the fields set
        /// before the error.
        /// </summary>
        public void From_WsOrderReceivedItem(OBERONServiceGen2.OrderReceivedItem u_Ws_OrderReceived_Item, ref OrderReceivedItem urf_OrderReceived_Item)
            {
            try {
                urf_OrderReceived_Item.SynchroState = OrderReceivedItem.enm_SynchroState.Sent;
                urf_OrderReceived_Item.IDNum = u_Ws_OrderReceived_Item.IDNum;
                urf_OrderReceived_Item.IDNum_Stock = u_Ws_OrderReceived_Item.IDNum_Stock;
                urf_OrderReceived_Item.IDNum_StockCard = u_Ws_OrderReceived_Item.IDNum_StockCard;

                // A new GUID is made on each call, so importing the same service line twice gives
                // two different RecordGUIDs.
                urf_OrderReceived_Item.ItemValues.RecordGUID = Guid.NewGuid().ToString(); // RecordGUID.
                urf_OrderReceived_Item.ItemValues.IDNum_Stock = u_Ws_OrderReceived_Item.IDNum_Stock;
                urf_OrderReceived_Item.ItemValues.IDNum_StockCard = u_Ws_OrderReceived_Item.IDNum_StockCard;
                urf_OrderReceived_Item.ItemValues.IDNum_StockCardVariant = u_Ws_OrderReceived_Item.IDNum_StockCardVariant;
                urf_OrderReceived_Item.ItemValues.VariantName = u_Ws_OrderReceived_Item.VariantName;
                urf_OrderReceived_Item.ItemValues.Number = u_Ws_OrderReceived_Item.Number;
                urf_OrderReceived_Item.ItemValues.CashRegister_Code = u_Ws_OrderReceived_Item.CashRegisterCode;
                urf_OrderReceived_Item.ItemValues.BarCode = u_Ws_OrderReceived_Item.BarCode;
                // The calculation type is always Standard, whatever the service line held.
                urf_OrderReceived_Item.ItemValues.ItemCalculateType = DocumentItem.enm_ItemCalculateTypes.Standard; // Mode.
                urf_OrderReceived_Item.ItemValues.Name = u_Ws_OrderReceived_Item.Name;
                urf_OrderReceived_Item.ItemValues.Notice = u_Ws_OrderReceived_Item.Notice;
                urf_OrderReceived_Item.ItemValues.Unit = u_Ws_OrderReceived_Item.Unit;
                urf_OrderReceived_Item.ItemValues.VAT_Rate = u_Ws_OrderReceived_Item.VatRate;

                // An alternative unit is attached only when the service sends one with a non-empty
                // name and a non-zero coefficient.
                if ((u_Ws_OrderReceived_Item.UnitOther != null) && (u_Ws_OrderReceived_Item.UnitOther.Name != String.Empty) && (u_Ws_OrderReceived_Item.UnitOther.Coeficient != 0)) {
                    DocumentItemUnitInfo du_unit = new DocumentItemUnitInfo();
                    du_unit.Name = u_Ws_OrderReceived_Item.UnitOther.Name;
                    du_unit.Coeficient = u_Ws_OrderReceived_Item.UnitOther.Coeficient;
                    du_unit.PriceCoeficient = u_Ws_OrderReceived_Item.UnitOther.PriceCoeficient;
                    du_unit.OnlyIntegerAmount = u_Ws_OrderReceived_Item.UnitOther.OnlyIntegerAmount;

                    // The unit is attached before Amount_SET and PriceSET are called further down.
                    urf_OrderReceived_Item.ItemValues.UnitOtherSET(du_unit, true);
                    }

                // The amount is given in the base Unit. To_WsOrderReceivedItem sends Amount_Unit
                // back in the same field.
                urf_OrderReceived_Item.ItemValues.Amount_SET(u_Ws_OrderReceived_Item.Amount, u_Ws_OrderReceived_Item.Unit, true);
                urf_OrderReceived_Item.AmountVerified = u_Ws_OrderReceived_Item.AmountVerified;
                urf_OrderReceived_Item.AmountVerifiedIsSet = u_Ws_OrderReceived_Item.AmountVerifiedIsSet;
                // With a discount, the price before discount is set first and then the percent.
                // For example, a service unit price of 100 with VAT and a discount of 10 passes
                // 100 to PriceSET and then sets Discount to 10. With no discount, the final
                // PriceWithVATUnit is set directly.
                if (u_Ws_OrderReceived_Item.DiscountPercent != 0) {
                    if ((u_Ws_OrderReceived_Item.UnitOther != null) && (u_Ws_OrderReceived_Item.UnitOther.Name != String.Empty) && (u_Ws_OrderReceived_Item.UnitOther.Coeficient != 0)) {
                        // This uses the same test as the unit block above. When an alternative
                        // unit was attached, the price is passed with that unit's name rather than
                        // the base Unit.
                        urf_OrderReceived_Item.ItemValues.PriceSET(u_Ws_OrderReceived_Item.PriceWithVATWithoutDiscount_Unit, u_Ws_OrderReceived_Item.UnitOther.Name, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                        urf_OrderReceived_Item.ItemValues.Discount = u_Ws_OrderReceived_Item.DiscountPercent;
                        }
                    else {
                        urf_OrderReceived_Item.ItemValues.PriceSET(u_Ws_OrderReceived_Item.PriceWithVATWithoutDiscount_Unit, u_Ws_OrderReceived_Item.Unit, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                        urf_OrderReceived_Item.ItemValues.Discount = u_Ws_OrderReceived_Item.DiscountPercent;
                        }
                    }
                else {
                    // A zero discount sends only the final price with VAT, and Discount is left as
                    // it was.
                    urf_OrderReceived_Item.ItemValues.PriceSET(u_Ws_OrderReceived_Item.PriceWithVATUnit, u_Ws_OrderReceived_Item.Unit, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                    }
                }
            catch (Exception e) {
                // The error is only logged, so processing carries on with the partly filled item.
                _AppEngine.TrackError(e, TraceEventType.Error, 1, $"{getClassName()} - From_WsOrderReceivedItem: {e.Message}.");
                }
            }

        /// <summary>
        /// Copies stored values without recalculating them. When the line has no alternative unit,
        /// UnitOther and AmountUnitOther on the target are not written and keep whatever they held
        /// before. The batch method below always passes a new object.
        /// </summary>
        public void To_WsOrderReceivedItem(OrderReceivedItem u_OrderReceived_Item, ref OBERONServiceGen2.OrderReceivedItem urf_Ws_OrderReceived_Item)
            {
            try {
                urf_Ws_OrderReceived_Item.IDNum = u_OrderReceived_Item.IDNum;
                urf_Ws_OrderReceived_Item.IDNum_Stock = u_OrderReceived_Item.IDNum_Stock;
                urf_Ws_OrderReceived_Item.IDNum_StockCard = u_OrderReceived_Item.IDNum_StockCard;
                urf_Ws_OrderReceived_Item.IDNum_StockCardVariant = u_OrderReceived_Item.ItemValues.IDNum_StockCardVariant;
                urf_Ws_OrderReceived_Item.VariantName = u_OrderReceived_Item.ItemValues.VariantName;
                urf_Ws_OrderReceived_Item.Number = u_OrderReceived_Item.ItemValues.Number;
                urf_Ws_OrderReceived_Item.CashRegisterCode = u_OrderReceived_Item.ItemValues.CashRegister_Code;
                urf_Ws_OrderReceived_Item.AmountVerifiedIsSet = u_OrderReceived_Item.AmountVerifiedIsSet;

                if (u_OrderReceived_Item.ItemValues.IsUnitOther) {
                    urf_Ws_OrderReceived_Item.UnitOther = new OBERONServiceGen2.Document_ItemUnitInfo();
                    urf_Ws_OrderReceived_Item.AmountUnitOther = u_OrderReceived_Item.ItemValues.Amount_UnitOther;
                    urf_Ws_OrderReceived_Item.UnitOther.Name = u_OrderReceived_Item.ItemValues.UnitOther.Name;
                    urf_Ws_OrderReceived_Item.UnitOther.Coeficient = u_OrderReceived_Item.ItemValues.UnitOther.Coeficient;
                    urf_Ws_OrderReceived_Item.UnitOther.PriceCoeficient = u_OrderReceived_Item.ItemValues.UnitOther.PriceCoeficient;
                    urf_Ws_OrderReceived_Item.UnitOther.OnlyIntegerAmount = u_OrderReceived_Item.ItemValues.UnitOther.OnlyIntegerAmount;
                    }
                urf_Ws_OrderReceived_Item.Name = u_OrderReceived_Item.ItemValues.Name;
                // Amount is sent in the base Unit. The alternative-unit amount goes separately in
                // AmountUnitOther.
                urf_Ws_OrderReceived_Item.Amount = u_OrderReceived_Item.ItemValues.Amount_Unit;
                urf_Ws_OrderReceived_Item.AmountVerified = u_OrderReceived_Item.AmountVerified;
                urf_Ws_OrderReceived_Item.Unit = u_OrderReceived_Item.ItemValues.Unit;
                // Prices with and without VAT, per unit and in total, are copied as DocumentItem
                // last computed them.
                urf_Ws_OrderReceived_Item.PriceWithVATUnit = u_OrderReceived_Item.ItemValues.Price_WithVAT_Unit;
                urf_Ws_OrderReceived_Item.PriceWithVAT = u_OrderReceived_Item.ItemValues.Price_WithVAT;
                urf_Ws_OrderReceived_Item.PriceWithoutVATUnit = u_OrderReceived_Item.ItemValues.Price_WithoutVAT_Unit;
                urf_Ws_OrderReceived_Item.PriceWithoutVAT = u_OrderReceived_Item.ItemValues.Price_WithoutVAT;
                urf_Ws_OrderReceived_Item.BarCode = u_OrderReceived_Item.ItemValues.BarCode;
                urf_Ws_OrderReceived_Item.VatRate = u_OrderReceived_Item.ItemValues.VAT_Rate;
                urf_Ws_OrderReceived_Item.DiscountPercent = u_OrderReceived_Item.ItemValues.Discount;
                urf_Ws_OrderReceived_Item.PriceWithVATWithoutDiscount = u_OrderReceived_Item.ItemValues.Price_WithVAT_WithoutDiscount;
                urf_Ws_OrderReceived_Item.PriceWithVATWithoutDiscount_Unit = u_OrderReceived_Item.ItemValues.Price_WithVAT_WithoutDiscount_Unit;

                urf_Ws_OrderReceived_Item.Notice = u_OrderReceived_Item.ItemValues.Notice;
                // Foreign currency is always false here.
                urf_Ws_OrderReceived_Item.ForeignCurrency = false;
                }
            catch (Exception e) {
                _AppEngine.TrackError(e, TraceEventType.Error, 1, $"{getClassName()} - To_WsOrderReceivedItem: {e.Message}.");
                // The rethrow reaches To_WsOrderReceived_Items, which logs the same failure again
                // and rethrows it.
                throw;
                }
            }

        /// <summary>
        /// A null or empty list returns at once and leaves the caller's array untouched, so it
        /// keeps its earlier value, which may be null. Sorting assigns a new list to the local
        /// parameter only, so the caller's list keeps its order.
        /// </summary>
        public void To_WsOrderReceived_Items(List<OrderReceivedItem> u_OrderReceived_Items, ref OBERONServiceGen2.OrderReceivedItem[] urf_WS_OrderReceived_Items)
            {
            try {
                if (u_OrderReceived_Items is null) { return; }
                if (u_OrderReceived_Items.Count == 0) { return; }

                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_SortItems) {
                    try {
                        // Lines with a non-zero SortOrder come first, ordered by that value, and
                        // lines with zero come last. For example, orders 3, 0, 1 give 1, 3, 0.
                        // OrderBy is stable, so ties keep the input order.
                        u_OrderReceived_Items = u_OrderReceived_Items.OrderBy(i => i.SortOrder == 0 ? 1 : 0).ThenBy(i => i.SortOrder).ToList();
                        }
                    catch (Exception e) {
                        // If sorting fails, the message goes only to the console and the list is
                        // used unsorted.
                        Console.WriteLine(e.Message);
                        }
                    }

                // A new array sized to the list replaces whatever the caller passed in.
                urf_WS_OrderReceived_Items = new OBERONServiceGen2.OrderReceivedItem[u_OrderReceived_Items.Count];
                for (Int32 i = 0; i < u_OrderReceived_Items.Count; i++) {
                    OBERONServiceGen2.OrderReceivedItem du_Ws_OrderReceivedItem = new OBERONServiceGen2.OrderReceivedItem();
                    // Each line gets its own new service object, so no UnitOther values carry over
                    // from one line to the next.
                    this.To_WsOrderReceivedItem(u_OrderReceived_Items[i], ref du_Ws_OrderReceivedItem);
                    urf_WS_OrderReceived_Items[i] = du_Ws_OrderReceivedItem;
                    }
                }
            catch (Exception e) {
                _AppEngine.TrackError(e, TraceEventType.Error, 1, $"{getClassName()} - To_WsOrderReceived_Items: {e.Message}.");
                throw;
                }
            }

        #endregion
        #region Dispose

        /// <summary>
        /// Implements the dispose pattern with nothing to release. It only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
            {
            if (!disposedValue) {
                disposedValue = true;
                }
            }

        public void Dispose()
            {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
            }

        #endregion
        }

    }
