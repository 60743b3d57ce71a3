/*
 * Builds the orders-received page in code as a three-row grid holding a header, a search bar and a
 * pull-to-refresh list, with an add button and a busy overlay on top. The controls bind to
 * properties and commands of the page's binding context by name. Each list row comes from a
 * template that calls back into the page.
 */
using System;
using IXVOTRO.Helpers.Language;
using Syncfusion.XForms.Buttons;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrdersReceivedPage : ContentPage, IDisposable
    {
        // Prvky stránky, ktoré InitializeComponent vytvára v kóde (stránka nemá XAML)
        private OrdersReceivedPage OrdersReceived;
        private SearchBar fro_SearchBar_OrdersReceived;
        private RefreshView fro_pullToRefresh_OrdersReceived;
        private CollectionView fro_SfListView_OrdersReceived;

        /// <summary>
        /// Položka zoznamu: šablónu riadku stavia LoadOrderReceivedTemplate stránky
        /// </summary>
        private sealed class OrderReceivedItemTemplate
        {
            internal object[] parentValues;
            internal OrdersReceivedPage root;

            internal object LoadDataTemplate()
            {
                // The data template invokes this delegate whenever the list needs a row view.
                return root.LoadOrderReceivedTemplate();
            }
        }

        private void InitializeComponent()
        {
            Style = FindResource<Style>("ContentPageTheme");
            NavigationPage.SetHasNavigationBar(this, false);

            var root = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 10,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // Header
            var header = new Grid
            {
                Background = new SolidColorBrush(FindResource<Color>("BackgroundDarkColor")),
                HeightRequest = 62,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(48) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(48) }
                }
            };

            var backButton = new Label
            {
                WidthRequest = 48,
                HeightRequest = 48,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = FindResource<Color>("PrimaryTextColor"),
                Style = FindResource<Style>("BackIcon")
            };
            Grid.SetColumn(backButton, 0);
            backButton.SetValue(TouchEffect.NativeAnimationProperty, true);
            backButton.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4));
            backButton.SetBinding(TouchEffect.CommandProperty, "BackCommand");
            header.Children.Add(backButton);

            var titleGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(32) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetColumn(titleGrid, 1);

            var searchButton = new Label
            {
                WidthRequest = 62,
                HeightRequest = 48,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(searchButton, 0);
            searchButton.SetBinding(Label.TextColorProperty, "SearchIconColor");
            searchButton.Style = FindResource<Style>("SearchIcon");
            searchButton.SetValue(TouchEffect.NativeAnimationProperty, true);
            searchButton.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4));
            searchButton.SetBinding(TouchEffect.CommandProperty, "ShowSearchBarCommand");
            titleGrid.Children.Add(searchButton);

            var titleLabel = new Label
            {
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, "Title");
            titleLabel.TextColor = FindResource<Color>("PrimaryTextColor");
            titleLabel.FontSize = 24;
            titleLabel.FontFamily = "RobotoRegular";
            titleGrid.Children.Add(titleLabel);

            var countGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn(countGrid, 1);

            var countBadge = new BoxView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 32,
                HeightRequest = 32,
                CornerRadius = new CornerRadius(16),
                BackgroundColor = FindResource<Color>("BackgroundColor")
            };
            countGrid.Children.Add(countBadge);

            var countLabel = new Label();
            countLabel.SetBinding(Label.TextProperty, "OrdersReceivedCount");
            countLabel.TextColor = FindResource<Color>("PrimaryTextColor");
            countLabel.HorizontalOptions = LayoutOptions.Center;
            countLabel.VerticalOptions = LayoutOptions.Center;
            countGrid.Children.Add(countLabel);

            titleGrid.Children.Add(countGrid);
            header.Children.Add(titleGrid);

            var settingsButton = new Label
            {
                WidthRequest = 62,
                HeightRequest = 48,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = FindResource<Color>("PrimaryTextColor"),
                Style = FindResource<Style>("SettingsIcon")
            };
            Grid.SetColumn(settingsButton, 2);
            settingsButton.SetValue(TouchEffect.NativeAnimationProperty, true);
            settingsButton.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4));
            settingsButton.SetBinding(TouchEffect.CommandProperty, "OpenOrdersReceivedSettingsCommand");
            header.Children.Add(settingsButton);

            root.Children.Add(header);

            // Demo badge
            var demoLabel = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Text = "DEMO",
                TextColor = FindResource<Color>("RedTextColor"),
                FontFamily = "RobotoRegular",
                FontSize = 12
            };
            Grid.SetRow(demoLabel, 0);
            demoLabel.SetBinding(IsVisibleProperty, "IsDemo");
            root.Children.Add(demoLabel);

            // Search bar
            var searchBar = new SearchBar();
            Grid.SetRow(searchBar, 1);
            searchBar.SetBinding(IsVisibleProperty, "IsSearchBarVisible");
            searchBar.TextChanged += fro_SearchBar_OrdersReceived_TextChanged;
            searchBar.SetBinding(SearchBar.PlaceholderProperty, new TranslateExtension { Text = "plh_Search" }.ProvideValue(null));
            searchBar.SetBinding(SearchBar.TextProperty, "SearchText");
            searchBar.FontFamily = "RobotoRegular";
            searchBar.CancelButtonColor = FindResource<Color>("PrimaryTextColor");
            searchBar.Background = new SolidColorBrush(FindResource<Color>("BackgroundDarkColor"));
            searchBar.BackgroundColor = FindResource<Color>("BackgroundDarkColor");
            searchBar.PlaceholderColor = FindResource<Color>("GreyTextColor");
            searchBar.TextColor = FindResource<Color>("PrimaryTextColor");
            root.Children.Add(searchBar);

            // Orders list
            var pullToRefresh = new RefreshView();
            Grid.SetRow(pullToRefresh, 2);
            pullToRefresh.SetBinding(RefreshView.IsRefreshingProperty, new Binding("PullToRefreshIsRunning", BindingMode.OneWay));
            pullToRefresh.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            pullToRefresh.RefreshColor = FindResource<Color>("PrimaryTextColor");
            var refreshBackground = new OnPlatform<Color>
            {
                iOS = Color.Transparent,
                Android = FindResource<Color>("BackgroundColor")
            };
            pullToRefresh.BackgroundColor = refreshBackground;

            var ordersList = new CollectionView();
            ordersList.SetBinding(ItemsView.ItemsSourceProperty, "OrderReceived_List");
            ordersList.VerticalScrollBarVisibility = ScrollBarVisibility.Always;
            ordersList.SelectionMode = SelectionMode.None;

            var itemTemplate = new DataTemplate();
            var itemTemplateLoader = new OrderReceivedItemTemplate
            {
                parentValues = new object[] { itemTemplate, ordersList, pullToRefresh, root, this },
                root = this
            };
            ((IDataTemplate)itemTemplate).LoadTemplate = itemTemplateLoader.LoadDataTemplate;
            ordersList.ItemTemplate = itemTemplate;

            pullToRefresh.Content = ordersList;
            root.Children.Add(pullToRefresh);

            // Add order button
            var addButton = new SfButton
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(addButton, 2);
            addButton.SetBinding(SfButton.CommandProperty, "NewOrderReceivedCommand");
            addButton.Style = FindResource<Style>("FABAddListItemIcon");
            root.Children.Add(addButton);

            // Busy overlay
            var busyOverlay = new Frame();
            busyOverlay.SetBinding(IsVisibleProperty, "IsRunning");
            Grid.SetRow(busyOverlay, 0);
            Grid.SetRowSpan(busyOverlay, 3);
            busyOverlay.HorizontalOptions = LayoutOptions.FillAndExpand;
            busyOverlay.VerticalOptions = LayoutOptions.FillAndExpand;
            busyOverlay.BackgroundColor = FindResource<Color>("ActivityIndicatorBackgroundColor");

            var activityIndicator = new ActivityIndicator();
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsRunning");
            activityIndicator.SetBinding(IsVisibleProperty, "IsRunning");
            activityIndicator.IsEnabled = true;
            activityIndicator.Style = FindResource<Style>("ActivityIndicatorStyle");

            busyOverlay.Content = activityIndicator;
            root.Children.Add(busyOverlay);

            OrdersReceived = this;
            fro_SearchBar_OrdersReceived = searchBar;
            fro_pullToRefresh_OrdersReceived = pullToRefresh;
            fro_SfListView_OrdersReceived = ordersList;

            Content = root;
        }

        private static T FindResource<T>(string key)
        {
            // A missing key yields default(T); a stored value of another type makes the cast
            // throw.
            return Application.Current.Resources.TryGetValue(key, out var value) ? (T)value : default;
        }
    }
}
