/*
 * Backs a Xamarin.Forms page that lists release notes, lets the user pull to refresh, create a
 * note, open one by tapping it or scanning its barcode, and toggle a search bar. The constructor
 * wires up the commands and queues the first list load on the main thread. Loading and opening run
 * the feature calls on the thread pool, then update the bound collection or navigate, with
 * ZalvonoException results turned into error popups. The IsRunning flag keeps navigation actions
 * from overlapping, and PullToRefreshIsRunning does the same for reloads. Scan messages arrive
 * only between OnAppearing and OnDisappearing or Dispose.
 */
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Models.ReleaseNote.ReleaseNotes;
using IXVOTRO.Resources.Language;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReleaseNoteViewModels
{
    public class ReleaseNotesViewModel : BaseViewModel, IDisposable, IRecipient<HardwareScannerCodeScannedMessage>
    {
        #region IRecipient Members

        /// <summary>
        /// Entry point for WeakReferenceMessenger scan messages, which arrive only while the
        /// instance is registered by OnAppearing. It hands the raw scanned value to
        /// z_BarcodeScanned.
        /// </summary>
        void IRecipient<HardwareScannerCodeScannedMessage>.Receive(HardwareScannerCodeScannedMessage Barcode)
        {
            z_BarcodeScanned(Barcode.Value);
        }

        #endregion IRecipient Members

        #region Commands

        /// <summary>
        /// Get or set value for the BackCommand command
        /// </summary>
        private System.Windows.Input.ICommand _BackCommand;

        public System.Windows.Input.ICommand BackCommand
        {
            // Every command setter follows the same pattern: an equal value returns early, so
            // bindings get no redundant PropertyChanged event.
            get { return _BackCommand; }
            set
            {
                if (Equals(_BackCommand, value))
                    return;

                _BackCommand = value;
                OnPropertyChanged("BackCommand");
            }
        }

        /// <summary>
        /// Get or set value for the OpenReleaseNotesSettingsCommand command
        /// </summary>
        private System.Windows.Input.ICommand _OpenReleaseNotesSettingsCommand;

        public System.Windows.Input.ICommand OpenReleaseNotesSettingsCommand
        {
            get { return _OpenReleaseNotesSettingsCommand; }
            set
            {
                if (Equals(_OpenReleaseNotesSettingsCommand, value))
                    return;

                _OpenReleaseNotesSettingsCommand = value;
                OnPropertyChanged("OpenReleaseNotesSettingsCommand");
            }
        }

        /// <summary>
        /// Get or set value for the ReleaseNoteSelectedCommand command
        /// </summary>
        private System.Windows.Input.ICommand _ReleaseNoteSelectedCommand;

        public System.Windows.Input.ICommand ReleaseNoteSelectedCommand
        {
            get { return _ReleaseNoteSelectedCommand; }
            // The setter is private, so only InitializeCommands assigns this command.
            private set
            {
                if (Equals(_ReleaseNoteSelectedCommand, value))
                    return;

                _ReleaseNoteSelectedCommand = value;
                OnPropertyChanged("ReleaseNoteSelectedCommand");
            }
        }

        /// <summary>
        /// Get or set value for the RefreshCommand command
        /// </summary>
        private System.Windows.Input.ICommand _RefreshCommand;

        public System.Windows.Input.ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
            set
            {
                if (Equals(_RefreshCommand, value))
                    return;

                _RefreshCommand = value;
                OnPropertyChanged("RefreshCommand");
            }
        }

        /// <summary>
        /// Get or set value for the NewReleaseNoteCommand command
        /// </summary>
        private System.Windows.Input.ICommand _NewReleaseNoteCommand;

        public System.Windows.Input.ICommand NewReleaseNoteCommand
        {
            get { return _NewReleaseNoteCommand; }
            set
            {
                if (Equals(_NewReleaseNoteCommand, value))
                    return;

                _NewReleaseNoteCommand = value;
                OnPropertyChanged("NewReleaseNoteCommand");
            }
        }

        /// <summary>
        /// Get or set value for the ShowSearchBarCommand command
        /// </summary>
        private System.Windows.Input.ICommand _ShowSearchBarCommand;

        public System.Windows.Input.ICommand ShowSearchBarCommand
        {
            get { return _ShowSearchBarCommand; }
            set
            {
                if (Equals(_ShowSearchBarCommand, value))
                    return;

                _ShowSearchBarCommand = value;
                OnPropertyChanged("ShowSearchBarCommand");
            }
        }

        #endregion Commands

        #region Constructor

        /// <summary>
        /// The order matters: commands exist before the page binds to them, the settings lists are
        /// rebuilt in the current language, and then Load_Properties creates the collection and
        /// queues the first load. Any exception is logged instead of thrown, so construction always
        /// returns an instance, possibly with the commands or list left unset.
        /// </summary>
        public ReleaseNotesViewModel()
        {
            try
            {
                //Inicializa os Commands
                InitializeCommands();

                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.RecreateListsWithCorrectLanguage();

                //Carrega as propriedades
                Load_Properties();
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()}: Constructor {tmp_Ex.Message}.");
            }
        }

        #endregion Constructor

        #region Outrs Propriedades

        /// <summary>
        /// Gets the page title
        /// </summary>
        public string Title
        {
            // Read fresh from the language resources on each get, so it follows the current
            // culture.
            get { return AppResources.lbl_ReleaseNotes; }
        }

        /// <summary>
        /// Get Property for the ReleaseNotesCount variable.
        /// </summary>
        public int ReleaseNotesCount
        {
            // Returns 0 while the list is null. For example, a list holding 3 models gives 3. The
            // value is recomputed on every read and is announced only by the ReleaseNote_List
            // setter and Update_ReleaseNoteList.
            get
            {
                int tmp_Count = 0;
                if (this.ReleaseNote_List != null) { tmp_Count = ReleaseNote_List.Count; }
                return tmp_Count;
            }
        }

        /// <summary>
        /// Get or set value for the ReleaseNoteList variable.
        /// </summary>
        private ObservableCollection<ReleaseNoteModel> prp_ReleaseNote_List;

        public ObservableCollection<ReleaseNoteModel> ReleaseNote_List
        {
            get { return prp_ReleaseNote_List; }
            set
            {
                if (Equals(prp_ReleaseNote_List, value))
                    return;

                prp_ReleaseNote_List = value;
                // The count derives from the list, so replacing the collection must also notify
                // ReleaseNotesCount.
                OnPropertyChanged("ReleaseNotesCount");
                OnPropertyChanged("ReleaseNote_List");
            }
        }

        #endregion Outrs Propriedades

        #region Propriedades

        /// <summary>
        /// Get or set value for the PullToRefreshIsRunning variable.
        /// </summary>
        private bool prp_PullToRefreshIsRunning;

        /// <summary>
        /// Separate from IsRunning, so a reload does not block navigation commands and a navigation
        /// does not block a reload.
        /// </summary>
        public bool PullToRefreshIsRunning
        {
            get { return prp_PullToRefreshIsRunning; }
            set
            {
                if (prp_PullToRefreshIsRunning == value)
                    return;

                prp_PullToRefreshIsRunning = value;
                OnPropertyChanged("PullToRefreshIsRunning");
            }
        }

        /// <summary>
        /// Get or set value for the SearchText variable.
        /// </summary>
        private string _SearchText;

        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                if (_SearchText == value)
                    return;

                _SearchText = value;
                // SearchIconColor depends on SearchText, so bindings must re-read it whenever the
                // text changes.
                OnPropertyChanged("SearchIconColor");
                OnPropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// Get or set value for the IsSearchBarVisible variable.
        /// </summary>
        private bool _IsSearchBarVisible;

        public bool IsSearchBarVisible
        {
            get { return _IsSearchBarVisible; }
            set
            {
                if (_IsSearchBarVisible == value)
                    return;

                _IsSearchBarVisible = value;
                // The icon color also depends on visibility, so it is re-announced here too.
                OnPropertyChanged("SearchIconColor");
                OnPropertyChanged("IsSearchBarVisible");
            }
        }

        /// <summary>
        /// Gets the Search icon color
        /// </summary>
        public Color SearchIconColor
        {
            // The checks are ordered. A visible bar wins regardless of the text. A hidden bar with
            // non-empty text gets the second color, so a hidden bar with SearchText "abc" returns
            // the second color. A hidden bar with null or empty text falls back to the last color.
            get
            {
                if (IsSearchBarVisible) { return Color.FromHex("#DDDDDD"); }

                if (this.SearchText != null && this.SearchText.Length > 0) { return Color.FromHex("#519A25"); }

                return Color.FromHex("#A1A1A1");
            }
        }

        #endregion Propriedades

        #region ReleaseNote Functions

        /// <summary>
        /// Loads the list of release notes and refreshes its content
        /// </summary>
        public async Task ReleaseNote_LoadList()
        {
            // Ignores the call while a reload is in progress, so repeated pull gestures do not
            // start parallel loads.
            if (this.PullToRefreshIsRunning) { return; }

            ZalvonoException tmp_myEx = ZalvonoException.GetDefault();

            try
            {
                this.PullToRefreshIsRunning = true;

                // The feature load runs on the thread pool so the UI thread stays responsive. Its
                // result object reports success through Result.
                tmp_myEx = await Task.Run(() =>
                {
                    return _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNotes_Load();
                });

                // On failure the list keeps its previous contents. The finally block still clears
                // the refresh flag after this early return.
                if (!tmp_myEx.Result)
                {
                    this.ShowErrorPopup(tmp_myEx);
                    return;
                }

                // The collection is bound to the UI, so it is rebuilt on the main thread. This
                // call only queues the work and does not wait for it.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.Update_ReleaseNoteList();
                });
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - ReleaseNote_LoadList: {tmp_Ex.Message}.");
            }
            finally
            {
                this.PullToRefreshIsRunning = false;
            }
        }

        /// <summary>
        /// Creates a new ReleaseNote
        /// </summary>
        /// <returns></returns>
        public async Task NewReleaseNote()
        {
            // Shares the IsRunning guard with the other navigation actions, so a second tap while
            // one is running does nothing.
            if (this.IsRunning) { return; }

            ZalvonoException tmp_myEx = ZalvonoException.GetDefault();

            try
            {
                this.IsRunning = true;

                tmp_myEx = await Task.Run(() =>
                {
                    // Asks the feature layer to prepare a new note before the shared ReleaseNote
                    // page is opened.
                    return _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_New();
                });

                if (!tmp_myEx.Result)
                {
                    this.ShowErrorPopup(tmp_myEx);
                    return;
                }

                // Opens the same ReleaseNote page used for existing notes. That page works on
                // whatever note the feature layer currently holds.
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReleaseNote, true);
                this.IsRunning = false;
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - NewReleaseNote: {tmp_Ex.Message}.");
            }
            finally
            {
                this.IsRunning = false;
            }
        }

        #endregion ReleaseNote Functions

        #region Functions

        /// <summary>
        /// Initialize all the commands necessary
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                // Each command lambda awaits its task, so exceptions are handled inside the
                // awaited methods, which log them through TrackError.
                this.BackCommand = new Command(async () =>
                {
                    await this.GoBack();
                });

                this.OpenReleaseNotesSettingsCommand = new Command(async () =>
                {
                    await this.OpenSettingsPage();
                });

                // The tapped list item arrives as the command parameter, and only its RecordGUID
                // is passed on.
                this.ReleaseNoteSelectedCommand = new Command<ReleaseNoteModel>(async u_ReleaseNoteModel =>
                {
                    await this.OpenReleaseNote(u_ReleaseNoteModel.RecordGUID);
                });

                this.RefreshCommand = new Command(async () =>
                {
                    await this.ReleaseNote_LoadList();
                });

                this.NewReleaseNoteCommand = new Command(async () =>
                {
                    await this.NewReleaseNote();
                });

                // Synchronous, because toggling only flips a flag.
                ShowSearchBarCommand = new Command(() =>
                {
                    this.ShowHideSearchBar();
                });
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - InitializeCommands: {tmp_Ex.Message}.");
            }
        }

        /// <summary>
        /// Load the page properties
        /// </summary>
        private void Load_Properties()
        {
            try
            {
                // Starts with an empty collection, so bindings and ReleaseNotesCount have a list
                // before the load completes.
                this.ReleaseNote_List = new ObservableCollection<ReleaseNoteModel>();
                // Sets the movement type that the shared serial number features hold, before the
                // list is loaded.
                _AppEngine.RunTimeData.SerialNumberFeatures.MovementType = ((Solletia.OBERON.Shared.Stock.MovementDocument_Type.enm_MovementTypes)1);

                // Queued rather than awaited, because a constructor cannot await. The load starts
                // after construction returns.
                Device.BeginInvokeOnMainThread(async () => { await this.ReleaseNote_LoadList(); });
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - Load_Properties: {tmp_Ex.Message}.");
            }
        }

        /// <summary>
        /// Function to receive callback of the scanned barcode
        /// </summary>
        private void z_BarcodeScanned(string u_barcode)
        {
            ZalvonoException tmp_myEx = ZalvonoException.GetDefault();
            try
            {
                // Scans are acted on only when running on Android. On other platforms the message
                // is ignored.
                if (Device.RuntimePlatform != Device.Android) { return; }

                if (string.IsNullOrEmpty(u_barcode)) { return; }
                string tmp_GUID = string.Empty;

                // Resolves the scanned value to a note GUID through the out parameter. A failed
                // lookup shows the error and opens nothing.
                tmp_myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteGet(u_barcode, out tmp_GUID);

                if (!tmp_myEx.Result)
                {
                    this.ShowErrorPopup(tmp_myEx);
                    return;
                }

                // Fire-and-forget: the receive handler returns at once, and OpenReleaseNote logs
                // its own errors and applies its own IsRunning guard.
                Task.Run(async () =>
                {
                    await OpenReleaseNote(tmp_GUID);
                });
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - z_BarcodeScanned: {tmp_Ex.Message}.");
            }
        }

        /// <summary>
        /// Opens a ReleaseNote selected
        /// </summary>
        /// <param name="u_ReleaseNoteGUID"></param>
        /// <returns></returns>
        private async Task OpenReleaseNote(string u_ReleaseNoteGUID)
        {
            // If another navigation action holds IsRunning, the request, including one from a
            // scan, is dropped.
            if (this.IsRunning) { return; }

            try
            {
                // A null GUID returns before IsRunning is set. The finally block still writes
                // false, which matches the value the guard already saw.
                if (u_ReleaseNoteGUID == null) { return; }

                this.IsRunning = true;
                ZalvonoException tmp_myEx;
                // Marks the feature state as editing an existing note before the shared
                // ReleaseNote page opens, in contrast with NewReleaseNote.
                _AppEngine.RunTimeData.ReleaseNoteFeatures.IsNew = false;

                tmp_myEx = await Task.Run(() =>
                {
                    // Loading the note makes it available as ReleaseNote_Selected, which the
                    // credit limit check reads next.
                    return _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Load(u_ReleaseNoteGUID);
                });

                if (!tmp_myEx.Result)
                {
                    this.ShowErrorPopup(tmp_myEx);
                    return;
                }

                // A failed check does not block opening. Its message is shown as a yes/no
                // question, and the note opens only if the user confirms.
                tmp_myEx = await _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteCreditLimitValidate_Async(_AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected);

                if (!tmp_myEx.Result)
                {
                    // The dialog must run on the main thread, while this method may be running on
                    // a pool thread, as it is from a scan. The TaskCompletionSource carries the
                    // user's answer back to this await.
                    var tmp_Tcs = new TaskCompletionSource<bool>();

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            // Resolves to true for the YES button and false for the NO button.
                            bool tmp_Result = await Application.Current.MainPage.DisplayAlert("IXVOTRO", tmp_myEx.Message, AppResources.lbl_YES, AppResources.lbl_NO);

                            tmp_Tcs.SetResult(tmp_Result);
                        }
                        finally
                        {
                            // If DisplayAlert throws, this completes the awaited task with false,
                            // so the method neither hangs nor navigates. After a normal answer it
                            // does nothing, because the result is already set.
                            tmp_Tcs.TrySetResult(false);
                        }
                    });

                    if (await tmp_Tcs.Task)
                    {
                        await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReleaseNote, true);
                    }
                }
                else
                {
                    await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReleaseNote, true);
                }
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - OpenReleaseNote: {tmp_Ex.Message}.");
            }
            finally
            {
                this.IsRunning = false;
            }
        }

        /// <summary>
        /// Updates the Items in the ReleaseNote List
        /// </summary>
        private void Update_ReleaseNoteList()
        {
            try
            {
                // Rebuilds the existing collection in place instead of replacing it, so the
                // ReleaseNote_List setter does not run. The count is announced explicitly
                // afterwards.
                this.ReleaseNote_List.Clear();
                System.Collections.Generic.IEnumerable<Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote> tmp_ReleaseNotes = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNotes;

                // A null source list is treated as empty, leaving the collection cleared with a
                // count of 0.
                foreach (var tmp_ReleaseNote in tmp_ReleaseNotes ?? Enumerable.Empty<Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote>())
                {
                    var tmp_Model = new ReleaseNoteModel();
                    // Each feature-layer note is copied into a new display model. For example, 3
                    // source notes produce 3 models in the same order.
                    tmp_Model.From_ReleaseNote(tmp_ReleaseNote);

                    this.ReleaseNote_List.Add(tmp_Model);
                }

                OnPropertyChanged("ReleaseNotesCount");
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - Update_ReleaseNoteList: {tmp_Ex.Message}.");
            }
        }

        /// <summary>
        /// Shows or Hides the search bar
        /// </summary>
        private void ShowHideSearchBar()
        {
            // Going through the property setter already raises both notifications, and the calls
            // below repeat them.
            this.IsSearchBarVisible = !this.IsSearchBarVisible;
            OnPropertyChanged("IsSearchBarVisible");
            OnPropertyChanged("SearchIconColor");
        }

        /// <summary>
        /// Método executado aquando da chamada da página através da função "OnAppearing"
        /// </summary>
        internal void OnAppearing()
        {
            try
            {
                // RegisterAll subscribes this instance for every IRecipient message type it
                // implements, here the scanner message. Registering only while the page is visible
                // means scans on other pages do not reach this list.
                WeakReferenceMessenger.Default.RegisterAll(this);
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 1, $"{this.getClassName()} - OnAppearing ReleaseNotesViewModel: {tmp_Ex.Message}.");
            }
        }

        /// <summary>
        /// Método executado aquando da chamada da página através da função "OnDisappearing"
        /// </summary>
        internal void OnDisappearing()
        {
            try
            {
                // Stops scan delivery once the page is hidden. Without it, a later scan could open
                // a note from a page that is no longer shown.
                WeakReferenceMessenger.Default.UnregisterAll(this);
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 1, $"{this.getClassName()} - OnDisappearing ReleaseNotesViewModel: {tmp_Ex.Message}.");
            }
        }

        /// <summary>
        /// Opens the releasenotes settings page
        /// </summary>
        /// <returns></returns>
        public async Task OpenSettingsPage()
        {
            // Uses the same IsRunning guard, so opening settings cannot overlap opening or
            // creating a note.
            if (this.IsRunning) { return; }

            try
            {
                this.IsRunning = true;

                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReleaseNoteSettings, true);
            }
            catch (Exception tmp_Ex)
            {
                _AppEngine.TrackError(tmp_Ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - OpenSettingsPage: {tmp_Ex.Message}.");
            }
            finally
            {
                this.IsRunning = false;
            }
        }

        #endregion Functions

        #region Dispose

        /// <summary>
        /// Makes Dispose idempotent: a second call skips the unregister.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// With disposing true, it unregisters from the messenger, just as OnDisappearing does. Any
        /// exception from unregistering is swallowed, so disposal always completes and marks the
        /// instance disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // Desregista todos os manipuladores registados
                        // o que procede também a todas as interfaces
                        // momentâneas registadas por este viewmodel
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                }
                catch (Exception)
                {
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            // Runs the unregister path and then tells the runtime that no finalization is needed
            // for this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Dispose
    }
}
