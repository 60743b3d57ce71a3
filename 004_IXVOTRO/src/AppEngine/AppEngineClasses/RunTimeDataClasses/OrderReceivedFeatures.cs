/*
 * Loads, converts, sorts and saves received orders by calling the web service client, and keeps
 * the loaded list, the open order and its items for the screens that use them. OrdersReceived_Load
 * builds a paged, filtered request from the user's saved settings and replaces the list with the
 * converted, client-side sorted result. OrderReceived_Load fetches one full order, refreshes its
 * business partner, attaches stock cards per stock and stores it as OrderReceived_Selected, which
 * most later calls read. The From_Ws and To_Ws converters map between the service types and the
 * local types in both directions. Saving is split into a full add, a header-plus-items update and
 * a verified-amount update that also marks matching local items.
 */
using static IXVOTRO.AppEngine.AppConfiguration.SearchSettings;
using IXVOTRO.Helpers.Sound;
using IXVOTRO.Resources.Language;
using Solletia.Basic;
using Solletia.Basic.CodeDom;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Basic.Common.Info;
using Solletia.OBERON.Shared.BusinessPartners;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.OrderReceived;
using Solletia.OBERON.Stock.StockCards;
using OBERONServiceGen2;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using IXVOTRO.AppEngine;
using Solletia.OBERON.Shared.Common.Currency;
using OrderReceived = Solletia.OBERON.Stock.OrderReceived.OrderReceived;
using OrderReceivedItem = Solletia.OBERON.Stock.OrderReceived.OrderReceivedItem;
using BusinessPartner = Solletia.OBERON.Shared.BusinessPartners.BusinessPartner;
using StockCard = Solletia.OBERON.Stock.StockCards.StockCard;


namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    /// <summary>
    /// Holds the received-order runtime state for the app engine. Other features are reached
    /// through _AppEngine.RunTimeData, and some methods here also read this instance back through
    /// that path.
    /// </summary>
    public class OrderReceivedFeatures : BaseFeatures, IDisposable
    {
        #region CONSTANTS
        /// <summary>
        /// Sortable date format with no offset, used for the date-cutoff filter value sent to the
        /// service, so the cutoff is sent in local time.
        /// </summary>
        public const string CONST_DateTime_JSON = "yyyy-MM-ddTHH:mm:ss";
        #endregion CONSTANTS

        #region LOCAL PROPERTIES
        /// <summary>
        /// Backing list behind OrdersReceived. It is created empty in z_Initialize and replaced,
        /// not refilled, by each successful OrdersReceived_Load, so a binding to the old instance
        /// keeps the old orders.
        /// </summary>
        private ObservableCollection<OrderReceived> prp_OrdersReceived { get; set; }
        #endregion LOCAL PROPERTIES

        #region PROPERTIES
        /// <summary>
        /// Index the item list should scroll to. -1 means none has been set yet;
        /// SetItemScrollPosition may also set it to Items.Count.
        /// </summary>
        public int ItemScrollPosition { get; set; } = -1;
        public ObservableCollection<OrderReceived> OrdersReceived { get { return prp_OrdersReceived; } }
        /// <summary>
        /// The order open in detail. OrderReceived_Load, OrderReceived_New and the verify-amount
        /// methods read and replace it, and Dispose disposes it.
        /// </summary>
        public OrderReceived OrderReceived_Selected { get; set; } = null;
        /// <summary>
        /// No method here sets this item; Dispose disposes it if it is non-null.
        /// </summary>
        public OrderReceivedItem OrderReceivedItem_Selected { get; set; } = null;
        /// <summary>
        /// Backing field of ForeignCurrency_Selected; the getter returns it unchanged.
        /// </summary>
        private cls_ForeignCurrencyInfo prp_ForeignCurrency_Selected;
        /// <summary>
        /// Setting a currency also saves its code as the user's last choice. Assigning null throws
        /// here.
        /// </summary>
        public cls_ForeignCurrencyInfo ForeignCurrency_Selected
        {
            get { return prp_ForeignCurrency_Selected; }
            set 
            { 
                prp_ForeignCurrency_Selected = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.ForeignCurrency_LastTimeSelected = value.Code;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
            }
        }
        /// <summary>
        /// OrderReceived_New sets this to true; no method here resets it, so callers that load an
        /// existing order must clear it themselves.
        /// </summary>
        public bool IsNew { get; set; }
        /// <summary>
        /// Stavy prijatých objednávok načítané zo služby (Stock_OrdersReceived_States_List).
        /// </summary>
        public ObservableCollection<OrderReceivedState> OrderReceivedState_List { get; set; }
        #endregion PROPERTIES

        #region CONSTRUCTOR
        /// <summary>
        /// A failure while initialising is logged and not rethrown, so the object is still built,
        /// possibly with a null OrdersReceived.
        /// </summary>
        public OrderReceivedFeatures(AppEngine u_AppEngine) : base(u_AppEngine)
        {
            try
            {
                // Creates the empty list so OrdersReceived is not null before the first load.
                z_Initialize();
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - Constructor error: {ex.Message}."); }
        }
        #endregion CONSTRUCTOR

        #region PUBLIC METHODS

        /// <summary>
        /// Loads one page of received orders with state and period filters taken from the user
        /// settings, converts them, sorts them locally and replaces OrdersReceived. Any failure
        /// returns the error result and leaves the previous list in place, because the new list is
        /// only assigned at the very end.
        /// </summary>
        public ZalvonoException OrdersReceived_Load()
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            // An empty Sort array is sent, so ordering is left to Sort_OrdersReceived after the
            // data arrives.
            LoadSettingsArg _WSLoadSettings = new LoadSettingsArg();
            _WSLoadSettings.Sort = new SortItem[] { };

            try
            {
                #region FILTERS

                // Both filters are created up front; the date filter only joins the request if a
                // period applies further down.
                LoadFilterItem _Filter_OrderStates = new LoadFilterItem();
                LoadFilterItem _Filter_DateTimeEvidence = new LoadFilterItem();

                // Starts with the state filter alone; the array is replaced with both filters when
                // a period is chosen.
                _WSLoadSettings.Filters = new LoadFilterItem[] { _Filter_OrderStates };
                // The filters are merged with And. An order must match the selected states and,
                // when a period applies, the date cutoff. The date filter is only added when a
                // period applies, otherwise only the state filter restricts the result.
                _WSLoadSettings.FiltersMergeTypes = LoadSettingsArg.enm_FiltersMergeTypes.And;
                // Only page 0 is requested, so at most PageSize orders are loaded and later pages
                // are never fetched here.
                _WSLoadSettings.PageIndex = 0;

                // Default page size when the user has no limit saved.
                int inc = 50;
                #region LIMIT
                // A non-empty limit that is not a whole number makes Convert.ToInt32 throw, and
                // the outer catch turns that into an error result before any request is sent.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedLimit != string.Empty)
                {
                    inc = Convert.ToInt32(_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedLimit);
                }


                #endregion LIMIT

                // Example: a saved limit of "100" gives PageSize 100; an empty limit keeps 50.
                _WSLoadSettings.PageSize = inc;

                // Each filter is bound to a fixed server book column ID; these numbers decide
                // which column the state list and the date cutoff are compared against.
                _Filter_OrderStates.BookColumnID = 9;
                _Filter_DateTimeEvidence.BookColumnID = 2;

                // The user's saved state selection wins. It is copied one by one into a new array
                // of the same length, so an empty saved list sends an InList filter with no
                // values.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderStateSelected_List != null)
                {
                    _Filter_OrderStates.Values = new string[_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderStateSelected_List.Count];

                    for (int i = 0; i < _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderStateSelected_List.Count; i++)
                    {
                        _Filter_OrderStates.Values[i] = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderStateSelected_List[i];
                    }
                }
                else
                {
                    //prvotny nastavenie
                    if (OrderReceivedState_List == null)
                    {
                        // With no saved selection and no loaded state list, only this single fixed
                        // state name is requested; it matches the state OrderReceived_New gives
                        // new orders.
                        _Filter_OrderStates.Values = new string[] { "Nová objednávka" };
                    }
                    else
                    {
                        // With no saved selection but a loaded state list, every known state is
                        // requested. Calling Stock_OrdersReceived_States_List first therefore
                        // widens the first load from one state to all of them.
                        _Filter_OrderStates.Values = new string[OrderReceivedState_List.Count]; 

                        for (int i = 0; i < OrderReceivedState_List.Count; i++)
                        {
                            _Filter_OrderStates.Values[i] = OrderReceivedState_List[i].Name;
                        }
                    }
                }


                // InList makes the state filter match an order whose state equals any of the
                // values above.
                _Filter_OrderStates.ConditionType = enm_ConditionTypes.InList;


                // The saved period key is resolved to its localized label, and the date filter is
                // skipped only when that label is the "all" text in either of the two languages
                // checked. Any other label, including an unknown one, leads to a date cutoff.
                if (AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedPeriod_Key) != "Všetky" && AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedPeriod_Key) != "All")
                {
                    // Start value for the day count; z_ConvertDocumentDate leaves it at 1 for
                    // labels it does not recognise, so an unknown period means one day.
                    double _OrdersReceivedPeriodValue = 1;

                    // Maps the period label to days, writing the count back through the ref
                    // parameter.
                    treatment = z_ConvertDocumentDate(ref _OrdersReceivedPeriodValue);
                    if (!treatment.Result)
                    {
                        return treatment;
                    }

                    // Example: a 10-day period gives a cutoff ten days before the current local
                    // time, formatted to the second; EqualAndGreaterThan keeps orders registered
                    // at or after that moment.
                    _Filter_DateTimeEvidence.Values = new string[] { DateTime.Now.AddDays(_OrdersReceivedPeriodValue * -1).ToString(CONST_DateTime_JSON) };
                    _Filter_DateTimeEvidence.ConditionType = enm_ConditionTypes.EqualAndGreaterThan;
                    _WSLoadSettings.Filters = new LoadFilterItem[] { _Filter_OrderStates, _Filter_DateTimeEvidence };

                }
                #endregion FILTERS

                // The branch name of the current stock branch is sent with the request, so the
                // result depends on the branch selected in StockFeatures.
                OrdersReceivedListArg _WSOrdersReceivedListArg = new OrdersReceivedListArg() { LoadSettings = _WSLoadSettings,
                                                                                               CompanyBranchName = _AppEngine.RunTimeData.StockFeatures.Branch.BranchName };

                ResultValueOfOrdersReceivedListDatapHCi6_S9o _WSResultValueOfOrdersReceivedListData = null;

                // A failed call returns the client's error result unchanged; the result object is
                // filled through the ref parameter.
                treatment = _AppEngine.WebServiceClient.Stock_OrdersReceived_List(_WSOrdersReceivedListArg, ref _WSResultValueOfOrdersReceivedListData);
                if (!treatment.Result)
                {
                    return treatment;
                }


                // A null result after a successful call and a result with null data produce two
                // different messages, so callers can tell a transport problem from an empty
                // result.
                if (_WSResultValueOfOrdersReceivedListData == null)
                {
                    return treatment = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (_WSResultValueOfOrdersReceivedListData?.data == null)
                {
                    return treatment = ZalvonoException.Get("Nenašla sa žiadna prijatá objednávka.");
                }

                ObservableCollection<OrderReceived> _OrdersReceived = new ObservableCollection<OrderReceived>();
                // Converts into a fresh collection; z_ConvertOrdersReceived clears its target
                // first, so the list never mixes old and new orders.
                treatment = z_ConvertOrdersReceived(_WSResultValueOfOrdersReceivedListData, ref _OrdersReceived);
                if (!treatment.Result)
                {
                    return treatment;
                }

                // Sorting replaces the reference through ref; if sorting fails, the unsorted
                // collection is kept.
                Sort_OrdersReceived(ref _OrdersReceived);

                // Only reached when every step succeeded, so OrdersReceived is never left holding
                // a half-built list.
                prp_OrdersReceived = _OrdersReceived;

                treatment.Result = true;
                return treatment;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - OrdersReceived_Load error: {ex.Message}.");
                treatment = ZalvonoException.Get(ex.Message);
            }
            return treatment;
        }

        /// <summary>
        /// Loads one order by record GUID with items and shipping info, refreshes its business
        /// partner from the partner lookup, attaches stock cards to its items and optionally sorts
        /// the items by card location. The order becomes OrderReceived_Selected before the card
        /// lookup, so a later failure there still leaves the new order selected.
        /// </summary>
        public ZalvonoException OrderReceived_Load(string u_GUID)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                // Asks for items and shipping info but not foreign-currency values.
                OrderReceivedGetArg _WSOrderReceivedGetArg = new OrderReceivedGetArg() { RecordGuid = u_GUID,
                                                                                         LoadItems = true,
                                                                                         LoadShippingInfo = true,
                                                                                         ForeignCurrency = false};

                ResultValueOfOrderReceivedpHCi6_S9o _WSResultValueOfOrderReceivedData = null;

                treatment = _AppEngine.WebServiceClient.Stock_OrderReceived_Get(_WSOrderReceivedGetArg, ref _WSResultValueOfOrderReceivedData);
                if (!treatment.Result)
                {
                    return treatment;
                }


                // Same two checks as in OrdersReceived_Load: a null result and a result with null
                // data give different messages.
                if (_WSResultValueOfOrderReceivedData == null)
                {
                    return treatment = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (_WSResultValueOfOrderReceivedData?.data == null)
                {
                    return treatment = ZalvonoException.Get("Nenašla sa žiadna prijatá objednávka.");
                }

                // The order is created with the OBERON objects configuration before conversion
                // fills it.
                OrderReceived _OrderReceived = new OrderReceived(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);
                treatment = z_ConvertOrderReceived(_WSResultValueOfOrderReceivedData, ref _OrderReceived);
                if (!treatment.Result)
                {
                    return treatment;
                }

                BusinessPartner _BusinessPartner;
                Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner _OrderReceived_Document_BusinessPartner;

                // Only orders with a partner ID are refreshed; an ID of 0 keeps the partner data
                // copied from the order.
                if (_OrderReceived.Document_BusinessPartner.IDNum != 0)
                {
                    _BusinessPartner = new BusinessPartner();
                    // Looks up the full partner by its ID so the document gets the partner's
                    // current data rather than only what the order carried.
                    treatment = _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Find(_OrderReceived.Document_BusinessPartner.IDNum, ref _BusinessPartner);
                    if (!treatment.Result)
                    {
                        // A failed partner lookup is not an error for the load: the result is
                        // reset and the order keeps the partner data it came with.
                        treatment = ZalvonoException.GetDefault();
                    }
                    else
                    {
                        // The partner is converted into a new document partner that will replace
                        // the one on the order.
                        _OrderReceived_Document_BusinessPartner = new Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner();
                        _AppEngine.RunTimeData.BusinessPartnerFeatures.FromBusinessPartnerToDocumentBusinessPartner(_BusinessPartner, ref _OrderReceived_Document_BusinessPartner);

                        if (_OrderReceived_Document_BusinessPartner != null)
                        {
                            // The branch stored on the order overrides the partner's branch when
                            // set, so a delivery branch chosen for this order survives the
                            // refresh.
                            if (!string.IsNullOrEmpty(_OrderReceived.Document_BusinessPartner.Branch))
                            {
                                _OrderReceived_Document_BusinessPartner.Branch = _OrderReceived.Document_BusinessPartner.Branch;
                            }

                            _OrderReceived.Document_BusinessPartner = _OrderReceived_Document_BusinessPartner;
                        }
                    }
                }

                // Must be assigned before the loops below, because they read the order back
                // through _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.
                OrderReceived_Selected = _OrderReceived;

                // Stock card IDs are collected per stock and cleared between stocks. Each
                // StockCards_Find call receives only the IDs of its own stock.
                List<string> _StockCardsIDNum = new List<string>();
                // Distinct non-zero stock IDs in first-seen order. Example: items on stocks 1, 2
                // and 1 give the list [1, 2].
                List<long> _Stocks = new List<long>();

                foreach (OrderReceivedItem _OrderReceivedItem in _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.Items)
                {
                    // Items with stock ID 0 are never grouped, so their cards are never looked up.
                    if (_OrderReceivedItem.IDNum_Stock != 0 && !_Stocks.Contains(_OrderReceivedItem.IDNum_Stock))
                    {   
                        _Stocks.Add(_OrderReceivedItem.IDNum_Stock);
                    }
                }

                // Example: items (stock 1, card 10), (stock 2, card 20) and (stock 1, card 11)
                // lead to one lookup for ["10", "11"] on stock 1 and one for ["20"] on stock 2.
                foreach (long _Stock in _Stocks)
                {
                    _StockCardsIDNum.Clear();
                    foreach (OrderReceivedItem _OrderReceivedItem in _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.Items)
                    {
                        if (_OrderReceivedItem.IDNum_StockCard != 0 && _OrderReceivedItem.IDNum_Stock == _Stock)
                        {
                            _StockCardsIDNum.Add(_OrderReceivedItem.IDNum_StockCard.ToString());
                        }
                    }

                    // A stock whose items all have card ID 0 is skipped without a lookup.
                    if (_StockCardsIDNum.Count != 0)
                    {
                        string _StockName = string.Empty;
                        // The lookup needs the stock name, not its ID; if the name cannot be
                        // found, that stock's items stay without cards and the load continues.
                        treatment = _AppEngine.RunTimeData.StockFeatures.GetStockName(_Stock, out _StockName);
                        if (treatment.Result)
                        {
                            // The lookup fills the shared StockCardsFeatures.StockCards list,
                            // replacing what the previous stock found, so matching must happen
                            // before the next iteration. The business partner ID is passed with
                            // it. A failed lookup ends the whole load with that error.
                            treatment =_AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(_StockCardsIDNum.ToArray(), enm_FindMethod.StockCard_IDNum, _StockName, _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.Document_BusinessPartner.IDNum);
                            if (!treatment.Result)
                            {
                                return treatment;
                            }

                            // Only items of the current stock are matched against the cards just
                            // found.
                            foreach (OrderReceivedItem _OrderReceivedItem in OrderReceived_Selected.Items)
                            {
                                // The first card with a matching ID is taken; the stock check
                                // keeps an item on another stock from picking up a card with the
                                // same ID.
                                foreach (StockCard _StockCard in _AppEngine.RunTimeData.StockCardsFeatures.StockCards)
                                {
                                    if (_OrderReceivedItem.IDNum_Stock == _Stock && _OrderReceivedItem.IDNum_StockCard == _StockCard.IDNum)
                                    {
                                        _OrderReceivedItem.StockCard = _StockCard;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Item sorting is an opt-in user setting; without it the items keep the service
                // order numbered by From_WsOrderReceived.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_SortItems)
                {
                    List<OrderReceivedItem> sortedItems = new List<OrderReceivedItem>();
                    try
                    {
                        // Sort by Location (nulls last)
                        sortedItems = OrderReceived_Selected.Items
                            .OrderBy(i => i.StockCard?.Location == null ? 1 : 0) // nulls last
                            .ThenBy(i => i.StockCard?.Location)
                            .ToList();

                        // Update the Items in OrderReceived_Selected
                        OrderReceived_Selected.Items = sortedItems;
                    }
                    catch (Exception ex) 
                    { 
                        // A sort failure is only logged; the items keep their previous order and
                        // the load still succeeds.
                        _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - OrderReceived_SortItems error: {ex.Message}.");
                    }
                }
                
                

                treatment.Result = true;
                return treatment;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - OrderReceived_Load error: {ex.Message}.");
                treatment = ZalvonoException.Get(ex.Message);
            }
            return treatment;
        }

        /// <summary>
        /// Builds a new, unsaved order with default header values and makes it
        /// OrderReceived_Selected. Nothing is sent to the service here; OrderReceived_Add saves it.
        /// </summary>
        public ZalvonoException OrderReceived_New()
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                OrderReceived _OrderReceived = new OrderReceived(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);

                // Marks the selection as new, so callers can choose the add path over the update
                // path.
                IsNew = true;
                // Both partner default values are passed as empty strings.
                _OrderReceived.Document_BusinessPartner.SetDefaultValues("", "");
                // The number holds a display label until saving; OrderReceived_Add clears it
                // before sending.
                _OrderReceived.Number = AppResources.lbl_ReleaseNote_New;
                _OrderReceived.OrderState = "Nová objednávka";
                _OrderReceived.DocumentType = OrderReceived.enm_Order_DocumentType.Order;
                // Branch and registering person come from the logged-in user's info.
                _OrderReceived.Branch_Name = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Branch;
                _OrderReceived.PersonRegistered = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.DocumentName;

                OrderReceived_Selected = _OrderReceived;



                treatment.Result = true;
                return treatment;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - OrderReceived_New error: {ex.Message}.");
                treatment = ZalvonoException.Get(ex.Message);
            }
            return treatment;
        }

        /// <summary>
        /// Loads the list of order states from the service and replaces OrderReceivedState_List.
        /// OrdersReceived_Load and GetOrderStateImage both rely on that list, so this should run
        /// before them.
        /// </summary>
        public ZalvonoException Stock_OrdersReceived_States_List()
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                ResultValueOfOrdersReceivedStateDatafc5CCFc1 _WSOrdersReceivedStateData = new ResultValueOfOrdersReceivedStateDatafc5CCFc1();

                // The result object is created before the call and filled through the ref
                // parameter.
                treatment = _AppEngine.WebServiceClient.Stock_OrdersReceived_States_List(ref _WSOrdersReceivedStateData);
                if (!treatment.Result)
                {
                    return treatment;
                }

                if (_WSOrdersReceivedStateData == null)
                {
                    return treatment = ZalvonoException.Get($"Pri komunikácii s webovou službou došlo ku chybe, neboli načítané sklady.");
                }

                // An empty state list from the service is reported as an error and leaves the
                // previous list in place.
                if (_WSOrdersReceivedStateData?.data?.Items.Length == 0)
                {
                    return treatment = ZalvonoException.Get($"Nebol načítaný ani jeden stav objednávky prijatej.");
                }

                // Conversion builds a new collection and assigns it to OrderReceivedState_List.
                treatment = ConvertStock_OrdersReceived_States_List(_WSOrdersReceivedStateData);
                if (!treatment.Result)
                {
                    return treatment;
                }

                treatment.Result = true;
                return treatment;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - Stock_OrdersReceived_States_List error: {ex.Message}.");
                treatment = ZalvonoException.Get($"{ex.Message}");
            }
            return treatment;
        }

        /// <summary>
        /// Finds the position of an item by its record GUID in the selected order and stores it in
        /// ItemScrollPosition. Requires OrderReceived_Selected with items; otherwise the error is
        /// only logged and the position is unchanged.
        /// </summary>
        public void SetItemScrollPosition(string u_GUID)
        {
            try
            {
                // FirstOrDefault yields null when no GUID matches, and IndexOf(null) returns -1.
                int position = OrderReceived_Selected.Items.IndexOf(OrderReceived_Selected.Items.Where(OrderReceivedItem => OrderReceivedItem.ItemValues.RecordGUID == u_GUID).FirstOrDefault());

                // An unknown GUID points one past the last item. Example: with 5 items and no
                // match the position becomes 5; a match on the third item gives 2.
                if (position == -1)
                {
                    ItemScrollPosition = OrderReceived_Selected.Items.Count;
                }
                else
                {
                    ItemScrollPosition = position;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - SetItemScrollPosition error: {ex.Message}.");
            }
        }

        /// <summary>
        /// Sends a full new order (header, totals, partner, items, shipping) to the service. On
        /// success it returns a success message built from the returned record value, with a
        /// service warning appended when there is one; the record info is also handed back through
        /// the ref parameter.
        /// </summary>
        public ZalvonoException OrderReceived_Add(OrderReceived u_OrderReceived, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                OBERONServiceGen2.OrderReceived _WSOrderReceived = new OBERONServiceGen2.OrderReceived();

                // The number is cleared so the display label set by OrderReceived_New is not sent
                // as the order number. This changes the caller's object.
                u_OrderReceived.Number = null;

                // Branch_Name is set before the order is converted, so the selected branch
                // reaches the request built below.
                if (_AppEngine.RunTimeData.StockFeatures.Branch.BranchName != "*** Všetky prevádzky ***")
                {
                    u_OrderReceived.Branch_Name = _AppEngine.RunTimeData.StockFeatures.Branch.BranchName;

                }
                // Conversion errors are rethrown by To_WsOrderReceived and land in the catch
                // below.
                To_WsOrderReceived(u_OrderReceived, ref _WSOrderReceived);

                OrderReceivedAddArg _WSOrderReceivedAddArg = new OrderReceivedAddArg() { OrderReceived = _WSOrderReceived };
                 
                // A failed call returns the client's error unchanged.
                treatment = _AppEngine.WebServiceClient.Stock_OrderReceived_Add(_WSOrderReceivedAddArg, ref urf_ResultValueOfRecordBaseInfo);
                if (!treatment.Result)
                {
                    return treatment;
                }

                if (urf_ResultValueOfRecordBaseInfo == null)
                {
                    return treatment = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (urf_ResultValueOfRecordBaseInfo?.data == null)
                {
                    return treatment = ZalvonoException.Get("Chyba pri uložení prijatej objednávky.");
                }

                string text = string.Empty;

                // A successful call can still carry a warning; its inner message is appended to
                // the success text so the user sees both.
                if (treatment.IsWarning)
                {
                    text = AppResources.lbl_OrderReceived_SaveSuccess + " " + treatment.InnerException.Message;
                }
                else
                {
                    text = AppResources.lbl_OrderReceived_SaveSuccess ?? "";
                }

                // The text is used as a format string with the returned record value as argument
                // 0; Result is forced to true because the message is carried in the exception
                // object.
                treatment = ZalvonoException.Get(string.Format(text, urf_ResultValueOfRecordBaseInfo.data.Value), 0);
                treatment.Result = true;

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - OrderReceived_Add error: {ex.Message}.");
                treatment = ZalvonoException.Get($"{ex.Message}");
                return treatment;
            }

            return treatment;
        }

        /// <summary>
        /// Finds an item in OrderReceived_Selected by record GUID and returns a clone through the
        /// out parameter, so the caller can change it without touching the loaded order. An unknown
        /// GUID still returns a successful result with a null item.
        /// </summary>
        public ZalvonoException GetOrderReicevedItem_FromSelectedOrderReceived_GUID(string u_RecordItemGUID, out OrderReceivedItem out_OrderReceived_Item)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();
            // The out value is set first so every return path leaves it defined.
            out_OrderReceived_Item = null;

            try
            {
                if (OrderReceived_Selected == null)
                {
                    treatment = ZalvonoException.Get("Objekt vybranej prijatej objedvnávky je prázdny.");
                    return treatment;
                }

                // An empty item list returns an error.
                if (OrderReceived_Selected.Items?.Count == 0)
                {
                    treatment = ZalvonoException.Get("Vybratá prijatá objedvnávka neobsahuje položky.");
                    return treatment;
                }



                // The first item with a matching GUID wins.
                foreach (OrderReceivedItem _OrderReceived_Item in OrderReceived_Selected.Items)
                {
                    if (_OrderReceived_Item.ItemValues.RecordGUID == u_RecordItemGUID)
                    {
                        // The caller owns the clone; VerifyAmountUpdate disposes it when done.
                        out_OrderReceived_Item = _OrderReceived_Item.Clone(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                        break;
                    }
                }

                treatment.Result = true;
                return treatment;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - GetOrderReicevedItem_FromSelectedOrderReceived_GUID error: {ex.Message}.");
                treatment = ZalvonoException.Get($"{ex.Message}");
                return treatment;
            }
        }

        /// <summary>
        /// Saves an existing order in two calls: the header first, then all items in one batch. If
        /// the header call fails, the items are not sent. Both calls write into the same ref
        /// result, so the caller sees the batch result and its message on success.
        /// </summary>
        public ZalvonoException OrderReceived_Update(OrderReceived u_OrderReceived, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                // The header update sends no items; To_WsOrderReceivedHeader leaves them out.
                treatment = OrderReceivedHeader_Update(u_OrderReceived, ref urf_ResultValueOfRecordBaseInfo);
                if (!treatment.Result)
                {
                    return treatment;
                }

                // Runs only after a successful header update.
                treatment = OrderReceived_Items_BatchUpdate(u_OrderReceived, ref urf_ResultValueOfRecordBaseInfo);
                if (!treatment.Result)
                {
                    return treatment;
                }

                treatment.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - OrderReceived_Update error: {ex.Message}.");
                treatment = ZalvonoException.Get($"{ex.Message}");
                return treatment;
            }

            return treatment;
        }


        /// <summary>
        /// Sends the verified amount of a single item, wrapping it in a one-item request for the
        /// given order GUID, and returns the result of the general overload.
        /// </summary>
        public ZalvonoException Stock_OrderReceived_VerifyAmountUpdate(string OrderReceivedGUID, OrderReceivedItem OrderReceivedItem)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                // StockName is filled from the current stock, but
                // To_OrderReceivedVerifiedAmountUpdateArg copies only the record GUID and the
                // items into the request.
                OrderReceivedVerifyAmount _OrderReceivedVerifyAmount = new OrderReceivedVerifyAmount() { RecordGuid = OrderReceivedGUID, StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name};
                _OrderReceivedVerifyAmount.Items.Add(new OrderReceivedVerifyAmountItem() { IDNum = OrderReceivedItem.IDNum, VerifiedAmount = OrderReceivedItem.AmountVerified});

                // All service work and the local notice update happen in the overload below.
                treatment = Stock_OrderReceived_VerifyAmountUpdate(_OrderReceivedVerifyAmount);
                return treatment;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - Stock_OrderReceived_VerifyAmountUpdate error: {ex.Message}.");
                return ZalvonoException.Get(ex.Message);
            }
        }

        /// <summary>
        /// Sends verified amounts to the service. On success it plays a sound and appends a
        /// "verified by user on date" note to each matching item of OrderReceived_Selected. The
        /// note is local only and is not sent with this request.
        /// </summary>
        public ZalvonoException Stock_OrderReceived_VerifyAmountUpdate(OrderReceivedVerifyAmount u_OrderReceivedVerifyAmount)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                OrderReceivedAmountVerifiedUpdateArg _WSOrderReceivedAmountVerifiedUpdateArg = new OrderReceivedAmountVerifiedUpdateArg() { };
                
                // Maps the items index by index into the service argument.
                To_OrderReceivedVerifiedAmountUpdateArg(u_OrderReceivedVerifyAmount, ref _WSOrderReceivedAmountVerifiedUpdateArg);

                ResultValueOfRecordBaseInfoV1UucvcE _WSResultValueOfRecordBaseInfo = new ResultValueOfRecordBaseInfoV1UucvcE();
                // A failed call returns the client's error; no sound is played and no notes are
                // changed.
                treatment = _AppEngine.WebServiceClient.Stock_OrderReceived_AmountVerifiedUpdate(_WSOrderReceivedAmountVerifiedUpdateArg, ref _WSResultValueOfRecordBaseInfo);
                if (!treatment.Result)
                {
                    return treatment;
                }

                if (_WSResultValueOfRecordBaseInfo == null)
                {
                    return treatment = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (_WSResultValueOfRecordBaseInfo?.data == null)
                {
                    return treatment = ZalvonoException.Get("Chyba pri uložení overeného množstva.");
                }

                // The message is built from a fixed text, with the returned info passed as a
                // format argument.
                treatment = ZalvonoException.Get(string.Format("Pripravenosť položiek dokladu bola úspešne aktualizovaná.", _WSResultValueOfRecordBaseInfo.data.Info), 0);

                #region PLAY_SOUND
                try
                {
                    // A sound failure is logged at a lower level and does not change the result.
                    DependencyService.Get<ISound>().PlayAudioFile("success.wav");
                }
                catch (Exception ex)
                { _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - PlayAudioFile: {ex.Message}."); }
                #endregion PLAY_SOUND

                // The notes are written to the items of the selected order, read through the
                // runtime data path, which is this same instance when it is the one the engine
                // holds.
                if (_AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.Items != null && _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.Items.Count > 0)
                {
                    foreach (OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem _AmountVerifiedItem in _WSOrderReceivedAmountVerifiedUpdateArg.Items)
                    {
                        // Item IDs of -1 and 0 are skipped, so items never saved to the service
                        // get no note.
                        if (_AmountVerifiedItem.IDNum != -1 && _AmountVerifiedItem.IDNum != 0)
                        {
                            foreach (OrderReceivedItem OrderReceivedItem in _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.Items)
                            {
                                if (OrderReceivedItem.IDNum == _AmountVerifiedItem.IDNum)
                                {
                                    //zapis do polozky ze sa tato overene kym
                                    //"Používateľ 'xyz' overil množstvo v čase 'x'."
                                    string userVerify = "Používateľ '" +
                                                    _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.UserName + "' overil množstvo v čase '" +
                                                    DateTime.Now.Date.ToString("yyyy-MM-dd") + "'.";
                                    // The note holds the user name and the date only, with no
                                    // time. An empty notice gets the note; otherwise it is
                                    // appended after one space, so each verification adds another
                                    // sentence.
                                    if (string.IsNullOrEmpty(OrderReceivedItem.ItemValues.Notice))
                                    {
                                        OrderReceivedItem.ItemValues.Notice = userVerify;
                                    }
                                    else
                                    {
                                        // Example: a notice "A" becomes "A" followed by a space
                                        // and the new verification sentence.
                                        OrderReceivedItem.ItemValues.Notice = string.Format("{0} {1}", OrderReceivedItem.ItemValues.Notice,
                                                                                                    userVerify);
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }

                treatment.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - Stock_OrderReceived_VerifyAmountUpdate error: {ex.Message}.");
                treatment = ZalvonoException.Get($"{ex.Message}");
                return treatment;
            }


            return treatment;
        }


        /// <summary>
        /// Changes the verified amount of one item of the selected order. It works on a clone: the
        /// clone is set, sent to the service, and only after the service accepts it is the loaded
        /// order updated through UpdateItemAmountVerify. If any step fails, the loaded order keeps
        /// its old amount. The clone is always disposed in finally.
        /// </summary>
        public ZalvonoException VerifyAmountUpdate(string u_OrderReceivedItemGUID, decimal u_AmountVerify, string u_UnitName, bool u_Increment = false)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();
            
            OrderReceivedItem _OrderReceivedItem = null;

            try
            {
                // Works on a clone. An unknown GUID gives a null clone, and reading its IDNum
                // below throws, which the catch turns into an error result.
                treatment = _AppEngine.RunTimeData.OrderReceivedFeatures.GetOrderReicevedItem_FromSelectedOrderReceived_GUID(u_OrderReceivedItemGUID, out _OrderReceivedItem);
                if (!treatment.Result)
                {
                    return treatment;
                }

                // Items with ID 0 have not yet been saved to the service, so there is nothing to
                // verify.
                if (_OrderReceivedItem.IDNum == 0)
                {
                    treatment = ZalvonoException.Get("Nie je možné overiť množstvo na položke, ktorá ešte nebola odoslaná do OBERON-u.");
                    return treatment;
                }

                // Skips the service call when the item is already fully verified and the same
                // amount is set again. Example: Amount_Unit 10, verified 10, new value 10, no
                // increment returns success at once. Sending 0 or using increment always goes on.
                if (_OrderReceivedItem.AmountVerified == _OrderReceivedItem.ItemValues.Amount_Unit && u_AmountVerify != decimal.Zero && u_Increment == false)
                {
                    if(_OrderReceivedItem.AmountVerified == u_AmountVerify)
                    {
                        treatment.Result = true;
                        return treatment;
                    }
                }

                // The amount is applied to the clone first; the item decides how unit and
                // increment affect it and may reject the value.
                treatment = _OrderReceivedItem.AmountVerifySet(u_AmountVerify, u_UnitName, u_Increment);
                if (!treatment.Result)
                {
                    return treatment;
                }

                // Sends the clone's resulting AmountVerified, not the raw input, under the
                // selected order's GUID.
                treatment = _AppEngine.RunTimeData.OrderReceivedFeatures.Stock_OrderReceived_VerifyAmountUpdate(OrderReceived_Selected.RecordGUID, _OrderReceivedItem);
                if (!treatment.Result)
                {
                    return treatment;
                }

                // Applies the same input to the loaded item only after the service accepted it.
                treatment = OrderReceived_Selected.UpdateItemAmountVerify(u_OrderReceivedItemGUID, u_AmountVerify, u_UnitName, u_Increment);
                if (!treatment.Result)
                {
                    return treatment;
                }

                treatment.Result = true;
                
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - VerifyAmountUpdate: {ex.Message}.");
                treatment = ZalvonoException.Get(ex.Message);
            }
            finally
            {
                // The clone is disposed on every path, including early returns and errors.
                if(_OrderReceivedItem != null)
                {
                    _OrderReceivedItem.Dispose();
                    _OrderReceivedItem = null;
                }
            }



            return treatment;
        }

        /// <summary>
        /// Finds a loaded order by its number, ignoring case, and returns its record GUID. Only
        /// orders in OrdersReceived are searched, so a matching order that was not loaded is
        /// reported as not found.
        /// </summary>
        public ZalvonoException OrderReceivedGet(string u_Number, out string out_GUID)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();
            out_GUID = string.Empty;

            try
            {
                // The first match wins when two loaded orders share a number.
                foreach (OrderReceived OrderReceived in OrdersReceived)
                {
                    // Both sides are lower-cased with the current culture. A null input or a null
                    // order number throws, and the catch returns the lookup error.
                    if (u_Number.ToLower() == OrderReceived.Number.ToLower())
                    {
                        out_GUID = OrderReceived.RecordGUID;
                        treatment.Result = true;
                        return treatment;
                    }
                }

                // Reached only when no loaded order matched.
                treatment = ZalvonoException.Get("Podľa čísla '" + u_Number + "' sa nenašla žiadna načítaná prijatá objednávka."); ;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OrderReceivedGet: {ex.Message}.");
                treatment = ZalvonoException.Get("Chyba pri hľadaní prijatej objednávky podľa čísla '" + u_Number + "'. " + ex.Message ); ;
                return treatment;
            }

            return treatment;
        }

        /// <summary>
        /// Returns an image for a state name, built from the state's stored image bytes, or null
        /// when no state matches or the state list has not been loaded.
        /// </summary>
        public ImageSource GetOrderStateImage(string u_State)
        {
            try
            {
                // A null state list makes this loop throw; the catch logs it and the method
                // returns null.
                foreach (OrderReceivedState? e_OrderState in OrderReceivedState_List)
                {
                    if (e_OrderState.Name == u_State)
                    {
                        // The stream factory creates a new MemoryStream over the same bytes each
                        // time the image is read. Null ImageData throws only when the image is
                        // loaded, not here.
                        return ImageSource.FromStream(() => { return new MemoryStream(e_OrderState.ImageData); });
                    }
                }
            }
            catch (Exception ex) 
            { 
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - GetOrderStateImage: {ex.Message}."); 
            }

            // Null means no matching state or an error while searching.
            return null;
        }
        #endregion PUBLIC METHODS

        #region PRIVATE METHODS
        /// <summary>
        /// Sorts the loaded orders by the field and direction chosen in user settings. Both
        /// settings are stored as resource keys and compared through their localized labels in two
        /// languages. The sorted copy replaces the caller's reference through ref.
        /// </summary>
        private void Sort_OrdersReceived(ref ObservableCollection<OrderReceived> urf_OrdersReceived)
        {
            try
            {
                ObservableCollection<OrderReceived> _SortOrdersReceived = new ObservableCollection<OrderReceived>();

                bool _Descending = false;
                // Only the two "descending" labels switch the direction; any other label,
                // including a missing one, sorts ascending.
                string _ResourceDescending = AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedSortOrder_Key);

                if (_ResourceDescending == "Zostupne" || _ResourceDescending == "Descending")
                {
                    _Descending = true;
                }

                string _ResourceSortBy = AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedSortBy_Key);


                // Each key appears once per language, so the sort works whichever language the
                // resources resolve to.
                switch (_ResourceSortBy)
                {
                    case "Date":
                    case "Dátum":
                        if (_Descending == true)
                        {
                            _SortOrdersReceived = new ObservableCollection<OrderReceived>(urf_OrdersReceived.OrderByDescending(i => i.DateTimeEvidence));
                        }
                        else
                        {
                            _SortOrdersReceived = new ObservableCollection<OrderReceived>(urf_OrdersReceived.OrderBy(i => i.DateTimeEvidence));
                        }

                        break;
                    case "Číslo":
                    case "Number":
                        if (_Descending == true)
                        {
                            _SortOrdersReceived = new ObservableCollection<OrderReceived>(urf_OrdersReceived.OrderByDescending(i => i.Number));
                        }
                        else
                        {
                            _SortOrdersReceived = new ObservableCollection<OrderReceived>(urf_OrdersReceived.OrderBy(i => i.Number));
                        }
                        break;
                    case "Cena":
                    case "Price":
                        if (_Descending == true)
                        {
                            _SortOrdersReceived = new ObservableCollection<OrderReceived>(urf_OrdersReceived.OrderByDescending(i => i.PriceValues.PriceTotal));
                        }
                        else
                        {
                            _SortOrdersReceived = new ObservableCollection<OrderReceived>(urf_OrdersReceived.OrderBy(i => i.PriceValues.PriceTotal));
                        }

                        break;
                    case "Obchodný partner":
                    case "Business partner":
                        if (_Descending == true)
                        {
                            _SortOrdersReceived = new ObservableCollection<OrderReceived>(urf_OrdersReceived.OrderByDescending(i => i.Document_BusinessPartner.Name));
                        }
                        else
                        {
                            _SortOrdersReceived = new ObservableCollection<OrderReceived>(urf_OrdersReceived.OrderBy(i => i.Document_BusinessPartner.Name));
                        }
                        break;
                    // An unknown sort label keeps the service order unchanged.
                    default:
                        _SortOrdersReceived = urf_OrdersReceived;
                        break;
                }


                // On an error the reference is not replaced, so the caller keeps the unsorted
                // list.
                urf_OrdersReceived = _SortOrdersReceived;

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - Sort_OrdersReceived error: {ex.Message}.");
            }
        }

        /// <summary>
        /// Converts a full service order into the local order: header, adding user, totals,
        /// business partner, items and shipping. Unlike the header-only converter, it rethrows
        /// errors, so z_ConvertOrderReceived reports them as a failed load.
        /// </summary>
        internal void From_WsOrderReceived(OBERONServiceGen2.OrderReceived u_WSOrderReceived, ref OrderReceived urf_OrderReceived)
        {
            try
            {
                // Fills the header fields through the full-order overload, which rethrows its own
                // errors.
                ConvertFromWSOrderReceivedHeader(u_WSOrderReceived, ref urf_OrderReceived);

                // The adding user is copied only here; the header-only path leaves it unset.
                urf_OrderReceived.UserAdd = u_WSOrderReceived.UserAdd;

                Solletia.OBERON.Shared.Common.Document.DocumentTotal _DocumentTotal = new Solletia.OBERON.Shared.Common.Document.DocumentTotal(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);
                _AppEngine.RunTimeData.StockFeatures.From_WsDocumentTotal(u_WSOrderReceived.DocumentTotal, ref _DocumentTotal);
                urf_OrderReceived.PriceValues = _DocumentTotal;

                Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner _DocumentBusinessPartner = new Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner();
                From_WsDocumentBusinessPartner(u_WSOrderReceived.BusinessPartner, ref _DocumentBusinessPartner);

                urf_OrderReceived.Document_BusinessPartner = _DocumentBusinessPartner;


                #region ITEMS
                // Items are numbered from 1 in service order. Example: three items get SortOrder
                // 1, 2 and 3.
                int itemOrder = 1;

                foreach (OBERONServiceGen2.OrderReceivedItem _WSOrderReceivedItems in u_WSOrderReceived.Items)
                {
                    OrderReceivedItem _OrderReceivedItemItem = new OrderReceivedItem(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);

                    _AppEngine.RunTimeData.OrderReceivedItemFeatures.From_WsOrderReceivedItem(_WSOrderReceivedItems, ref _OrderReceivedItemItem);
                    // SortOrder is set after conversion so the numbering here is the one kept.
                    _OrderReceivedItemItem.SortOrder = itemOrder;
                    urf_OrderReceived.Items.Add(_OrderReceivedItemItem);

                    itemOrder++;
                }
                #endregion ITEMS

                #region SHIPPING
                Solletia.OBERON.Shared.Common.Document.DocumentShipping _DocumentShipping = new Solletia.OBERON.Shared.Common.Document.DocumentShipping();
                _AppEngine.RunTimeData.ShippingFeatures.From_WsDocumentShipping(u_WSOrderReceived.ShippingInfo, ref _DocumentShipping);

                urf_OrderReceived.DocumentShipping = _DocumentShipping;
                #endregion SHIPPING
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - From_WsOrderReceived: {ex.Message}.");
                // Rethrown so the caller sees the failure instead of a partly filled order.
                throw;
            }
        }

        /// <summary>
        /// Converts a service header, as it appears in the order list, into a local order with
        /// totals and business partner but no items or shipping. Errors are logged and not
        /// rethrown, so z_ConvertOrdersReceived still adds the order with the fields set so far.
        /// </summary>
        internal void From_WsOrderReceivedHeader(OBERONServiceGen2.OrderReceivedHeader u_WSOrderReceivedHeader, ref OrderReceived urf_OrderReceived)
        {
            try
            {
                // Uses the header overload, which also swallows its errors.
                ConvertFromWSOrderReceivedHeader(u_WSOrderReceivedHeader, ref urf_OrderReceived);

                Solletia.OBERON.Shared.Common.Document.DocumentTotal _DocumentTotal = new Solletia.OBERON.Shared.Common.Document.DocumentTotal(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);
                _AppEngine.RunTimeData.StockFeatures.From_WsDocumentTotal(u_WSOrderReceivedHeader.DocumentTotal, ref _DocumentTotal);
                urf_OrderReceived.PriceValues = _DocumentTotal;


                Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner _DocumentBusinessPartner = new Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner();
                From_WsDocumentBusinessPartner(u_WSOrderReceivedHeader.BusinessPartner, ref _DocumentBusinessPartner);

                urf_OrderReceived.Document_BusinessPartner = _DocumentBusinessPartner;
            }
            catch (Exception ex)
            {
                // Only logged; the caller gets no signal that the order is incomplete.
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - From_WsOrderReceivedHeader: {ex.Message}.");
            }
        }

        /// <summary>
        /// Copies the header fields of a full service order into the local order and rethrows any
        /// error, matching From_WsOrderReceived.
        /// </summary>
        internal void ConvertFromWSOrderReceivedHeader(OBERONServiceGen2.OrderReceived u_WSOrderReceivedHeader, ref OrderReceived urf_OrderReceived)
        {
            try
            {
                urf_OrderReceived.IDNum = u_WSOrderReceivedHeader.IDNum;
                urf_OrderReceived.RecordGUID = u_WSOrderReceivedHeader.RecordGUID;
                // DateTime.Parse uses the current culture. An unparsable value throws, and the
                // catch below logs it and rethrows, so the order is not loaded half-filled.
                urf_OrderReceived.DateTimeEvidence = DateTime.Parse(u_WSOrderReceivedHeader.DateTimeEvidence);
                urf_OrderReceived.NumberExternal = u_WSOrderReceivedHeader.NumberExternal;
                urf_OrderReceived.Number = u_WSOrderReceivedHeader.Number;
                urf_OrderReceived.Branch_Name = u_WSOrderReceivedHeader.BranchName;
                urf_OrderReceived.Notice = u_WSOrderReceivedHeader.Notice;
                urf_OrderReceived.OrderState = u_WSOrderReceivedHeader.OrderState;

                try
                {
                    // The document type is matched by its enum description; a value with no match
                    // is ignored and the order keeps its previous type.
                    urf_OrderReceived.DocumentType = (OrderReceived.enm_Order_DocumentType)Solletia.Basic.CodeDom.Enum.GetValueByDescription(typeof(OrderReceived.enm_Order_DocumentType), u_WSOrderReceivedHeader.DocumentType);
                }
                catch (Exception)
                {

                }

                urf_OrderReceived.PersonRegistered = u_WSOrderReceivedHeader.PersonRegistered;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - ConvertFromWSOrderReceivedHeader: {ex.Message}.");
                throw;
            }
        }


        /// <summary>
        /// Same header mapping as the full-order overload, but for the list header type. Here a
        /// failure is logged and not rethrown, so a header whose date cannot be parsed leaves the
        /// remaining fields unset.
        /// </summary>
        internal void ConvertFromWSOrderReceivedHeader(OBERONServiceGen2.OrderReceivedHeader u_WSOrderReceivedHeader, ref OrderReceived urf_OrderReceived)
        {
            try
            {
                urf_OrderReceived.IDNum = u_WSOrderReceivedHeader.IDNum;
                urf_OrderReceived.RecordGUID = u_WSOrderReceivedHeader.RecordGUID;
                urf_OrderReceived.DateTimeEvidence = DateTime.Parse(u_WSOrderReceivedHeader.DateTimeEvidence);
                urf_OrderReceived.NumberExternal = u_WSOrderReceivedHeader.NumberExternal;
                urf_OrderReceived.Number = u_WSOrderReceivedHeader.Number;
                urf_OrderReceived.Branch_Name = u_WSOrderReceivedHeader.BranchName;
                urf_OrderReceived.Notice = u_WSOrderReceivedHeader.Notice;
                urf_OrderReceived.OrderState = u_WSOrderReceivedHeader.OrderState;

                try
                {
                    urf_OrderReceived.DocumentType = (OrderReceived.enm_Order_DocumentType)Solletia.Basic.CodeDom.Enum.GetValueByDescription(typeof(OrderReceived.enm_Order_DocumentType), u_WSOrderReceivedHeader.DocumentType);
                }
                catch (Exception)
                {

                }

                urf_OrderReceived.PersonRegistered = u_WSOrderReceivedHeader.PersonRegistered;
            }
            catch (Exception ex)
            {
                // Not rethrown, unlike the full-order overload.
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - ConvertFromWSOrderReceivedHeader: {ex.Message}.");
            }
        }

        /// <summary>
        /// Copies a service business partner into a document partner, creating the target if it is
        /// null. A null source leaves the target untouched.
        /// </summary>
        internal void From_WsDocumentBusinessPartner(OBERONServiceGen2.DocumentBusinessPartner u_WSDocumentBusinessPartner, 
                                                                         ref Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner urf_DocumentPriceValues)
        {
            try
            {
                // A null source partner means the order keeps the empty partner its caller
                // created.
                if (u_WSDocumentBusinessPartner != null)
                {
                    if (urf_DocumentPriceValues == null)
                    {
                        urf_DocumentPriceValues = new Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner();
                    }

                    #region AUTO_FILL_FIELDS
                    urf_DocumentPriceValues.IDNum = u_WSDocumentBusinessPartner.IDNum;
                    urf_DocumentPriceValues.IdentificationNumber = u_WSDocumentBusinessPartner.IdentificationNumber;
                    urf_DocumentPriceValues.IdentificationNumber_Tax = u_WSDocumentBusinessPartner.IdentificationNumberTax;
                    urf_DocumentPriceValues.IdentificationNumber_VAT = u_WSDocumentBusinessPartner.IdentificationNumberVat;
                    urf_DocumentPriceValues.Name = u_WSDocumentBusinessPartner.Name;
                    urf_DocumentPriceValues.Email = u_WSDocumentBusinessPartner.Email;
                    urf_DocumentPriceValues.Phone_Number = u_WSDocumentBusinessPartner.PhoneNumber;
                    urf_DocumentPriceValues.Person = u_WSDocumentBusinessPartner.Person;
                    urf_DocumentPriceValues.Branch = u_WSDocumentBusinessPartner.BranchName;

                    // The residence address is always replaced with a new object, so any address
                    // the target held is dropped.
                    urf_DocumentPriceValues.Address_Residence = new Solletia.OBERON.Basic.Common.Info.Address();

                    // A null service address throws here; the catch logs it and the partner keeps
                    // the fields already copied.
                    urf_DocumentPriceValues.Address_Residence.PostalCode = u_WSDocumentBusinessPartner.Address.Postal_Code;
                    urf_DocumentPriceValues.Address_Residence.Street = u_WSDocumentBusinessPartner.Address.Street;
                    urf_DocumentPriceValues.Address_Residence.City = u_WSDocumentBusinessPartner.Address.City;
                    #endregion AUTO_FILL_FIELDS
                }

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - From_WsDocumentBusinessPartner: {ex.Message}.");
            }
        }

        /// <summary>
        /// Converts a local order into a full service order for adding: header, user stamps,
        /// totals, partner, items and shipping. Errors are rethrown so OrderReceived_Add fails
        /// instead of sending a partial order.
        /// </summary>
        internal void To_WsOrderReceived(OrderReceived u_OrderReceived, ref OBERONServiceGen2.OrderReceived urf_OrderReceived)
        {
            try
            {
                ConvertToWSOrderReceivedHeader(u_OrderReceived, ref urf_OrderReceived);

                // Both user stamps are set to the current user, since this path is used to add a
                // new order.
                urf_OrderReceived.UserLastUpdate = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.ShortName;
                urf_OrderReceived.UserAdd = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration?.UserInfo?.ShortName;
                

                OBERONServiceGen2.DocumentTotal _WSOrderReceivedPriceValues = new OBERONServiceGen2.DocumentTotal();

                _AppEngine.RunTimeData.StockFeatures.To_WsDocumentTotal(u_OrderReceived.PriceValues, ref _WSOrderReceivedPriceValues);
                urf_OrderReceived.DocumentTotal = _WSOrderReceivedPriceValues;


                OBERONServiceGen2.DocumentBusinessPartner _WSOrderReceivedDocBusinessPartner = new OBERONServiceGen2.DocumentBusinessPartner();
                _AppEngine.RunTimeData.BusinessPartnerFeatures.To_WsDocumentBusinessPartner(u_OrderReceived.Document_BusinessPartner, ref _WSOrderReceivedDocBusinessPartner);
                urf_OrderReceived.BusinessPartner = _WSOrderReceivedDocBusinessPartner;


                // The array is sized to the item count before the item converter fills it.
                OBERONServiceGen2.OrderReceivedItem[] _WSOrderReceivedItems = new OBERONServiceGen2.OrderReceivedItem[u_OrderReceived.Items.Count];
                _AppEngine.RunTimeData.OrderReceivedItemFeatures.To_WsOrderReceived_Items(u_OrderReceived.Items, ref _WSOrderReceivedItems);
                urf_OrderReceived.Items = _WSOrderReceivedItems;

                OBERONServiceGen2.DocumentShipping _WSOrderReceivedShipping = new OBERONServiceGen2.DocumentShipping();

                _AppEngine.RunTimeData.ShippingFeatures.To_Ws_DocumentShipping(u_OrderReceived.DocumentShipping, ref _WSOrderReceivedShipping);
                urf_OrderReceived.ShippingInfo = _WSOrderReceivedShipping;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - To_WsOrderReceived: {ex.Message}.");
                // Rethrown so OrderReceived_Add turns it into an error result.
                throw;
            }
        }

        /// <summary>
        /// Converts a local order into a service header for updating: header fields, user stamps,
        /// totals, partner and shipping, but no items. Errors are rethrown so the update stops
        /// before sending.
        /// </summary>
        internal void To_WsOrderReceivedHeader(OrderReceived u_OrderReceived, ref OBERONServiceGen2.OrderReceivedHeader urf_OrderReceivedHeader)
        {
            try
            {
                ConvertToWSOrderReceivedHeader(u_OrderReceived, ref urf_OrderReceivedHeader);

                urf_OrderReceivedHeader.UserLastUpdate = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.ShortName;
                // UserAdd is kept from the loaded order, while UserLastUpdate becomes the current
                // user.
                urf_OrderReceivedHeader.UserAdd = u_OrderReceived.UserAdd;


                OBERONServiceGen2.DocumentTotal _DocumentTotal = new OBERONServiceGen2.DocumentTotal();
                _AppEngine.RunTimeData.StockFeatures.To_WsDocumentTotal(u_OrderReceived.PriceValues, ref _DocumentTotal);
                urf_OrderReceivedHeader.DocumentTotal = _DocumentTotal;

                OBERONServiceGen2.DocumentBusinessPartner _DocumentBusinessPartner = new OBERONServiceGen2.DocumentBusinessPartner();
                _AppEngine.RunTimeData.BusinessPartnerFeatures.To_WsDocumentBusinessPartner(u_OrderReceived.Document_BusinessPartner, ref _DocumentBusinessPartner);
                urf_OrderReceivedHeader.BusinessPartner = _DocumentBusinessPartner;

                OBERONServiceGen2.DocumentShipping _WSOrderReceivedShipping = new OBERONServiceGen2.DocumentShipping();
                _AppEngine.RunTimeData.ShippingFeatures.To_Ws_DocumentShipping(u_OrderReceived.DocumentShipping, ref _WSOrderReceivedShipping);
                urf_OrderReceivedHeader.ShippingInfo = _WSOrderReceivedShipping;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - To_WsOrderReceivedHeader: {ex.Message}.");
                throw;
            }
        }

        /// <summary>
        /// Maps the header fields of a local order into a full service order. The document type is
        /// sent as a fixed literal, and an empty branch falls back to the user's branch.
        /// </summary>
        internal void ConvertToWSOrderReceivedHeader(OrderReceived u_OrderReceived, ref OBERONServiceGen2.OrderReceived urf_OrderReceived)
        {
            try
            {
                urf_OrderReceived.IDNum = u_OrderReceived.IDNum;
                urf_OrderReceived.RecordGUID = u_OrderReceived.RecordGUID;
                urf_OrderReceived.DateTimeEvidence = DateAndTime.Convert_DateTime_ToSOAP(u_OrderReceived.DateTimeEvidence);
                urf_OrderReceived.NumberExternal = u_OrderReceived.NumberExternal;
                urf_OrderReceived.Number = u_OrderReceived.Number;
                // Every order sent through this overload uses this fixed document type string,
                // whatever DocumentType the local order holds.
                urf_OrderReceived.DocumentType = "Objednávka";

                // Example: an order with no branch and a user branch set sends the user's branch;
                // with both empty, BranchName is left as the service object had it.
                if (string.IsNullOrEmpty(u_OrderReceived.Branch_Name))
                {
                    if (!string.IsNullOrEmpty(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration?.UserInfo.Branch))
                    {
                        urf_OrderReceived.BranchName = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Branch;
                    }
                }
                else
                {
                    urf_OrderReceived.BranchName = u_OrderReceived.Branch_Name;
                }

                urf_OrderReceived.Notice = u_OrderReceived.Notice;
                urf_OrderReceived.OrderState = u_OrderReceived.OrderState;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - ConvertToWSOrderReceivedHeader: {ex.Message}.");
            }
        }

        /// <summary>
        /// Header mapping for updates. Unlike the full-order overload, it copies the branch as it
        /// stands and does not set a document type.
        /// </summary>
        internal void ConvertToWSOrderReceivedHeader(OrderReceived u_OrderReceived, ref OBERONServiceGen2.OrderReceivedHeader urf_OrderReceivedHeader)
        {
            try
            {
                urf_OrderReceivedHeader.IDNum = u_OrderReceived.IDNum;
                urf_OrderReceivedHeader.RecordGUID = u_OrderReceived.RecordGUID;
                urf_OrderReceivedHeader.DateTimeEvidence = DateAndTime.Convert_DateTime_ToSOAP(u_OrderReceived.DateTimeEvidence);
                urf_OrderReceivedHeader.NumberExternal = u_OrderReceived.NumberExternal;
                urf_OrderReceivedHeader.Number = u_OrderReceived.Number;
                // No fallback to the user's branch here; an empty branch is sent as is.
                urf_OrderReceivedHeader.BranchName = u_OrderReceived.Branch_Name;
                urf_OrderReceivedHeader.Notice = u_OrderReceived.Notice;
                urf_OrderReceivedHeader.OrderState = u_OrderReceived.OrderState;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - ConvertToWSOrderReceivedHeader: {ex.Message}.");
            }
        }

        /// <summary>
        /// Copies the record GUID and each item's ID and verified amount into the service argument,
        /// in the same order.
        /// </summary>
        private void To_OrderReceivedVerifiedAmountUpdateArg(OrderReceivedVerifyAmount u_OrderReceivedVerifyAmount, ref OrderReceivedAmountVerifiedUpdateArg urf_OrderReceivedAmountVerifiedUpdateArg)
        {
            try
            {
                if (urf_OrderReceivedAmountVerifiedUpdateArg == null)
                {
                    urf_OrderReceivedAmountVerifiedUpdateArg = new OrderReceivedAmountVerifiedUpdateArg();
                }

                urf_OrderReceivedAmountVerifiedUpdateArg.RecordGuid = u_OrderReceivedVerifyAmount.RecordGuid;
                // The array length equals the item count, so each index below is filled exactly
                // once.
                urf_OrderReceivedAmountVerifiedUpdateArg.Items = new OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem[u_OrderReceivedVerifyAmount.Items.Count()];
                for (int i = 0; i < u_OrderReceivedVerifyAmount.Items.Count(); i++)
                {
                    OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem _AmountVerifiedItem = new OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem();

                    _AmountVerifiedItem.IDNum = u_OrderReceivedVerifyAmount.Items[i].IDNum;
                    _AmountVerifiedItem.AmountVerified = u_OrderReceivedVerifyAmount.Items[i].VerifiedAmount;

                    urf_OrderReceivedAmountVerifiedUpdateArg.Items[i] = _AmountVerifiedItem;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - To_OrderReceivedVerifiedAmountUpdateArg: {ex.Message}.");
            }
        }
        #region OrderReceived
        /// <summary>
        /// Sends only the header of an existing order and returns a success message with the
        /// returned record value.
        /// </summary>
        private ZalvonoException OrderReceivedHeader_Update(OrderReceived u_OrderReceived, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();
            try
            {
                OrderReceivedHeader _WSOrderReceivedHeader = new OrderReceivedHeader();
                // Conversion errors are rethrown into this method's catch.
                To_WsOrderReceivedHeader(u_OrderReceived, ref _WSOrderReceivedHeader);

                treatment = _AppEngine.WebServiceClient.Stock_OrderReceived_Update(_WSOrderReceivedHeader, ref urf_ResultValueOfRecordBaseInfo);
                if (!treatment.Result)
                {
                    return treatment;
                }

                if (urf_ResultValueOfRecordBaseInfo == null)
                {
                    return treatment = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (urf_ResultValueOfRecordBaseInfo?.data == null)
                {
                    return treatment = ZalvonoException.Get("Chyba pri uložení prijatej objednávky.");
                }

                // The returned record value fills placeholder 0 of the success text.
                treatment = ZalvonoException.Get(string.Format("Prijatá objednávka s číslom '{0}' bola úspešne odoslaná a uložená.", urf_ResultValueOfRecordBaseInfo.data.Value), 0);
                treatment.Result = true;

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - OrderReceivedHeader_Update error: {ex.Message}.");
                treatment = ZalvonoException.Get($"{ex.Message}");
                return treatment;
            }
            return treatment;
        }
        #endregion OrderReceived

        #region OrderReceivedItem
        /// <summary>
        /// Sends all items of an order in one batch for the order's record GUID and returns a
        /// success message with the returned record value.
        /// </summary>
        private ZalvonoException OrderReceived_Items_BatchUpdate(OrderReceived u_OrderReceived, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                // The array is sized to the item count and filled by the item converter.
                OBERONServiceGen2.OrderReceivedItem[] _WSOrderReceivedItems = new OBERONServiceGen2.OrderReceivedItem[u_OrderReceived.Items.Count];
                _AppEngine.RunTimeData.OrderReceivedItemFeatures.To_WsOrderReceived_Items(u_OrderReceived.Items, ref _WSOrderReceivedItems);


                // The record GUID ties the batch to the order updated just before in
                // OrderReceived_Update.
                OrderReceivedItemsBatchUpdateArg _WSOrderReceivedItemsBatchUpdateArg = new OrderReceivedItemsBatchUpdateArg() { RecordGuid = u_OrderReceived.RecordGUID,  Items = _WSOrderReceivedItems};

                treatment = _AppEngine.WebServiceClient.Stock_OrderReceived_Items_BatchUpdate(_WSOrderReceivedItemsBatchUpdateArg, ref urf_ResultValueOfRecordBaseInfo);
                if (!treatment.Result)
                {
                    return treatment;
                }

                if (urf_ResultValueOfRecordBaseInfo == null)
                {
                    return treatment = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (urf_ResultValueOfRecordBaseInfo?.data == null)
                {
                    return treatment = ZalvonoException.Get("Chyba pri uložení prijatej objednávky.");
                }

                treatment = ZalvonoException.Get(string.Format("Prijatá objednávka s číslom '{0}' bola úspešne odoslaná a uložená.", urf_ResultValueOfRecordBaseInfo.data.Value), 0);
                treatment.Result = true;

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - OrderReceived_Items_BatchUpdate error: {ex.Message}.");
                treatment = ZalvonoException.Get($"{ex.Message}");
                return treatment;
            }

            return treatment;
        }
        #endregion OrderReceivedItem

        /// <summary>
        /// Fills the target collection with one local order per service header in the result, in
        /// service order.
        /// </summary>
        private ZalvonoException z_ConvertOrdersReceived(ResultValueOfOrdersReceivedListDatapHCi6_S9o u_ResultValueOfOrdersReceivedListData, ref ObservableCollection<OrderReceived> urf_OrdersReceived)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                if (u_ResultValueOfOrdersReceivedListData?.data == null)
                {
                    return treatment = ZalvonoException.Get("Pri konverzii prijatých objednávok sa vyskytol problém. Zdrojový objekt je prázdny.");
                }

                // The target is cleared first, so a reused collection never keeps earlier orders.
                if (urf_OrdersReceived.Count != 0)
                {
                    urf_OrdersReceived.Clear();
                }


                foreach (OBERONServiceGen2.OrderReceivedHeader _WSOrderReceivedHeader in u_ResultValueOfOrdersReceivedListData.data.Items)
                {
                    OrderReceived _OrderReceivedItem = new OrderReceived(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);

                    // Header conversion swallows its own errors, so a faulty header still yields
                    // an entry.
                    From_WsOrderReceivedHeader(_WSOrderReceivedHeader, ref _OrderReceivedItem);

                    urf_OrdersReceived.Add(_OrderReceivedItem);
                }

                treatment.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - z_ConvertOrdersReceived error: {ex.Message}.");
                return treatment = ZalvonoException.Get($"{ex.Message}");
            }

            return treatment;
        }

        /// <summary>
        /// Replaces OrderReceivedState_List with a new collection built from the service states, in
        /// service order.
        /// </summary>
        private ZalvonoException ConvertStock_OrdersReceived_States_List(ResultValueOfOrdersReceivedStateDatafc5CCFc1 u_ResultValueOfOrdersReceivedStateData)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                // A new list is assigned before filling; if conversion throws, the list stays
                // partly filled.
                OrderReceivedState_List = new ObservableCollection<OrderReceivedState>();

                foreach (OBERONServiceGen2.OrdersReceivedState _WSOrderReceivedState in u_ResultValueOfOrdersReceivedStateData.data.Items)
                {
                    OrderReceivedState _OrderReceivedState = new OrderReceivedState();

                    ConvertFromWSOrderReceivedState(_WSOrderReceivedState, _OrderReceivedState);

                    OrderReceivedState_List.Add(_OrderReceivedState);
                }

                treatment.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - ConvertStock_OrdersReceived_States_List error: {ex.Message}.");
                return ZalvonoException.Get($"Chyba pri konverzii stavov prijatej objednávky. '{ex.Message}'");
            }

            return treatment;
        }

        /// <summary>
        /// Copies one service state into the given local state. The image bytes are decoded from
        /// Base64; a decode failure is logged and leaves ImageData unset.
        /// </summary>
        private void ConvertFromWSOrderReceivedState(OBERONServiceGen2.OrdersReceivedState u_OrdersReceivedState, OrderReceivedState urf_OrderReceivedState)
        {
            try
            {
                if (urf_OrderReceivedState == null)
                {
                    urf_OrderReceivedState = new OrderReceivedState();
                }

                if (u_OrdersReceivedState == null)
                {
                    return;
                }

                urf_OrderReceivedState.NumberEShop = u_OrdersReceivedState.NumberEShop;
                urf_OrderReceivedState.Number = u_OrdersReceivedState.Number;
                urf_OrderReceivedState.NameEShop = u_OrdersReceivedState.NameEShop;
                urf_OrderReceivedState.Name = u_OrdersReceivedState.Name;
                // The color comes from its name string through System.Drawing.Color.FromName.
                urf_OrderReceivedState.Color = System.Drawing.Color.FromName(u_OrdersReceivedState.Color);
                urf_OrderReceivedState.Description = u_OrdersReceivedState.Description;
                urf_OrderReceivedState.Notice = u_OrdersReceivedState.Notice;
                urf_OrderReceivedState.StateBase = u_OrdersReceivedState.StateBase;

                try
                {
                    // Decoded separately so a bad image does not stop the state from being added.
                    urf_OrderReceivedState.ImageData = Convert.FromBase64String(u_OrdersReceivedState.ImageData);
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - convertFromWSOrderReceivedState error: {ex.Message}.");
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - convertFromWSOrderReceivedState error: {ex.Message}.");
            }
        }

        /// <summary>
        /// Checks the service result and converts its order into the target, creating the target if
        /// it is null.
        /// </summary>
        private ZalvonoException z_ConvertOrderReceived(ResultValueOfOrderReceivedpHCi6_S9o u_ResultValueOfOrderReceivedpHCi6_S9o, ref OrderReceived urf_OrderReceived)
        {
            ZalvonoException treatment = ZalvonoException.GetDefault();

            try
            {
                if (u_ResultValueOfOrderReceivedpHCi6_S9o?.data == null)
                {
                    return treatment = ZalvonoException.Get("Pri konverzii objednávky sa vyskytol problém. Zdrojový objekt je prázdny.");
                }


                // Callers in this class pass a new order, so this branch only matters for other
                // callers.
                if (urf_OrderReceived == null)
                {
                    urf_OrderReceived = new OrderReceived(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);
                }

                    From_WsOrderReceived(u_ResultValueOfOrderReceivedpHCi6_S9o.data, ref urf_OrderReceived);

                treatment.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - z_ConvertOrderReceived error: {ex.Message}.");
                treatment = ZalvonoException.Get(ex.Message);
            }
            return treatment;
        }

        /// <summary>
        /// Maps the period setting's localized label to a number of days through the ref parameter.
        /// An unknown label leaves the caller's value unchanged.
        /// </summary>
        private ZalvonoException z_ConvertDocumentDate(ref double urf_DocumentDate)
        {
            ZalvonoException treatment = null;
            treatment = ZalvonoException.GetDefault();

            try
            {
                switch (AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedPeriod_Key))
                {
                    // Example: a one-day label gives 1, so OrdersReceived_Load keeps orders from
                    // the last 24 hours.
                    case "1 deň":
                    case "1 day":
                        urf_DocumentDate = 1;
                        break;
                    case "10 dní":
                    case "10 days":
                        urf_DocumentDate = 10;
                        break;
                    // Both month labels map to 32 days.
                    case "1 month":
                    case "1 mesiac":
                        urf_DocumentDate = 32;
                        break;
                    case "1 rok":
                    case "1 year":
                        urf_DocumentDate = 365;
                        break;
                    // Unknown labels keep the caller's start value; OrdersReceived_Load starts at
                    // 1.
                    default:
                        break;
                }

                treatment.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - z_ConvertDocumentDate error: {ex.Message}.");
                treatment = ZalvonoException.Get(ex.Message);
            }
            return treatment;
        }

        /// <summary>
        /// Creates the empty order list; called once from the constructor.
        /// </summary>
        private void z_Initialize()
        {
            try
            {
                prp_OrdersReceived = new ObservableCollection<OrderReceived>();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{getClassName()} - z_Initialize error: {ex.Message}.");
            }
        }
        #endregion  PRIVATE METHODS

        #region  IDisposable Support
        // To detect redundant calls
        private bool disposedValue = false;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Later calls do nothing, because the flag is set even when cleanup fails.
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        // After this, OrdersReceived returns null.
                        if (prp_OrdersReceived != null)
                        {
                            prp_OrdersReceived.Clear();
                            prp_OrdersReceived = null;
                        }

                        // The selected order and item are disposed, not only released, so no
                        // caller may use them after Dispose.
                        if (OrderReceived_Selected != null)
                        {
                            OrderReceived_Selected.Dispose();
                            OrderReceived_Selected = null;
                        }

                        if (OrderReceivedItem_Selected != null)
                        {
                            OrderReceivedItem_Selected.Dispose();
                            OrderReceivedItem_Selected = null;
                        }
                    }
                    catch (Exception)
                    {
                    }



                }

                // Set outside the try, so an error during cleanup still marks the object as
                // disposed.
                disposedValue = true;
            }
        }


        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Called after Dispose(true) so the runtime does not queue a finalizer for this
            // object.
            GC.SuppressFinalize(this);
        }
        #endregion Dispose
    }
}
