/*
 * Holds a received order or price offer in memory: its items, price settings, totals, business
 * partner and shipping, with item edits that keep the totals current. Every add, delete or amount
 * change ends in Recalculate_ItemValues, which hands all item values to PriceValues, so the totals
 * follow the Items list. Prices come from a PriceEngine prepared in two calls. PriceEngineSet
 * loads the stock card's prices with the partner's level, discount and markup, and
 * PriceEngineSetOutputMode then sets the item's unit, VAT, currency and amount. Most methods catch
 * their exceptions and return a ZalvonoException whose Result tells success.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Solletia.OBERON.Stock.OrderReceived
{
    /// <summary>
    /// Prijatá objednávka (od zákazníka, aj z e-shopu): položky s cenami ako pri výdajke,
    /// overenie množstiev pri vychystaní, doprava.
    /// </summary>
    public class OrderReceived : IDisposable
    {
        /// <summary>
        /// Holds the shared code lists and app configuration. The constructor reads its
        /// _AppConfiguration for the totals, and the pricing methods read currencies, units and
        /// configuration from it.
        /// </summary>
        private ObjectsOBERON ObjectsOBERON;

        // Objednávka nemá druh pohybu; ceny sa tvoria ako pri výdaji obchodnému partnerovi (bez
        // druhu pohybu by SetPriceSettings ignoroval cenovú hladinu partnera).
        private static readonly MovementDocument_Type CONST_MovementDocument_Type = new MovementDocument_Type() { Name = "Objednávka", MovementType = MovementDocument_Type.enm_MovementTypes.Expenditure, Circulation = MovementDocument_Type.enm_CirculationTypes.BusinessPartner };

        public enum enm_Order_DocumentType : byte
        {
            [Description("")]
            None = 0,
            [Description("Objednávka")]
            Order = 1,
            [Description("Cenová ponuka")]
            PriceOffer = 2
        }

        /// <summary>
        /// RecordGUID is still empty when the constructor runs, so every new order gets a fresh
        /// GUID. ObjectsOBERON must be stored before PriceValues is built, because that call reads
        /// its configuration. Any exception is only written to the console, and members after the
        /// failing step stay unset.
        /// </summary>
        public OrderReceived(ObjectsOBERON u_ObjectsOBERON)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(RecordGUID)) { RecordGUID = Guid.NewGuid().ToString(); }

                ObjectsOBERON = u_ObjectsOBERON;
                Items = new List<OrderReceivedItem>();
                PriceSettings = new DocumentPriceSettings();
                PriceValues = new DocumentTotal(u_AppConfiguration: ObjectsOBERON._AppConfiguration);
                Document_BusinessPartner = new DocumentBusinessPartner();
                DocumentShipping = new DocumentShipping();
                DateTimeEvidence = System.DateTime.Now;
            }
            catch (Exception ex) { System.Console.WriteLine(ex.Message); }
        }

        public List<OrderReceivedItem> Items { get; set; }
        public DocumentPriceSettings PriceSettings { get; set; }
        public DocumentTotal PriceValues { get; set; }
        public DocumentBusinessPartner Document_BusinessPartner { get; set; }
        public DocumentShipping DocumentShipping { get; set; }

        public long IDNum { get; set; }
        public string RecordGUID { get; set; }
        public DateTime DateTimeEvidence { get; set; }

        /// <summary>Číslo objednávky.</summary>
        public string Number { get; set; }
        /// <summary>Externé číslo (napr. číslo objednávky e-shopu).</summary>
        public string NumberExternal { get; set; }
        /// <summary>Názov stavu objednávky (OrderReceivedState.Name).</summary>
        public string OrderState { get; set; }
        public enm_Order_DocumentType DocumentType { get; set; }
        public string Notice { get; set; }
        public string Branch_Name { get; set; }
        public string PersonRegistered { get; set; }
        public string UserAdd { get; set; }

        /// <summary>
        /// Mena podľa kódu PriceValues.FC_Code (bez ohľadu na veľkosť písmen), inak prvá mena.
        /// </summary>
        public cls_ForeignCurrencyInfo ForeignCurrency_Object
        {
            get
            {
                try
                {
                    // Example: FC_Code "eur" matches a currency with Code "EUR", because both
                    // sides are lower-cased. With no match, the first listed currency is returned.
                    // A null FC_Code, or a null Currency_List at the fallback, throws inside the
                    // try, and the property then returns null.
                    foreach (cls_ForeignCurrencyInfo tmp_cls_ForeignCurrencyInfo in ObjectsOBERON.Currency_List ?? Enumerable.Empty<cls_ForeignCurrencyInfo>())
                    {
                        if (this.PriceValues.FC_Code.ToLower() == tmp_cls_ForeignCurrencyInfo.Code.ToLower()) { return tmp_cls_ForeignCurrencyInfo; }
                    }
                    return ObjectsOBERON.Currency_List.FirstOrDefault();
                }
                catch (Exception ex) { System.Console.WriteLine(ex.Message); }

                return null;
            }
        }

        /// <summary>
        /// Nastaví cenotvorný modul pre skladovú kartu: predajné ceny ako pri výdajke, cenová
        /// hladina a zľava sú z obchodného partnera.
        /// </summary>
        public ZalvonoException PriceEngineSet(ref PriceEngine urf_PriceEngine, StockCard u_StockCard, decimal u_Amount = 1)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();
            DocumentBasePrice tmp_DocumentBasePrice = null;

            try
            {
                // Both checks return with error code 0 before the price settings are touched.
                if (urf_PriceEngine == null) { return ZalvonoException.Get("Objekt PriceEngine nie je zadaný.", 0); }
                if (u_StockCard == null) { return ZalvonoException.Get("Objekt skladovej karty nie je zadaný.", 0); }

                // The settings are recomputed on each call from the current business partner and
                // the fixed order movement type.
                this.PriceSettings.SetPriceSettings(ObjectsOBERON._AppConfiguration, this.Document_BusinessPartner, CONST_MovementDocument_Type);

                // The base price uses the stock card's VAT rate with the price level and markup
                // just set, so this line must follow SetPriceSettings.
                tmp_DocumentBasePrice = u_StockCard.Prices_DocumentOutcomingGet(u_StockCard.StockCardPriceInfo.VATRate, this.PriceSettings.PriceLevel_Type, this.PriceSettings.Markup);

                // The engine is cleared and then given the document settings before the base
                // prices are loaded into it. The price level is passed as the byte value of its
                // enum.
                urf_PriceEngine.PricesClear();
                urf_PriceEngine.SetDocumentSettings(Convert.ToByte(this.PriceSettings.PriceLevel_Type), this.PriceSettings.Discount, this.PriceSettings.Markup, this.PriceSettings.ItemWithoutVAT);
                tmp_DocumentBasePrice.ToPriceEngine(ref urf_PriceEngine, true, MovementDocument_Type.enm_MovementTypes.Expenditure);

                Result.Result = true;
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown while reading the stock card's price info,
                // returns code 0 with the exception text.
                Result = ZalvonoException.Get(string.Format("Chyba pri tvorbe PriceEngine. {0}", ex.Message), 0);
            }
            return Result;
        }

        /// <summary>
        /// Nastaví výstup cien modulu podľa položky (MJ, DPH, mena, množstvo).
        /// </summary>
        public ZalvonoException PriceEngineSetOutputMode(ref PriceEngine urf_PriceEngine, DocumentItem u_DocumentItem)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                if (urf_PriceEngine == null) { return ZalvonoException.Get("Objekt PriceEngine nie je zadaný.", 0); }
                if (u_DocumentItem == null) { return ZalvonoException.Get("Objekt Item nie je zadaný.", 0); }

                DocumentItemUnitInfo tmp_DocumentItemUnitInfo = null;

                // An item with its own other unit uses a clone of that unit. Otherwise the item's
                // Unit name is looked up in Unit_List ignoring case, and the first match supplies
                // the name and the whole-number rule.
                if (u_DocumentItem.IsUnitOther) { tmp_DocumentItemUnitInfo = u_DocumentItem.UnitOther.Clone(); }
                else
                {
                    foreach (Shared.Common.Units.Unit tmp_Unit in this.ObjectsOBERON.Unit_List ?? Enumerable.Empty<Shared.Common.Units.Unit>())
                    {
                        if (tmp_Unit.Name.ToLower() == u_DocumentItem.Unit?.ToLower())
                        {
                            tmp_DocumentItemUnitInfo = new DocumentItemUnitInfo() { Name = tmp_Unit.Name, OnlyIntegerAmount = tmp_Unit.OnlyIntegerAmount };
                            break;
                        }
                    }

                    // Neznáma MJ: cena sa nastaví s náhradnou MJ s názvom položky.
                    if (tmp_DocumentItemUnitInfo == null)
                    {
                        // When no unit matches, the message goes to the console and pricing goes
                        // on with a unit named after the item, with OnlyIntegerAmount not set.
                        System.Console.WriteLine("Pred nastavením ceny je potrebné nastaviť MJ.");
                        tmp_DocumentItemUnitInfo = new DocumentItemUnitInfo() { Name = u_DocumentItem.Name };
                    }
                }

                cls_ForeignCurrencyInfo tmp_cls_ForeignCurrencyInfo = null;

                // Currency details are taken from the item itself, not from Currency_List. An item
                // without a foreign currency passes null.
                if (u_DocumentItem.IsForeignCurrency)
                {
                    tmp_cls_ForeignCurrencyInfo = new cls_ForeignCurrencyInfo();
                    tmp_cls_ForeignCurrencyInfo.Name = u_DocumentItem.FC_CurrencyCode;
                    tmp_cls_ForeignCurrencyInfo.Code = u_DocumentItem.FC_CurrencyCode;
                    tmp_cls_ForeignCurrencyInfo.Amount = u_DocumentItem.FC_ExchangeAmount;
                    tmp_cls_ForeignCurrencyInfo.InverseExchangeRate = u_DocumentItem.FC_IsInverseExchangeRate;
                    // A value of -1 for the item's decimal places is replaced by 2 places for
                    // rounding foreign-currency prices.
                    tmp_cls_ForeignCurrencyInfo.Rounding_DecimalPlace = u_DocumentItem._DecimalPlace_Price_VAT_FC == -1 ? (sbyte)2 : u_DocumentItem._DecimalPlace_Price_VAT_FC;
                }

                // The engine's own result becomes this method's result. The item's VAT mode, VAT
                // rate, exchange rate and unit amount are passed in unchanged.
                Result = urf_PriceEngine.SetOutputMode(u_DocumentItem._Price_UserInput_VATMode,
                    u_DocumentItem.VAT_Rate,
                    tmp_DocumentItemUnitInfo,
                    tmp_cls_ForeignCurrencyInfo,
                    u_DocumentItem.FC_ExchangeRate,
                    u_DocumentItem.Amount_Unit);
            }
            catch (Exception ex) { Result = ZalvonoException.Get("SetPriceEngineOutputMode error:  " + ex.Message); }

            return Result;
        }

        /// <summary>
        /// Pridanie položky: položka s rovnakým GUID sa nahradí, rovnaká neodoslaná položka sa
        /// zlúči (množstvo aj overené množstvo sa sčítajú), inak sa pridá; potom prepočet súčtov.
        /// </summary>
        public async Task<ZalvonoException> AddItem_Async(OrderReceivedItem u_OrderReceivedItem)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            return await Task.Run(() =>
            {
                try
                {
                    // A zero amount is rejected before the list is touched, and the validation
                    // result is returned as it is.
                    Result = u_OrderReceivedItem.Validation_NonZeroAmount();
                    if (!Result.Result) { return Result; }

                    // A matching RecordGUID means the incoming item is an edited copy of a listed
                    // one, so it replaces that entry and keeps its position. With no match,
                    // FirstOrDefault gives null and IndexOf gives -1. A null entry in Items would
                    // already have thrown inside the Where.
                    var tmp_Index = this.Items.IndexOf(this.Items.Where(OrderReceivedItem => OrderReceivedItem.ItemValues.RecordGUID == u_OrderReceivedItem.ItemValues.RecordGUID).FirstOrDefault());

                    if (tmp_Index >= 0)
                    {
                        this.Items[tmp_Index] = u_OrderReceivedItem;
                    }
                    else
                    {
                        // Merge rule: the name, number, unit, other unit name and variant must be
                        // equal. The unit prices with VAT must be equal after rounding to 2
                        // places, so 12.344 and 12.3449 both give 12.34. The listed item must
                        // still be NotSent, so a sent item is never merged and a repeat is added
                        // as a new line.
                        var tmp_SameIndex = this.Items.IndexOf(this.Items.Where(OrderReceivedItem => OrderReceivedItem.ItemValues.Name == u_OrderReceivedItem.ItemValues.Name &&
                           OrderReceivedItem.ItemValues.Number == u_OrderReceivedItem.ItemValues.Number &&
                           System.Math.Round(OrderReceivedItem.ItemValues.Price_WithVAT_Unit, 2) == System.Math.Round(u_OrderReceivedItem.ItemValues.Price_WithVAT_Unit, 2) &&
                           OrderReceivedItem.ItemValues.Unit == u_OrderReceivedItem.ItemValues.Unit &&
                           OrderReceivedItem.ItemValues.UnitOther.Name == u_OrderReceivedItem.ItemValues.UnitOther.Name &&
                           OrderReceivedItem.ItemValues.VariantName == u_OrderReceivedItem.ItemValues.VariantName &&
                           OrderReceivedItem.SynchroState == OrderReceivedItem.enm_SynchroState.NotSent).FirstOrDefault());

                        if (tmp_SameIndex >= 0)
                        {
                            // _AutoCalculate is forced on while both amounts are added, then
                            // restored to its previous value. The incoming object itself is not
                            // kept. Example: 2 + 3 pieces give 5, and verified amounts 1 + 0 give
                            // 1.
                            var tmp_Auto = this.Items[tmp_SameIndex].ItemValues._AutoCalculate;
                            this.Items[tmp_SameIndex].ItemValues._AutoCalculate = true;
                            this.Items[tmp_SameIndex].ItemValues.Amount_Unit += u_OrderReceivedItem.ItemValues.Amount_Unit;
                            this.Items[tmp_SameIndex].AmountVerified += u_OrderReceivedItem.AmountVerified;
                            this.Items[tmp_SameIndex].ItemValues._AutoCalculate = tmp_Auto;
                        }
                        else
                        {
                            this.Items.Add(u_OrderReceivedItem);
                        }
                    }

                    // Totals are recomputed after each of the three outcomes: replace, merge or
                    // add.
                    this.Recalculate_ItemValues();
                    Result.Result = true;
                    return Result;
                }
                catch (Exception ex)
                {
                    return ZalvonoException.Get(string.Format("Chyba pri pridaní položky do objednávky. {0}", ex.Message));
                }
            });
        }

        /// <summary>Vymazanie položky podľa GUID položky dokladu.</summary>
        public ZalvonoException DeleteItem(string u_ItemGUID)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                // An empty GUID is an error. An unknown GUID removes nothing but still reports
                // success after recalculation.
                if (string.IsNullOrEmpty(u_ItemGUID)) { return ZalvonoException.Get("Chyba pri vymazaní položky z objednávky. GUID položky je prázdny."); }

                OrderReceivedItem tmp_Item = this.Items.FirstOrDefault(OrderReceivedItem => OrderReceivedItem.ItemValues.RecordGUID == u_ItemGUID);
                if (tmp_Item != null) { this.Items.Remove(tmp_Item); }

                this.Recalculate_ItemValues();
                Result.Result = true;
            }
            catch (Exception ex) { Result = ZalvonoException.Get(string.Format("Chyba pri vymazaní položky z objednávky. {0}", ex.Message)); }

            return Result;
        }

        /// <summary>Prepočet hodnôt dokladu z položiek.</summary>
        public void Recalculate_ItemValues()
        {
            try
            {
                this.PriceValues.Set_Items(this.Items.Select(OrderReceivedItem => OrderReceivedItem.ItemValues).ToList());
            }
            catch (Exception ex) { System.Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Nastaví množstvo položky (v zadanej MJ) a prepočíta súčty dokladu.
        /// </summary>
        public ZalvonoException UpdateItemAmount(string RecordGUID, string Unit, decimal Amount)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                OrderReceivedItem tmp_Item = this.Items.FirstOrDefault(OrderReceivedItem => OrderReceivedItem.ItemValues.RecordGUID == RecordGUID);
                if (tmp_Item == null) { return ZalvonoException.Get("Chyba pri nastavení množstva položke objednávky.", 1); }

                // Amount_SET receives the amount together with the unit it is given in. Totals are
                // recomputed only after it returns without throwing.
                tmp_Item.ItemValues.Amount_SET(Amount, Unit, true);
                this.Recalculate_ItemValues();
                Result.Result = true;
            }
            catch (Exception ex) { Result = ZalvonoException.Get("Chyba pri nastavení množstva. " + ex.Message, 1); }

            return Result;
        }

        /// <summary>
        /// Nastaví overené množstvo položky (u_Increment: pripočíta).
        /// </summary>
        public ZalvonoException UpdateItemAmountVerify(string RecordGUID, decimal AmountVerify, string UnitName, bool u_Increment = false)
        {
            try
            {
                OrderReceivedItem tmp_Item = this.Items.FirstOrDefault(OrderReceivedItem => OrderReceivedItem.ItemValues.RecordGUID == RecordGUID);
                if (tmp_Item == null) { return ZalvonoException.Get("Chyba pri nastavení overeného množstva.", 1); }

                // The item's own result is returned unchanged, and no recalculation of the
                // document totals runs here.
                return tmp_Item.AmountVerifySet(AmountVerify, UnitName, u_Increment);
            }
            catch (Exception ex) { return ZalvonoException.Get("Chyba pri nastavení overeného množstva. " + ex.Message, 1); }
        }

        /// <summary>
        /// Vyhľadanie položky objednávky pre režim overenia množstva; len položky už uložené v
        /// OBERON-e (nie NotSent), lebo overené množstvo sa posiela podľa IDNum položky.
        /// </summary>
        public ZalvonoException FindItem(string u_Value, StockCard.enm_FindMethod u_FindMethod, out List<StockDocumentItem> out_StockDocumentItemList)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();
            out_StockDocumentItemList = new List<StockDocumentItem>();

            try
            {
                foreach (OrderReceivedItem tmp_OrderReceivedItem in this.Items ?? Enumerable.Empty<OrderReceivedItem>())
                {
                    // Every matching saved item is collected, not only the first, so one scanned
                    // value can give the caller several candidates.
                    if (tmp_OrderReceivedItem.SynchroState != OrderReceivedItem.enm_SynchroState.NotSent)
                    {
                        Result = StockDocumentItems.Features.FindStockDocumentItem(u_Value, u_FindMethod, tmp_OrderReceivedItem.StockCard, tmp_OrderReceivedItem.ItemValues);
                        if (Result.Result)
                        {
                            out_StockDocumentItemList.Add(new StockDocumentItem() { StockCard = tmp_OrderReceivedItem.StockCard, ItemValues = tmp_OrderReceivedItem.ItemValues });
                        }
                    }
                }
                // Error 9170 is returned when no saved item matches. The out list is then a new
                // empty list, never null.
                if (out_StockDocumentItemList.Count == 0) { return ZalvonoException.Get("Režim overenia množstva: skladová položka sa podľa hodnoty '" + u_Value + "' v objednávke nenašla.", 9170); }

                // Success is set here because Result otherwise holds only the search result of the
                // last item checked.
                Result.Result = true;
            }
            catch (Exception ex) { Result = ZalvonoException.Get(string.Format("Režim overenia množstva: chyba pri hľadaní položky. OrderReceived - FindItem {0}", ex.Message)); }

            return Result;
        }

        #region IDisposable Support
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing is released here. The flag only makes repeated calls return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
        }
        #endregion
    }
}
