/*
 * Runs the release-note screen, a Xamarin.Forms page whose constructor builds the templates for
 * its popups, item list, menu and swipe tiles, then creates a ReleaseNoteViewModel as the binding
 * context and registers a scroll-to-row message. Every later handler reads or changes that one
 * view model, so they all rely on the constructor having reached its creation. While the page is
 * visible the view model listens for barcode messages: OnAppearing starts this and OnDisappearing
 * stops it. The back button, tab changes, popup events and the filter box act on the view model
 * and the item list. Dispose releases the view model and the messenger registrations, and every
 * failure is logged through the global AppEngine.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.DataTemplateSelectors;
using IXVOTRO.Messages.Common.ScrollToItem;
using IXVOTRO.UI.ReleaseNoteViewModels;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic;
using Syncfusion.XForms.TabView;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
        /// <summary>
        /// Prefix for the error messages logged by the constructor, RegisterMessages and Dispose.
        /// </summary>
        private const string CONST_ClassName = "ReleaseNotePage";
        /// <summary>
        /// Taken from the global dependency-service instance in the constructor, and every catch
        /// block logs through it.
        /// </summary>
        private AppEngine.AppEngine _AppEngine;
        private ReleaseNoteViewModel _ReleaseNoteViewModel;

        public ReleaseNotePage()
        {
            try
            {
                InitializeComponent();
                // A DataTemplate built from a factory method calls CreateStockOutPopupContent each
                // time the popup inflates its content.
                fro_Popup_StockOut.PopupView.ContentTemplate = new DataTemplate(CreateStockOutPopupContent);
                // the new-item popup shows the find-by key (ReleaseNotePage.FindItemPopup.cs)
                BindFindItemPopup(fro_Popup_NewItem);
                // the item rows: ReleaseNotePage.DefaultItemTemplate.cs's row, or with the release-note setting's extended layout ReleaseNotePage.ExtendedItemTemplate.cs's row and the row with the location (ReleaseNotePage.xaml); the menu's rows (ReleaseNotePage.MenuItemTemplate.cs)
                fro_SfListView_ReleaseNoteItems.ItemTemplate = new ReleaseNoteItemsSelector { DefaultTemplate = new DataTemplate(new DefaultItemTemplate { parentValues = new object[] { this } }.LoadDataTemplate), ExtendedTemplate = new DataTemplate(LoadDataTemplate), ExtendedWithLocationTemplate = (DataTemplate)Resources["ExtendedWithLocationTemplate"] };
                fro_CollectionView_MenuItems.ItemTemplate = new DataTemplate(LoadMenuItemTemplate);
                // the swipe tiles of the item rows (ReleaseNotePage.LeftSwipeTemplate.cs and RightSwipeTemplate.cs); the swiped row goes to the view model
                fro_SfListView_ReleaseNoteItems.LeftSwipeTemplate = CreateLeftSwipeTemplate();
                fro_SfListView_ReleaseNoteItems.RightSwipeTemplate = CreateRightSwipeTemplate();
                // The lambda reads _ReleaseNoteViewModel when a swipe ends, not when it is wired,
                // so creating the view model a few lines later still works.
                fro_SfListView_ReleaseNoteItems.SwipeEnded += (sender, e) => _ReleaseNoteViewModel.SfListViewSwipeEndedCommand.Execute(e);

                // GlobalInstance returns the shared registered instance, not a new one per page.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>(DependencyFetchTarget.GlobalInstance);
                _ReleaseNoteViewModel = new ReleaseNoteViewModel();
                BindingContext = _ReleaseNoteViewModel;
                RegisterMessages();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }
        private void RegisterMessages()
        {
            try
            {
                // The weak-reference messenger does not keep the page alive. The message's Value
                // is the row index to scroll to, and Dispose removes this registration.
                WeakReferenceMessenger.Default.Register<ScrollToItemMessage>(this, (sender, Index) =>
                {
                    // The scroll touches the list control, so it is marshalled to the main thread,
                    // since a message can arrive from any thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Start puts the row at the top of the list, and false scrolls without
                        // animation.
                        fro_SfListView_ReleaseNoteItems.LayoutManager.ScrollToRowIndex(Index.Value, Syncfusion.ListView.XForms.ScrollToPosition.Start, false);
                    });
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - RegisterMessages: {1}.", CONST_ClassName, ex.Message));
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // The navigation runs asynchronously after this method has already returned.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    if (_ReleaseNoteViewModel.IsReleaseNoteChanged)
                    {
                        // DisplayAlert returns true for its accept button, which here is the NO
                        // label. Tapping YES therefore returns false, and only then does the page
                        // pop, discarding the changes.
                        if (!await Application.Current.MainPage.DisplayAlert("IXVOTRO", IXVOTRO.Resources.Language.AppResources.msg_ReleaseNote_GoBack, IXVOTRO.Resources.Language.AppResources.lbl_NO, IXVOTRO.Resources.Language.AppResources.lbl_YES))
                        {
                            await Navigation.PopAsync();
                        }
                    }
                    else
                    {
                        await Navigation.PopAsync();
                    }
                }
            });
            // Returning true tells the platform the press is handled, so it never pops the page by
            // itself.
            return true;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Raised on every return to the page so the bound title label re-reads its value.
                _ReleaseNoteViewModel.OnPropertyChanged("lbl_TitleItems");
                // Only an index above 2 scrolls. For example, 5 scrolls to row 5, while 1 or 2
                // leaves the list where it is and 0 or -1 means no scroll is pending.
                if (_ReleaseNoteViewModel.ScrollToIndex > 0)
                {
                    if (_ReleaseNoteViewModel.ScrollToIndex > 2)
                    {
                        fro_SfListView_ReleaseNoteItems.LayoutManager.ScrollToRowIndex(_ReleaseNoteViewModel.ScrollToIndex, false);
                    }
                }
                // Paired with the unregister in OnDisappearing, so barcode scans reach the view
                // model only while this page is shown.
                _ReleaseNoteViewModel.RegisterDecodedBarcodeMessage();
                // Reset so the next OnAppearing does not repeat the scroll unless the view model
                // sets a new index.
                _ReleaseNoteViewModel.ScrollToIndex = -1;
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
                _ReleaseNoteViewModel.UnregisterDecodedBarcodeMessage();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnDisappearing - {ex.Message}.");
            }
        }
        void fro_TabView_ReleaseNote_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // Tab 0 reloads ReleaseNoteModel from the selected release note and notifies its
            // bindings. Tab 1 shows the stock-out icon, and any other tab hides it.
            switch (e.Index) 
            {
                case 0:
                    _ReleaseNoteViewModel.IsStockOutIconVisible = false;
                    _ReleaseNoteViewModel.ReleaseNoteModel.From_ReleaseNote(_ReleaseNoteViewModel.ReleaseNote_Selected);
                    _ReleaseNoteViewModel.OnPropertyChanged("ReleaseNoteModel");
                    break;
                case 1:
                    _ReleaseNoteViewModel.IsStockOutIconVisible = true;
                    break;
                default:
                    _ReleaseNoteViewModel.IsStockOutIconVisible = false;
                    break;
            }
            // Raised once after the switch, whichever case ran.
            _ReleaseNoteViewModel.OnPropertyChanged("IsStockOutIconVisible");
        }

        private void fro_Popup_NewItem_Opened(object sender, EventArgs e)
        {
            try
            {
                // Reflection reads the popup's NativeObject property, then that object's
                // formsPopupViewContentTemplate field, which holds the inflated content grid. A
                // member that is not found makes GetValue throw, and the catch below logs it.
                var nativeobject = fro_Popup_NewItem.GetType().GetRuntimeProperties().FirstOrDefault(x => x.Name.Equals("NativeObject")).GetValue(fro_Popup_NewItem);
                Grid popupViewGridField = nativeobject.GetType().GetRuntimeFields().FirstOrDefault(x => x.Name.Equals("formsPopupViewContentTemplate")).GetValue(nativeobject) as Grid;
                // The null-conditional skips focusing when the grid has no search bar of that
                // name.
                popupViewGridField.FindByName<SearchBar>("fro_SearchBar_NewItem")?.Focus();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_Popup_NewItem_Opened - {ex.Message}.");
            }
        }

        private void fro_Popup_StockOut_Closed(object sender, EventArgs e)
        {
            try
            {
                // On closing, the swiped row's entered AmountStockOut is handed back to the same
                // row's SetStockOutModel.
                _ReleaseNoteViewModel.ReleaseNoteItemModel_Swiped.SetStockOutModel(_ReleaseNoteViewModel.ReleaseNoteItemModel_Swiped.AmountStockOut);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_Popup_StockOut_Closed - {ex.Message}.");
            }
        }
        #region Eventos IDisposable
        /// <summary>
        /// Makes repeated Dispose calls do nothing after the first.
        /// </summary>
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    // Managed cleanup runs only for an explicit Dispose() call. disposedValue is
                    // still set when the cleanup throws, so a second call does not retry it.
                    if (disposing)
                    {
                        _ReleaseNoteViewModel.Dispose();
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Dispose: {1}.", CONST_ClassName, ex.Message));
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime no finalizer run is needed for this page.
            GC.SuppressFinalize(this);
        }
        #endregion

        private void fro_SearchBar_ItemsFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Diacritics are stripped from the typed text and from the names it is compared
                // with, so "Vŕt" and "Vrt" both find "Vŕtačka".
                string keyword = e.NewTextValue.RemoveDiacriticalsEx();
                // Filtering never changes this collection; only the list's ItemsSource is swapped.
                ObservableCollection<IXVOTRO.Models.ReleaseNote.ReleaseNotePage.ReleaseNoteItemModel> releaseNoteItems = _ReleaseNoteViewModel.ReleaseNoteItemModel_List;

                // Empty text restores the full collection object itself rather than a filtered
                // view.
                if (string.IsNullOrEmpty(keyword))
                {
                    fro_SfListView_ReleaseNoteItems.ItemsSource = releaseNoteItems;
                }
                else if (int.TryParse(keyword, out _))
                {
                    fro_SfListView_ReleaseNoteItems.ItemsSource = releaseNoteItems.Where(item => item.Number.Contains(keyword, StringComparison.CurrentCultureIgnoreCase));
                }
                else
                {
                    // Where is deferred, so the condition is evaluated when the list enumerates
                    // the new source.
                    fro_SfListView_ReleaseNoteItems.ItemsSource = releaseNoteItems.Where(item => item.Name.RemoveDiacriticalsEx().Contains(keyword, StringComparison.CurrentCultureIgnoreCase));
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_SearchBar_NewItem_TextChanged - {ex.Message}.");
                // The message also goes to the console besides the error log.
                System.Console.WriteLine(ex.Message);
            }
        }
    }
}
