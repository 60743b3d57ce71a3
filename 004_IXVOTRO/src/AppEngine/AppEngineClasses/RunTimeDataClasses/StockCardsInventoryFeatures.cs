/*
 * Holds the stock-card inventory search results for the current stock and keeps them in one
 * observable collection. A search sends the request to the web service, converts each returned
 * record into the app's StockCardInventory, and refills that same collection. Lookups by cash
 * register code or ID number then run only over those loaded results. The conversion methods copy
 * web service records and their variants into app objects, and turn an app record back into an
 * outgoing record that carries the physical count. Public operations report success or failure
 * through a ZalvonoException and its Result flag, and exceptions are logged through TrackError.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Solletia.OBERON.Stock.StockCards;
using OBERONServiceGen2;
using StockCard = Solletia.OBERON.Stock.StockCards.StockCard;
using StockCardInventory = Solletia.OBERON.Stock.StockCards.StockCardInventory;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    /// <summary>
    /// Derives from BaseFeatures, whose constructor receives the engine; the engine is reached as
    /// _AppEngine for configuration, the web service client, error tracking and the units
    /// converter.
    /// </summary>
    public class StockCardsInventoryFeatures : BaseFeatures, IDisposable                               // V09.02.330 
    {
        #region SC InventoryFeatures - DATA
        //
        const string CONST_ClassName = nameof(StockCardsInventoryFeatures);                             // V09.02.330 

        /// <summary>
        /// Created once in the constructor and never replaced while the object lives: searches
        /// clear and refill it, so views bound to StockCardsInventory stay attached to the same
        /// instance. Dispose clears it and sets it to null.
        /// </summary>
        private ObservableCollection<StockCardInventory> prp_StockCardsInventory;
        public ObservableCollection<StockCardInventory> StockCardsInventory
        {
            // Returns null after Dispose, which is why the lookup loops below guard with an empty
            // sequence.
            get { return prp_StockCardsInventory;  }
        }
        /// <summary>
        /// A search that returns exactly one item sets this; a search with zero or several results
        /// leaves the previous value in place.
        /// </summary>
        public StockCardInventory StockCardInventory_Selected { get; set; }     // V09.02.330 - On event User selecting a stock card.

        #endregion


        /// <summary>
        /// These values are cast to int and sent as the request's FindMethod; automatic search
        /// produces BarCode, CashRegisterCode or FullText.
        /// </summary>
        public enum enm_StockCardsInventoryFindMethod { Identificator = 0, Number = 1, BarCode = 2, CashRegisterCode = 3, PLU = 4, Name = 9, FullText = 99 };


        #region SC Inventory - CONSTRUCTOR + DISPOSE

        public StockCardsInventoryFeatures(AppEngine u_AppEngine) : base(u_AppEngine)                  // V09.02.330
        {
            try
            {
                // If this allocation fails, the error is logged and the field stays null, so
                // lookups then behave as if nothing were loaded.
                prp_StockCardsInventory = new ObservableCollection<StockCardInventory>();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - Constructor error: {e.Message}.");
            }
        }


        #region BASE DISPOSE

        #region To detect redundant calls

        /// <summary>
        /// Set once the first Dispose call has run, so any later call does nothing.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// The disposing argument is not checked. Clearing runs on both the explicit path and any
        /// other path, and any exception during clearing is swallowed.
        /// </summary>
        protected virtual void Dispose(bool disposing)                  // V09.01.291
        {
            if (!disposedValue)
            {
                try
                {
                    if (prp_StockCardsInventory != null)
                    {
                        // Clear raises a Reset notification, so bound views empty themselves
                        // before the reference is dropped.
                        prp_StockCardsInventory.Clear();
                        prp_StockCardsInventory = null;
                    }
                }
                catch (Exception)
                { }

                // Set even when clearing threw, so a failed cleanup is not retried.
                disposedValue = true;
            }
        }

        #endregion


        // This code added to correctly implement the disposable pattern.
        public void Dispose()                               // V09.01.291
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion


        #region SC Inventory -- FUNCTIONS

        /// <summary>
        /// Searches the service in the current stock by the given text and replaces
        /// StockCardsInventory with the results. Success only when at least one item is found and
        /// converted; failures come back as an ZalvonoException with Result false, and exceptions are
        /// logged and returned with code 1 rather than thrown.
        /// </summary>
        public Solletia.Basic.Exceptions.ZalvonoException SearchStockCardInventory(string u_SearchValue)
        {
            // Every early return below overwrites this with the service result or a new error;
            // Result becomes true only at the end of the success path.
            Solletia.Basic.Exceptions.ZalvonoException ret = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                OBERONServiceGen2.StockCardInventoryFindArg reqStockCardFindArg = new OBERONServiceGen2.StockCardInventoryFindArg();
                // The search is always scoped to the stock currently selected in StockFeatures, by
                // its name.
                reqStockCardFindArg.StockOrStockGroupName = _AppEngine.RunTimeData.StockFeatures.Stock.Name;
                reqStockCardFindArg.FindValue = u_SearchValue;
                // Small images and variants are requested so that FromWsStockCardInventory can
                // fill ImageData and Variants from the response.
                reqStockCardFindArg.GetSmallImages = true;
                reqStockCardFindArg.GetVariants = true;

                OBERONServiceGen2.StockCardInventoryFindData respStockCardFindData;

                // Maps the user's configured find method onto the service's integer code. If the
                // setting matches none of these cases, FindMethod keeps the value the request
                // object was created with.
                switch(_AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod)
                {
                    case AppConfiguration.SearchSettings.enm_FindMethod.Automatic:
                        // The code is chosen from the shape of the text, for example "1234" gives
                        // CashRegisterCode (3) and "Milk" gives FullText (99).
                        reqStockCardFindArg.FindMethod = z_AutomaticSearch_StockCard(u_SearchValue);
                        break;

                    case AppConfiguration.SearchSettings.enm_FindMethod.StockCard_Number:
                        reqStockCardFindArg.FindMethod = (int)enm_StockCardsInventoryFindMethod.Number;     // 1;
                        break;

                    case AppConfiguration.SearchSettings.enm_FindMethod.StockCard_Barcode:
                        reqStockCardFindArg.FindMethod = (int)enm_StockCardsInventoryFindMethod.BarCode;    // 2;
                        break;

                    case AppConfiguration.SearchSettings.enm_FindMethod.StockCard_ItemCode:
                        reqStockCardFindArg.FindMethod = (int)enm_StockCardsInventoryFindMethod.CashRegisterCode;       // 3;
                        break;

                    case AppConfiguration.SearchSettings.enm_FindMethod.StockCard_Name:
                        // This sends the raw value 8, not a member of
                        // enm_StockCardsInventoryFindMethod (whose Name is 9).
                        reqStockCardFindArg.FindMethod = 8;
                        break;
                }
                // Reset before the ref call, so a null after a successful call can only mean the
                // service returned no data.
                respStockCardFindData = null;

                // A failed service result is passed straight back to the caller with its own
                // message and code.
                ret = _AppEngine.WebServiceClient.Stock_StockCardsInventory_Find(reqStockCardFindArg, ref respStockCardFindData);
                if (ret.Result == false)  return ret;
                
                if (respStockCardFindData == null)
                {
                    // An empty response is reported with code 1 and a message asking the user to
                    // search again.
                    ret = Solletia.Basic.Exceptions.ZalvonoException.Get(@"Pri komunikácii s webovou službou došlo ku chybe. Opakujte hľadanie prosím.", 1);
                    return ret;
                }

                if (respStockCardFindData?.Items?.Length == 0)
                {
                    ret = Solletia.Basic.Exceptions.ZalvonoException.Get($"Nenašla sa žiadna skladová karta, ktorá by zodpovedala hľadanému reťazcu '{u_SearchValue}'.", 1);
                    return ret;
                }

                // Konvertuje .
                ret = z_ConvertStockCardsFindData(respStockCardFindData);
                if (ret.Result == false)  return ret;

                // Ak bola iba jedna položka vrátená z hľadania nastaví ju ako Selected:            // V09.02.330
                if (respStockCardFindData.Items.Length == 1)
                    this.StockCardInventory_Selected = this.StockCardsInventory[0];

                ret.Result = true;
                return ret;
            }
            catch (Exception e)
            {
                // The log entry uses code 2, while the error returned to the caller uses code 1.
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 2, $"StockCardsInventoryFeatures - SearchStockCardInventory error: {e.Message}.");
                ret = Solletia.Basic.Exceptions.ZalvonoException.Get(e.Message, 1);
            }

            return ret;
        }


        /// <summary>
        /// Finds a card among the loaded search results by cash register code, using
        /// string.Compare, which is case-sensitive and follows the current culture. The first match
        /// wins. If nothing matches, urf_StockCard is left unchanged and code 9170 is returned.
        /// </summary>
        public Solletia.Basic.Exceptions.ZalvonoException GetStockCardInventory(string u_CashRegisterCode, ref StockCardInventory urf_StockCard)       // V09.02.330
        {
            Solletia.Basic.Exceptions.ZalvonoException ret = null;
            ret = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

            try
            {
                // Kontroly:
                if (string.IsNullOrEmpty(u_CashRegisterCode) == true)
                {
                    // Both null and empty input are rejected with code 9200 before the collection
                    // is scanned.
                    ret = Solletia.Basic.Exceptions.ZalvonoException.Get($"Kód položky nie je zadaný.", 9200);
                    return ret;
                }

                // A disposed or never-created collection is scanned as empty, so the result is
                // "not found" rather than an exception.
                foreach (StockCardInventory item in this.StockCardsInventory ?? Enumerable.Empty<StockCardInventory>())
                {
                    // An item whose CashRegisterCode is null compares as unequal rather than
                    // throwing.
                    if (string.Compare(item.CashRegisterCode, u_CashRegisterCode) == 0)
                    {
                        urf_StockCard = item;
                        ret.Result = true;
                        return ret;
                    }
                }
                ret = Solletia.Basic.Exceptions.ZalvonoException.Get($"Položka nebola nájdená.", 9170);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 2, $"StockCardsInventoryFeatures - GetStockCard error: {e.Message}.");
                ret = Solletia.Basic.Exceptions.ZalvonoException.Get(e.Message, 1);
            }
            return ret;
        }


        /// <summary>
        /// This function get stock card inventory from local memory.
        /// </summary>
        /// <param name="u_StockCardIDNum"></param>
        /// <param name="urf_StockCard"></param>
        /// <returns></returns>
        public Solletia.Basic.Exceptions.ZalvonoException GetStockCardInventory(long u_StockCardIDNum, ref StockCardInventory urf_StockCard)        // V09.02.330 
        {
            Solletia.Basic.Exceptions.ZalvonoException ret = null;
            ret = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

            try
            {
                // Kontroly:
                if(u_StockCardIDNum == 0)
                {
                    ret = Solletia.Basic.Exceptions.ZalvonoException.Get($"Jednoznačný identifikátor položky nie je zadaný.", 9200);
                    return ret;
                }
                    
                foreach (StockCardInventory item in this.StockCardsInventory ?? Enumerable.Empty<StockCardInventory>())
                {
                    // Returns on the first equal IDNum, so any later duplicate is never reached.
                    if (item.IDNum == u_StockCardIDNum)
                    {
                        urf_StockCard = item;
                        ret.Result = true;
                        return ret;
                    }
                }
                ret = Solletia.Basic.Exceptions.ZalvonoException.Get($"Položka nebola nájdená.", 9170);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 2, $"StockCardsInventoryFeatures - GetStockCard error: {e.Message}.");
                ret = Solletia.Basic.Exceptions.ZalvonoException.Get(e.Message, 1);
            }

            return ret;
        }


        /// <summary>
        /// Copies seven identity and display fields (IDNum, stock ID and name, name, number, image,
        /// location) into a new StockCard; all other StockCard fields keep their defaults.
        /// </summary>
        public Solletia.Basic.Exceptions.ZalvonoException ConvertToStockCard(StockCardInventory u_StockCardInventory, out StockCard out_StockCard)
        {
            Solletia.Basic.Exceptions.ZalvonoException ret = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            // Assigned before the try block, so the out parameter is always set. If
            // u_StockCardInventory is null, the first copy throws and the caller receives this
            // empty StockCard together with an error of code 1.
            out_StockCard = new StockCard();

            try
            {
                out_StockCard.IDNum = u_StockCardInventory.IDNum;
                out_StockCard.StockIDNum = u_StockCardInventory.IDNum_Stock;
                out_StockCard.StockName = u_StockCardInventory.StockName;
                out_StockCard.Name = u_StockCardInventory.Name;
                out_StockCard.CardNumber = u_StockCardInventory.Number;
                out_StockCard.ImageData = u_StockCardInventory.ImageData;
                out_StockCard.Location = u_StockCardInventory.Location;

                ret.Result = true;
                return ret;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 2, $"StockCardsInventoryFeatures - ConvertToStockCard error: {e.Message}.");
                ret = Solletia.Basic.Exceptions.ZalvonoException.Get(e.Message, 1);
            }; 

            return ret;
        }

        #endregion


        #region SC Inventory -- CONVERT
        /// <summary>
        /// Fills an existing target object and does not create one. Errors are logged but not
        /// returned, so an exception part-way leaves the earlier fields set and the later ones
        /// untouched. For example, a null PricesInfo throws at the VATRate line, so Barcode, Name
        /// and everything after stay unset.
        /// </summary>
        internal void FromWsStockCardInventory(OBERONServiceGen2.StockCardInventory u_Ws_StockCardInventory, ref StockCardInventory urf_StockCardInventory)
        {
            try
            {
                // 1nd part.
                urf_StockCardInventory.IDNum = u_Ws_StockCardInventory.IDNum;
                urf_StockCardInventory.IDNum_Stock = u_Ws_StockCardInventory.StockIDNum;
                urf_StockCardInventory.StockName = u_Ws_StockCardInventory.StockName;
                urf_StockCardInventory.Number = u_Ws_StockCardInventory.CardNumber;
                urf_StockCardInventory.CashRegisterCode = u_Ws_StockCardInventory.CashRegisterCode;
                urf_StockCardInventory.AmountPhysicalIsSet = u_Ws_StockCardInventory.AmountPhysicalIsSet;
                urf_StockCardInventory.AmountPhysicalPrevious = u_Ws_StockCardInventory.AmountPhysicalPrevious;     // V09.02.335
                // A missing VAT rate becomes 0 instead of failing the conversion.
                urf_StockCardInventory.VATRate = u_Ws_StockCardInventory.PricesInfo.VATRate.GetValueOrDefault();              // V09.02.333 Simplify assignment.
                urf_StockCardInventory.Barcode = u_Ws_StockCardInventory.BarCode;
                urf_StockCardInventory.Name = u_Ws_StockCardInventory.Name;

                urf_StockCardInventory.Unit = u_Ws_StockCardInventory.Unit;                     // V09.02.340
                // The date conversion has its own guard, so a bad date leaves
                // DateTime_LastUpdate_Inventory unset while the rest of the mapping continues.
                try
                {
                    urf_StockCardInventory.DateTime_LastUpdate_Inventory = Solletia.Basic.DateAndTime.Convert_DateTime_FromSOAP(u_Ws_StockCardInventory.DateTime_LastUpdate_Inventory, false);
                }
                catch (Exception) { }
                // UnitOthers is created only when the first extra unit arrives, so a card with no
                // extra units keeps a null list. Rows are appended, so converting into the same
                // target twice adds them twice.
                foreach (OBERONServiceGen2.UnitInfo item in u_Ws_StockCardInventory.UnitOthers ?? Enumerable.Empty<OBERONServiceGen2.UnitInfo>())     // V09.02.335
                {
                    Solletia.OBERON.Stock.StockCards.UnitInfo row = new Solletia.OBERON.Stock.StockCards.UnitInfo();
                    // Each extra unit is converted by UnitsFeatures into a fresh row before it is
                    // added.
                    _AppEngine.RunTimeData.UnitsFeatures.From_Ws_UnitInfo(item, ref row);
                    if (urf_StockCardInventory.UnitOthers == null)
                        urf_StockCardInventory.UnitOthers = new List<Solletia.OBERON.Stock.StockCards.UnitInfo>();
                    urf_StockCardInventory.UnitOthers.Add(row);
                }

                // 2nd part - Stock information.
                urf_StockCardInventory.PriceWithVAT1 = u_Ws_StockCardInventory.PricesInfo.PriceWithVAT1.GetValueOrDefault();
                urf_StockCardInventory.PriceWithVAT2 = u_Ws_StockCardInventory.PricesInfo.PriceWithVAT2.GetValueOrDefault();
                urf_StockCardInventory.PriceWithVAT3 = u_Ws_StockCardInventory.PricesInfo.PriceWithVAT3.GetValueOrDefault();
                urf_StockCardInventory.PriceWithVAT4 = u_Ws_StockCardInventory.PricesInfo.PriceWithVAT4.GetValueOrDefault();

                urf_StockCardInventory.AmountEvidence = u_Ws_StockCardInventory.AmountEvidence;
                urf_StockCardInventory.AmountPhysical = u_Ws_StockCardInventory.AmountPhysical;
                urf_StockCardInventory.Location = u_Ws_StockCardInventory.Location;
                urf_StockCardInventory.TextAdditional = u_Ws_StockCardInventory.TextAdditional;

                // Variants follow the same lazy, append-only pattern as UnitOthers: the list stays
                // null when the service sends none.
                foreach (OBERONServiceGen2.StockCardInventoryVariantItem item in u_Ws_StockCardInventory.Variants ?? Enumerable.Empty<OBERONServiceGen2.StockCardInventoryVariantItem>())
                {
                    if(urf_StockCardInventory.Variants == null)
                    {
                        urf_StockCardInventory.Variants = new List<StockCardInventory_Variant>();
                    }
                    StockCardInventory_Variant itemVariant = new StockCardInventory_Variant();
                    FromWsStockCardInventoryVariantItem(item, ref itemVariant);
                    urf_StockCardInventory.Variants.Add(itemVariant);
                }

                try
                {
                    // The image assignment has its own try block, so a failure here is logged
                    // under a separate message and does not skip anything else.
                    urf_StockCardInventory.ImageData = u_Ws_StockCardInventory.ImageSmall;
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 1, $"{getClassName()} - FromWsStockCardInventory error: {ex.Message}.");
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 1, $"{getClassName()} - ConvertData error: {e.Message}.");
            }
        }


        /// <summary>
        /// Builds the outgoing record for saving a counted amount, and creates it when the ref
        /// argument is null. It carries only the identity, stock, and physical amount fields, plus
        /// the previous amount. Any fields already on a passed-in record are kept.
        /// </summary>
        internal void ToWsStockCardInventory(StockCardInventory u_StockCardInventory, IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel u_StockCardInventoryModel, ref OBERONServiceGen2.StockCardInventory urf_Ws_StockCardInventory)
        {
            try
            {
                if (urf_Ws_StockCardInventory == null)  urf_Ws_StockCardInventory = new OBERONServiceGen2.StockCardInventory();
                urf_Ws_StockCardInventory.IDNum = u_StockCardInventory.IDNum;
                urf_Ws_StockCardInventory.StockIDNum = u_StockCardInventory.IDNum_Stock;
                urf_Ws_StockCardInventory.StockName = u_StockCardInventory.StockName;
                urf_Ws_StockCardInventory.AmountPhysical = u_StockCardInventory.AmountPhysical;
                // The record is always flagged as counted, whatever the incoming flag was.
                urf_Ws_StockCardInventory.AmountPhysicalIsSet = true;
                urf_Ws_StockCardInventory.AmountPhysicalPrevious = u_StockCardInventory.AmountPhysicalPrevious;     // V09.02.335

                // Variant:
                if (u_StockCardInventory.HasVariants == true 
                        && u_StockCardInventoryModel.Variant_Selected != null)                             // V09.02.330
                {
                    // Sends a one-element array that holds the card's whole AmountPhysical under
                    // the selected variant's ID; no other variant is sent.
                    urf_Ws_StockCardInventory.Variants = new StockCardInventoryVariantItem[1];
                    StockCardInventoryVariantItem itemVariant = new StockCardInventoryVariantItem()
                    {
                        IDNum = u_StockCardInventoryModel.Variant_Selected.IDNum,
                        AmountPhysical = u_StockCardInventory.AmountPhysical
                    };
                    urf_Ws_StockCardInventory.Variants[0] = itemVariant;
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 1, $"{getClassName()} - ToWsStockCardInventory error: {e.Message}.");
            }
        }


        /// <summary>
        /// Copies every variant field one-to-one. As in the card conversion, errors are only
        /// logged, so the caller still adds the variant even when the copy stopped part-way.
        /// </summary>
        private void FromWsStockCardInventoryVariantItem(StockCardInventoryVariantItem u_WsStockCardInventoryVariantItem, ref StockCardInventory_Variant urf_StockCardInventory_Variant)
        {
            try
            {
                urf_StockCardInventory_Variant.AmountDifference = u_WsStockCardInventoryVariantItem.AmountDifference;      // V09.02.330
                urf_StockCardInventory_Variant.AmountEvidence = u_WsStockCardInventoryVariantItem.AmountEvidence;
                urf_StockCardInventory_Variant.AmountPhysical = u_WsStockCardInventoryVariantItem.AmountPhysical;
                urf_StockCardInventory_Variant.AmountPhysicalPrevious = u_WsStockCardInventoryVariantItem.AmountPhysicalPrevious;   // V09.02.335
                urf_StockCardInventory_Variant.Barcode = u_WsStockCardInventoryVariantItem.Barcode;
                urf_StockCardInventory_Variant.IDNum = u_WsStockCardInventoryVariantItem.IDNum;
                urf_StockCardInventory_Variant.Name = u_WsStockCardInventoryVariantItem.Name;
                urf_StockCardInventory_Variant.SortOrder = u_WsStockCardInventoryVariantItem.SortOrder;
                urf_StockCardInventory_Variant.Disabled = u_WsStockCardInventoryVariantItem.Disabled;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 1, $"{getClassName()} - FromWsStockCardInventoryVariantItem error: {e.Message}.");
            }
        }


        #endregion


        #region SEARCH

        /// <summary>
        /// This function converts Ws receive object into application class StockCardInventory.
        /// </summary>
        /// <param name="u_StockCardInventoryFindData"></param>
        /// <returns></returns>
        private Solletia.Basic.Exceptions.ZalvonoException z_ConvertStockCardsFindData(OBERONServiceGen2.StockCardInventoryFindData u_StockCardInventoryFindData)
        {
            Solletia.Basic.Exceptions.ZalvonoException ret = null;
            ret = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

            try
            {
                // Clear on an ObservableCollection raises a Reset notification even when the
                // collection is empty, and this check avoids that.
                if (this.StockCardsInventory.Count != 0)
                    this.StockCardsInventory.Clear();

                // Null response data or null Items are treated as no items. Each Add raises its
                // own change notification for bound views.
                foreach (OBERONServiceGen2.StockCardInventory item in u_StockCardInventoryFindData?.Items ?? Enumerable.Empty<OBERONServiceGen2.StockCardInventory>())
                {
                    StockCardInventory row = new StockCardInventory();
                    this.FromWsStockCardInventory(item, ref row);
                    this.StockCardsInventory.Add(row);
                }

                ret.Result = true;
                return ret;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 2, $"StockCardsInventoryFeatures - z_ConvertStockCardsFindData error: {e.Message}.");
                ret = Solletia.Basic.Exceptions.ZalvonoException.Get(e.Message, 1);
            };

            return ret;
        }


        /// <summary>
        /// Chooses the find method from the search text. Numeric text of length 7 or more gives
        /// BarCode (2), for example "8580001234567". Numeric text of length 6 or less gives
        /// CashRegisterCode (3), for example "1234". Anything else gives FullText (99).
        /// </summary>
        private int z_AutomaticSearch_StockCard(string u_SearchValue)
        {
            if (Solletia.Basic.Numerics.IsNumeric(u_SearchValue) == true)
            {
                if (u_SearchValue.Length >= 7)
                {
                    // When weight codes are enabled the detector is called first, but its result
                    // is not used, and both branches return BarCode.
                    if(_AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.WeightCode_Enabled == true)
                    {
                        z_WeightCode_Detection(u_SearchValue);
                        return (int)enm_StockCardsInventoryFindMethod.BarCode;
                    }
                    else
                    {
                        return (int)enm_StockCardsInventoryFindMethod.BarCode;
                    }
                }
                else if (u_SearchValue.Length <= 6)
                    return (int)enm_StockCardsInventoryFindMethod.CashRegisterCode;
            }

            return (int)enm_StockCardsInventoryFindMethod.FullText;
        }


        /// <summary>
        /// Returns true only for a 13-character value whose first two characters are 20 through 29.
        /// For example, "2512345678901" gives true, while "5912345678901" or any 12-character value
        /// gives false.
        /// </summary>
        private bool z_WeightCode_Detection(string u_Value)
        {
            try
            {

                // The non-short-circuit | evaluates all ten StartsWith calls, even after one has
                // matched.
                if ((u_Value.Length == 13) && ((u_Value.StartsWith("20") | u_Value.StartsWith("21") | u_Value.StartsWith("22") | u_Value.StartsWith("23") | u_Value.StartsWith("24") | u_Value.StartsWith("25") | u_Value.StartsWith("26") | u_Value.StartsWith("27") | u_Value.StartsWith("28") | u_Value.StartsWith("29"))))
                {
                    return true;
                }

                return false;

            }
            catch (Exception e)
            {
                // Null input throws at the Length check. It is written to the console instead of
                // TrackError, and the method then returns false.
                Console.WriteLine(e.Message);
            }

            return false;
        }

        #endregion



    }       // Class.
}
