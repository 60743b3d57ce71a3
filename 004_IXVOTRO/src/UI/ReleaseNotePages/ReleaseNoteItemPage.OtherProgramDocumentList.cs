/*
 * Shows the release-note menu items in a list view and loads the document data for each item after
 * the page is built. The constructor binds the page to the view model, fills the list from the
 * service's menu items, and queues GetList on the main thread. GetList fetches data item by item
 * and, for technicians or administrators, adds grouping to the list. The tap handler uses the view
 * model's selected item to open a document list or show an alert. The handlers share the view
 * model's IsRunning flag.
 */
using IXVOTRO.Authentication.UserCredentials;
using IXVOTRO.Models.ReleaseNote.ReleaseNoteItemPage;
using IXVOTRO.UI.DataListView;
using IXVOTRO.UI.ReleaseNoteViewModels;
using IXVOTRO.WebServices.ReleaseNote.Core;
using Solletia.CrashAnalytics;
using Solletia.OBERON.Stock.StockConverters;
using Syncfusion.XForms.ListView;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNoteItemPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Set once in the constructor and used as the binding context, so every handler reads the
        /// same MenuItems and SelectedItem.
        /// </summary>
        ReleaseNoteItemViewModel ViewModel;
        
        public ReleaseNoteItemPage(ReleaseNoteItemViewModel viewModel)
        {
            try
            {
                InitializeComponent();

                ViewModel = viewModel;
                BindingContext = this.ViewModel;
                urlEntry.Text = ViewModel?.ReleaseNoteItemModel?.Location ?? string.Empty;
                ViewModel.MenuItems = SolletiaReleasenoteService.GetAostMenuItem();


                // The list shows the same collection that GetList later fetches data for by index.
                LV.ItemsSource = ViewModel.MenuItems;

                // GetList is queued on the main thread and is not awaited, so the constructor returns
                // before any documents are loaded.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await GetList();
                    }
                    catch (Exception listEx)
                    {
                        Crashes.TrackError(listEx);
                    }
                });

                // This clears the flag before the queued GetList runs, and GetList sets it again
                // when it starts.
                ViewModel.IsRunning = false;

                ViewModel.IsRunning = false;


            }
            catch (Exception ex)
            {
                // Any failure during construction is reported and not rethrown, so the page can
                // still be shown with only part of its setup done.
                Crashes.TrackError(ex);
            }
        }
        private void urlEntry_TextChanged(object sender, TextChangedEventArgs e)
        {

        }


        private async Task GetList()
        {
            ViewModel.IsRunning = true;
            // Items are fetched one after another in list order, each call getting its index and
            // its item; three items give calls with indices 0, 1 and 2.
            for (int i = 0; i < ViewModel.MenuItems.Count; i++)
            {
                await SolletiaReleasenoteService.GetDocumentListData(i, ViewModel.MenuItems[i], "ReleaseNoteDocument");
            }
            // Grouping is added only after every item's fetch has finished.
            if (UserCredentialStore.IsTechnician == true || UserCredentialStore.IsAdministrator == true)
            {
                LV.GroupingOptions.Add(new GroupingOptions() { PropertyName = "Tehnician", IsComparable = false, IsDynamicUpdateEnabled = true, IsAlwaysExpanded = true, Comparer = new NewsGroupModelComparer() });
            }
            ViewModel.IsRunning = false;
        }
        private async void messageCell_Tapped(object sender, System.EventArgs e)
        {
            ViewModel.IsRunning = true;
            // For example, a selected item with zero entries opens the document list for a
            // technician but shows the alert for other users.
            if (ViewModel.SelectedItem.ItemListData.Count > 0 || UserCredentialStore.IsTechnician == true || UserCredentialStore.IsAdministrator == true)
            {

                var page = new DocumentListView(ViewModel.SelectedItem);
                await Navigation.PushAsync(page);

            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("Message", "No Other document to show.", "OK");
                ViewModel.IsRunning = false;
            }

        }

        private void LV_GroupCollapsing(object sender, ItemGroupCollapsedEventArgs e)
        {
            // Each group in the event has its IsExpanded value flipped, the same as in the
            // expanding handler.
            foreach (var item in e.Items)
            {
                ((MenuItemGroup)item).IsExpanded = !((MenuItemGroup)item).IsExpanded;
            }
        }

        private void LV_GroupExpanding(object sender, ItemGroupCollapsedEventArgs e)
        {
            foreach (var item in e.Items)
            {
                ((MenuItemGroup)item).IsExpanded = !((MenuItemGroup)item).IsExpanded;
            }
        }

        private void Command_Tapped(object sender, EventArgs e)
        {
            urlEntry.IsEnabled = true;
        }
    }
}
