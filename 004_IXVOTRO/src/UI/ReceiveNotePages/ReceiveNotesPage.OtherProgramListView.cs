/*
 * Shows receive notes in a Syncfusion list whose row layout is built in code, and passes user
 * actions to the page's view model. Each row pairs a thin colored strip with five stacked labels
 * bound to a ReceiveNoteModel. Picking a row hands that model to
 * ReceiveNotesAppViewModel.OnSelectedItemChanged and then clears the selection, while the refresh
 * handler awaits PageRefresh. Both handlers expect BindingContext to be a
 * ReceiveNotesAppViewModel.
 */
using IXVOTRO.Models.BusinessPartner;
using IXVOTRO.Models.ReceiveNote.ReceiveNotes;
using IXVOTRO.Services.DataServices;
using IxvotroLogisticsApp.Services;
using IXVOTRO.ViewModels.GlobalViewModels;
using IXVOTRO.ViewModels.ReceiveNote.ReceiveNotes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.UI.PopUpPages;
using System;
using Solletia.OBERON.Stock.DTO.ItemMaster;
using Solletia.OBERON.Stock.DTO.StockBalance;
using Solletia.OBERON.Stock.DTO.StockCard;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNotesPage : ContentPage
    {
        /// <summary>
        /// Holds BindingContext only when it is a FilterPopupViewModel; the `as` cast leaves it
        /// null otherwise.
        /// </summary>
        FilterPopupViewModel vM;

        public ReceiveNotesPage()
        {
            InitializeComponent();
            vM = BindingContext as FilterPopupViewModel;
            // This runs after InitializeComponent, which creates myListView.
            myListView.ItemTemplate = CreateReceiveNoteTemplate();
            myListView.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single;
            myListView.SelectionChanged += ReceiveCasesListView_SelectionChanged;

        }

        DataTemplate CreateReceiveNoteTemplate()
        {
            return new DataTemplate(() =>
            {
                // Column 0 is a fixed 6-unit color strip, and column 1 takes all the remaining
                // width for the text.
                Grid grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(6) },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };

                BoxView stockInColor = new BoxView();
                // Binding paths resolve against each row's item, so the strip color comes from
                // that ReceiveNoteModel's StockInColorValue.
                stockInColor.SetBinding(BoxView.ColorProperty, nameof(ReceiveNoteModel.StockInColorValue));
                grid.Children.Add(stockInColor, 0, 0);

                Label documentNumber = new Label { FontAttributes = FontAttributes.Bold };
                documentNumber.SetBinding(Label.TextProperty, nameof(ReceiveNoteModel.Document_Number));

                Label documentDate = new Label();
                documentDate.SetBinding(Label.TextProperty, nameof(ReceiveNoteModel.Document_Date));

                Label totalPrice = new Label();
                totalPrice.SetBinding(Label.TextProperty, nameof(ReceiveNoteModel.TotalPrice));

                Label businessPartnerName = new Label();
                businessPartnerName.SetBinding(Label.TextProperty, nameof(ReceiveNoteModel.BusinessPartner_Name));

                Label businessPartnerAddress = new Label();
                businessPartnerAddress.SetBinding(Label.TextProperty, nameof(ReceiveNoteModel.BusinessPartner_AddressStreetWithCity));

                StackLayout details = new StackLayout
                {
                    Children = { documentNumber, documentDate, totalPrice, businessPartnerName, businessPartnerAddress }
                };
                grid.Children.Add(details, 1, 0);

                return grid;
            });
        }

        private async void RefreshTapped(System.Object sender, System.EventArgs e)
        {
            // This is a direct cast, so a BindingContext of any other type throws
            // InvalidCastException here.
            ReceiveNotesAppViewModel appVm = (ReceiveNotesAppViewModel)BindingContext;
            await appVm.PageRefresh();
        }

        void ReceiveCasesListView_SelectionChanged(System.Object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
            // A null added item only clears the selection, and the view model is not notified.
            if (e.AddedItems[0] == null)
            {
                myListView.SelectedItem = null;
                return;
            }

            ReceiveNoteModel model = (ReceiveNoteModel)e.AddedItems[0];
            var appVm = (ReceiveNotesAppViewModel)BindingContext;

            appVm.OnSelectedItemChanged(model);

            // Resetting after forwarding leaves no row highlighted and lets the same row be picked
            // again.
            myListView.SelectedItem = null;
        }
    }
}
