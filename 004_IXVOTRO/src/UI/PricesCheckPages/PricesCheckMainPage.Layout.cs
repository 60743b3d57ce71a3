/*
 * Builds the price-check page's whole visual tree in code, with no x:Name elements: toolbar items,
 * a search bar, a stock-card section, a scan button and a loading overlay. Each control is bound
 * by a property path resolved against whatever BindingContext the page holds, so values flow in
 * from that object and taps and searches go back through its commands. The search bar is kept in a
 * field so other code of the class can reach it. BuildLayout expects the "UnitTemplate" resource
 * to be present already.
 */
using IXVOTRO.Models.PriceCheck.PriceCheckPage;
using IXVOTRO.UI.PricesCheckViewModels;
using System;
using IXVOTRO.Models;
using static System.String;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.PricesCheckPages
{
    public partial class PricesCheckMainPage : ContentPage, IDisposable
    {
        /// <summary>The search bar BuildLayout makes (the XAML names no element).</summary>
        private SearchBar fro_SearchBarFindArticle;

        #region Layout
        /// <summary>
        /// Replaces Content with a new tree, so calling it again drops the previous controls and
        /// their bindings.
        /// </summary>
        private void BuildLayout()
        {
            var backItem = new ToolbarItem();
            backItem.SetBinding(MenuItem.CommandProperty, "BackCommand");
            ToolbarItems.Add(backItem);

            var settingsItem = new ToolbarItem();
            settingsItem.SetBinding(MenuItem.CommandProperty, "OpenSettingsCommand");
            ToolbarItems.Add(settingsItem);

            fro_SearchBarFindArticle = new SearchBar();
            // SearchBar.Text binds two-way by default, so typed text is written back to SearchText
            // before SearchCommand runs.
            fro_SearchBarFindArticle.SetBinding(SearchBar.TextProperty, "SearchText");
            fro_SearchBarFindArticle.SetBinding(SearchBar.SearchCommandProperty, "SearchCommand");

            var itemImage = new Image();
            // OneWay keeps the image only a display of ItemImage; tapping it raises
            // OpenStockCardDetailCommand instead.
            itemImage.SetBinding(Image.SourceProperty, "ItemImage", BindingMode.OneWay);
            var itemImageTap = new TapGestureRecognizer();
            itemImageTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenStockCardDetailCommand");
            itemImage.GestureRecognizers.Add(itemImageTap);

            var priceLabel = new Label();
            priceLabel.SetBinding(Label.TextProperty, "StockCardModel.Show_PriceWithVAT", BindingMode.OneWay);
            priceLabel.SetBinding(Label.TextColorProperty, "StockCardModel.PriceColor", BindingMode.OneWay);

            var priceInActionLabel = new Label();
            priceInActionLabel.SetBinding(Label.TextProperty, "StockCardModel.PriceInActionCaption");
            priceInActionLabel.SetBinding(VisualElement.IsVisibleProperty, "StockCardModel.IsPriceInActionUsed");

            var selectedCheckBox = new CheckBox();
            // IsChecked binds two-way by default, so ticking the box writes to the "isSelected"
            // path as it stands.
            selectedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "isSelected");

            var nameLabel = new Label();
            nameLabel.SetBinding(Label.TextProperty, "StockCardModel.Name");

            // The indexer throws KeyNotFoundException if "UnitTemplate" is not in the page's own
            // resources, so they must be loaded before this runs.
            var unitsView = new CollectionView { ItemTemplate = (DataTemplate)Resources["UnitTemplate"] };
            unitsView.SetBinding(ItemsView.ItemsSourceProperty, "StockCardModel.UnitInfoModelList");

            var numberLabel = new Label();
            numberLabel.SetBinding(Label.TextProperty, "StockCardModel.Show_NumberWithCashregisterCode", BindingMode.OneWay);

            var barcodeLabel = new Label();
            barcodeLabel.SetBinding(Label.TextProperty, "StockCardModel.Barcode");
            var barcodeTap = new TapGestureRecognizer();
            barcodeTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenBarcodeEditCommand");
            barcodeLabel.GestureRecognizers.Add(barcodeTap);

            var locationLabel = new Label();
            locationLabel.SetBinding(Label.TextProperty, "StockCardModel.Location");
            var locationTap = new TapGestureRecognizer();
            locationTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenLocationEditCommand");
            locationLabel.GestureRecognizers.Add(locationTap);

            var additionalTextLabel = new Label();
            additionalTextLabel.SetBinding(Label.TextProperty, "StockCardModel.TextAdditional");

            var stockCardLayout = new StackLayout
            {
                Children =
                {
                    itemImage,
                    priceLabel,
                    priceInActionLabel,
                    selectedCheckBox,
                    nameLabel,
                    unitsView,
                    numberLabel,
                    barcodeLabel,
                    locationLabel,
                    additionalTextLabel
                }
            };
            // One flag shows or hides all ten stock-card controls together, leaving the search bar
            // and scan button in place.
            stockCardLayout.SetBinding(VisualElement.IsVisibleProperty, "IsStockCardVisible");

            var scanButton = new Button();
            scanButton.SetBinding(Button.CommandProperty, "ScanWithCameraCommand");

            var mainLayout = new StackLayout
            {
                Children =
                {
                    fro_SearchBarFindArticle,
                    stockCardLayout,
                    scanButton
                }
            };

            // The indicator, its overlay grid and the overlay's visibility all follow IsRunning,
            // so the spinner appears and disappears with the overlay.
            var activityIndicator = new ActivityIndicator();
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsRunning");
            activityIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsRunning");

            var loadingOverlay = new Grid
            {
                Children = { activityIndicator }
            };
            loadingOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsRunning");

            // Both children sit in the grid's default single cell; the overlay is added last, so
            // it is drawn over the main layout while IsRunning is true.
            Content = new Grid
            {
                Children =
                {
                    mainLayout,
                    loadingOverlay
                }
            };
        }
        #endregion
    }
}
