/*
 * Shows release notes in a searchable list bound to a ReleaseNotesViewModel, and keeps that list
 * in step with the app engine's runtime data. The constructor subscribes to the engine's
 * DataChanges event, which either reloads the list or reapplies the current search filter.
 * OnAppearing and OnDisappearing register and unregister the page with the messenger and forward
 * the lifecycle to the view model, loading the list on appearing unless a pull-to-refresh is
 * running. The search filter swaps the list's ItemsSource between the full list and a filtered
 * copy. Dispose unsubscribes from DataChanges and releases the view model.
 */
using IXVOTRO.AppEngine;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Syncfusion.SfListView.XForms;
using Syncfusion.SfPullToRefresh.XForms;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNotesPage :
        ContentPage,
        IDisposable
    {
        #region Declarations

        /// <summary>
        /// Prefix for the messages passed to TrackError, so logged errors name this page.
        /// </summary>
        const string CONST_ClassName = "ReleaseNotesPage";

        IXVOTRO.AppEngine.AppEngine _AppEngine = null;
        IXVOTRO.UI.ReleaseNoteViewModels.ReleaseNotesViewModel lc_VM = null;

        bool disposedValue;

        #endregion Declarations

        #region Constructors

        public ReleaseNotesPage()
        {
            try
            {
                InitializeComponent();

                // The list's entries are built in code (ReleaseNotesPage.ItemView.cs): the summary with the total, the details when expanded.
                fro_SfListView_ReleaseNotes.ItemTemplate = new DataTemplate(CreateReleaseNoteItemView);

                // Get the Engine.
                _AppEngine = DependencyService.Resolve<IXVOTRO.AppEngine.AppEngine>();

                // Create a new viewmodel.
                lc_VM = new ReleaseNoteViewModels.ReleaseNotesViewModel();

                // Set the page binding context.
                this.BindingContext = lc_VM;

                // Add a Data Changed Event handler.
                _AppEngine.RunTimeData.DataChanges += Eh_DataChanges;

                // Create the Page Data.
                Eh_DataChanges(new AppEngine.AppEngineClasses.RunTimeData.cls_DataChangesEventArgs(AppEngine.AppEngineClasses.RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.None));
            }
            catch (Exception e)
            {
                // Any failure during construction is logged rather than thrown, so the page can
                // still be created with only part of its setup done.
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {e.Message}.");
            }
        }

        #endregion Constructors

        #region Overrides

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // ViewModel
                WeakReferenceMessenger.Default.RegisterAll(this);

                // Do anything first on the page before loading ?.
                lc_VM.OnAppearing();

                // Not loading data as the Pull To refresh is running.
                if (lc_VM.PullToRefreshIsRunning == false)
                {
                    // Get Session Data.
                    await lc_VM.ReleaseNote_LoadList();
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"OnAppearing - {e.Message}.");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                // Do anything first on the page before closing.
                lc_VM.OnDisappearing();

                WeakReferenceMessenger.Default.UnregisterAll(this);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Interception of the Hardware buttons for Android.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // On Android the press is handed to the view model's GoBack on the main thread; on
            // other platforms the press is consumed and nothing navigates.
            if (Device.RuntimePlatform == Device.Android)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await lc_VM.GoBack();
                });
            }

            // Disable Hardware Back Button on this page.
            return true;
        }

        #endregion Overrides

        #region Event Handlers

        private void Eh_DataChanges(AppEngine.AppEngineClasses.RunTimeData.cls_DataChangesEventArgs DataChangesEventArgs)
        {
            try
            {
                // Only two evidences are handled; any other value, including the None sent from
                // the constructor, falls through the switch without effect.
                switch (DataChangesEventArgs.DataChangeEvidence)
                {
                    case AppEngine.AppEngineClasses.RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.ReleaseNotes_RefreshListView:
                        // The filter is reapplied only when the search bar holds at least one
                        // character, by calling the text-changed handler directly; passing nulls
                        // works because that handler reads the search text from the view model,
                        // not from its arguments.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (fro_SearchBar_ReleaseNotes.Text != null && fro_SearchBar_ReleaseNotes.Text.Length >= 1)
                            {
                                fro_SearchBar_ReleaseNotes_TextChanged(null, null);
                            }
                        });

                        lc_VM.OnPropertyChanged(nameof(lc_VM.Title));
                        break;
                    case AppEngine.AppEngineClasses.RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.ReleaseNotes_Load:
                        // The load is started on the main thread and not awaited here, so this
                        // handler returns before the list is loaded.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await lc_VM.ReleaseNote_LoadList();
                        });
                        break;
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{CONST_ClassName} - eh_DataChanges: {e.Message}.");
            }
        }

        private void fro_SearchBar_ReleaseNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The flag is set for the length of the filtering and reset in the finally block,
                // even on the early return, so OnAppearing will not start a load while filtering
                // is under way.
                lc_VM.PullToRefreshIsRunning = true;

                // Diacriticals are removed from both the search text and the compared fields, so
                // accented and unaccented spellings match each other.
                string lc_SearchBarText = Solletia.Basic.Strings.RemoveDiacriticalsEx(lc_VM.SearchText);

                // Handle nothing in the Search bar.
                if (lc_SearchBarText == string.Empty)
                {
                    // An empty search restores the view model's full list as the source.
                    fro_SfListView_ReleaseNotes.ItemsSource = lc_VM.ReleaseNote_List;
                    return;
                }

                // When user finishes enter text.
                var filteredSortingList = new System.Collections.ObjectModel.ObservableCollection<Models.ReleaseNote.ReleaseNotes.ReleaseNoteModel>();

                // Text that parses as an int is matched against the document number, anything else
                // against the partner name; for example "123" matches a document number "A-1234",
                // while "12a" is looked for in business partner names.
                if (int.TryParse(lc_SearchBarText, out int number))
                {
                    // Filter by Document Number
                    foreach (var item in lc_VM.ReleaseNote_List)
                    {
                        if (Solletia.Basic.Strings.RemoveDiacriticalsEx(item.Document_Number).Contains(lc_SearchBarText, StringComparison.CurrentCultureIgnoreCase))
                        {
                            filteredSortingList.Add(item);
                        }
                    }
                }
                else
                {
                    // Filter by BusinessPartner_Name
                    foreach (var item in lc_VM.ReleaseNote_List)
                    {
                        if (Solletia.Basic.Strings.RemoveDiacriticalsEx(item.BusinessPartner_Name).Contains(lc_SearchBarText, StringComparison.CurrentCultureIgnoreCase))
                        {
                            filteredSortingList.Add(item);
                        }
                    }
                }

                // The list shows a new collection, so items added to ReleaseNote_List later appear
                // only after the filter runs again or the search is cleared.
                fro_SfListView_ReleaseNotes.ItemsSource = filteredSortingList;
            }
            catch (Exception ed)
            {
                Console.WriteLine(ed.Message);
            }
            finally
            {
                lc_VM.PullToRefreshIsRunning = false;
            }
        }

        #endregion Event Handlers

        #region IDisposable Support

        /// <summary>
        /// Follows the standard dispose pattern; disposing is true only when called from Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // The view model and the named controls are released only on an explicit
                        // Dispose.
                        lc_VM.Dispose();
                        fro_SfListView_ReleaseNotes = null;
                        fro_SearchBar_ReleaseNotes = null;
                        fro_pullToRefresh_ReleaseNotes = null;
                    }

                    // Unsubscribing sits outside the disposing check, so it runs on both paths and
                    // the engine's event no longer refers to this page.
                    _AppEngine.RunTimeData.DataChanges -= Eh_DataChanges;
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {e.Message}.");
                }

                // Set even after a logged exception, so any later Dispose call does nothing.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support
    }
}
