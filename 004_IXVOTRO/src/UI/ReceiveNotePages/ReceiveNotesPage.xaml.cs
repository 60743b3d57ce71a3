/*
 * Shows a searchable list of receive notes, with a ReceiveNotesViewModel as binding context that
 * holds the loaded list, the search text and the pull-to-refresh flag. The constructor subscribes
 * to the app engine's runtime data-change event, which drives the page afterwards. A
 * ReleaseNotes_Load change reloads the list on the main thread, and a ReleaseNotes_RefreshListView
 * change reapplies any non-empty search filter and raises a Title change. The search handler
 * builds a filtered copy of the view model's list, matching by document number when the text
 * parses as an integer and by partner name otherwise. Dispose unsubscribes the event and disposes
 * the view model.
 */
namespace IXVOTRO.UI.ReceiveNotePages
{
    using IXVOTRO.AppEngine;
    using AppEngineClasses = IXVOTRO.AppEngine.AppEngineClasses;
    using IXVOTRO.Models.ReceiveNote.ReceiveNotes;
    using IXVOTRO.UI.ReceiveNoteViewModels;
    using Solletia.Basic;
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class ReceiveNotesPage : ContentPage, IDisposable
    {
        #region CONST

        private const string CONST_ClassName = nameof(ReceiveNotesPage);

        #endregion CONST

        #region VAR GLOBAL

        private AppEngine _AppEngine;
        /// <summary>
        /// Serves as both the BindingContext and the source of the list, search text and refresh
        /// flag that the code-behind reads and sets.
        /// </summary>
        private ReceiveNotesViewModel lc_VM;
        private bool disposedValue;

        #endregion VAR GLOBAL

        #region CONSTRUCTOR

        public ReceiveNotesPage()
        {
            try
            {
                // The details a list row shows when expanded (ReceiveNotesPage.ExpandedRowTemplate), the rows' ContentTemplate in the XAML.
                this.Resources.Add(nameof(ReceiveNotesListTemplate), new DataTemplate(new ReceiveNotesListTemplate.ReceiveNoteItemTemplate().LoadDataTemplate));
                this.InitializeComponent();

                // Resolved as the global instance, so the page shares its runtime data and error
                // tracking with every other user of that instance.
                this._AppEngine = DependencyService.Resolve<AppEngine>(DependencyFetchTarget.GlobalInstance);
                this.lc_VM = new ReceiveNotesViewModel();
                this.BindingContext = lc_VM;

                // Removed again in Dispose, because the engine's event holds a reference to this
                // page for as long as the handler stays attached.
                this._AppEngine.RunTimeData.DataChanges += Eh_DataChanges;
                // None matches neither branch in Eh_DataChanges, so this direct call changes
                // nothing on its own.
                Eh_DataChanges(new AppEngineClasses.RunTimeData.cls_DataChangesEventArgs(AppEngineClasses.RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.None));
            }
            catch (Exception ex)
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        #endregion CONSTRUCTOR

        #region PUBLIC FUNCTIONS

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                lc_VM.OnAppearing();

                // Skips the load while PullToRefreshIsRunning is set, which the search handler
                // does for the length of each filter pass.
                if (!lc_VM.PullToRefreshIsRunning)
                {
                    await lc_VM.ReceiveNote_LoadList();
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnAppearing - {ex.Message}.");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                // Failures here are swallowed without tracking, unlike in the other lifecycle
                // methods.
                lc_VM.OnDisappearing();
            }
            catch (Exception)
            {
                // ignore
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true cancels the default back navigation on every platform, and only on
            // Android does the view model's GoBack run in its place.
            if (Device.RuntimePlatform == "Android")
            {
                Device.BeginInvokeOnMainThread(async () => { await lc_VM.GoBack(); });
            }

            return true;
        }

        #endregion PUBLIC FUNCTIONS

        #region EVENTI

        private void Eh_DataChanges(AppEngineClasses.RunTimeData.cls_DataChangesEventArgs DataChangesEventArgs)
        {
            try
            {
                if (DataChangesEventArgs.DataChangeEvidence == AppEngineClasses.RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.ReleaseNotes_RefreshListView)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Reapplies the filter only for non-empty text, and the null arguments are
                        // harmless because the handler reads neither of them.
                        if (fro_SearchBar_ReceiveNotes.Text != null && fro_SearchBar_ReceiveNotes.Text.Length >= 1)
                        {
                            fro_SearchBar_ReceiveNotes_TextChanged(null, null);
                        }
                    });

                    // Raised by name so that any binding to the view model's Title reads it again.
                    lc_VM.OnPropertyChanged("Title");
                }
                else if (DataChangesEventArgs.DataChangeEvidence == AppEngineClasses.RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.ReleaseNotes_Load)
                {
                    Device.BeginInvokeOnMainThread(async () => { await lc_VM.ReceiveNote_LoadList(); });
                }
            }
            catch (Exception ex)
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - eh_DataChanges: {ex.Message}.");
            }
        }

        private void fro_SearchBar_ReceiveNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                lc_VM.PullToRefreshIsRunning = true;

                // The filter and each item field go through the same RemoveDiacriticalsEx call, so
                // they are compared in the same form. The search text comes from lc_VM.SearchText
                // rather than from e.
                string filter = Strings.RemoveDiacriticalsEx(lc_VM.SearchText);

                if (filter == string.Empty)
                {
                    // An empty filter restores the view model's own collection rather than a copy
                    // of it.
                    fro_SfListView_ReceiveNotes.ItemsSource = lc_VM.ReceiveNote_List;
                }
                else
                {
                    ObservableCollection<ReceiveNoteModel> _list = new ObservableCollection<ReceiveNoteModel>();

                    // For example, 1045 parses and is matched against Document_Number only, while
                    // A1045, or 99999999999 (which is beyond int range), goes to the
                    // BusinessPartner_Name search.
                    if (int.TryParse(filter, out int intSearch))
                    {
                        foreach (ReceiveNoteModel item in lc_VM.ReceiveNote_List)
                        {
                            if (Strings.RemoveDiacriticalsEx(item.Document_Number).Contains(filter, StringComparison.CurrentCultureIgnoreCase))
                            {
                                _list.Add(item);
                            }
                        }
                    }
                    else
                    {
                        foreach (ReceiveNoteModel item in lc_VM.ReceiveNote_List)
                        {
                            if (Strings.RemoveDiacriticalsEx(item.BusinessPartner_Name).Contains(filter, StringComparison.CurrentCultureIgnoreCase))
                            {
                                _list.Add(item);
                            }
                        }
                    }

                    // The result is a separate collection, so later changes to ReceiveNote_List do
                    // not appear until the filter runs again.
                    fro_SfListView_ReceiveNotes.ItemsSource = _list;
                }

                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }
            finally
            {
                // Cleared in finally so that a failed filter pass does not leave OnAppearing's
                // reload blocked.
                lc_VM.PullToRefreshIsRunning = false;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue turns every call after the first into a no-op.
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        lc_VM.Dispose();

                        // Nulling the XAML-named fields drops this page's references to those
                        // controls.
                        fro_SfListView_ReceiveNotes = null;
                        fro_SearchBar_ReceiveNotes = null;
                        fro_pullToRefresh_ReceiveNotes = null;
                    }

                    // Runs whether or not disposing is true, so the engine stops calling back into
                    // this page either way.
                    this._AppEngine.RunTimeData.DataChanges -= Eh_DataChanges;
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion EVENTI
    }
}
