/*
 * Holds one stock release document: a list of ReleaseNoteItem entries plus header data, price
 * settings and document totals kept in a DocumentTotal. The ObjectsOBERON instance given to the
 * constructor supplies the shared lookup lists (release movement types, currencies, units) and the
 * application configuration used by prices and totals. A caller first prepares a PriceEngine with
 * PriceEngineSet for a stock card, then with PriceEngineSetOutputMode for a concrete item, and
 * then adds, changes or deletes items. Each add, delete or UpdateItemAmount call that passes its
 * checks ends in Recalculate_ItemValues, so PriceValues follows the current Items. Errors come
 * back as ZalvonoException results instead of being thrown, and some lookups only write the
 * message to the console.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Common.Units;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Solletia.OBERON.Stock.ReleaseNotes
{
    public class ReleaseNote : IDisposable
    {
        /// <summary>
        /// Shared context assigned once in the constructor; the movement type, currency and unit
        /// lookups and the price settings all read their lists and configuration from it, so the
        /// object cannot price or resolve anything without it.
        /// </summary>
        private ObjectsOBERON ObjectsOBERON;

        // Datum registrácie
        private DateTime prp_Document_Date;

        /// <summary>
        /// Dátum registrácie
        /// </summary>
        public DateTime Document_Date
        {
            get { return prp_Document_Date; }
            set { prp_Document_Date = value; }
        }

        /// <summary>
        /// Zoznam položiek doúčtovacieho dokladu
        /// </summary>
        public List<ReleaseNoteItem> Items { get; set; }

        /// <summary>
        /// Nastavenia cien prijatého dokladu
        /// </summary>
        public DocumentPriceSettings PriceSettings { get; set; }

        /// <summary>
        /// Hodnoty ceny prijatého dokladu
        /// </summary>
        public DocumentTotal PriceValues { get; set; }

        /// <summary>
        /// Obchodný partner dokladu
        /// </summary>
        public DocumentBusinessPartner Document_BusinessPartner { get; set; }

        /// <summary>
        /// Informácie o doprave
        /// </summary>
        public DocumentShipping DocumentShipping { get; set; }

        /// <summary>
        /// Interné ID
        /// </summary>
        public long IDNum { get; set; }

        /// <summary>
        /// GUID záznamu
        /// </summary>
        public string RecordGUID { get; set; }

        /// <summary>
        /// Výdaj tovaru do stavu zásob
        /// </summary>
        public enum enm_HasAmountStockOut : byte
        {
            /// <summary>
            /// Underlying byte values 0, 1 and 2 are stored as the state of how much of the
            /// document has been issued from stock.
            /// </summary>
            No = 0,
            Partial = 1,
            Yes = 2
        }

        /// <summary>
        /// Informácie o výdaji do skladu
        /// </summary>
        enm_HasAmountStockOut _StockOut;

        /// <summary>
        /// Informácie o výdaji do skladu
        /// </summary>
        public enm_HasAmountStockOut StockOut
        {
            get { return _StockOut; }
            set
            {
                // Assigning the same value again returns early and leaves the field untouched.
                if (_StockOut == value) { return; }
                _StockOut = value;
            }
        }

        // Typ pohybového dokladu
        private string prp_MovementDocumentType;

        /// <summary>
        /// Typ pohybového dokladu
        /// </summary>
        public string MovementDocumentType
        {
            get { return prp_MovementDocumentType; }
            set { prp_MovementDocumentType = value; }
        }

        /// <summary>
        /// Informácie o type pohybového dokladu pre výdaj
        /// </summary>
        public MovementDocument_Type MovementDocument_Type_Object
        {
            get
            {
                // Stays null and is returned only when the lookup below throws, for example when
                // the shared context or its release type list is null.
                MovementDocument_Type u_MovementDocument_Type_Object = null;
                try
                {
                    // Exact, case-sensitive match of MovementDocumentType against each release
                    // type Name; the first match wins.
                    foreach (MovementDocument_Type MovementDocument_Type_Search in ObjectsOBERON.MovementDocument_ReleaseType_List)
                    {
                        if (this.MovementDocumentType == MovementDocument_Type_Search.Name)
                        {
                            return MovementDocument_Type_Search;
                        }
                    }

                    // With no matching name the first release type is used as a default, so an
                    // unset or unknown MovementDocumentType still yields a type; an empty list
                    // yields null.
                    return ObjectsOBERON.MovementDocument_ReleaseType_List.FirstOrDefault();
                }
                catch(Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }

                return u_MovementDocument_Type_Object;
            }
        }

        /// <summary>
        /// Informácie o cudzej mene aktuálneho záznamu.
        /// </summary>
        public cls_ForeignCurrencyInfo ForeignCurrency_Object
        {
            get
            {
                // Stays null and is returned only when the search throws; the exception message is
                // written to the console.
                cls_ForeignCurrencyInfo u_cls_ForeignCurrencyInfo_Object = null;
                try
                {
                    // A null currency list is walked as empty, so the loop finds nothing and
                    // control moves on to the fallback below.
                    foreach (cls_ForeignCurrencyInfo cls_ForeignCurrencyInfo in ObjectsOBERON.Currency_List ?? Enumerable.Empty<cls_ForeignCurrencyInfo>())
                    {
                        // Codes are compared after ToLower on both sides, so "eur" matches "EUR";
                        // a null FC_Code or Code throws here and the getter ends with null.
                        if (this.PriceValues.FC_Code.ToLower() == cls_ForeignCurrencyInfo.Code.ToLower())
                        {
                            return cls_ForeignCurrencyInfo;
                        }
                    }

                    // With no matching code the first currency in the list is the default; when
                    // Currency_List itself is null this call throws, the exception is caught and
                    // null is returned.
                    return ObjectsOBERON.Currency_List.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }

                return u_cls_ForeignCurrencyInfo_Object;
            }
        }

        /// <summary>
        /// Informácie
        /// </summary>
        public enum enm_DocumentDestination_Type : byte
        {
            /// <summary>
            /// The Description attributes carry the display text for each destination; the numeric
            /// values are stored in a byte.
            /// </summary>
            [Description("")]
            None = 0,
            [Description("Faktúra")]
            InvoiceIssued = 1,
            [Description("Príjemka")]
            ReceiveNote = 8,
            [Description("Pokladnica OBERON")]
            CashRegisterOBERON = 64
        }

        /// <summary>
        /// Informácie
        /// </summary>
        enm_DocumentDestination_Type _DocumentDestination_Type;

        /// <summary>
        /// Informácie
        /// </summary>
        public enm_DocumentDestination_Type DocumentDestination_Type
        {
            get { return _DocumentDestination_Type; }
            set
            {
                if (_DocumentDestination_Type == value) { return; }
                _DocumentDestination_Type = value;
            }
        }

        /// <summary>
        /// Informácie
        /// </summary>
        public string StockName { get; set; }

        /// <summary>
        /// Poznámka
        /// </summary>
        public string Notice { get; set; }

        /// <summary>
        /// Číslo zákazky
        /// </summary>
        public string NumberOrder { get; set; }

        /// <summary>
        /// Informácie
        /// </summary>
        public bool Settled { get; set; }

        /// <summary>
        /// Osoba, ktorá dáva na vedomie
        /// </summary>
        public string PersonRegistered { get; set; }

        /// <summary>
        /// Číslo dokladu
        /// </summary>
        public string Document_Number { get; set; }

        /// <summary>
        /// Závod
        /// </summary>
        public string Branch_Name { get; set; }

        /// <summary>
        /// Používateľ poslednej zmeny
        /// </summary>
        public string UserLastUpdate { get; set; }

        /// <summary>
        /// Používateľ, ktorý záznam pridal
        /// </summary>
        public string UserAdd { get; set; }

        /// <summary>
        /// Konštruktor triedy
        /// </summary>
        /// <param name="u_ObjectsOBERON"></param>
        public ReleaseNote(ObjectsOBERON u_ObjectsOBERON)
        {
            // Any exception during construction is only written to the console, so a partly
            // initialised object can still be returned to the caller.
            try
            {
                // RecordGUID has no value yet at this point, so each new document always receives
                // a fresh GUID string.
                if (string.IsNullOrWhiteSpace(this.RecordGUID))
                {
                    this.RecordGUID = System.Guid.NewGuid().ToString();
                }

                // The context must be stored before the lines below, because DocumentTotal is
                // built from its _AppConfiguration.
                this.ObjectsOBERON = u_ObjectsOBERON;

                this.Items = new List<ReleaseNoteItem>();
                this.PriceSettings = new DocumentPriceSettings();
                // The totals object is created with the application configuration, and
                // Recalculate_ItemValues later fills it from the items.
                this.PriceValues = new DocumentTotal(this.ObjectsOBERON._AppConfiguration);
                this.Document_BusinessPartner = new Shared.Common.Document.DocumentBusinessPartner();
                this.DocumentShipping = new DocumentShipping();
                this.Document_Date = System.DateTime.Now;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Nastavenie cenotovorného modula
        /// </summary>
        /// <param name="urf_PriceEngine">Objekt cenotvorného modulu</param>
        /// <param name="u_StockCard">Objekt skladovej karty</param>
        /// <param name="u_Amount">Množstvo pri ktorom sa bude zisťovať cena</param>
        /// <returns></returns>
        public ZalvonoException PriceEngineSet(ref PriceEngine urf_PriceEngine, StockCard u_StockCard, decimal u_Amount = 1)
        {
            // Starts as the default result; it becomes a success only after all the pricing steps
            // below have run.
            ZalvonoException out_ZalvonoException = ZalvonoException.GetDefault();

            StockCards.DocumentBasePrice DocumentBasePrice_NewPrice = null;

            try
            {
                // OER-1331 Kontroly tyka predajne zasuvne moduly
                // OER-529 Kontroly
                if (urf_PriceEngine == null)
                {
                    out_ZalvonoException = ZalvonoException.Get("Objekt PriceEngine nie je zadaný.");
                    return out_ZalvonoException;
                }

                if (u_StockCard == null)
                {
                    out_ZalvonoException = ZalvonoException.Get("Objekt skladovej karty nie je zadaný.");
                    return out_ZalvonoException;
                }

                // Price level, discount, markup and the item-without-VAT flag are derived from
                // configuration, business partner and movement type before they are read below, so
                // a change to the partner or movement type takes effect on the next call.
                this.PriceSettings.SetPriceSettings(this.ObjectsOBERON._AppConfiguration,
                                                     this.Document_BusinessPartner,
                                                     this.MovementDocument_Type_Object);

                // Outgoing base prices of the stock card are taken for its VAT rate, using the
                // price level and markup just computed.
                DocumentBasePrice_NewPrice = u_StockCard.Prices_DocumentOutcomingGet(u_StockCard.StockCardPriceInfo.VATRate, this.PriceSettings.PriceLevel_Type,
                                                                                      this.PriceSettings.Markup);
                // Prices from an earlier item are cleared first so the engine holds only this
                // stock card's prices.
                urf_PriceEngine.PricesClear();
                // The price level enum is passed as its byte value together with discount, markup
                // and the without-VAT flag from the same settings.
                urf_PriceEngine.SetDocumentSettings(Convert.ToByte(this.PriceSettings.PriceLevel_Type), this.PriceSettings.Discount, this.PriceSettings.Markup, PriceSettings.ItemWithoutVAT);
                // The base prices are loaded into the engine as an expenditure movement; the
                // engine is passed by ref, so the caller's reference is the one filled.
                DocumentBasePrice_NewPrice.ToPriceEngine(ref urf_PriceEngine, true, MovementDocument_Type.enm_MovementTypes.Expenditure);

                out_ZalvonoException.Result = true;
                return out_ZalvonoException;
            }
            catch (Exception ex)
            {
                out_ZalvonoException = ZalvonoException.Get(string.Format("Chyba pri tvorbe PriceEngine. {0}", ex.Message));
                return out_ZalvonoException;
            }
            finally
            {
                if (DocumentBasePrice_NewPrice != null)
                {
                    DocumentBasePrice_NewPrice = null;
                }
            }
        }

        /// <summary>
        /// Nastavi vypočítané ceny pre položku (spolu, po jednom kuse a pod.).
        /// </summary>
        /// <param name="urf_PriceEngine">Objekt cenotvorného modulu</param>
        /// <param name="u_DocumentItem">Položka dokladu, ktorej nastaveniami inicializuj urf_PriceEngine</param>
        public ZalvonoException PriceEngineSetOutputMode(ref PriceEngine urf_PriceEngine, DocumentItem u_DocumentItem)
        {
            // On success the value returned by urf_PriceEngine.SetOutputMode replaces this default
            // and is what the method returns.
            ZalvonoException out_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                //OER-1331 Kontroly tyka predajne zasuvne moduly
                // I
                if (urf_PriceEngine == null)
                {
                    out_ZalvonoException = ZalvonoException.Get("Objekt PriceEngine nie je zadaný.");
                    return out_ZalvonoException;
                }

                // A.
                if (u_DocumentItem == null)
                {
                    out_ZalvonoException = ZalvonoException.Get("Objekt Item nie je zadaný.");
                    return out_ZalvonoException;
                }

                // II
                DocumentItemUnitInfo DocumentItemUnitInfo_Unit = null;
                
                // An item using an alternative unit supplies a clone of its own unit info, so the
                // engine gets a separate unit object from the item's UnitOther.
                if (u_DocumentItem.IsUnitOther)
                {
                    DocumentItemUnitInfo_Unit = u_DocumentItem.UnitOther.Clone();
                }
                else
                {
                    // Otherwise the item's unit name is looked up in the shared unit list; the ref
                    // argument stays null when that list is null, or gets an unnamed object when
                    // no unit matches.
                    this.z_ConvertUnitTo_DocumentItemUnitInfo(u_DocumentItem.Unit, this.ObjectsOBERON.Unit_List, ref DocumentItemUnitInfo_Unit);

                    // Both a missing result and a result without a name count as an unresolved
                    // unit.
                    if (DocumentItemUnitInfo_Unit == null || string.IsNullOrWhiteSpace(DocumentItemUnitInfo_Unit.Name))
                    {
                        // Pred nastavením ceny je potrebné vedieť MJ, preto sa nastaví náhradná MJ, ak MJ nie je nastavená.
                        try
                        {
                            // The exception is thrown and caught immediately, so the message only
                            // reaches the console and pricing continues.
                            ZalvonoException.Throw("Pred nastavením ceny je potrebné nastaviť MJ.");
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex.Message);
                        }

                        // The substitute unit takes the item's Name as its unit name, so the
                        // engine still receives a unit with a non-empty name.
                        DocumentItemUnitInfo_Unit = new DocumentItemUnitInfo();
                        DocumentItemUnitInfo_Unit.Name = u_DocumentItem.Name;
                    }
                }

                cls_ForeignCurrencyInfo cls_ForeignCurrencyInfo = null;
                // For a foreign-currency item the currency info is built from the item's own
                // fields; for any other item null is passed to the engine.
                if (u_DocumentItem.IsForeignCurrency)
                {
                    cls_ForeignCurrencyInfo = new cls_ForeignCurrencyInfo();
                    cls_ForeignCurrencyInfo.Name = u_DocumentItem.FC_CurrencyCode;
                    cls_ForeignCurrencyInfo.Code = u_DocumentItem.FC_CurrencyCode;
                    cls_ForeignCurrencyInfo.Amount = u_DocumentItem.FC_ExchangeAmount;
                    cls_ForeignCurrencyInfo.InverseExchangeRate = u_DocumentItem.FC_IsInverseExchangeRate;

                    // Zadanie 8636
                    if (u_DocumentItem._DecimalPlace_Price_VAT_FC == -1)
                    {
                        // A decimal place of -1 means not set and is replaced with 2 places; any
                        // other value, including 0, is used as it stands.
                        cls_ForeignCurrencyInfo.Rounding_DecimalPlace = 2;
                    }
                    else 
                    { 
                        cls_ForeignCurrencyInfo.Rounding_DecimalPlace = u_DocumentItem._DecimalPlace_Price_VAT_FC; 
                    }

                    cls_ForeignCurrencyInfo.Code = u_DocumentItem.FC_CurrencyCode;
                }

                // The engine gets the item's VAT input mode, VAT rate, resolved unit, currency
                // info or null, exchange rate and unit amount.
                out_ZalvonoException = urf_PriceEngine.SetOutputMode(u_DocumentItem._Price_UserInput_VATMode,
                                                        u_DocumentItem.VAT_Rate, DocumentItemUnitInfo_Unit,
                                                        cls_ForeignCurrencyInfo,
                                                        u_DocumentItem.FC_ExchangeRate,
                                                        u_DocumentItem.Amount_Unit);
                // A failed output-mode result is passed straight back to the caller.
                if (!out_ZalvonoException.Result)
                {
                    return out_ZalvonoException;
                }
            }
            catch (Exception ex)
            {
                out_ZalvonoException = ZalvonoException.Get("SetPriceEngineOutputMode error:  " + ex.Message);
            }

            return out_ZalvonoException;
        }

        /// <summary>
        /// Pridanie položky do zoznamu Items.
        /// </summary>
        /// <param name="u_ReleaseNoteItem"></param>
        public async Task<ZalvonoException> AddItem_Async(ReleaseNoteItem u_ReleaseNoteItem)
        {
            // Captured by the lambda below; it is replaced by validation results and only has
            // Result set to true on the success path.
            ZalvonoException out_ZalvonoException = ZalvonoException.GetDefault();

            // The work runs on a thread-pool task and reads and writes Items there; the caller's
            // await resumes once the item has been merged and the totals recalculated.
            return await Task<ZalvonoException>.Run(() =>
            {
                try
                {
                    // A zero amount is rejected before the list is touched.
                    out_ZalvonoException = u_ReleaseNoteItem.Validation_NonZeroAmount();
                    if (!out_ZalvonoException.Result) { return out_ZalvonoException; }

                    // A failed stock-card negative-amount check also returns before any change, so
                    // a rejected item never enters Items.
                    out_ZalvonoException = u_ReleaseNoteItem.Validation_StockCardNegativeAmount();
                    if (!out_ZalvonoException.Result) { return out_ZalvonoException; }

                    // FirstOrDefault gives null when no item has the same RecordGUID, and
                    // IndexOf(null) then yields -1; a match means the same item is being added
                    // again and replaces the stored one.
                    int IndexOf_GUID = this.Items.IndexOf(this.Items.Where(ReleaseNoteItem =>
                                                ReleaseNoteItem.ItemValues.RecordGUID == u_ReleaseNoteItem.ItemValues.RecordGUID).FirstOrDefault());

                    // Pridanie informácií do existujúcej položky
                    if (IndexOf_GUID >= 0)
                    {
                        // The incoming object takes the place of the old one; amounts are not
                        // added in this case.
                        this.Items[IndexOf_GUID] = u_ReleaseNoteItem;
                    }
                    else
                    {
                        // Pokúsiť sa najsť identické mieno,množstvo a cenu v položkách a ak sa nájde, pridá sa do tejto a nepridáva sa nová položka
                        int IndexOf_IdenticalSummary = this.Items.IndexOf(this.Items.Where(ReleaseNoteItem =>
                                        ReleaseNoteItem.ItemValues.Name == u_ReleaseNoteItem.ItemValues.Name &&
                                        ReleaseNoteItem.ItemValues.Number == u_ReleaseNoteItem.ItemValues.Number &&
                                        System.Math.Round(ReleaseNoteItem.ItemValues.Price_WithVAT_Unit, 2) == System.Math.Round(u_ReleaseNoteItem.ItemValues.Price_WithVAT_Unit, 2) &&
                                        ReleaseNoteItem.ItemValues.Unit == u_ReleaseNoteItem.ItemValues.Unit &&
                                        ReleaseNoteItem.ItemValues.UnitOther.Name == u_ReleaseNoteItem.ItemValues.UnitOther.Name &&
                                        ReleaseNoteItem.ItemValues.VariantName == u_ReleaseNoteItem.ItemValues.VariantName &&
                                        ReleaseNoteItem.SynchroState == ReleaseNoteItem.enm_SynchroState.NotSent).FirstOrDefault());

                        // Položky sa identicky už nachádzajú pod iným GUID, pripočíta k ním novú položku
                        if (IndexOf_IdenticalSummary >= 0)
                        {
                            // Reached when a NotSent item matches on name, number, variant, unit,
                            // UnitOther name and unit price with VAT rounded to 2 places; for
                            // example, 2 pieces at 1.234 and 3 pieces at 1.2349 both round to 1.23
                            // and become one line of 5 pieces. The existing item's _AutoCalculate
                            // value is kept here so it can be restored after the amounts are
                            // added.
                            bool AutoCalculate = this.Items[IndexOf_IdenticalSummary].ItemValues._AutoCalculate;
                            this.Items[IndexOf_IdenticalSummary].ItemValues._AutoCalculate = true;

                            // Amount_Unit and AmountStockOut of the incoming item are both added
                            // to the matched item, which stays in the list under its own GUID.
                            this.Items[IndexOf_IdenticalSummary].ItemValues.Amount_Unit += u_ReleaseNoteItem.ItemValues.Amount_Unit;
                            this.Items[IndexOf_IdenticalSummary].AmountStockOut += u_ReleaseNoteItem.AmountStockOut;

                            this.Items[IndexOf_IdenticalSummary].ItemValues._AutoCalculate = AutoCalculate;

                            // Serial numbers are merged only when the incoming item has some; the
                            // target list is created when it has none yet.
                            if (u_ReleaseNoteItem.SerialNumbers != null && u_ReleaseNoteItem.SerialNumbers.Count > 0)
                            {
                                if (this.Items[IndexOf_IdenticalSummary].SerialNumbers == null)
                                {
                                    this.Items[IndexOf_IdenticalSummary].SerialNumbers = new List<Stock.SerialNumbers.SerialNumberItem>();
                                }

                                foreach (Stock.SerialNumbers.SerialNumberItem tmp_SerialNumberItem in u_ReleaseNoteItem.SerialNumbers)
                                {
                                    // A serial number already on the matched item has its Amount
                                    // increased; an unknown one is appended as the same
                                    // SerialNumberItem object.
                                    int IndexOf_tmp_SerialNumberItem = this.Items[IndexOf_IdenticalSummary].SerialNumbers.IndexOf(this.Items[IndexOf_IdenticalSummary].SerialNumbers
                                                                                                                            .Where(SerialNumberItem => SerialNumberItem.SerialNumber ==
                                                                                                                                        tmp_SerialNumberItem.SerialNumber)
                                                                                                                            .FirstOrDefault());

                                    if (IndexOf_tmp_SerialNumberItem >= 0)
                                    {
                                        this.Items[IndexOf_IdenticalSummary].SerialNumbers[IndexOf_tmp_SerialNumberItem].Amount += tmp_SerialNumberItem.Amount;
                                    }
                                    else
                                    {
                                        this.Items[IndexOf_IdenticalSummary].SerialNumbers.Add(tmp_SerialNumberItem);
                                    }
                                }
                            }
                        }
                        // Pridanie nového záznamu
                        else
                        {
                            // No GUID or content match, so the item is appended at the end of
                            // Items.
                            this.Items.Add(u_ReleaseNoteItem);
                        }
                    }

                    // Totals are rebuilt from the whole list after every path, whether the item
                    // was replaced, merged or appended.
                    this.Recalculate_ItemValues();

                    out_ZalvonoException.Result = true;
                    return out_ZalvonoException;
                }
                catch (Exception ex)
                {
                    out_ZalvonoException = ZalvonoException.Get(string.Format("Chyba pri pridaní položky do výdajky. {0}", ex.Message));
                    return out_ZalvonoException;
                }
            });
        }

        /// <summary>
        /// Vymazanie položky zo zoznamu Items.
        /// </summary>
        /// <param name="u_Item"></param>
        public ZalvonoException DeleteItem(ReleaseNoteItem u_Item)
        {
            ZalvonoException out_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                // A null item is rejected before anything is removed or recalculated.
                if (u_Item == null) { return ZalvonoException.Get(string.Format("Chyba pri vymazaní položky z výdajky. Objekt položky je prázdny.")); }

                // Removing an item that is not in the list changes nothing, yet the method still
                // recalculates and reports success.
                this.Items.Remove(u_Item);

                this.Recalculate_ItemValues();

                out_ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                return ZalvonoException.Get(string.Format("Chyba pri vymazaní položky z výdajky. {0}", ex.Message));
            }

            return out_ZalvonoException;
        }

        public ZalvonoException DeleteItem(string u_ItemGUID)
        {
            ZalvonoException out_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                // Both null and empty GUID strings are rejected.
                if (string.IsNullOrEmpty(u_ItemGUID)) { return ZalvonoException.Get(string.Format("Chyba pri vymazaní položky z výdajky. GUID položky je prázdny.")); }

                foreach (ReleaseNoteItem ReleaseNoteItem in this.Items ?? Enumerable.Empty<ReleaseNoteItem>())
                {
                    if (ReleaseNoteItem.ItemValues.RecordGUID == u_ItemGUID)
                    {
                        this.Items.Remove(ReleaseNoteItem);
                        // The loop stops right after the removal; going on with foreach over the
                        // changed list would throw, and only the first item with that GUID is
                        // removed.
                        break;
                    }
                }

                // Runs even when no item matched, so an unknown GUID still ends as a success.
                this.Recalculate_ItemValues();

                out_ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                out_ZalvonoException = ZalvonoException.Get(string.Format("Chyba pri vymazaní položky z výdajky. {0}", ex.Message));

                return out_ZalvonoException;
            }

            return out_ZalvonoException;
        }

        /// <summary>
        /// Prepočet hodnôt celého dokumentu na základe položiek
        /// </summary>
        public void Recalculate_ItemValues()
        {
            try
            {
                // The ItemValues of each item are gathered in list order; DocumentTotal receives
                // only these values and not the ReleaseNoteItem wrappers.
                List<DocumentItem> DocumentItem_List = new List<DocumentItem>();

                foreach (ReleaseNoteItem tmp_ReleaseNoteItem in this.Items)
                {
                    DocumentItem_List.Add(tmp_ReleaseNoteItem.ItemValues);
                }
                
                // PriceValues rebuilds the document totals from this list, so it must run after
                // every change to Items or to an item's amounts.
                this.PriceValues.Set_Items(DocumentItem_List);
            }
            catch (Exception ex)
            {
                // Errors, including a null Items list, are only written to the console and the
                // previous totals remain.
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Nastavenie množstva pre položku dokladu reprezentovanou prostredníctvom skladovej karty.
        /// </summary>
        /// <param name="RecordGUID"></param>
        /// <param name="Unit"></param>
        /// <param name="Amount"></param>
        /// <returns></returns>
        public ZalvonoException UpdateItemAmount(string RecordGUID, string Unit, decimal Amount)
        {
            ZalvonoException out_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                //Overenie, či existuje aktuálna položka v zozname položiek

                int IndexOfItem = this.Items.IndexOf(this.Items.Where(ReleaseNoteItem => ReleaseNoteItem.ItemValues.RecordGUID == RecordGUID).FirstOrDefault());

                //Položka sa v zozname položiek nenašla, zobrazenie hlášky
                if (IndexOfItem == -1)
                {
                    // Error code 1 marks an item whose RecordGUID is not in Items; nothing is
                    // changed in that case.
                    out_ZalvonoException = ZalvonoException.Get("Chyba pri nastavení množstva položke výdajky.", 1);
                    return out_ZalvonoException;
                }

                // The document totals are recalculated after changing the amount.
                this.Items[IndexOfItem].ItemValues.Amount_SET(Amount, Unit, true);
                // The amount is set in the given unit first, and only then are the document totals
                // recalculated from all items.
                this.Recalculate_ItemValues();

                out_ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                out_ZalvonoException = ZalvonoException.Get("Chyba pri nastavení množstva. " + ex.Message, 1);
                return out_ZalvonoException;
            }

            return out_ZalvonoException;
        }

        /// <summary>
        /// Nastavenie množstva, ktoré sa bude vyskladňovať pre položku dokladu reprezentovanou prostredníctvom skladovej karty.
        /// </summary>
        /// <param name="RecordGUID"></param>
        /// <param name="AmountStockOut"></param>
        /// <param name="UnitName"></param>
        /// <param name="u_Incerement"></param>
        /// <returns></returns>
        public ZalvonoException UpdateItemAmountStockOut(string RecordGUID, decimal AmountStockOut, string UnitName, bool u_Incerement = false)
        {
            ZalvonoException out_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                //Overenie, či existuje aktuálna položka v zozname položiek

                int IndexOfItem = this.Items.IndexOf(this.Items.Where(ReleaseNoteItem => ReleaseNoteItem.ItemValues.RecordGUID == RecordGUID).FirstOrDefault());

                //Položka sa v zozname položiek nenašla, zobrazenie hlášky
                if (IndexOfItem == -1)
                {
                    // An unknown GUID returns error code 1 without touching any item.
                    out_ZalvonoException = ZalvonoException.Get("Chyba pri nastavení množstva pre vyskladnenie na položke výdajky. Položka sa nenašla v zozname existujúcih záznamov.", 1);
                    return out_ZalvonoException;
                }

                // The item applies the stock-out amount itself; when u_Incerement is true the
                // amount is passed on as an increment rather than a new value. Document totals are
                // not recalculated here.
                out_ZalvonoException = this.Items[IndexOfItem].AmountStockOutSet(AmountStockOut, UnitName, u_Incerement);
                if (!out_ZalvonoException.Result) { return out_ZalvonoException; }

                // A successful item result is returned with Result set explicitly to true.
                out_ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                out_ZalvonoException = ZalvonoException.Get("Chyba pri nastavení množstva pre vyskladnenie na položke výdajky. " + ex.Message, 1);
                return out_ZalvonoException;
            }

            return out_ZalvonoException;
        }

        /// <summary>
        /// Vyhľadanie položky na výdajke
        /// </summary>
        /// <param name="u_Value"></param>
        /// <param name="u_FindMethod"></param>
        /// <param name="out_StockDocumentItemList"></param>
        /// <returns></returns>
        public ZalvonoException FindItem(string u_Value, StockCard.enm_FindMethod u_FindMethod, out List<StockDocumentItem> out_StockDocumentItemList)
        {
            ZalvonoException out_ZalvonoException = ZalvonoException.GetDefault();
            // The output list is always created, so callers get an empty list rather than null
            // even on failure.
            out_StockDocumentItemList = new List<StockDocumentItem>();

            try
            {
                // Skontrolovať položky.
                foreach (ReleaseNoteItem ReleaseNoteItem in this.Items ?? Enumerable.Empty<ReleaseNoteItem>())
                {
                    // Only items whose SynchroState is other than NotSent are searched; unsent
                    // items never appear in the result.
                    if (ReleaseNoteItem.SynchroState != ReleaseNoteItem.enm_SynchroState.NotSent)
                    {
                        StockDocumentItem StockDocumentItem = new StockDocumentItem();

                        // Matching by value and find method is delegated to the shared feature
                        // with the item's stock card and values; each call overwrites the previous
                        // result.
                        out_ZalvonoException = StockDocumentItems.Features.FindStockDocumentItem(u_Value, u_FindMethod,
                                        ReleaseNoteItem.StockCard,
                                        ReleaseNoteItem.ItemValues);

                        if (out_ZalvonoException.Result)
                        {
                            // The new StockDocumentItem references the item's own StockCard and
                            // ItemValues, so later changes through a result affect the document
                            // item.
                            StockDocumentItem.StockCard = ReleaseNoteItem.StockCard;
                            StockDocumentItem.ItemValues = ReleaseNoteItem.ItemValues;

                            out_StockDocumentItemList.Add(StockDocumentItem);
                        }
                    }
                }

                // With no match the method returns error 9170 with the searched value in the
                // message, even when the individual searches ended without exceptions.
                if (out_StockDocumentItemList.Count == 0)
                {
                    return out_ZalvonoException = ZalvonoException.Get($"Režim overenia množstva: skladová položka sa podľa hodnoty '{u_Value}' vo výdajke nenašla.", 9170);
                }

                // A failed result from the last search is overridden once at least one item
                // matched.
                out_ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                out_ZalvonoException = ZalvonoException.Get(string.Format("Režim overenia množstva: chyba pri vyhľadaní položky. ReleaseNote - FindItem {0}", ex.Message));
                return out_ZalvonoException;
            }

            return out_ZalvonoException;
        }

        /// <summary>
        /// Fills a unit info from the shared unit list by name; the ref parameter lets the method
        /// create the object when the caller passes null.
        /// </summary>
        private void z_ConvertUnitTo_DocumentItemUnitInfo(string u_UnitName, List<Unit> u_UnitList, ref DocumentItemUnitInfo urf_DocumentItemUnitInfo)
        {
            try
            {
                // OER-451
               
                if (u_UnitList == null) { return; }
                // The object is created before the search, so an unmatched name leaves the caller
                // with an instance whose Name is unset rather than null.
                if (urf_DocumentItemUnitInfo == null) { urf_DocumentItemUnitInfo = new DocumentItemUnitInfo(); }

                // Overenie či predávaná jednotka existuje v zozname jednotiek.
                foreach (Unit Unit in u_UnitList ?? Enumerable.Empty<Unit>())
                {
                    // Names are compared after ToLower, so "KS" matches "ks"; a null u_UnitName
                    // throws here and the exception text is only written to the console.
                    if (Unit.Name.ToLower() == u_UnitName.ToLower())
                    {
                        urf_DocumentItemUnitInfo.Name = Unit.Name;
                        // Both coefficients are set to 0 for a unit picked from the list, and only
                        // the integer-amount rule is copied from the Unit.
                        urf_DocumentItemUnitInfo.Coeficient = 0;
                        urf_DocumentItemUnitInfo.PriceCoeficient = 0;
                        urf_DocumentItemUnitInfo.OnlyIntegerAmount = Unit.OnlyIntegerAmount;

                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }

        #region Dispose

        /// <summary>
        /// Calls the virtual overload with true and stops the finalizer from running for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        // Variable to flag if dispose has already been called
        private bool disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposed flag is recorded; repeated calls return immediately and no other
            // member is changed.
            if (disposed) { return; }

            disposed = true;
        }

        #endregion Dispose
    }
}
