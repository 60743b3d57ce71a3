/*
 * Backs a page that lists received orders, lets the user open one by tapping it or by scanning its
 * barcode, and lets the user create a new one. The constructor wires the commands and then queues
 * a first load. Loading runs on a background thread through the shared OrderReceivedFeatures
 * object, and the bound collection is then rebuilt from its OrdersReceived on the main thread.
 * Opening or creating an order prepares that same features object and then navigates to the
 * OrderReceived page. The inherited IsRunning flag keeps the navigation actions from overlapping,
 * and scanner messages only arrive between OnAppearing and OnDisappearing or Dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Models.OrderReceived.OrdersReceived;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Xamarin.Forms;

namespace IXVOTRO.UI.OrderReceivedViewModels
{
    /// <summary>
    /// Receives hardware scanner messages through IRecipient, but only while it is registered with
    /// the default WeakReferenceMessenger.
    /// </summary>
    public class OrdersReceivedViewModel : BaseViewModel, IDisposable, IRecipient<HardwareScannerCodeScannedMessage>
    {
        #region Implimentations

        /// <summary>
        /// Implemented explicitly, so the messenger calls it once OnAppearing has registered this
        /// instance; it only forwards the scanned text to z_BarcodeScanned.
        /// </summary>
        void IRecipient<HardwareScannerCodeScannedMessage>.Receive(HardwareScannerCodeScannedMessage Barcode)
        {
            z_BarcodeScanned(Barcode.Value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command property below raises PropertyChanged only when a different instance is
        /// assigned; assigning the same command again is a no-op.
        /// </summary>
        private ICommand _BackCommand;
        public ICommand BackCommand
        {
            get { return _BackCommand; }
            set
            {
                if (Equals(_BackCommand, value))
                {
                    return;
                }

                _BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        private ICommand _OpenOrdersReceivedSettingsCommand;
        public ICommand OpenOrdersReceivedSettingsCommand
        {
            get { return _OpenOrdersReceivedSettingsCommand; }
            set
            {
                if (Equals(_OpenOrdersReceivedSettingsCommand, value))
                {
                    return;
                }

                _OpenOrdersReceivedSettingsCommand = value;
                OnPropertyChanged(nameof(OpenOrdersReceivedSettingsCommand));
            }
        }

        private ICommand _OrderReceivedSelectedCommand;
        public ICommand OrderReceivedSelectedCommand
        {
            get { return _OrderReceivedSelectedCommand; }
            // The setter is private, so only InitializeCommands in this class can replace the
            // selection command.
            private set
            {
                if (Equals(_OrderReceivedSelectedCommand, value))
                {
                    return;
                }

                _OrderReceivedSelectedCommand = value;
                OnPropertyChanged(nameof(OrderReceivedSelectedCommand));
            }
        }

        private ICommand _RefreshCommand;
        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
            set
            {
                if (Equals(_RefreshCommand, value))
                {
                    return;
                }

                _RefreshCommand = value;
                OnPropertyChanged(nameof(RefreshCommand));
            }
        }

        private ICommand _NewOrderReceivedCommand;
        public ICommand NewOrderReceivedCommand
        {
            get { return _NewOrderReceivedCommand; }
            set
            {
                if (Equals(_NewOrderReceivedCommand, value))
                {
                    return;
                }

                _NewOrderReceivedCommand = value;
                OnPropertyChanged(nameof(NewOrderReceivedCommand));
            }
        }

        private ICommand _ShowSearchBarCommand;
        public ICommand ShowSearchBarCommand
        {
            get { return _ShowSearchBarCommand; }
            set
            {
                if (Equals(_ShowSearchBarCommand, value))
                {
                    return;
                }

                _ShowSearchBarCommand = value;
                OnPropertyChanged(nameof(ShowSearchBarCommand));
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Commands are created first so bindings find them, then the settings lists are rebuilt,
        /// then data loading starts. An exception is logged and swallowed, so construction always
        /// completes, but any steps after the failing one are skipped.
        /// </summary>
        public OrdersReceivedViewModel()
        {
            try
            {
                InitializeCommands();

                base._AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.RecreateListsWithCorrectLanguage();

                Load_Properties();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        #endregion

        #region Properties

        public string Title { get { return IXVOTRO.Resources.Language.AppResources.lbl_OrdersReceived; } }

        /// <summary>
        /// Derived value: 0 while the list is null, otherwise its item count. Adding items does not
        /// raise a change for it, so Update_OrderReceivedList and the list setter raise it
        /// explicitly.
        /// </summary>
        public int OrdersReceivedCount
        {
            get
            {
                var tmp_Result = 0;

                if (OrderReceived_List != null)
                {
                    tmp_Result = OrderReceived_List.Count;
                }

                return tmp_Result;
            }
        }

        private ObservableCollection<OrderReceivedModel> _OrderReceived_List;
        public ObservableCollection<OrderReceivedModel> OrderReceived_List
        {
            get
            {
                return _OrderReceived_List;
            }
            set
            {
                if (Equals(_OrderReceived_List, value))
                {
                    return;
                }

                _OrderReceived_List = value;
                // The count is announced before the list itself because replacing the collection
                // changes both values.
                OnPropertyChanged(nameof(OrdersReceivedCount));
                OnPropertyChanged(nameof(OrderReceived_List));
            }
        }

        /// <summary>
        /// Besides driving the pull-to-refresh indicator, this flag makes OrdersReceived_LoadList
        /// return early while a load is already in progress.
        /// </summary>
        public bool PullToRefreshIsRunning
        {
            get
            {
                return prp_PullToRefreshIsRunning;
            }
            set
            {
                if (prp_PullToRefreshIsRunning == value) { return; }

                prp_PullToRefreshIsRunning = value;
                OnPropertyChanged(nameof(PullToRefreshIsRunning));
            }
        }
        private bool prp_PullToRefreshIsRunning;

        public string SearchText
        {
            get
            {
                return _SearchText;
            }

            set
            {
                if (_SearchText == value) { return; }

                _SearchText = value;
                // SearchIconColor is computed from SearchText, so bound views must be told to
                // re-read it.
                OnPropertyChanged(nameof(SearchIconColor));
                OnPropertyChanged(nameof(SearchText));
            }
        }
        private string _SearchText;

        public bool IsSearchBarVisible
        {
            get { return _IsSearchBarVisible; }
            set
            {
                if (_IsSearchBarVisible == value) { return; }

                _IsSearchBarVisible = value;
                OnPropertyChanged(nameof(SearchIconColor));
                OnPropertyChanged(nameof(IsSearchBarVisible));
            }
        }
        private bool _IsSearchBarVisible;

        /// <summary>
        /// Checks are ordered: a visible search bar wins, then non-empty search text, then the
        /// default. For example, with the bar hidden and SearchText "abc", the second color is
        /// returned; with the bar hidden and the text null or empty, the last one is returned.
        /// </summary>
        public Color SearchIconColor
        {
            get
            {
                if (IsSearchBarVisible)
                {
                    return Color.FromHex("#DDDDDD");
                }

                if (SearchText != null && SearchText.Length > 0)
                {
                    return Color.FromHex("#519A25");
                }

                return Color.FromHex("#A1A1A1");
            }
        }


        #endregion

        #region Methodes

        /// <summary>
        /// Loads the order list unless a load is already running. When the load fails, an error
        /// popup is shown and the list is left unchanged; the finally block still clears the flag
        /// in that case.
        /// </summary>
        public async Task OrdersReceived_LoadList()
        {
            if (PullToRefreshIsRunning) { return; }

            ZalvonoException z_Result_01 = ZalvonoException.GetDefault();

            try
            {
                PullToRefreshIsRunning = true;

                // The load runs on the thread pool so the UI thread stays responsive while it
                // works.
                z_Result_01 = await Task.Run(() => _AppEngine.RunTimeData.OrderReceivedFeatures.OrdersReceived_Load());

                if (!z_Result_01.Result)
                {
                    ShowErrorPopup(z_Result_01);
                    return;
                }

                // The rebuild is posted to the main thread because the collection is bound to the
                // UI. It runs asynchronously, so the flag in finally can be cleared before the
                // rebuild has happened.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Update_OrderReceivedList();
                });
               
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OrdersReceived_LoadList: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                PullToRefreshIsRunning = false;
            }
        }

        /// <summary>
        /// Prepares a new order on the calling thread and navigates to the order page only if that
        /// succeeded. IsRunning blocks repeated taps until navigation completes or fails.
        /// </summary>
        public async Task NewOrderReceived()
        {
            if (IsRunning) { return; }

            ZalvonoException z_Result = ZalvonoException.GetDefault();

            try
            {
                IsRunning = true;

                z_Result = _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_New();

                if (!z_Result.Result)
                {
                    ShowErrorPopup(z_Result);
                    return;
                }

                await _AppEngine.IXVOTRONavigation.GoPage(IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.OrderReceived, true);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - NewOrderReceived: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }
        #endregion

        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => { await GoBack(); });
                OpenOrdersReceivedSettingsCommand = new Command(async () => { await OpenSettingsPage(); });
                // The tapped list item is passed as the command parameter, and only its RecordGUID
                // goes on to OpenOrderReceived.
                OrderReceivedSelectedCommand = new Command<OrderReceivedModel>(async (OrderReceivedModel u_OrderReceivedModel) => { await OpenOrderReceived(u_OrderReceivedModel.RecordGUID); });
                RefreshCommand = new Command(async () => { await OrdersReceived_LoadList(); });
                NewOrderReceivedCommand = new Command(async () => { await NewOrderReceived(); });
                // The only command here that is not asynchronous; it just flips the visibility of
                // the search bar.
                ShowSearchBarCommand = new Command(() => { ShowHideSearchBar(); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Load all the required and basic properties for the view to show
        /// </summary>
        private void Load_Properties()
        {
            try
            {
                // Starts with an empty collection so the view has something to bind to and
                // Update_OrderReceivedList has a list to clear.
                OrderReceived_List = new ObservableCollection<OrderReceivedModel>();

                // The first load is posted to the main thread and not awaited, so the constructor
                // returns before any data arrives.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await OrdersReceived_LoadList();
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Load_Properties: {1}.", getClassName(), ex.Message));
            }
        }

        #region Barcode

        /// <summary>
        /// Turns a scanned barcode into an open order. Scans are acted on only on Android, and null
        /// or empty codes are ignored. OrderReceivedGet resolves the barcode into an order GUID
        /// through its out parameter; if that fails, an error popup is shown and nothing opens.
        /// </summary>
        private void z_BarcodeScanned(string u_barcode)
        {
            string z_NewOrderReceivedGuid;
            ZalvonoException z_Result = ZalvonoException.GetDefault();

            try
            {
                if (Device.RuntimePlatform != "Android") { return; }
                if (string.IsNullOrEmpty(u_barcode)) { return; }

                z_NewOrderReceivedGuid = string.Empty;
                z_Result = _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedGet(u_barcode, out z_NewOrderReceivedGuid);

                if (!z_Result.Result)
                {
                    ShowErrorPopup(z_Result);
                    return;
                }

                // Started as fire-and-forget, so this handler returns right away; failures inside
                // OpenOrderReceived are logged there, not here.
                Task.Run(async () => await OpenOrderReceived(z_NewOrderReceivedGuid));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - z_BarcodeScanned: {1}.", getClassName(), ex.Message));
            }
        }

        #endregion

        /// <summary>
        /// Loads one existing order by GUID and then navigates to its page. A null GUID returns
        /// before IsRunning is set, so it never blocks later actions.
        /// </summary>
        private async Task OpenOrderReceived(string u_OrderReceivedGUID)
        {
            if (IsRunning) { return; }

            try
            {
                ZalvonoException z_Result = ZalvonoException.GetDefault();

                if (u_OrderReceivedGUID == null) { return; }

                IsRunning = true;

                // IsNew is cleared before loading, which separates this path from
                // NewOrderReceived; that method does not touch IsNew.
                _AppEngine.RunTimeData.OrderReceivedFeatures.IsNew = false;

                // As with the list load, the single-order load runs on the thread pool and is
                // awaited before navigating.
                z_Result = await Task.Run(() => _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Load(u_OrderReceivedGUID));


                if (!z_Result.Result)
                {
                    ShowErrorPopup(z_Result);
                    return;
                }

                await _AppEngine.IXVOTRONavigation.GoPage(IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.OrderReceived, true);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenOrderReceived: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Rebuilds the bound collection in place rather than replacing it, so the view keeps the
        /// same instance. Each source order is wrapped in a new OrderReceivedModel through
        /// From_OrderReceived. A null source list leaves the collection empty, giving a count of 0.
        /// </summary>
        private void Update_OrderReceivedList()
        {
            try
            {
                OrderReceived_List.Clear();

                var z_OrderReceivedList = _AppEngine.RunTimeData.OrderReceivedFeatures.OrdersReceived;

                foreach (var z_OrderReceived in z_OrderReceivedList ?? Enumerable.Empty<Solletia.OBERON.Stock.OrderReceived.OrderReceived>())
                {
                    var tmp_OrderReceivedModel = new OrderReceivedModel();
                    tmp_OrderReceivedModel.From_OrderReceived(z_OrderReceived);
                    OrderReceived_List.Add(tmp_OrderReceivedModel);
                }
                OnPropertyChanged(nameof(OrdersReceivedCount));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Update_OrderReceivedList: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Shows or hides the search bar
        /// </summary>
        private void ShowHideSearchBar()
        {
            // The IsSearchBarVisible setter already raises both notifications, so the two calls
            // below repeat them.
            IsSearchBarVisible = !IsSearchBarVisible;

            OnPropertyChanged(nameof(IsSearchBarVisible));
            OnPropertyChanged(nameof(SearchIconColor));
        }

        /// <summary>
        /// RegisterAll subscribes this instance to every IRecipient interface it implements, which
        /// here is only the hardware scanner message.
        /// </summary>
        internal void OnAppearing()
        {
            try
            {
                WeakReferenceMessenger.Default.RegisterAll(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - OnAppearing OrdersReceivedViewModel: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Unregistering stops scans made while another page is showing from opening orders through
        /// this view model.
        /// </summary>
        internal void OnDisappearing()
        {
            try
            {
                WeakReferenceMessenger.Default.UnregisterAll(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - OnDisappearing OrdersReceivedViewModel: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Opens the settings page
        /// </summary>
        /// <returns></returns>
        public async Task OpenSettingsPage()
        {
            // Shares the IsRunning guard with the other navigation actions, so settings cannot be
            // opened while an order is being opened or created.
            if (IsRunning) { return; }

            try
            {
                IsRunning = true;

                await _AppEngine.IXVOTRONavigation.GoPage(IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.OrderReceivedSettings, true);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenSettingsPage: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Unregisters from the messenger only once, because disposedValue blocks repeat runs. Any
        /// exception during unregistering is ignored, and the object is still marked as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                    catch (Exception)
                    {
                        //Do nothing
                    }
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Tells the garbage collector that finalization is not needed for this object.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
