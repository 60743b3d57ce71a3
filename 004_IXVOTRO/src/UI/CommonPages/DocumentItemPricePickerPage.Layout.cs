/*
 * Builds the price picker page in code: a header with back and save actions, a numeric price entry
 * bound to Price, and a single-selection price list whose SelectionChanged raises
 * PriceSelectedCommand through SelectedItemConverter.
 */
using System;
using IXVOTRO.Behaviors.CollectionViewBehavior;
using IXVOTRO.Helpers.Language;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.EffectsView;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages
{
    public partial class DocumentItemPricePickerPage : ContentPage, IDisposable
    {
        private SfNumericTextBox fro_Entry_Price;
        private CollectionView fro_ListView_PricePicker;

        private void InitializeComponent()
        {
            var converterDictionary = new ResourceDictionary();
            converterDictionary.Add("SelectedItemConverter", new SelectionChangedEventArgsToSelectedItemConverter());

            Style = (Style)GetResource("ContentPageTheme");
            NavigationPage.SetHasNavigationBar(this, false);

            var normalState = new VisualState { Name = "Normal" };
            var selectedState = new VisualState { Name = "Selected" };
            selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#333333") });
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(normalState);
            commonStates.States.Add(selectedState);
            var stateGroups = new VisualStateGroupList();
            stateGroups.Add(commonStates);
            var gridStyle = new Style(typeof(Grid));
            gridStyle.Setters.Add(new Setter { Property = VisualStateManager.VisualStateGroupsProperty, Value = stateGroups });
            Resources.Add(gridStyle);
            Resources.Add(converterDictionary);

            var pageGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var headerGrid = new Grid();
            var headerBackground = GetResource("BackgroundDarkColor");
            headerGrid.Background = headerBackground is Color headerColor ? new SolidColorBrush(headerColor) : (Brush)headerBackground;
            headerGrid.HeightRequest = 62d;
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });

            var backGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(8d)
            };
            Grid.SetColumn(backGrid, 0);
            CornerRadiusEffect.SetCornerRadius(backGrid, new CornerRadius(12));
            TouchEffect.SetNativeAnimation(backGrid, true);
            backGrid.SetBinding(TouchEffect.CommandProperty, new Binding("BackCommand"));

            var backIconLabel = new Label
            {
                Style = (Style)GetResource("BackIcon"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            backGrid.Children.Add(backIconLabel);
            headerGrid.Children.Add(backGrid);

            var titleLabel = new Label
            {
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, Translate("lbl_DocumentItemPrice"));
            titleLabel.TextColor = (Color)GetResource("PrimaryTextColor");
            titleLabel.FontSize = 24d;
            titleLabel.FontFamily = "RobotoRegular";
            headerGrid.Children.Add(titleLabel);

            var saveGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 32d,
                WidthRequest = 32d
            };
            Grid.SetColumn(saveGrid, 2);

            var saveEffectsView = new SfEffectsView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            saveEffectsView.SetValue(SfEffectsView.TouchDownEffectsProperty, SfEffects.Selection);
            saveEffectsView.SetValue(SfEffectsView.CornerRadiusProperty, new Thickness(16d));
            saveEffectsView.Style = (Style)GetResource("KeyboardEffectColorTheme");
            saveEffectsView.SetBinding(SfEffectsView.TouchDownCommandProperty, new Binding("SaveDocumentItemPriceCommand"));

            var checkIconLabel = new Label
            {
                Style = (Style)GetResource("CheckIcon"),
                FontSize = 18d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            checkIconLabel.TextColor = (Color)GetResource("GreenTextColor");
            saveEffectsView.Content = checkIconLabel;
            saveGrid.Children.Add(saveEffectsView);
            headerGrid.Children.Add(saveGrid);
            pageGrid.Children.Add(headerGrid);

            var demoLabel = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Text = "DEMO"
            };
            Grid.SetRow(demoLabel, 0);
            demoLabel.TextColor = (Color)GetResource("RedTextColor");
            demoLabel.FontFamily = "RobotoRegular";
            demoLabel.FontSize = 12d;
            demoLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDemo"));
            pageGrid.Children.Add(demoLabel);

            var priceGrid = new Grid();
            Grid.SetRow(priceGrid, 1);
            priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var priceLabel = new Label
            {
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(priceLabel, 0);
            priceLabel.SetBinding(Label.TextProperty, Translate("lbl_ReleaseNote_Sort_Price"));
            priceLabel.TextColor = (Color)GetResource("SecondaryTextColor");
            priceLabel.FontSize = 18d;
            priceLabel.Padding = new Thickness(16d);
            priceLabel.FontFamily = "RobotoRegular";
            priceGrid.Children.Add(priceLabel);

            var priceEntry = new SfNumericTextBox();
            Grid.SetRow(priceEntry, 0);
            Grid.SetColumn(priceEntry, 1);
            priceEntry.Margin = new Thickness(0d, 0d, 16d, 0d);
            priceEntry.SetValue(SfNumericTextBox.ValueChangeModeProperty, ValueChangeMode.OnKeyFocus);
            priceEntry.SetBinding(SfNumericTextBox.ValueProperty, new Binding("Price"));
            priceEntry.SetValue(SfNumericTextBox.MaximumNumberDecimalDigitsProperty, 4);
            priceEntry.SetValue(SfNumericTextBox.SelectAllOnFocusProperty, true);
            priceEntry.SetValue(SfNumericTextBox.ParserModeProperty, Parsers.Decimal);
            priceEntry.SetValue(SfNumericTextBox.FontSizeProperty, 18d);
            priceEntry.BorderColor = (Color)GetResource("BackgroundDarkColor");
            priceEntry.BackgroundColor = (Color)GetResource("BackgroundDarkColor");
            priceEntry.SetValue(SfNumericTextBox.WatermarkProperty, "Cena položky");
            priceEntry.WatermarkColor = (Color)GetResource("GreyTextColor");
            priceEntry.HeightRequest = 60d;
            priceEntry.SetValue(SfNumericTextBox.TextAlignmentProperty, TextAlignment.End);
            priceEntry.HorizontalOptions = LayoutOptions.FillAndExpand;
            priceEntry.TextColor = (Color)GetResource("PrimaryTextColor");
            priceEntry.SetValue(SfNumericTextBox.MinimumProperty, "0");
            priceEntry.SetValue(SfNumericTextBox.MaximumProperty, "99999999");
            priceGrid.Children.Add(priceEntry);
            pageGrid.Children.Add(priceGrid);

            var selectPriceLabel = new Label
            {
                Padding = new Thickness(16d),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(selectPriceLabel, 2);
            selectPriceLabel.SetBinding(Label.TextProperty, Translate("lbl_DocumentItem_PriceSelect"));
            selectPriceLabel.TextColor = (Color)GetResource("GreyTextColor");
            selectPriceLabel.FontFamily = "RobotoRegular";
            selectPriceLabel.FontSize = 18d;
            pageGrid.Children.Add(selectPriceLabel);

            var priceListView = new CollectionView();
            Grid.SetRow(priceListView, 3);
            priceListView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("DocumentItemPricePickerModel.PriceEnginePrice_List"));
            priceListView.VerticalOptions = LayoutOptions.Fill;
            priceListView.HorizontalOptions = LayoutOptions.FillAndExpand;
            priceListView.SelectionMode = SelectionMode.Single;
            priceListView.BackgroundColor = (Color)GetResource("BackgroundDarkColor");

            var selectionBehavior = new CollectionViewBehavior();
            selectionBehavior.SetValue(CollectionViewBehavior.EventNameProperty, "SelectionChanged");
            selectionBehavior.SetBinding(CollectionViewBehavior.CommandProperty, new Binding("PriceSelectedCommand"));
            selectionBehavior.Converter = (IValueConverter)GetResource("SelectedItemConverter");
            priceListView.Behaviors.Add(selectionBehavior);

            priceListView.ItemTemplate = CreatePriceItemTemplate();
            pageGrid.Children.Add(priceListView);

            fro_Entry_Price = priceEntry;
            fro_ListView_PricePicker = priceListView;

            Content = pageGrid;
        }

        private object GetResource(string key)
        {
            // Page resources are checked first, so they override application resources with the
            // same key.
            if (Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        private static BindingBase Translate(string key)
        {
            // Gets the binding from TranslateExtension without passing a service provider.
            return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
