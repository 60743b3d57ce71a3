/*
 * Backs a page that lists receive notes: it loads them through the engine's receive-note features
 * on a background task, copies the results into an observable collection on the main thread, and
 * exposes commands for going back, settings, refresh, creating a note, selecting a note and
 * toggling a search bar. While registered with WeakReferenceMessenger (from OnAppearing until
 * OnDisappearing or Dispose), hardware scanner codes are resolved to a note GUID and that note is
 * opened. PullToRefreshIsRunning guards list loading, while IsRunning guards opening, creating and
 * going to settings, so only one of those three runs at a time. Failures are shown through
 * ShowErrorPopup or logged with TrackError rather than thrown.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Models.ReceiveNote.ReceiveNotes;
using IXVOTRO.Resources.Language;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.ReceiveNotes;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNoteViewModels;

/// <summary>
/// Implements IRecipient so that RegisterAll in OnAppearing subscribes this instance to scanner
/// messages, and IDisposable so the subscription can also be dropped on disposal.
/// </summary>
public class ReceiveNotesViewModel : BaseViewModel, IRecipient<HardwareScannerCodeScannedMessage>, IDisposable
{
    #region Properties
    /// <summary>
    /// Called by the messenger only while this instance is registered; it passes just the scanned
    /// text on to z_BarcodeScanned.
    /// </summary>
    void
    IRecipient<HardwareScannerCodeScannedMessage>.Receive(
        HardwareScannerCodeScannedMessage Barcode)
    {
        z_BarcodeScanned(Barcode.Value);
    }

    #region Command binding
    private ICommand commandBack;
    /// <summary>
    /// The command properties are assigned once by InitializeCommands; each setter raises
    /// PropertyChanged only when a different instance is assigned.
    /// </summary>
    public ICommand BackCommand
    {
        get { return commandBack; }
        set { if (object.Equals(commandBack, value)) { return; }
            commandBack = value; OnPropertyChanged(); }
    }
    private ICommand commandOpenReceiveNotesSettings;
    public ICommand OpenReceiveNotesSettingsCommand
    {
        get { return commandOpenReceiveNotesSettings; }
        set { if (object.Equals(commandOpenReceiveNotesSettings, value)) { return; }
            commandOpenReceiveNotesSettings = value; OnPropertyChanged(); }
    }
    private ICommand commandReceiveNoteSelected;
    public ICommand ReceiveNoteSelectedCommand
    {
        get { return commandReceiveNoteSelected; }
        // Only the class itself can replace the selection command.
        private set { if (object.Equals(commandReceiveNoteSelected, value)) { return; }
            commandReceiveNoteSelected = value; OnPropertyChanged(); }
    }
    private ICommand commandRefresh;
    public ICommand RefreshCommand
    {
        get { return commandRefresh; }
        set { if (object.Equals(commandRefresh, value)) { return; }
            commandRefresh = value; OnPropertyChanged(); }
    }
    private ICommand commandNewReceiveNote;
    public ICommand NewReceiveNoteCommand
    {
        get { return commandNewReceiveNote; }
        set { if (object.Equals(commandNewReceiveNote, value)) { return; }
            commandNewReceiveNote = value; OnPropertyChanged(); }
    }
    private ICommand commandShowSearchBar;
    public ICommand ShowSearchBarCommand
    {
        get { return commandShowSearchBar; }
        set { if (object.Equals(commandShowSearchBar, value)) { return; }
            commandShowSearchBar = value; OnPropertyChanged(); }
    }
    #endregion

    #region Normal properties
    public string Title => AppResources.lbl_ReceiveNotes;

    /// <summary>
    /// Returns 0 when the list is null; adding to or clearing the collection does not notify this
    /// property, so Update_ReceiveNoteList raises it explicitly.
    /// </summary>
    public int ReceiveNotesCount
    { get { int value = 0; if (ReceiveNote_List != null) { value = ReceiveNote_List.Count; }
                            return value; } }

    private ObservableCollection<ReceiveNoteModel> _ReceiveNote_List;
    public ObservableCollection<ReceiveNoteModel> ReceiveNote_List
    {
        get => _ReceiveNote_List;
        set
        {
            if (Equals(_ReceiveNote_List, value)) { return; }
            _ReceiveNote_List = value;
            // Replacing the collection changes the count, so bindings on both are refreshed.
            OnPropertyChanged(nameof(ReceiveNotesCount));
            OnPropertyChanged(nameof(ReceiveNote_List));
        }
    }
    /// <summary>
    /// Bound to the pull-to-refresh indicator and also used by ReceiveNote_LoadList to ignore a
    /// second load while one is running.
    /// </summary>
    private bool prp_PullToRefreshIsRunning;
    public bool PullToRefreshIsRunning
    {
        get { return prp_PullToRefreshIsRunning; }
        set { if (prp_PullToRefreshIsRunning == value) { return; }
            prp_PullToRefreshIsRunning = value;
            OnPropertyChanged(); }
    }
    private string _SearchText;
    public string SearchText
    {
        get => _SearchText;
        set
        {
            if (_SearchText == value) { return; }
            _SearchText = value;
            // The icon color depends on whether text is present, so it is re-evaluated on every
            // text change.
            OnPropertyChanged(nameof(SearchIconColor));
            OnPropertyChanged();
        }
    }
    private bool _IsSearchBarVisible;
    public bool IsSearchBarVisible
    {
        get => _IsSearchBarVisible;
        set
        {
            if (_IsSearchBarVisible == value) { return; }
            _IsSearchBarVisible = value;
            OnPropertyChanged(nameof(SearchIconColor));
            OnPropertyChanged(nameof(IsSearchBarVisible));
        }
    }
    /// <summary>
    /// The visible bar takes priority and gives the first color; with the bar hidden, text such as
    /// "ab" (length 2) gives the second color, while null or empty text makes the comparison false
    /// and gives the third.
    /// </summary>
    public Color SearchIconColor
    {
        get
        {
            return IsSearchBarVisible ? Color.FromHex("#DDDDDD") :
                SearchText?.Length > 0 ? Color.FromHex("#519A25") : Color.FromHex("#A1A1A1");
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Milliseconds OpenSettingsPage keeps IsRunning set after navigating, which holds off repeated
    /// taps.
    /// </summary>
    private int Delay = 250;

    /// <summary>
    /// Order matters: commands exist before bindings read them, and Load_Properties creates the
    /// list before the first load fills it; an exception is only logged, so the instance can be
    /// left partly set up.
    /// </summary>
    public ReceiveNotesViewModel()
    {
        try
        {
            InitializeCommands();

            // Update AppSettings with new language.
            _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.RecreateListsWithCorrectLanguage();

            // Load Properties for First Use.
            Load_Properties();
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()}: Constructor " +
                $"{ex.Message}.");
        }
    }

    #region Events methods.
    /// <summary>
    /// Returns at once if a load is already running; the load runs on the thread pool, and the
    /// finally block clears the flag on every path, including the early return after a failed
    /// result.
    /// </summary>
    public async Task ReceiveNote_LoadList()
    {
        if (PullToRefreshIsRunning) { return; }
        ZalvonoException _zalvonoEx = ZalvonoException.GetDefault();

        try
        {
            // Start Busy Indicator
            PullToRefreshIsRunning = true;

            // Read the ReceiveNote from the ERP.
            _zalvonoEx = await Task.Run(() => _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNotes_Load());

            // On failure the displayed list is left unchanged.
            if (!_zalvonoEx.Result) { ShowErrorPopup(_zalvonoEx); return; }

            // Update the ReceiveNote List RepeaterView.
            await Update_ReceiveNoteList();
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()} - ReceiveNote_LoadList: " +
                $"{ex.Message}.");
        }
        finally
        {
            // Stop Busy Indicator.
            PullToRefreshIsRunning = false;
        }
    }
    /// <summary>
    /// Creates the note off the UI thread and opens the note page only when the result reports
    /// success; IsRunning is cleared in every case.
    /// </summary>
    public async Task NewReceiveNote()
    {
        if (IsRunning) { return; }
        ZalvonoException _zalvonoEx = ZalvonoException.GetDefault();

        try
        {
            IsRunning = true;

            // Create New ReceiveNote in Temporary Structure.
            _zalvonoEx = await Task.Run(() => _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_New());

            if (!_zalvonoEx.Result) { ShowErrorPopup(_zalvonoEx); return; }

            // Go to ReceiveNote Page.
            await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.ReceiveNote, true);
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()} - NewReceiveNote: " +
                $"{ex.Message}.");
        }
        finally
        {
            IsRunning = false;
        }
    }
    #endregion

    #region Private Methode.
    private void InitializeCommands()
    {
        try
        {
            // Each command wraps an async method in an async lambda, so Execute returns before the
            // work ends, and the wrapped methods catch and log their own exceptions.
            BackCommand = new Command(async () =>
            {
                await GoBack();
            });

            OpenReceiveNotesSettingsCommand = new Command(async () =>
            {
                await OpenSettingsPage();
            });

            // The tapped item arrives as the command parameter and only its RecordGUID is used.
            ReceiveNoteSelectedCommand = new Command<ReceiveNoteModel>(async u_ReceiveNoteModel =>
            {
                await OpenReceiveNote(u_ReceiveNoteModel.RecordGUID);
            });

            RefreshCommand = new Command(async () =>
            {
                await ReceiveNote_LoadList();
            });

            NewReceiveNoteCommand = new Command(async () =>
            {
                await NewReceiveNote();
            });

            ShowSearchBarCommand = new Command(() =>
            {
                ShowHideSearchBar();
            });
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()} - InitializeCommands: " +
                $"{ex.Message}.");
        }
    }
    /// <summary>
    /// Returns without action on any platform other than Android and on empty input; the lookup
    /// runs synchronously on the caller's thread, and opening is started with Task.Run and not
    /// awaited, so the message handler returns immediately.
    /// </summary>
    private void z_BarcodeScanned(string u_barcode)
    {
        string _GUID;
        ZalvonoException _zalvonoEx = ZalvonoException.GetDefault();

        try
        {
            // Scan anpassung Android / IOS
            if (Device.RuntimePlatform != "Android") { return; }
            // Leerer Scan.
            if (string.IsNullOrEmpty(u_barcode)) { return; }

            // Get Receive Note.
            _GUID = string.Empty;
            // On success _GUID holds the GUID of the note matching the scanned code, which
            // OpenReceiveNote then loads.
            _zalvonoEx = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteGet(u_barcode, out _GUID);

            if (!_zalvonoEx.Result) { ShowErrorPopup(_zalvonoEx); return; }

            // Open ReceiveNote.
            Task.Run(async () => { await OpenReceiveNote(_GUID); });
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()} - z_BarcodeScanned: " +
                $"{ex.Message}.");
        }
    }

    /// <summary>
    /// The collection must exist before the first load, because Update_ReceiveNoteList clears and
    /// fills it in place rather than replacing it.
    /// </summary>
    private void Load_Properties()
    {
        try
        {
            // Create new ReceiveNote_List
            ReceiveNote_List = new ObservableCollection<ReceiveNoteModel>();
            // Set Correct Document Type in TempStruc.
            _AppEngine.RunTimeData.SerialNumberFeatures.MovementType = MovementDocument_Type.enm_MovementTypes.Communicate;

            // Posted to the main thread, so the first load starts after the constructor has
            // returned.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await ReceiveNote_LoadList();
            });
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()} - Load_Properties: " +
                $"{ex.Message}.");
        }
    }

    /// <summary>
    /// IsRunning is checked before the GUID, and an empty GUID returns without loading or
    /// navigating; IsNew is cleared before loading, and navigation happens only after the load
    /// succeeds.
    /// </summary>
    private async Task OpenReceiveNote(string u_GUID)
    {
        if (IsRunning) { return; }

        try
        {
            ZalvonoException _zalvonoEx = ZalvonoException.GetDefault();
            if (string.IsNullOrEmpty(u_GUID)) { return; }
            IsRunning = true;

            // Set ReceiveNote.IsNew = False
            _AppEngine.RunTimeData.ReceiveNoteFeatures.IsNew = false;

            // Load the ReceiveNote.
            _zalvonoEx = await Task.Run(() => _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Load(u_GUID));

            if (!_zalvonoEx.Result) { ShowErrorPopup(_zalvonoEx); return; }

            // Go to selected ReceiveNote Page.
            await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.ReceiveNote, true);
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()} - OpenReceiveNote: " +
                $"{ex.Message}.");
        }
        finally
        {
            IsRunning = false;
        }
    }

    /// <summary>
    /// Runs on the main thread because the collection is bound to the UI and raises change events
    /// as items are cleared and added.
    /// </summary>
    private async Task Update_ReceiveNoteList()
    {
        await Device.InvokeOnMainThreadAsync(() =>
        {
            try
            {
                // Clear List
                ReceiveNote_List.Clear();
                // Fill List with found ReceiveNotes.
                var _ReceiveNotes = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNotes;
                // A null ReceiveNotes is treated as empty, which leaves the page with an empty
                // list and a count of 0.
                foreach (var _ReceiveNote in _ReceiveNotes ?? Enumerable.Empty<ReceiveNote>())
                {
                    ReceiveNoteModel _ReceiveNoteModel = new ReceiveNoteModel();
                    // Convert ReceiveNote to ReceiveNoteModel.
                    _ReceiveNoteModel.From_ReceiveNote(_ReceiveNote);
                    // Add ReceiveNoteModel to List.
                    ReceiveNote_List.Add(_ReceiveNoteModel);
                }
                // Needed because the collection is changed in place and its setter, which would
                // notify the count, is not called.
                OnPropertyChanged(nameof(ReceiveNotesCount));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - Update_ReceiveNoteList: " +
                    $"{ex.Message}.");
            }
        });
    }

    /// <summary>
    /// Flips the flag; the bar and the icon color bindings update through the notifications.
    /// </summary>
    private void ShowHideSearchBar()
    {
        IsSearchBarVisible = !IsSearchBarVisible;
        OnPropertyChanged(nameof(IsSearchBarVisible));
        OnPropertyChanged(nameof(SearchIconColor));
    }
    #endregion

    #region Public methods.

    /// <summary>
    /// RegisterAll subscribes to every message type this class handles through IRecipient, which
    /// here is only the scanner message.
    /// </summary>
    internal void OnAppearing()
    {
        try
        {
            // Register for MesageCenter Messages.
            WeakReferenceMessenger.Default.RegisterAll(this);
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()} - OnAppearing ReceiveNotesViewModel: " +
                $"{ex.Message}.");
        }
    }

    /// <summary>
    /// Stops scanner messages while the page is hidden, so scanning elsewhere does not open a note
    /// from this list.
    /// </summary>
    internal void OnDisappearing()
    {
        try
        {
            // Unregister MessageCenter Messages.
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                $"{getClassName()} - OnDisappearing ReceiveNotesViewModel: " +
                $"{ex.Message}.");
        }
    }

    /// <summary>
    /// The whole body runs on the thread pool: IsRunning is set, the busy-indicator time is waited,
    /// navigation is posted to the main thread without being awaited, and the flag is cleared only
    /// after a further Delay, so with Delay at 250 it stays set for the busy-indicator time plus
    /// 250 ms.
    /// </summary>
    public async Task OpenSettingsPage()
    {
        if (IsRunning) { return; }

        await Task.Run(async () =>
        {
            try
            {
                IsRunning = true;

                await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Goto ReceiveNotesSettings
                    await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.ReceiveNoteSettings, true);
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - OpenSettingsPage: " +
                    $"{ex.Message}.");
            }
            finally
            {
                await Task.Delay(Delay);
                IsRunning = false;
            }
        });
    }
    #endregion

    #region IDisposable Support
    /// <summary>
    /// Makes Dispose safe to call more than once: only the first call unregisters.
    /// </summary>
    private bool disposedValue;

    /// <summary>
    /// When disposing is false nothing is unregistered and the instance is only marked disposed;
    /// exceptions from unregistering are discarded.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            try
            {
                if (disposing)
                {
                    // Unregister MessageCenter Messages.
                    WeakReferenceMessenger.Default.UnregisterAll(this);
                }
            }
            catch (Exception) { }

            disposedValue = true;
        }
    }

    /// <summary>
    /// Tells the garbage collector that no finalizer needs to run for this object.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
