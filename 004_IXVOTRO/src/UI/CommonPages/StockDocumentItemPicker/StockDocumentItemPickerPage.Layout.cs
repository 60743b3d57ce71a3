/*
 * Builds the picker page in code: a header with a back button, a translated title and an item
 * count, a bound list whose selection runs a command through a converter, and a busy overlay.
 */
using IXVOTRO.Behaviors.CollectionViewBehavior;
using IXVOTRO.Helpers.Language;
using IXVOTRO.UI.CommonViewModels.StockDocumentItemPicker;
using System;
using System.Linq;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.StockDocumentItemPicker
{
    public partial class StockDocumentItemPickerPage : ContentPage
    {
        private CollectionView fro_ListView_StockcardPicker;

        public StockDocumentItemPickerPage()
        {
            InitializeComponent();
            Style = Application.Current.Resources["ContentPageTheme"] as Style;
            //Master Detail default kapatma
            NavigationPage.SetHasNavigationBar(this, false);

        }

        /// <summary>
        /// The busy frame is added last and spans both rows, so while IsRunning is true it covers
        /// the header and the list.
        /// </summary>
        private void InitializeComponent()
        {
            Style = Application.Current.Resources["ContentPageTheme"] as Style;
            NavigationPage.SetHasNavigationBar(this, false);

            var selectedState = new VisualState { Name = "Selected" };
            selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Application.Current.Resources["BackgroundDarkColor"] });
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(new VisualState { Name = "Normal" });
            commonStates.States.Add(selectedState);
            var gridStyle = new Style(typeof(Grid));
            gridStyle.Setters.Add(new Setter { Property = VisualStateManager.VisualStateGroupsProperty, Value = new VisualStateGroupList { commonStates } });
            Resources.Add(gridStyle);

            var selectedItemConverter = new SelectionChangedEventArgsToSelectedItemConverter();
            var converters = new ResourceDictionary();
            converters.Add("SelectedItemConverter", selectedItemConverter);
            Resources.Add(converters);

            var pageGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(62) });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var headerGrid = new Grid
            {
                Background = new SolidColorBrush((Color)Application.Current.Resources["BackgroundDarkColor"]),
                HeightRequest = 62
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var backLabel = new Label
            {
                WidthRequest = 48,
                HeightRequest = 48,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = (Color)Application.Current.Resources["PrimaryTextColor"],
                Style = Application.Current.Resources["BackIcon"] as Style
            };
            Grid.SetColumn(backLabel, 0);
            backLabel.SetValue(TouchEffect.NativeAnimationProperty, true);
            backLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4));
            backLabel.SetBinding(TouchEffect.CommandProperty, "BackCommand");
            headerGrid.Children.Add(backLabel);

            var titleLabel = new Label
            {
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = (Color)Application.Current.Resources["PrimaryTextColor"],
                FontSize = 24,
                FontFamily = "RobotoRegular"
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = "lbl_StockDocumentItemPicker" }).ProvideValue(null));
            headerGrid.Children.Add(titleLabel);

            var countLabel = new Label
            {
                TextColor = (Color)Application.Current.Resources["PrimaryTextColor"],
                FontSize = 24,
                Padding = new Thickness(0, 0, 16, 0),
                FontFamily = "RobotoRegular",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn(countLabel, 1);
            countLabel.SetBinding(Label.TextProperty, "StockDocumentItem_Count");
            headerGrid.Children.Add(countLabel);
            pageGrid.Children.Add(headerGrid);

            var demoLabel = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Text = "DEMO",
                TextColor = (Color)Application.Current.Resources["RedTextColor"],
                FontFamily = "RobotoRegular",
                FontSize = 12
            };
            Grid.SetRow(demoLabel, 0);
            demoLabel.SetBinding(VisualElement.IsVisibleProperty, "IsDemo");
            pageGrid.Children.Add(demoLabel);

            fro_ListView_StockcardPicker = new CollectionView
            {
                StyleId = "fro_ListView_StockcardPicker",
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                SelectionMode = SelectionMode.Single,
                BackgroundColor = (Color)Application.Current.Resources["BackgroundDarkColor"],
                ItemTemplate = new DataTemplate(new ItemTemplateLoader { parentValues = new object[] { this } }.LoadDataTemplate)
            };
            Grid.SetRow(fro_ListView_StockcardPicker, 1);
            fro_ListView_StockcardPicker.SetBinding(ItemsView.ItemsSourceProperty, "StockDocumentItemPickerModel_List");
            var selectionBehavior = new CollectionViewBehavior { Converter = selectedItemConverter };
            selectionBehavior.SetValue(CollectionViewBehavior.EventNameProperty, "SelectionChanged");
            selectionBehavior.SetBinding(CollectionViewBehavior.CommandProperty, "StockDocumentItemSelectedCommand");
            fro_ListView_StockcardPicker.Behaviors.Add(selectionBehavior);
            pageGrid.Children.Add(fro_ListView_StockcardPicker);

            var busyFrame = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)Application.Current.Resources["ActivityIndicatorBackgroundColor"]
            };
            busyFrame.SetBinding(VisualElement.IsVisibleProperty, "IsRunning");
            Grid.SetRow(busyFrame, 0);
            Grid.SetRowSpan(busyFrame, 2);

            var busyIndicator = new ActivityIndicator
            {
                IsEnabled = true,
                Style = Application.Current.Resources["ActivityIndicatorStyle"] as Style
            };
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsRunning");
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsRunning");
            busyFrame.Content = busyIndicator;
            pageGrid.Children.Add(busyFrame);

            Content = pageGrid;
        }

    }
}
