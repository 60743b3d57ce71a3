/*
 * Models a goods-receipt document: header fields, a list of ReceiveNoteItem lines, price settings
 * and document totals, with ObjectsOBERON supplying the app configuration and the lookup lists
 * (receive types, currencies, units). Item lines are added, merged, replaced, removed or
 * re-amounted, and every such change except the stock-in update ends with Recalculate_ItemValues.
 * That call feeds each line's DocumentItem values into PriceValues. Two helpers prepare a
 * caller-owned PriceEngine: PriceEngineSet loads prices from a stock card under the document's
 * settings, and PriceEngineSetOutputMode sets unit, VAT and currency output from one document
 * item. Public operations report problems through a returned ZalvonoException whose Result flag
 * marks success, while property getters and internal steps catch exceptions and only write them to
 * the console.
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
using System.Linq;
using System.Threading.Tasks;




namespace Solletia.OBERON.Stock.ReceiveNotes
{
    /// <summary>
    /// Disposing only sets a flag; the class holds nothing that it releases.
    /// </summary>
    public class ReceiveNote : IDisposable
    {
        /// <summary>
        /// Source of _AppConfiguration and of the receive-type, currency and unit lists that the
        /// lookups below read; it is set once, in the constructor.
        /// </summary>
        private ObjectsOBERON ObjectsOBERON;
        private enm_HasAmountStockIn _StockIn;
        private string prp_MovementDocumentType;

        public ReceiveNote(ObjectsOBERON u_ObjectsOBERON)
        {
            try
            {
                // RecordGUID has no initializer, so it is still null here and each new document
                // gets a fresh GUID.
                if (String.IsNullOrWhiteSpace(RecordGUID)) { RecordGUID = Guid.NewGuid().ToString(); }

                ObjectsOBERON = u_ObjectsOBERON;
                Items = new List<ReceiveNoteItem>();
                PriceSettings = new DocumentPriceSettings();
                // If u_ObjectsOBERON is null, this line throws and the catch only logs it, leaving
                // PriceValues, Document_BusinessPartner and Document_Date unset while Items and
                // PriceSettings already exist.
                PriceValues = new DocumentTotal(u_AppConfiguration: ObjectsOBERON._AppConfiguration);
                Document_BusinessPartner = new DocumentBusinessPartner();
                // Uses local machine time, not UTC.
                Document_Date = System.DateTime.Now;
            }
            catch (Exception ex) { System.Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Kept in insertion order; AddItem_Async appends new lines at the end or overwrites/merges
        /// in place.
        /// </summary>
        public List<ReceiveNoteItem> Items { get; set; }

        public DocumentPriceSettings PriceSettings { get; set; }

        /// <summary>
        /// Totals derived from the items; they are only refreshed when Recalculate_ItemValues runs.
        /// </summary>
        public DocumentTotal PriceValues { get; set; }

        public DocumentBusinessPartner Document_BusinessPartner { get; set; }


        public long IDNum { get; set; }
        public string RecordGUID { get; set; }
        public DateTime Document_Date { get; set; }

        public enum enm_HasAmountStockIn : byte
        {
            No = 0,
            Partial = 1,
            Yes = 2
        }

        /// <summary>
        /// Plain stored value; the equality check in the setter has no side effects beyond skipping
        /// an identical assignment.
        /// </summary>
        public enm_HasAmountStockIn StockIn
        {
            get
            {
                return this._StockIn;
            }
            set
            {
                if (this._StockIn == value) { return; }
                _StockIn = value;
            }
        }

        public string MovementDocumentType
        {
            get { return this.prp_MovementDocumentType; }
            set { this.prp_MovementDocumentType = value; }
        }

        /// <summary>
        /// The receive type whose Name equals MovementDocumentType exactly (case-sensitive), else
        /// the first type in the list, else null when the list is empty.
        /// </summary>
        public MovementDocument_Type MovementDocument_Type_Object
        {
            get
            {
                MovementDocument_Type Result = null;

                try
                {
                    foreach (MovementDocument_Type tmp_MovementDocument_Type in ObjectsOBERON.MovementDocument_ReceiveType_List ?? Enumerable.Empty<MovementDocument_Type>())
                    {
                        if (this.MovementDocumentType == tmp_MovementDocument_Type.Name) { return tmp_MovementDocument_Type; }
                    }

                    // When the list itself is null the loop runs over an empty sequence, and this
                    // FirstOrDefault then throws; the catch turns that into a null result.
                    return ObjectsOBERON.MovementDocument_ReceiveType_List.FirstOrDefault();
                }
                catch (Exception ex) { System.Console.WriteLine(ex.Message); }

                return Result;
            }
        }

        /// <summary>
        /// Finds the currency whose Code matches PriceValues.FC_Code ignoring case, e.g. "eur"
        /// matches "EUR"; with no match it falls back to the first currency in the list.
        /// </summary>
        public cls_ForeignCurrencyInfo ForeignCurrency_Object
        {
            get
            {
                cls_ForeignCurrencyInfo Result = null;

                try
                {
                    foreach (cls_ForeignCurrencyInfo tmp_cls_ForeignCurrencyInfo in ObjectsOBERON.Currency_List ?? Enumerable.Empty<cls_ForeignCurrencyInfo>())
                    {
                        // A null FC_Code or Code throws here and the getter returns null through
                        // the catch.
                        if (this.PriceValues.FC_Code.ToLower() == tmp_cls_ForeignCurrencyInfo.Code.ToLower()) { return tmp_cls_ForeignCurrencyInfo; }
                    }
                    return ObjectsOBERON.Currency_List.FirstOrDefault();
                }
                catch (Exception ex) { System.Console.WriteLine(ex.Message); }

                return Result;
            }
        }

        /// <summary>Vi. Náz. skladu z ktorého bol doklad vytvorený.</summary>
        public string StockName { get; set; }

        /// <summary>Oznámka pre pracovníka skladu.</summary>
        public string Notice { get; set; }

        /// <summary>Číslo objednávky.</summary>
        public string NumberOrder { get; set; }

        /// <summary>Priznak, že doklad bol urovananý.</summary>
        public bool Settled { get; set; }

        /// <summary>Osoba, ktorá zadala doklad.</summary>
        public string PersonRegistered { get; set; }

        /// <summary>Vi. Číslo dokladu.</summary>
        public string Document_Number { get; set; }

        /// <summary>Pobočka.</summary>
        public string Branch_Name { get; set; }

        /// <summary>Externé číslo dokladu tohto skladového dokladu.</summary>
        public string ExternalDocument { get; set; }

        /// <summary>Číslo príslušnej skladovej objednávky.</summary>
        public string EntryOrderNumber { get; set; }

        /// <summary>Číslo dodávkového listu tohto skladového dokladu.</summary>
        public string DeliveryNoteNumber { get; set; }

        /// <summary>Meno poslednej editácie.</summary>
        public string UserLastUpdate { get; set; }
        public string UserAdd { get; set; }


        /// <summary>
        /// Mutates the caller's PriceEngine without replacing it, despite the ref parameter;
        /// u_Amount is not read in the body.
        /// </summary>
        public ZalvonoException PriceEngineSet(ref PriceEngine urf_PriceEngine, StockCard u_StockCard, decimal u_Amount = 1)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();
            DocumentBasePrice tmp_DocumentBasePrice = null;

            try
            {
                // Both guards return code 0 failures before any document settings are touched.
                if (urf_PriceEngine == null) { Result = ZalvonoException.Get("Objekt PriceEngine nie je zadaný.", 0); return Result; }
                if (u_StockCard == null) { Result = ZalvonoException.Get("Objekt skladovej karty nie je zadaný.", 0); return Result; }

                // PriceSettings are rebuilt from the current business partner and receive type on
                // every call, so changing either before pricing affects the result.
                this.PriceSettings.SetPriceSettings(u_AppConfiguration: ObjectsOBERON._AppConfiguration, u_DocumentBusinessPartner: this.Document_BusinessPartner, u_MovementDocument_Type: this.MovementDocument_Type_Object);

                // The supply VAT rate wins when it has a non-empty text form and is non-zero; e.g.
                // supply 0 and regular 20 loads the incoming price for rate 20.
                if (!string.IsNullOrEmpty(u_StockCard.StockCardPriceInfo.VATRateonSupply.ToString()) &&
                    u_StockCard.StockCardPriceInfo.VATRateonSupply != 0)
                {
                    tmp_DocumentBasePrice = u_StockCard.Prices_DocumentIncomingGet(u_StockCard.StockCardPriceInfo.VATRateonSupply);
                }
                else
                {
                    tmp_DocumentBasePrice = u_StockCard.Prices_DocumentIncomingGet(u_StockCard.StockCardPriceInfo.VATRate);
                }

                // Earlier prices are cleared before the new settings and prices are loaded, so
                // nothing from a previous stock card survives.
                urf_PriceEngine.PricesClear();
                // Convert.ToByte throws OverflowException for a price level above 255, which the
                // catch reports as a price-engine error.
                urf_PriceEngine.SetDocumentSettings(u_DefaultPriceLevel: Convert.ToByte(this.PriceSettings.PriceLevel_Type), u_Discount: this.PriceSettings.Discount, u_Markup: this.PriceSettings.Markup, u_ItemsWithoutVAT: this.PriceSettings.ItemWithoutVAT);
                // A null base price from the stock card throws here and is returned as an error
                // result.
                tmp_DocumentBasePrice.ToPriceEngine(ref urf_PriceEngine, true, MovementDocument_Type.enm_MovementTypes.Communicate);

                Result.Result = true;
                return Result;
            }
            catch (Exception ex)
            {
                Result = ZalvonoException.Get(string.Format("Chyba pri tvorbe PriceEngine. {0}", ex.Message), 0);
                return Result;
            }
            finally
            {
                if (tmp_DocumentBasePrice != null)
                {
                    tmp_DocumentBasePrice = null;
                }
            }
        }

        /// <summary>
        /// Configures how the engine presents prices for one document item: its unit, VAT mode and
        /// rate, optional foreign currency and amount.
        /// </summary>
        public ZalvonoException PriceEngineSetOutputMode(ref PriceEngine urf_PriceEngine, DocumentItem u_DocumentItem)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                if (urf_PriceEngine == null) { Result = ZalvonoException.Get("Objekt PriceEngine nie je zadaný.", 0); return Result; }
                if (u_DocumentItem == null) { Result = ZalvonoException.Get("Objekt Item nie je zadaný.", 0); return Result; }

                DocumentItemUnitInfo tmp_DocumentItemUnitInfoInfo = null;

                // An item with its own alternative unit uses a copy of it, so the engine cannot
                // alter the item's UnitOther.
                if (u_DocumentItem.IsUnitOther) { tmp_DocumentItemUnitInfoInfo = u_DocumentItem.UnitOther.Clone(); }
                else
                {
                    // Otherwise the item's unit name is resolved against the shared unit list.
                    this.z_ConvertUnitTo_DocumentItemUnitInfo(u_UnitName: u_DocumentItem.Unit,
                        u_UnitList: this.ObjectsOBERON.Unit_List,
                        urf_DocumentItemUnitInfo: ref tmp_DocumentItemUnitInfoInfo);

                    // An unresolved unit does not abort: the thrown message is caught and only
                    // written to the console.
                    if (tmp_DocumentItemUnitInfoInfo == null || string.IsNullOrWhiteSpace(tmp_DocumentItemUnitInfoInfo.Name))
                    {
                        try { ZalvonoException.Throw("Pred nastavením ceny je potrebné nastaviť MJ.", 0); }
                        catch (Exception ex) { System.Console.WriteLine(ex.Message); }

                        // Fallback unit info carries the item's Name as the unit name.
                        tmp_DocumentItemUnitInfoInfo = new DocumentItemUnitInfo();
                        tmp_DocumentItemUnitInfoInfo.Name = u_DocumentItem.Name;
                    }
                }


                cls_ForeignCurrencyInfo tmp_cls_ForeignCurrencyInfo = null;

                // For non-foreign-currency items the currency stays null and only the exchange
                // rate argument is passed through.
                if (u_DocumentItem.IsForeignCurrency)
                {
                    tmp_cls_ForeignCurrencyInfo = new cls_ForeignCurrencyInfo();
                    tmp_cls_ForeignCurrencyInfo.Name = u_DocumentItem.FC_CurrencyCode;
                    tmp_cls_ForeignCurrencyInfo.Code = u_DocumentItem.FC_CurrencyCode;
                    tmp_cls_ForeignCurrencyInfo.Amount = u_DocumentItem.FC_ExchangeAmount;
                    tmp_cls_ForeignCurrencyInfo.InverseExchangeRate = u_DocumentItem.FC_IsInverseExchangeRate;
                    // -1 marks an unset precision: -1 gives 2 decimal places, while 3 stays 3.
                    if (u_DocumentItem._DecimalPlace_Price_VAT_FC == -1)
                    {
                        tmp_cls_ForeignCurrencyInfo.Rounding_DecimalPlace = 2;
                    }
                    else
                    {
                        tmp_cls_ForeignCurrencyInfo.Rounding_DecimalPlace = u_DocumentItem._DecimalPlace_Price_VAT_FC;
                    }
                    tmp_cls_ForeignCurrencyInfo.Code = u_DocumentItem.FC_CurrencyCode;
                }

                // The engine's own result is returned as is, success or failure.
                Result = urf_PriceEngine.SetOutputMode(u_DocumentItem._Price_UserInput_VATMode,
                    u_DocumentItem.VAT_Rate,
                    tmp_DocumentItemUnitInfoInfo,
                    tmp_cls_ForeignCurrencyInfo,
                    u_DocumentItem.FC_ExchangeRate,
                    u_DocumentItem.Amount_Unit);

                if (!Result.Result) { return Result; }
            }
            catch (Exception ex) { Result = ZalvonoException.Get("SetPriceEngineOutputMode error:  " + ex.Message); }

            return Result;
        }

        /// <summary>
        /// Asynchronousne pridanie novej polozky do priemky.
        /// </summary>
        /// <param name="u_ReceiveNoteItem">Nova polozka na pridanie do prijemky. </param>
        public async Task<ZalvonoException> AddItem_Async(ReceiveNoteItem u_ReceiveNoteItem)
        {
            // One result object is shared with the lambda below and returned from it on success.
            ZalvonoException Result = ZalvonoException.GetDefault();

            // The body runs on a thread-pool thread and changes Items and PriceValues there
            // without locking.
            return await Task.Run(() =>
            {
                try
                {
                    // A line with a zero amount is rejected before the list is touched; a null
                    // argument throws here and is reported through the catch.
                    Result = u_ReceiveNoteItem.Validation_NonZeroAmount();
                    if (!Result.Result)
                    {
                        return Result;
                    }

                    // Step one: a line with the same RecordGUID is replaced wholesale; IndexOf of
                    // a null FirstOrDefault yields -1 when none matches.
                    var tmp_ReceiveNoteItemCount = this.Items.IndexOf(this.Items.Where(ReceiveNoteItem => ReceiveNoteItem.ItemValues.RecordGUID == u_ReceiveNoteItem.ItemValues.RecordGUID).FirstOrDefault());

                    if (tmp_ReceiveNoteItemCount >= 0)
                    {
                        this.Items[tmp_ReceiveNoteItemCount] = u_ReceiveNoteItem;
                    }
                    else
                    {
                        // Step two: merge into an unsent line with the same name, number, unit,
                        // alternative unit, variant and unit price with VAT rounded to 2 places,
                        // e.g. 12.344 and 12.3449 both give 12.34; lines not in NotSent state
                        // never absorb new amounts.
                        var tmp_ReceiveNoteItemSameItemCount = this.Items.IndexOf(this.Items.Where(ReceiveNoteItem => ReceiveNoteItem.ItemValues.Name == u_ReceiveNoteItem.ItemValues.Name &&
                           ReceiveNoteItem.ItemValues.Number == u_ReceiveNoteItem.ItemValues.Number &&
                           System.Math.Round(ReceiveNoteItem.ItemValues.Price_WithVAT_Unit, 2) == System.Math.Round(u_ReceiveNoteItem.ItemValues.Price_WithVAT_Unit, 2) &&
                           ReceiveNoteItem.ItemValues.Unit == u_ReceiveNoteItem.ItemValues.Unit &&
                           ReceiveNoteItem.ItemValues.UnitOther.Name == u_ReceiveNoteItem.ItemValues.UnitOther.Name &&
                           ReceiveNoteItem.ItemValues.VariantName == u_ReceiveNoteItem.ItemValues.VariantName &&
                           ReceiveNoteItem.SynchroState == ReceiveNoteItem.enm_SynchroState.NotSent).FirstOrDefault());

                        if (tmp_ReceiveNoteItemSameItemCount >= 0)
                        {
                            // Automatic calculation is forced on only while the amount is raised,
                            // then the line's own setting is restored.
                            var tmp_Auto = this.Items[tmp_ReceiveNoteItemSameItemCount].ItemValues._AutoCalculate;
                            this.Items[tmp_ReceiveNoteItemSameItemCount].ItemValues._AutoCalculate = true;
                            // Amounts add up, e.g. an existing 3 plus an incoming 2 gives 5, and
                            // the stocked-in amounts are summed the same way.
                            this.Items[tmp_ReceiveNoteItemSameItemCount].ItemValues.Amount_Unit += u_ReceiveNoteItem.ItemValues.Amount_Unit;
                            this.Items[tmp_ReceiveNoteItemSameItemCount].AmountStockIn += u_ReceiveNoteItem.AmountStockIn;
                            this.Items[tmp_ReceiveNoteItemSameItemCount].ItemValues._AutoCalculate = tmp_Auto;

                            // pripadne pridanie SN k polozke na pridanie (spojenie s rovnakou polozkou)
                            if (u_ReceiveNoteItem.SerialNumbers != null && u_ReceiveNoteItem.SerialNumbers.Count > 0)
                            {
                                if (this.Items[tmp_ReceiveNoteItemSameItemCount].SerialNumbers == null)
                                {
                                    this.Items[tmp_ReceiveNoteItemSameItemCount].SerialNumbers = new List<Solletia.OBERON.Stock.SerialNumbers.SerialNumberItem>();
                                }
                                foreach (Solletia.OBERON.Stock.SerialNumbers.SerialNumberItem tmp_SerialNumberItem in u_ReceiveNoteItem.SerialNumbers)
                                {
                                    // Serial numbers are matched by SerialNumber text: for an
                                    // existing A(1) and incoming A(1), B(1), A becomes 2 and the
                                    // incoming B object is appended.
                                    var tmp_SerialNumberItemSameCount = this.Items[tmp_ReceiveNoteItemSameItemCount].SerialNumbers.IndexOf(this.Items[tmp_ReceiveNoteItemSameItemCount].SerialNumbers.Where(SerialNumberItem => SerialNumberItem.SerialNumber == tmp_SerialNumberItem.SerialNumber).FirstOrDefault());
                                    if (tmp_SerialNumberItemSameCount >= 0)
                                    {
                                        this.Items[tmp_ReceiveNoteItemSameItemCount].SerialNumbers[tmp_SerialNumberItemSameCount].Amount += tmp_SerialNumberItem.Amount;
                                    }
                                    else
                                    {
                                        this.Items[tmp_ReceiveNoteItemSameItemCount].SerialNumbers.Add(tmp_SerialNumberItem);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Step three: no GUID or content match, so the line is appended.
                            this.Items.Add(u_ReceiveNoteItem);
                        }
                    }

                    // Totals are recomputed on every successful path, including replacement.
                    this.Recalculate_ItemValues();
                    Result.Result = true;
                    return Result;
                }
                catch (Exception ex)
                {
                    Result = ZalvonoException.Get(string.Format("Chyba pri pridaní položky do príjemky. {0}", ex.Message));
                    return Result;
                }
            });
        }
      

        /// <summary>Vymazanie položky v dokumente.</summary>
        /// <param name="u_Item">Položka dokumentu.</param>
        /// <returns>ZalvonoException.</returns>
        public ZalvonoException DeleteItem(ReceiveNoteItem u_Item)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                // Removal is by List.Remove, which uses the item's Equals; an item not in the list
                // removes nothing but still recomputes and reports success.
                if (u_Item == null) { return ZalvonoException.Get(string.Format("Chyba pri vymazaní položky z príjemky. Objekt položky je prázdny.")); }

                this.Items.Remove(u_Item);
                this.Recalculate_ItemValues();

                Result.Result = true;
            }
            catch (Exception ex) { Result = ZalvonoException.Get(string.Format("Chyba pri vymazaní položky do príjemky. {0}", ex.Message)); return Result; }

            return Result;
        }

        /// <summary>Vymazanie položky v dokumente.</summary>
        /// <param name="u_ItemGUID">Položka dokumentu.</param>
        /// <returns>ZalvonoException.</returns>
        public ZalvonoException DeleteItem(string u_ItemGUID)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                // Empty or null GUIDs fail early; an unknown GUID is not an error.
                if (string.IsNullOrEmpty(u_ItemGUID)) { return ZalvonoException.Get(string.Format("Chyba pri vymazaní položky z príjemky. GUID položky je prázdny.")); }

                foreach (ReceiveNoteItem tmp_ReceiveNoteItem in this.Items ?? Enumerable.Empty<ReceiveNoteItem>())
                {
                    if (tmp_ReceiveNoteItem.ItemValues.RecordGUID == u_ItemGUID)
                    {
                        // Only the first line with the GUID is removed, and break leaves the
                        // foreach at once because a List changed during enumeration throws on the
                        // next step.
                        this.Items.Remove(tmp_ReceiveNoteItem);
                        break;
                    }
                }

                // Runs even when nothing was removed, keeping totals consistent with Items.
                Recalculate_ItemValues();

                Result.Result = true;
            }
            catch (Exception ex) { Result = ZalvonoException.Get(string.Format("Chyba pri vymazaní položky z príjemky. {0}", ex.Message)); return Result; }

            return Result;
        }



        /// <summary>Prepočíatanie hodnôt položiek dokumentu.</summary>
        public void Recalculate_ItemValues()
        {
            try
            {
                // The local list shadows the Items property; it collects each line's ItemValues in
                // document order.
                List<DocumentItem> Items = new List<DocumentItem>();
                foreach (ReceiveNoteItem tmp_ReceiveNoteItem in this.Items)
                {
                    Items.Add(tmp_ReceiveNoteItem.ItemValues);
                }

                // Exceptions here are only logged, so callers such as DeleteItem still return
                // success.
                this.PriceValues.Set_Items(Items);
            }
            catch (Exception ex) { System.Console.WriteLine(ex.Message); }
        }

        
        /// <summary>
        /// Aktualizuje množstvo vybranej položky dokumentu.
        /// </summary>
        /// <param name="RecordGUID">GUID položky dokumentu, ktorej sa má upraviť množstvo.</param>
        /// <returns>ZalvonoException.</returns>
        public ZalvonoException UpdateItemAmount(string RecordGUID, string Unit, decimal Amount)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                // Looks the line up by RecordGUID; -1 means no such line and yields a code 1
                // failure.
                var tmp_Count = this.Items.IndexOf(this.Items.Where(ReceiveNoteItem => ReceiveNoteItem.ItemValues.RecordGUID == RecordGUID).FirstOrDefault());
                if (tmp_Count == -1) { Result = ZalvonoException.Get("Chyba pri nastavení množstva položke príjemky.", 1); return Result; }

                // The quantity is set through the item in the given unit. As with adding or
                // deleting, the document totals are then recomputed.
                this.Items[tmp_Count].ItemValues.Amount_SET(Amount, Unit, true);
                this.Recalculate_ItemValues();

                Result.Result = true;
            }
            catch (Exception ex) { Result = ZalvonoException.Get("Chyba pri nastavení množstva. " + ex.Message, 1); return Result; }

            return Result;
        }

        /// <summary>
        /// Aktualizuje naskladnené množstvo vybranej položky dokumentu.
        /// </summary>
        /// <param name="RecordGUID">GUID položky dokumentu, ktorej sa má upraviť množstvo.</param>    
        /// <param name="u_Increment">true: zvyšuje počet naskladnených položiek, false: nastavuje počet naskladnených položiek na zadanú hodnotu.</param>    
        /// <returns>ZalvonoException.</returns>
        public ZalvonoException UpdateItemAmountStockIn(string RecordGUID, decimal AmountStockIn, string UnitName, bool u_Increment = false)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();

            try
            {
                // Same GUID lookup as UpdateItemAmount, with a code 1 failure when the line is
                // missing.
                var tmp_Count = this.Items.IndexOf(this.Items.Where(ReceiveNoteItem => ReceiveNoteItem.ItemValues.RecordGUID == RecordGUID).FirstOrDefault());
                if (tmp_Count == -1) { Result = ZalvonoException.Get("Chyba pri nastavení množstva pre naskladnenie.", 1); return Result; }

                // The line's own AmountStockInSet converts the amount in UnitName and either sets
                // or adds it; its failure is returned unchanged.
                Result = this.Items[tmp_Count].AmountStockInSet(AmountStockIn, UnitName, u_Increment);
                if (!Result.Result) { return Result; }

                // Unlike the amount update, stock-in changes do not call Recalculate_ItemValues.
                Result.Result = true;
            }
            catch (Exception ex) { Result = ZalvonoException.Get("Chyba pri nastavení množstva pre naskladnenie. " + ex.Message, 1); return Result; }

            return Result;
        }

        /// <summary>
        /// Vyhľadanie položky príjemky pre režim kontroly množstva.
        /// </summary>
        /// <param name="u_Value">Hladaná hodnota.</param>
        /// <param name="u_FindMethod">Parameter určujúci vyhľadávané pole.</param>
        /// <param name="out_StockDocumentItemList">Nájdené položky dokumentu.</param>
        /// <returns>ZalvonoException.</returns>
        public ZalvonoException FindItem(string u_Value, StockCard.enm_FindMethod u_FindMethod, out List<StockDocumentItem> out_StockDocumentItemList)
        {
            ZalvonoException Result = ZalvonoException.GetDefault();
            // The output list exists before any work, so callers never receive null even on
            // failure.
            out_StockDocumentItemList = new List<StockDocumentItem>();

            try
            {
                foreach (ReceiveNoteItem tmp_ReceiveNoteItem in this.Items ?? Enumerable.Empty<ReceiveNoteItem>())
                {
                    // Lines in Unknown synchronization state are skipped entirely.
                    if (tmp_ReceiveNoteItem.SynchroState != ReceiveNoteItem.enm_SynchroState.Unknown)
                    {
                        StockDocumentItem tmp_StockDocumentItem = new StockDocumentItem();
                        // Each candidate is tested against its own stock card and values; only the
                        // last test result is kept, and it is overwritten below.
                        Result = StockDocumentItems.Features.FindStockDocumentItem(u_Value, u_FindMethod, tmp_ReceiveNoteItem.StockCard, tmp_ReceiveNoteItem.ItemValues);
                        if (Result.Result)
                        {
                            // The found entry refers to the line's stock card and values rather
                            // than building new ones.
                            tmp_StockDocumentItem.StockCard = tmp_ReceiveNoteItem.StockCard;
                            tmp_StockDocumentItem.ItemValues = tmp_ReceiveNoteItem.ItemValues;

                            out_StockDocumentItemList.Add(tmp_StockDocumentItem);
                        }
                    }
                }
                // No match gives error code 9170 and a message containing the searched value.
                if (out_StockDocumentItemList.Count == 0) { return Result = ZalvonoException.Get("Režim overenia množstva: skladová položka sa podľa hodnoty '" + u_Value + "' v príjemke nenašla.", 9170); }

                Result.Result = true;
            }
            catch (Exception ex) { Result = ZalvonoException.Get(string.Format("Režim overenia množstva: chyba pri hľadaní položky. ReceiveNote - FindItem {0}", ex.Message)); return Result; }

            return Result;
        }

        /// <summary>
        /// Resolves a unit name against the list, ignoring case, into the ref unit info.
        /// </summary>
        private void z_ConvertUnitTo_DocumentItemUnitInfo(string u_UnitName, List<Shared.Common.Units.Unit> u_UnitList, ref DocumentItemUnitInfo urf_DocumentItemUnitInfo)
        {
            try
            {
                // With no list, the ref stays as it was, possibly null, which sends the caller to
                // its fallback unit.
                if (u_UnitList == null) { return; }
                // Otherwise an empty unit info is created, so an unmatched name returns an object
                // with no fields assigned here.
                if (urf_DocumentItemUnitInfo == null) { urf_DocumentItemUnitInfo = new DocumentItemUnitInfo(); }

                foreach (Shared.Common.Units.Unit tmp_Unit in u_UnitList ?? Enumerable.Empty<Shared.Common.Units.Unit>())
                {
                    if (tmp_Unit.Name.ToLower() == u_UnitName.ToLower())
                    {
                        urf_DocumentItemUnitInfo.Name = tmp_Unit.Name;
                        // Both coefficients are set to 0 for a base unit; only the name and the
                        // integer-only flag are copied from the list entry.
                        urf_DocumentItemUnitInfo.Coeficient = 0;
                        urf_DocumentItemUnitInfo.PriceCoeficient = 0;
                        urf_DocumentItemUnitInfo.OnlyIntegerAmount = tmp_Unit.OnlyIntegerAmount;

                        return;
                    }
                }
            }
            catch (Exception ex) { System.Console.WriteLine(ex.ToString()); }
        }

        #region IDisposable Support
        /// <summary>
        /// Makes repeated Dispose calls no-ops.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared in this class; the call follows the standard dispose
            // pattern.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // Only the flag changes; there is nothing else to release.
            disposed = true;
        }
        #endregion
    }
}
