/*
 * Keeps a local cache of stock cards fetched from the OBERON web service and turns it into lookups
 * and picker models. StockCards_Find builds a search argument and sends it through the engine's
 * web-service client. z_ConvertStockCardsFindData then clears the cache and refills it, mapping
 * each returned card with FromWsStockCard. The cache lookups, the variant barcode check and the
 * picker-model fillers read the cards afterwards, so a find has to run before them. StockCard_Mark
 * and StockCard_Update send changes to the service without touching the cache. Most public methods
 * report through a ZalvonoException result object instead of throwing, and log unexpected
 * exceptions through the engine's TrackError.
 */
namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    //░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░ ░
    using IXVOTRO.Services;
    using static Solletia.Basic.DateAndTime;
    using Solletia.Basic.Drawing;
    using Solletia.Basic.Exceptions;
    using Solletia.OBERON.Shared;
    using Solletia.OBERON.Stock.StockCards;
    using Solletia.OBERON.Stock.StockDocumentItems;
    using OBERONServiceGen2;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using Solletia.OBERON.Stock.SerialNumbers;
    using IXVOTRO.AppEngine.AppEngineClasses.BasicClasses;
    using Solletia.OBERON.Stock;
    using IXVOTRO.WebServiceConnector;
    using Solletia.OBERON.Shared.Common.Document;
    using IXVOTRO.AppEngine.AppConfiguration;
    using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;

    #region [░▒ StockCardsFeatures ▒░]

    /// <summary>
    /// Instances are built with the application engine. Every service call, user setting, related
    /// feature object and log entry used below is reached through that engine reference.
    /// </summary>
    public class StockCardsFeatures : BaseFeatures, IDisposable
    {
        #region [░▒ Enumerators ▒░]
        /// <summary>
        /// Members are cast to int and sent as GetFileRepositoryBinaryDataMode in find requests.
        /// Both StockCards_Find overloads send SmallImages, and the binary data that comes back is
        /// what FromWsStockCard copies into ImageData.
        /// </summary>
        public enum enm_GetFileRepositoryBinaryDataMode
        {
            None = 0,
            All = 1,
            Filter = 2,
            PreviewImages = 32,
            SmallImages = 128,
        }
        //---
        public enum enm_StockCardsMarkMode
        {
            /// <summary>
            /// StockCard_Mark sends the numeric value of the chosen member unchanged as MarkMode,
            /// so these numbers go to the service as written.
            /// </summary>
            Unknown = 0,
            Mark = 1,
            UnMark = 2,
            MarkAll = 8,
            UnMarkAll = 9,
        }
        //---
        public enum enm_VariantSelectMode
        {
            OnDocument = 0, //vyber pri vystavovani dokladu
            OnItem = 1,     //vyber pri vystavovani poloz. dokl
        }
        #endregion [░▒ Enumerators ▒░]

        #region [░▒ Properties ▒░]
        /// <summary>
        /// property StockCards
        /// </summary>
        public ObservableCollection<Solletia.OBERON.Stock.StockCards.StockCard> StockCards
        {
            // Read-only reference: callers can add or remove cards but cannot swap the collection.
            // z_ConvertStockCardsFindData clears and refills this same instance, so anything bound
            // to it sees each new search. After Dispose it returns null.
            get
            {
                return prp_StockCards;
            }
        }
        ///---
        ObservableCollection<Solletia.OBERON.Stock.StockCards.StockCard> prp_StockCards;
        ///---
        List<StockDocumentItem> prp_StockDocumentItems;
        ///---
        public List<StockDocumentItem> StockDocumentItems
        {
            // The constructor starts this as an empty list. The setter lets callers replace the
            // whole list.
            get { return prp_StockDocumentItems; }
            set { prp_StockDocumentItems = value; }
        }
        ///---
        public StockDocumentItem StockDocumentItem_Selected { get; set; }
        ///--- the stock card the pages work on (picked, scanned or opened from a document line)
        public Solletia.OBERON.Stock.StockCards.StockCard StockCard_Selected { get; set; }
        ///---
        public enm_VariantSelectMode VariantSelectMode { get; set; }
        #endregion [░▒ Properties ▒░]

        #region [░▒ Constructors ▒░]
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="u_AppEngine"></param>
        public StockCardsFeatures(AppEngine u_AppEngine) : base(u_AppEngine)
        {
            // If either allocation throws, the error is logged and the object is left with null
            // collections.
            try
            {
                prp_StockCards = new ObservableCollection<Solletia.OBERON.Stock.StockCards.StockCard>();
                prp_StockDocumentItems = new List<StockDocumentItem>();
            }
            catch (Exception Exception)
            {
                _AppEngine.TrackError(Exception, TraceEventType.Error, 1, string.Format("{0} - Constructor error: {1}.", getClassName(), Exception.Message));
            }
        }
        #endregion [░▒ Constructors ▒░]

        #region [░▒ Public methods ▒░]
        /// <summary>
        /// Z cache vrati skladovu kartu podla kodu polozky.
        /// </summary>
        /// <param name="u_CashRegisterCode"></param>
        /// <param name="urf_StockCard"></param>
        /// <returns></returns>
        public ZalvonoException GetStockCard_FromCache(string u_CashRegisterCode, ref Solletia.OBERON.Stock.StockCards.StockCard urf_StockCard)
        {
            // Starts from the default result. Only a match sets Result to true. The empty-code
            // exit, the no-match exit and the catch each replace it with a new message object.
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                // A null or empty code is rejected before the scan, with user message code 9200.
                if (string.IsNullOrEmpty(u_CashRegisterCode))
                {
                    ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Kód položky nie je zadaný.", 9200, ZalvonoException.enm_ExceptionTypes.UserMessage);
                    return ZalvonoException;
                }
                // Linear scan of the cache in order. The first card whose CashRegisterCode equals
                // the argument wins, so a duplicate code further down is never returned.
                // string.Compare here is case-sensitive and culture-aware. A card with a null code
                // compares as unequal instead of throwing.
                foreach (Solletia.OBERON.Stock.StockCards.StockCard u_StockCard in StockCards)
                {
                    if (string.Compare(u_StockCard.CashRegisterCode, u_CashRegisterCode) == 0)
                    {
                        // The ref argument is overwritten only on a match. On every other exit the
                        // caller's value stays as it was passed.
                        urf_StockCard = u_StockCard;
                        ZalvonoException.Result = true;
                        return ZalvonoException;
                    }
                }
                // Reached when the loop ends without a match, including when the cache is empty
                // (code 9170).
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Položka nebola nájdená.", 9170, ZalvonoException.enm_ExceptionTypes.UserMessage);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - GetStockCard error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Z cache vrati skladovu kartu podla IDNum.
        /// </summary>
        /// <param name="u_StockCardIDNum"></param>
        /// <param name="urf_StockCard"></param>
        /// <returns></returns>
        public ZalvonoException GetStockCard_FromCache(long u_StockCardIDNum, ref Solletia.OBERON.Stock.StockCards.StockCard urf_StockCard)
        {
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                // Zero counts as no identifier given, so a card whose IDNum is 0 can never be
                // found through this overload.
                if (u_StockCardIDNum == 0)
                {
                    ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Jednoznačný identifikátor položky nie je zadaný.", 9200, ZalvonoException.enm_ExceptionTypes.UserMessage);
                    return ZalvonoException;
                }
                // The first card with an equal IDNum is returned. Later cards with the same id are
                // ignored.
                foreach (Solletia.OBERON.Stock.StockCards.StockCard u_StockCard in StockCards)
                {
                    if (u_StockCard.IDNum == u_StockCardIDNum)
                    {
                        urf_StockCard = u_StockCard;
                        ZalvonoException.Result = true;
                        return ZalvonoException;
                    }
                }
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Položka nebola nájdená.", 9170, ZalvonoException.enm_ExceptionTypes.UserMessage);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - GetStockCard error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Prehľadá službou skladové karty pre dodávateľský sklad.
        /// </summary>
        /// <param name="u_SearchValue"></param>
        /// <param name="u_BusinessPartnerIDNum"></param>
        /// <returns></returns>
        public ZalvonoException StockCards_Find(string[] u_SearchValue, long u_BusinessPartnerIDNum = 0)
        {
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                // The empty response object is passed by ref, and the client may replace it. That
                // is why a null check follows the call.
                OBERONServiceGen2.StockCardsFindData wc_StockCardFindData = new OBERONServiceGen2.StockCardsFindData();
                // Asks for the cards of the stock currently selected in the engine's stock
                // features, together with file-repository entries, variants and serial numbers.
                // FromWsStockCard maps all of these into the app objects.
                OBERONServiceGen2.StockCardsFindArg wc_StockCardsFindArg = new OBERONServiceGen2.StockCardsFindArg()
                {
                    StockOrStockGroupName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                    GetFileRepository = true,
                    GetFileRepositoryBinaryDataMode = (int)enm_GetFileRepositoryBinaryDataMode.SmallImages,
                    GetFileRepositoryBinaryDataFilterIDNums = null,
                    GetVariants = true,
                    FindValues = u_SearchValue,
                    GetSerialNumbers = true,
                };
                // Zero means no partner filter. The argument's BusinessPartnerIDNum is left at its
                // default in that case.
                if (u_BusinessPartnerIDNum != 0)
                {
                    wc_StockCardsFindArg.BusinessPartnerIDNum = u_BusinessPartnerIDNum;
                }
                // Maps the user's search setting onto the service's find method. A setting not
                // listed in the switch leaves FindMethod at the argument's default value.
                SearchSettings.enm_FindMethod sm = _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod;
                switch (sm)
                {
                    case SearchSettings.enm_FindMethod.Automatic:
                        // Automatic detection inspects the values only when the first one is
                        // non-empty. A null array or an empty first value falls back to searching
                        // by name. Example: {""} becomes Name, while {"ABC"} gets whatever
                        // z_AutomaticSearchDetection_StockCard returns for it.
                        if (u_SearchValue != null && u_SearchValue.First() != "")
                        {
                            wc_StockCardsFindArg.FindMethod = z_AutomaticSearchDetection_StockCard(u_SearchValue);
                        }
                        else
                        {
                            wc_StockCardsFindArg.FindMethod = (int)OBERONServiceGen2.StockCardsFindArg.enm_FindMethod.Name;
                        }
                        break;
                    case SearchSettings.enm_FindMethod.StockCard_IDNum:
                        wc_StockCardsFindArg.FindMethod = (int)OBERONServiceGen2.StockCardsFindArg.enm_FindMethod.IDNum;
                        break;
                    case SearchSettings.enm_FindMethod.StockCard_Number:
                        wc_StockCardsFindArg.FindMethod = (int)OBERONServiceGen2.StockCardsFindArg.enm_FindMethod.CardNumber;
                        break;
                    case SearchSettings.enm_FindMethod.StockCard_Barcode:
                        wc_StockCardsFindArg.FindMethod = (int)OBERONServiceGen2.StockCardsFindArg.enm_FindMethod.Barcode;
                        break;
                    case SearchSettings.enm_FindMethod.StockCard_ItemCode:
                        wc_StockCardsFindArg.FindMethod = (int)OBERONServiceGen2.StockCardsFindArg.enm_FindMethod.CashRegisterCode;
                        break;
                    case SearchSettings.enm_FindMethod.StockCard_Name:
                        wc_StockCardsFindArg.FindMethod = (int)OBERONServiceGen2.StockCardsFindArg.enm_FindMethod.Name;
                        break;
                }
                // A failed call is returned as is, before the cache is touched, so the previous
                // search results stay cached.
                ZalvonoException = _AppEngine.WebServiceClient.Stock_StockCards_Find(wc_StockCardsFindArg, ref wc_StockCardFindData);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }
                // A successful call that still yields no response object is turned into a user
                // message asking to repeat the search.
                if (wc_StockCardFindData == null)
                {
                    ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe. Opakujte hľadanie prosím.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage); return ZalvonoException;
                }
                // Not found is reported using the first search value in the text. When Items is
                // null rather than empty, this comparison is false. Conversion then runs with no
                // items, which empties the cache and returns success.
                if (wc_StockCardFindData?.Items?.Length == 0)
                {
                    ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Skladová karta sa podľa hodnoty '" + u_SearchValue[0] + "' nenašla.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage); return ZalvonoException;
                }
                // Replaces the cached cards with the converted results. Only after this step do
                // GetStockCard_FromCache, VariantBarcodeIsScanned and the picker fillers see the
                // new search.
                ZalvonoException = z_ConvertStockCardsFindData(wc_StockCardFindData);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - StockCards_Find error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Prehľadá službou skladové karty pre dodávateľský sklad.
        /// </summary>
        /// <param name="u_SearchValue"></param>
        /// <param name="u_FindMethod"></param>
        /// <param name="u_StockOrStockGroupName"></param>
        /// <param name="u_BusinessPartnerIDNum"></param>
        /// <returns></returns>
        public ZalvonoException StockCards_Find(string[] u_SearchValue, SearchSettings.enm_FindMethod u_FindMethod, string u_StockOrStockGroupName, long u_BusinessPartnerIDNum = 0)
        {
            // No default is needed here because every path below assigns it.
            ZalvonoException ZalvonoException;
            try
            {
                OBERONServiceGen2.StockCardsFindData wc_StockCardFindData = new OBERONServiceGen2.StockCardsFindData();
                // The same request as the other overload, except that the stock or stock group
                // name comes from the caller instead of the selected stock.
                OBERONServiceGen2.StockCardsFindArg wc_StockCardsFindArg = new OBERONServiceGen2.StockCardsFindArg()
                {
                    StockOrStockGroupName = u_StockOrStockGroupName,
                    GetFileRepository = true,
                    GetFileRepositoryBinaryDataMode = (int)enm_GetFileRepositoryBinaryDataMode.SmallImages,
                    GetFileRepositoryBinaryDataFilterIDNums = null,
                    GetVariants = true,
                    FindValues = u_SearchValue,
                    GetSerialNumbers = true,
                };
                if (u_BusinessPartnerIDNum != 0)
                {
                    wc_StockCardsFindArg.BusinessPartnerIDNum = u_BusinessPartnerIDNum;
                }
                // Sends the setting's numeric value directly, with no switch and no automatic
                // detection. Whatever number the setting has is what the service receives as its
                // find method.
                wc_StockCardsFindArg.FindMethod = (int)u_FindMethod;
                ZalvonoException = _AppEngine.WebServiceClient.Stock_StockCards_Find(wc_StockCardsFindArg, ref wc_StockCardFindData);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }
                if (wc_StockCardFindData == null)
                {
                    ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe. Opakujte hľadanie prosím.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage); return ZalvonoException;
                }
                if (wc_StockCardFindData?.Items?.Length == 0)
                {
                    ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Skladová karta sa podľa hodnoty '" + u_SearchValue[0] + "' nenašla.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage); return ZalvonoException;
                }
                // The same cache replacement as in the other overload, so both searches feed the
                // same collection.
                ZalvonoException = z_ConvertStockCardsFindData(wc_StockCardFindData);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - StockCards_Find error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Označí zoznam(pole) IDNum položiek (v SQL tabuľke StockCards) ako follow.
        /// </summary>
        /// <param name="u_StockCard_IDNums"></param>
        /// <param name="u_StockCardsMarkMode"></param>
        /// <returns></returns>
        public ZalvonoException StockCard_Mark(long[] u_StockCard_IDNums, enm_StockCardsMarkMode u_StockCardsMarkMode)
        {
            // Only a successful call with a response object sets Result to true.
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                OBERONServiceGen2.ResultValueOfstring wc_Result = new OBERONServiceGen2.ResultValueOfstring();
                // Marks are made in the currently selected stock under the configured user name.
                // IsStockCardSelected later reads the markers back by comparing them with the
                // user's IDNum.
                OBERONServiceGen2.StockCardsMarkArg wc_StockCardsMarkArg = new OBERONServiceGen2.StockCardsMarkArg()
                {
                    StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                    StockCardIDNums = u_StockCard_IDNums,
                    MarkMode = (int)u_StockCardsMarkMode,
                    UserName = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.UserName,
                };
                ZalvonoException = _AppEngine.WebServiceClient.Stock_StockCards_Mark(wc_StockCardsMarkArg, ref wc_Result);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }
                // The content of the response is not inspected. Only a missing response object is
                // treated as a communication error.
                if (wc_Result == null)
                {
                    ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe. Opakujte označenie prosím.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage); return ZalvonoException;
                }
                ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - StockCard_Mark error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Aktualizuje hlavicku skladovej karty cez webovu sluzbu.
        /// </summary>
        /// <param name="u_StockCard"></param>
        /// <returns></returns>
        public ZalvonoException StockCard_Update(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            // The cache is not updated here. The caller's card object is the only local copy that
            // holds the edited values.
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE wc_Result = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
                // The stock name comes from the card itself, not from the selected stock.
                OBERONServiceGen2.StockCardUpdateArg wc_StockCardUpdateArg = new OBERONServiceGen2.StockCardUpdateArg()
                {
                    StockName = u_StockCard.StockName,
                };
                OBERONServiceGen2.StockCard_Header wc_StockCard_Header = new OBERONServiceGen2.StockCard_Header();
                // ToWsStockCardHeader assigns its out parameter first, so the header created on
                // the previous line is replaced. If mapping fails partway, a header still goes out
                // with the fields set before the error.
                ToWsStockCardHeader(u_StockCard, out wc_StockCard_Header);
                wc_StockCardUpdateArg.StockCard = wc_StockCard_Header;
                ZalvonoException = _AppEngine.WebServiceClient.Stock_StockCard_Update(wc_StockCardUpdateArg, ref wc_Result);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }
                // As with marking, only a missing response object is treated as failure. Its
                // content is not checked.
                if (wc_Result == null)
                {
                    ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe. Opakujte označenie prosím.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage); return ZalvonoException;
                }
                ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - StockCard_Update error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Naplni zoznam modelov skladovych kariet pre vyber polozky.
        /// </summary>
        public ZalvonoException StockCardModels_StockCardPicker_Common(ref ObservableCollection<StockCardModel> urf_StockCardModels)
        {
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            // A null reference is replaced with a new collection, so the caller always gets a list
            // back. A non-null collection is cleared and refilled in place, keeping any bindings
            // to it.
            if (urf_StockCardModels == null)
            {
                urf_StockCardModels = new ObservableCollection<StockCardModel>();
            }
            try
            {
                urf_StockCardModels.Clear();

                // Builds one model per card from the collection reached through the engine's
                // run-time data, in cache order, with plain card mapping and no price engine.
                foreach (Solletia.OBERON.Stock.StockCards.StockCard t_StockCard in _AppEngine.RunTimeData.StockCardsFeatures.StockCards)
                {
                    // Passes 1 in the constructor slot that the document fillers fill with the
                    // business partner's price level.
                    StockCardModel StockCardModel = new StockCardModel(1);
                    StockCardModel.From_StockCard(t_StockCard);
                    urf_StockCardModels.Add(StockCardModel);
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                // The log text names the picker method generically. Models added before the
                // exception remain in the collection.
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - z_StockCardModels_StockCardPicker error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Naplni zoznam modelov skladovych kariet s preferovanou cenou pre overenie ceny.
        /// </summary>
        public ZalvonoException StockCardModels_StockCardPicker_PriceCheck(ref ObservableCollection<StockCardModel> urf_StockCardModels)
        {
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            if (urf_StockCardModels == null)
            {
                // The same null handling as the common filler: the caller always receives a
                // collection.
                urf_StockCardModels = new ObservableCollection<StockCardModel>();
            }
            try
            {
                urf_StockCardModels.Clear();

                foreach (Solletia.OBERON.Stock.StockCards.StockCard t_StockCard in _AppEngine.RunTimeData.StockCardsFeatures.StockCards)
                {
                    StockCardModel StockCardModel = new StockCardModel(1);
                    // Differs from the common filler only in this mapping call, which includes the
                    // card's preferred price in the model.
                    StockCardModel.From_StockCard_WithPreferredPrice(t_StockCard);
                    urf_StockCardModels.Add(StockCardModel);
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - z_StockCardModels_StockCardPicker error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Naplni zoznam modelov skladovych kariet pre vydajku.
        /// </summary>
        public ZalvonoException StockCardModels_StockCardPicker_ReleaseNote(ref ObservableCollection<StockCardModel> urf_StockCardModels
                                                                      , byte u_BusinessPartnerPriceLevel = 0
                                                                      , Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType u_UnitMovementType = default(Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType))
        {
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            if (urf_StockCardModels == null)
            {
                urf_StockCardModels = new ObservableCollection<StockCardModel>();
            }
            // One PriceEngine is created per fill and passed by ref for each action-priced card.
            // Its state carries from card to card unless PriceEngineSet replaces it.
            PriceEngine t_PriceEngine = null;
            try
            {
                urf_StockCardModels.Clear();
                t_PriceEngine = new PriceEngine();
                foreach (Solletia.OBERON.Stock.StockCards.StockCard item in _AppEngine.RunTimeData.StockCardsFeatures.StockCards)
                {
                    StockCardModel StockCardModel = new StockCardModel(u_BusinessPartnerPriceLevel);
                    // Cards with no action name and a zero action discount take the plain mapping.
                    // Anything else goes through a document item and the price engine. Example:
                    // name "" with discount 0 takes the plain path, name "" with discount 5 takes
                    // the engine path, and a set name with discount 0 also takes the engine path.
                    if (string.IsNullOrEmpty(item.StockCardPriceInfo.PriceInActionName) && item.StockCardPriceInfo.PriceInActionDiscount == decimal.Zero)
                    {
                        StockCardModel.From_StockCard(item);
                    }
                    else
                    {
                        // The card is turned into a temporary document item for the given unit
                        // movement type, so the price engine can price it as a document line. Null
                        // is passed as the movement document type.
                        DocumentItem DocumentItem = new DocumentItem(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                        ZalvonoException = item.ConvertTo_DocumentItem(u_UnitMovementType, ref DocumentItem, null);
                        if (!ZalvonoException.Result)
                        {
                            // Throw escapes to the catch below, so one failing card ends the whole
                            // fill. Models added before it stay in the collection, and the result
                            // carries the thrown message.
                            Solletia.Basic.Exceptions.ZalvonoException.Throw("StockCardModels_StockCardPicker_ReleaseNote - ConvertTo_DocumentItem " + ZalvonoException.Message + "", 0);
                        }
                        // Needs a release note to be selected in ReleaseNoteFeatures. The engine
                        // is configured from that document for this card with argument 1, and then
                        // its output mode is set for the document item.
                        _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.PriceEngineSet(ref t_PriceEngine, item, 1);
                        _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.PriceEngineSetOutputMode(ref t_PriceEngine, DocumentItem);
                        // This mapping overload takes the movement type, the configured engine and
                        // the document item, so the model shows the engine's price.
                        StockCardModel.From_StockCard(item, u_UnitMovementType, t_PriceEngine, DocumentItem);
                    }
                    urf_StockCardModels.Add(StockCardModel);
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - StockCardModels_StockCardPicker_ReleaseNote error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Naplni zoznam modelov skladovych kariet pre prijemku.
        /// </summary>
        public ZalvonoException StockCardModels_StockCardPicker_ReceiveNote(ref ObservableCollection<StockCardModel> urf_StockCardModels
                                                                      , Solletia.OBERON.Shared.Stock.MovementDocument_Type u_MovementDocument_Type
                                                                      , byte u_BusinessPartnerPriceLevel = 0
                                                                      , Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType u_UnitMovementType = default(Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType))
        {
            // Same flow as the release-note filler. The differences are the receive-note mapping
            // on the plain path, the movement document type passed to conversion, and the selected
            // receive note used for pricing.
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            if (urf_StockCardModels == null)
            {
                urf_StockCardModels = new ObservableCollection<StockCardModel>();
            }
            PriceEngine t_PriceEngine = null;
            try
            {
                urf_StockCardModels.Clear();
                t_PriceEngine = new PriceEngine();
                foreach (Solletia.OBERON.Stock.StockCards.StockCard item in _AppEngine.RunTimeData.StockCardsFeatures.StockCards)
                {
                    StockCardModel StockCardModel = new StockCardModel(u_BusinessPartnerPriceLevel);
                    if (string.IsNullOrEmpty(item.StockCardPriceInfo.PriceInActionName) && item.StockCardPriceInfo.PriceInActionDiscount == decimal.Zero)
                    {
                        // Cards without an action price use the receive-note specific mapping
                        // here, not the plain From_StockCard.
                        StockCardModel.From_StockCardReceiveNote(item);
                    }
                    else
                    {
                        DocumentItem DocumentItem = new DocumentItem(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                        // Unlike the release-note filler, the caller's movement document type is
                        // passed through to the conversion.
                        ZalvonoException = item.ConvertTo_DocumentItem(u_UnitMovementType, ref DocumentItem, u_MovementDocument_Type);
                        if (!ZalvonoException.Result)
                        {
                            Solletia.Basic.Exceptions.ZalvonoException.Throw("StockCardModels_StockCardPicker_ReceiveNote - ConvertTo_DocumentItem " + ZalvonoException.Message + "", 0);
                        }
                        // Needs a receive note to be selected in ReceiveNoteFeatures. Pricing is
                        // configured from that document.
                        _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.PriceEngineSet(ref t_PriceEngine, item, 1);
                        _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.PriceEngineSetOutputMode(ref t_PriceEngine, DocumentItem);
                        StockCardModel.From_StockCard(item, u_UnitMovementType, t_PriceEngine, DocumentItem);
                    }
                    urf_StockCardModels.Add(StockCardModel);
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - StockCardModels_StockCardPicker_ReceiveNote error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Naplni zoznam modelov skladovych kariet pre prijatu objednavku.
        /// </summary>
        public ZalvonoException StockCardModels_StockCardPicker_OrderReceived(ref ObservableCollection<StockCardModel> urf_StockCardModels
                                                                      , byte u_BusinessPartnerPriceLevel = 0
                                                                      , Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType u_UnitMovementType = default(Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType))
        {
            // Same flow as the release-note filler, but pricing is configured from the order
            // selected in OrderReceivedFeatures.
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            if (urf_StockCardModels == null)
            {
                urf_StockCardModels = new ObservableCollection<StockCardModel>();
            }
            PriceEngine t_PriceEngine = null;
            try
            {
                urf_StockCardModels.Clear();
                t_PriceEngine = new PriceEngine();
                foreach (Solletia.OBERON.Stock.StockCards.StockCard item in _AppEngine.RunTimeData.StockCardsFeatures.StockCards)
                {
                    StockCardModel StockCardModel = new StockCardModel(u_BusinessPartnerPriceLevel);
                    if (string.IsNullOrEmpty(item.StockCardPriceInfo.PriceInActionName) && item.StockCardPriceInfo.PriceInActionDiscount == decimal.Zero)
                    {
                        StockCardModel.From_StockCard(item);
                    }
                    else
                    {
                        DocumentItem DocumentItem = new DocumentItem(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                        ZalvonoException = item.ConvertTo_DocumentItem(u_UnitMovementType, ref DocumentItem, null);
                        if (!ZalvonoException.Result)
                        {
                            Solletia.Basic.Exceptions.ZalvonoException.Throw("StockCardModels_StockCardPicker_ReleaseNote - ConvertTo_DocumentItem " + ZalvonoException.Message + "", 0);
                        }
                        // Needs a received order to be selected in OrderReceivedFeatures.
                        _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.PriceEngineSet(ref t_PriceEngine, item, 1);
                        _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.PriceEngineSetOutputMode(ref t_PriceEngine, DocumentItem);
                        StockCardModel.From_StockCard(item, u_UnitMovementType, t_PriceEngine, DocumentItem);
                    }
                    urf_StockCardModels.Add(StockCardModel);
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - StockCardModels_StockCardPicker_OrderReceived error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Vo vybranej skl kartu preveri, ci zadany Barcode pe Barcode niektorej variany.
        /// Ak ano, vrati v out_Index index prisluchajucej varianty v skl kartu.
        /// </summary>
        /// <param name="u_Barcode"></param>
        /// <param name="out_Index"></param>
        /// <returns></returns>
        public ZalvonoException VariantBarcodeIsScanned(string u_Barcode, out int out_Index)
        {
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            // Set before anything else, so every early exit and the no-match path leave -1.
            out_Index = -1;
            try
            {
                // An empty barcode is rejected before the cache is touched.
                if (string.IsNullOrEmpty(u_Barcode))
                {
                    return ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri detekcii čiarového kódu varianty. Čiarový kód je prázdny.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage);
                }
                // Only the first cached card is examined, so the scanned card is expected at index
                // 0, as after a find that returned one card. On an empty cache the indexer throws,
                // and the catch turns that into a failed result.
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards[0] == null)
                {
                    return ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri detekcii čiarového kódu varianty. Skladová karta neobsahuje potrebné údaje.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage);
                }
                // Null-conditional access makes a null HasVariants skip this test. The next check
                // still catches a null or empty variant list.
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards[0]?.HasVariants == false)
                {
                    return ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri detekcii čiarového kódu varianty. Skladová karta neobsahuje varianty.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage);
                }
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards[0]?.Variants == null ||
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCards[0]?.Variants.Count == 0)
                {
                    return ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri detekcii čiarového kódu varianty. Skladová karta neobsahuje varianty.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage);
                }
                // Finds the first variant whose Barcode equals the scanned text exactly, using
                // case-sensitive string equality, and returns its position in Variants. Example:
                // variants with barcodes A1, B2, B2 and input B2 give out_Index 1.
                for (int i = 0; i < _AppEngine.RunTimeData.StockCardsFeatures.StockCards[0]?.Variants.Count; i++)
                {
                    if (u_Barcode == _AppEngine.RunTimeData.StockCardsFeatures.StockCards[0]?.Variants[i]?.Barcode)
                    {
                        out_Index = i;
                        ZalvonoException.Result = true;
                        return ZalvonoException;
                    }
                }
                // No variant matched: the default result is returned with no message, and
                // out_Index stays -1.
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - VariantBarcodeIsScanned error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Skontroluje ci sa nachadzaju v skladovej karte nejake ceny.
        /// </summary>
        public ZalvonoException StockCard_CheckZeroPrices(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                // A null card or a null price object is reported as a user message instead of
                // throwing.
                if (u_StockCard == null)
                {
                    return ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri overení cien skladovej karty. Objekt skladovej karty je prázdny.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage);
                }
                if (u_StockCard.StockCardPriceInfo == null)
                {
                    return ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri overení cien skladovej karty. Objekt cien skladovej karty je prázdny.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage);
                }
                // The card counts as priced when any one of these nine values is non-zero.
                // Example: if only Price3WithVAT is 2.50, it passes. If all eight level prices and
                // the action price with VAT are zero, the user gets a message naming the card.
                // Action price without VAT, purchase and supply prices are not part of the check.
                if (u_StockCard.StockCardPriceInfo.Price1WithoutVAT == decimal.Zero &&
                    u_StockCard.StockCardPriceInfo.Price2WithoutVAT == decimal.Zero &&
                    u_StockCard.StockCardPriceInfo.Price3WithoutVAT == decimal.Zero &&
                    u_StockCard.StockCardPriceInfo.Price4WithoutVAT == decimal.Zero &&
                    u_StockCard.StockCardPriceInfo.Price1WithVAT == decimal.Zero &&
                    u_StockCard.StockCardPriceInfo.Price2WithVAT == decimal.Zero &&
                    u_StockCard.StockCardPriceInfo.Price3WithVAT == decimal.Zero &&
                    u_StockCard.StockCardPriceInfo.Price4WithVAT == decimal.Zero &&
                    u_StockCard.StockCardPriceInfo.PriceInActionWithVAT == decimal.Zero
                   )
                {
                    // A null card name appears as empty text in the message.
                    return ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get("Skladová karta '" + (u_StockCard.Name ?? string.Empty) + "' nemá nastavené žiadne ceny.", 1, ZalvonoException.enm_ExceptionTypes.UserMessage);
                }
                ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - StockCard_CheckZeroPrices error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(ex.Message, 1);
            }
            return ZalvonoException;
        }
        #endregion [░▒ Public methods ▒░]

        #region [░▒ Private methods ▒░]
        /// <summary>
        /// Automaticka detekcia typu vyhladavania poloziek via Ws webservice.
        /// </summary>
        /// <param name="u_SearchValue"></param>
        /// <returns></returns>
        private int z_AutomaticSearchDetection_StockCard(string[] u_SearchValue)
        {
            try
            {
                // Detection is delegated to the shared stock-card library, together with the
                // user's weight-code setting. Its enum result is returned as a number for the
                // service argument.
                var t_FindMethod = Solletia.OBERON.Stock.StockCards.StockCardFeatures.StockCard_AutomaticSearchDetection(u_SearchValue, _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.WeightCode_Enabled);
                return (int)t_FindMethod;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - z_AutomaticSearchDetection_StockCard error: " + ex.Message + ".");
            }
            // Reached only after a logged exception. The search falls back to matching by name.
            return (int)Solletia.OBERON.Stock.StockCards.StockCard.enm_FindMethod.StockCard_Name;
        }
        /// <summary>
        /// Konvertuje data prijate z webservice do objektu StockCard v App..
        /// </summary>
        /// <param name="u_StockCardFindData"></param>
        private ZalvonoException z_ConvertStockCardsFindData(OBERONServiceGen2.StockCardsFindData u_StockCardFindData)
        {
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                // The cache is emptied before mapping, so an exception in the loop leaves only the
                // cards converted up to that point.
                if (StockCards.Count != 0)
                {
                    StockCards.Clear();
                }
                // A null response or null Items yields no cards, which leaves the cache empty and
                // still reports success.
                foreach (OBERONServiceGen2.StockCard u_Ws_StockCard in u_StockCardFindData?.Items ?? Enumerable.Empty<OBERONServiceGen2.StockCard>())
                {
                    // Each card starts as a fresh app object built with the app configuration.
                    // Fields the service leaves out keep that object's initial values.
                    Solletia.OBERON.Stock.StockCards.StockCard StockCard = new Solletia.OBERON.Stock.StockCards.StockCard(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                    // FromWsStockCard logs its own errors and does not throw, so a badly formed
                    // service card is still added, only partly filled.
                    FromWsStockCard(u_Ws_StockCard, ref StockCard);
                    StockCards.Add(StockCard);
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - z_ConvertStockCardsFindData error: " + ex.Message + ".");
                ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.Get(string.Format("Chyba pri konverzii skladových kariet '{0}'", ex.Message), 1);
            }
            return ZalvonoException;
        }
        /// <summary>
        /// Konvertuje data prijate z webservice do objektu StockCard v App..
        /// </summary>
        /// <param name="u_Ws_StockCard"></param>
        /// <param name="urf_StockCard"></param>
        internal void FromWsStockCard(OBERONServiceGen2.StockCard u_Ws_StockCard, ref Solletia.OBERON.Stock.StockCards.StockCard urf_StockCard)
        {
            try
            {
                // Dates go through the SOAP conversion helper, with false passed as its second
                // argument.
                urf_StockCard.DateTime_Created = Convert_DateTime_FromSOAP(u_Ws_StockCard.DateTime_Created, false);
                urf_StockCard.IDNum = u_Ws_StockCard.IDNum;
                // Nullable service values are flattened with GetValueOrDefault, so a missing stock
                // id, weight, coefficient, amount or price becomes 0.
                urf_StockCard.StockIDNum = u_Ws_StockCard.IDNum_Stock.GetValueOrDefault();
                urf_StockCard.CardNumber = u_Ws_StockCard.Number;
                urf_StockCard.CashRegisterCode = u_Ws_StockCard.CashRegisterCode;
                urf_StockCard.BarCodes = u_Ws_StockCard.BarCodes;
                urf_StockCard.Name = u_Ws_StockCard.Name;
                urf_StockCard.Unit = u_Ws_StockCard.Unit;
                urf_StockCard.UnitWeight = u_Ws_StockCard.Unit_Weight.GetValueOrDefault();
                urf_StockCard.UnitWeightUnit = u_Ws_StockCard.Unit_Weight_Unit;
                urf_StockCard.UnitPriceCompare = u_Ws_StockCard.Unit_PriceCompare;
                urf_StockCard.UnitPriceCompareCoeficient = u_Ws_StockCard.Unit_PriceCompare_Coefficient.GetValueOrDefault();
                // Enum fields read .Value inside their own empty catch. When the service sends no
                // value, .Value throws, the field keeps what the new card had, and the rest of the
                // mapping continues.
                try
                {
                    urf_StockCard.GuaranteePeriodUnit = (Solletia.OBERON.Stock.StockCards.StockCard.enm_GuaranteePeriodUnit)u_Ws_StockCard.Guarantee_Period_Unit.Value;
                }
                catch (Exception)
                {
                }
                urf_StockCard.GuaranteePeriodValue = u_Ws_StockCard.Guarantee_Period_Value.GetValueOrDefault();
                // UnitOthers is created on the first extra unit only. A card with no extra units
                // keeps its initial value for this list.
                foreach (OBERONServiceGen2.UnitInfo u_UnitOther in u_Ws_StockCard.UnitOthers ?? Enumerable.Empty<OBERONServiceGen2.UnitInfo>())
                {
                    Solletia.OBERON.Stock.StockCards.UnitInfo UnitInfo = new Solletia.OBERON.Stock.StockCards.UnitInfo();
                    // Each extra unit is mapped by the units features of the run-time data.
                    _AppEngine.RunTimeData.UnitsFeatures.From_Ws_UnitInfo(u_UnitOther, ref UnitInfo);
                    if (urf_StockCard.UnitOthers == null)
                    {
                        urf_StockCard.UnitOthers = new List<Solletia.OBERON.Stock.StockCards.UnitInfo>();
                    }
                    urf_StockCard.UnitOthers.Add(UnitInfo);
                }
                try
                {
                    urf_StockCard.StockCardPriceInfo.PriceCalculationType = (Solletia.OBERON.Stock.StockCards.StockCardPriceInfo.enm_PriceCalculationType)u_Ws_StockCard.PricesInfo.PriceCalculationType.Value;
                }
                catch (Exception)
                {
                }
                // PricesInfo is read without a null check. If it is null, the outer catch logs a
                // ConvertData error, and every field from here on stays at its initial value.
                urf_StockCard.StockCardPriceInfo.VATRate = u_Ws_StockCard.PricesInfo.VATRate.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.VATRateonSupply = u_Ws_StockCard.PricesInfo.VATRateonSupply.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.Price1WithVAT = u_Ws_StockCard.PricesInfo.PriceWithVAT1.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.Price2WithVAT = u_Ws_StockCard.PricesInfo.PriceWithVAT2.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.Price3WithVAT = u_Ws_StockCard.PricesInfo.PriceWithVAT3.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.Price4WithVAT = u_Ws_StockCard.PricesInfo.PriceWithVAT4.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.Price1WithoutVAT = u_Ws_StockCard.PricesInfo.PriceWithoutVAT1.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.Price2WithoutVAT = u_Ws_StockCard.PricesInfo.PriceWithoutVAT2.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.Price3WithoutVAT = u_Ws_StockCard.PricesInfo.PriceWithoutVAT3.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.Price4WithoutVAT = u_Ws_StockCard.PricesInfo.PriceWithoutVAT4.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.PriceInActionName = u_Ws_StockCard.PricesInfo.PriceInActionText;
                urf_StockCard.StockCardPriceInfo.PriceInActionDiscount = u_Ws_StockCard.PricesInfo.PriceInActionDiscount.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.PriceInActionWithVAT = u_Ws_StockCard.PricesInfo.PriceInActionWithVAT.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.PriceInActionWithoutVAT = u_Ws_StockCard.PricesInfo.PriceInActionWithoutVAT.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.PriceInActionPriceWithVATWithoutDiscount = u_Ws_StockCard.PricesInfo.PriceInActionPriceWithVATWithoutDiscount.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.PriceInActionPriceWithoutVATWithoutDiscount = u_Ws_StockCard.PricesInfo.PriceInActionPriceWithoutVATWithoutDiscount.GetValueOrDefault();
                // Assigned directly, unlike its neighbours, so the recommended price keeps the
                // service value without GetValueOrDefault.
                urf_StockCard.StockCardPriceInfo.PriceWithVATRecommended = u_Ws_StockCard.PricesInfo.PriceWithVATRecommended;
                urf_StockCard.StockCardPriceInfo.PriceLastPurchase = u_Ws_StockCard.PricesInfo.PriceLastPurchase.GetValueOrDefault();
                urf_StockCard.StockCardPriceInfo.PriceSupply = u_Ws_StockCard.PricesInfo.PriceSupply.GetValueOrDefault();
                try
                {
                    urf_StockCard.StockCardPriceInfo.PriceRounding = (Solletia.OBERON.Stock.StockCards.StockCardPriceInfo.enm_PricesRounding)u_Ws_StockCard.PricesInfo.PricesRounding.Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    // Any exception from IsStockCardSelected is swallowed here, leaving the flag
                    // at its initial value.
                    urf_StockCard.IsStockCardSelected = IsStockCardSelected(u_Ws_StockCard.UserMarkers);
                }
                catch (Exception)
                {
                }
                urf_StockCard.Amount = u_Ws_StockCard.Amount.GetValueOrDefault();
                urf_StockCard.Location = u_Ws_StockCard.Location;
                urf_StockCard.TextAdditional = u_Ws_StockCard.TextAdditional;
                urf_StockCard.StockGroup = u_Ws_StockCard.StockGroup;
                urf_StockCard.SaleDescription = u_Ws_StockCard.SaleDescription;
                // White is passed to the colour helper as the fallback colour.
                urf_StockCard.ItemColor = Solletia.Basic.Drawing.Drawing.ColorFromString(u_Ws_StockCard.ItemColor, System.Drawing.Color.White);
                // The variant list is created on the first variant and filled in service order.
                // VariantBarcodeIsScanned returns indexes into this order.
                foreach (OBERONServiceGen2.StockCard_Variant variant in u_Ws_StockCard.Variants ?? Enumerable.Empty<OBERONServiceGen2.StockCard_Variant>())
                {
                    if (urf_StockCard.Variants == null)
                    {
                        urf_StockCard.Variants = new List<Solletia.OBERON.Stock.StockCards.StockCard_Variant>();
                    }
                    Solletia.OBERON.Stock.StockCards.StockCard_Variant StockCard_Variant = new Solletia.OBERON.Stock.StockCards.StockCard_Variant();
                    FromWsStockCard_Variant(variant, ref StockCard_Variant);
                    urf_StockCard.Variants.Add(StockCard_Variant);
                }
                // The mode is always copied by casting its numeric value. Serial numbers are
                // loaded into a new list only when the mode is not the default, so for the default
                // mode SerialNumbers keeps its initial value.
                urf_StockCard.SerialNumbersMode = (Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode)u_Ws_StockCard.SerialNumbersMode;
                if (u_Ws_StockCard.SerialNumbersMode != default(OBERONServiceGen2.StockCard_Header.enm_StockCardSerialNumbersMode))
                {
                    urf_StockCard.SerialNumbers = new List<Solletia.OBERON.Stock.SerialNumbers.SerialNumber>();
                    foreach (OBERONServiceGen2.SerialNumber u_Ws_SerialNumber in u_Ws_StockCard.SerialNumbers ?? Enumerable.Empty<OBERONServiceGen2.SerialNumber>())
                    {
                        Solletia.OBERON.Stock.SerialNumbers.SerialNumber SerialNumber = new Solletia.OBERON.Stock.SerialNumbers.SerialNumber();
                        _AppEngine.RunTimeData.SerialNumberFeatures.From_Ws_SerialNumber(u_Ws_SerialNumber, ref SerialNumber);
                        urf_StockCard.SerialNumbers.Add(SerialNumber);
                    }
                }
                try
                {
                    // The first default image that has data wins and stops the loop. Otherwise the
                    // last non-default image with data is kept. Example: [plain A with data,
                    // default B without data, plain C with data] gives C, and [plain A, default B
                    // with data, plain C] gives B.
                    if (u_Ws_StockCard.FileRepository != null && u_Ws_StockCard.FileRepository.Count() > 0)
                    {
                        foreach (OBERONServiceGen2.StockCard_FileRepository ewsStockCardFileRepository in u_Ws_StockCard.FileRepository ?? Enumerable.Empty<OBERONServiceGen2.StockCard_FileRepository>())
                        {
                            if (ewsStockCardFileRepository.IsDefaultImage)
                            {
                                if (ewsStockCardFileRepository.BinaryData != null)
                                {
                                    urf_StockCard.ImageData = ewsStockCardFileRepository.BinaryData;
                                    //uvolnit cyklus pri najdeni defaultnej img
                                    break;
                                }
                            }
                            else
                            {
                                if (ewsStockCardFileRepository.BinaryData != null)
                                {
                                    urf_StockCard.ImageData = ewsStockCardFileRepository.BinaryData;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Image errors are caught and logged separately, so the fields already mapped
                    // are kept.
                    _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - ConvertDataImage error: {1}.", getClassName(), ex.Message));
                }
            }
            catch (Exception ex)
            {
                // Any other mapping error stops the mapping at the failing field. The caller still
                // adds the card.
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - ConvertData error: {1}.", getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Konvertuje objekt StockCard z App do hlavicky skladovej karty pre webservice.
        /// </summary>
        /// <param name="u_StockCard"></param>
        /// <param name="out_StockCardHeader"></param>
        internal void ToWsStockCardHeader(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard, out OBERONServiceGen2.StockCard_Header out_StockCardHeader)
        {
            // Assigned before the try, so the caller always receives a header object even when
            // mapping throws.
            out_StockCardHeader = new OBERONServiceGen2.StockCard_Header();
            try
            {
                // Only identity, stock id, name, location and barcodes are sent. Every other
                // header field keeps the new object's default.
                out_StockCardHeader.IDNum = u_StockCard.IDNum;
                out_StockCardHeader.IDNum_Stock = u_StockCard.StockIDNum;
                out_StockCardHeader.Name = u_StockCard.Name;
                // A null location or null barcodes are not copied, so the header keeps its own
                // default for them.
                if (u_StockCard.Location != null)
                {
                    out_StockCardHeader.Location = u_StockCard.Location;
                }
                if (u_StockCard.BarCodes != null)
                {
                    out_StockCardHeader.BarCodes = u_StockCard.BarCodes;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - ConvertData ToWsStockCardHeader error: {1}.", getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Konvertuje data prijate z webservice do objektu StockCard_Variant v App.
        /// </summary>
        /// <param name="u_WsStockCard_Variant"></param>
        /// <param name="urf_StockCard_Variant"></param>
        internal void FromWsStockCard_Variant(OBERONServiceGen2.StockCard_Variant u_WsStockCard_Variant, ref Solletia.OBERON.Stock.StockCards.StockCard_Variant urf_StockCard_Variant)
        {
            try
            {
                // Straight copy of each variant field. An exception is logged and leaves the
                // remaining fields as the variant was constructed.
                urf_StockCard_Variant.IDNum = u_WsStockCard_Variant.IDNum;
                urf_StockCard_Variant.IDNumSource = u_WsStockCard_Variant.IDNumSource;
                urf_StockCard_Variant.IDNumStock = u_WsStockCard_Variant.IDNumStock;
                urf_StockCard_Variant.IDNumStockCard = u_WsStockCard_Variant.IDNumStockCard;
                urf_StockCard_Variant.Amount = u_WsStockCard_Variant.Amount;
                urf_StockCard_Variant.AmountMaximal = u_WsStockCard_Variant.AmountMaximal;
                urf_StockCard_Variant.AmountMinimal = u_WsStockCard_Variant.AmountMinimal;
                urf_StockCard_Variant.Barcode = u_WsStockCard_Variant.Barcode;
                urf_StockCard_Variant.CatalogNumber = u_WsStockCard_Variant.CatalogNumber;
                urf_StockCard_Variant.Disabled = u_WsStockCard_Variant.Disabled;
                urf_StockCard_Variant.Name = u_WsStockCard_Variant.Name;
                urf_StockCard_Variant.Notice = u_WsStockCard_Variant.Notice;
                urf_StockCard_Variant.SortOrder = u_WsStockCard_Variant.SortOrder;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - FromWsStockCard_Variant error: {1}.", getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Skontroluje ci skladova karta bola oznacena aktualnym pouzivatelom.
        /// </summary>
        /// <param name="u_UsersIDNum"></param>
        internal bool IsStockCardSelected(long[] u_UsersIDNum)
        {
            try
            {
                Solletia.Basic.Exceptions.ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
                // Returns true as soon as any marker equals the current user's IDNum from the app
                // configuration. A null array counts as no markers. Example: markers {12, 40} with
                // user 40 give true, and {} gives false.
                foreach (long UsersIDNum in u_UsersIDNum ?? Enumerable.Empty<long>())
                {
                    if (UsersIDNum == _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.IDNum)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - IsStockCardSelected error: " + ex.Message + ".");
                // Logs, then throws as a ZalvonoException. FromWsStockCard swallows it, so the
                // selection flag keeps its initial value.
                ZalvonoException.Throw(ex.Message, 0);
            }
            return false;
        }
        /// <summary>
        /// Zmeni typ vyhladavania podla uzivatelskeho nastavenia.
        /// </summary>
        /// <param name="u_Value"></param>
        /// <param name="u_FindMethod"></param>
        /// <returns></returns>
        public Solletia.OBERON.Stock.StockCards.StockCard.enm_FindMethod FindMethodConvert(string u_Value, SearchSettings.enm_FindMethod u_FindMethod)
        {
            try
            {
                // Automatic works out the method from the value itself through the shared library,
                // using the weight-code setting. Any other setting is cast by its number into the
                // stock card's find method enum.
                if (u_FindMethod == SearchSettings.enm_FindMethod.Automatic)
                {
                    return StockCardFeatures.ConvertAutomatic(u_Value, _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.WeightCode_Enabled);
                }
                else
                {
                    return (Solletia.OBERON.Stock.StockCards.StockCard.enm_FindMethod)u_FindMethod;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - FindMethodConvert error: " + ex.Message + ".");
            }
            // Reached only after a logged exception, and falls back to search by name.
            return Solletia.OBERON.Stock.StockCards.StockCard.enm_FindMethod.StockCard_Name;
        }
        #endregion [░▒ Private methods ▒░]

        #region [░▒ Dispose ▒░]
        //==================
        // Flag: Has Dispose already been called?
        bool disposedValue = false;
        //---
        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing.
            if (!disposedValue)
            {
                try
                {
                    // Only the card cache reference is dropped, and the disposing argument does
                    // not change that. Afterwards StockCards returns null, so methods that iterate
                    // it end in their catch blocks and report a failed result.
                    if (prp_StockCards != null)
                    {
                        prp_StockCards = null;
                    }
                }
                catch (Exception)
                {
                }

                disposedValue = true;
            }
        }
        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // The class has no finalizer of its own here. This call follows the standard dispose
            // pattern.
            GC.SuppressFinalize(this);
        }
        #endregion [░▒ Dispose ▒░]
    }
    #endregion [░▒ StockCardsFeatures ▒░]
}
