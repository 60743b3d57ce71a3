/*
 * Builds the orders-received screen in code and assigns it as the page content. Each control is
 * created without a source and bound by property name, so values and commands resolve against the
 * page's BindingContext once one is set. A fixed header and a collapsible search bar sit above a
 * body in which the refreshable list, a floating new-order button and a busy overlay share one
 * cell.
 */
using System;
using IXVOTRO.Models.OrderReceived.OrdersReceived;
using IXVOTRO.UI.OrderReceivedViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrdersReceivedPage : ContentPage, IDisposable
    {
        private void BuildLayout()
        {
            // Assigns the page itself to OrdersReceived before any control is created.
            OrdersReceived = this;

            var backButton = new Button();
            // The nameof path names are checked at compile time but resolved at runtime against
            // the BindingContext, so renaming a view model property keeps these bindings in step.
            backButton.SetBinding(Button.CommandProperty, nameof(OrdersReceivedViewModel.BackCommand));

            var searchButton = new Button();
            // The search icon's colour comes from the view model, so it can reflect whether
            // searching is active.
            searchButton.SetBinding(Button.TextColorProperty, nameof(OrdersReceivedViewModel.SearchIconColor));
            searchButton.SetBinding(Button.CommandProperty, nameof(OrdersReceivedViewModel.ShowSearchBarCommand));

            var titleLabel = new Label { VerticalOptions = LayoutOptions.Center };
            titleLabel.SetBinding(Label.TextProperty, nameof(OrdersReceivedViewModel.Title));

            var countLabel = new Label { VerticalOptions = LayoutOptions.Center };
            countLabel.SetBinding(Label.TextProperty, nameof(OrdersReceivedViewModel.OrdersReceivedCount));

            var settingsButton = new Button();
            settingsButton.SetBinding(Button.CommandProperty, nameof(OrdersReceivedViewModel.OpenOrdersReceivedSettingsCommand));

            var demoLabel = new Label { VerticalOptions = LayoutOptions.Center };
            // The demo label shows only while IsDemo is true.
            demoLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(OrdersReceivedViewModel.IsDemo));

            // Children are laid out left to right in the order listed.
            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { backButton, searchButton, titleLabel, countLabel, settingsButton, demoLabel }
            };

            fro_SearchBar_OrdersReceived = new SearchBar();
            // Both bindings are TwoWay, so hiding the bar or typing in it is written back to the
            // view model.
            fro_SearchBar_OrdersReceived.SetBinding(VisualElement.IsVisibleProperty, nameof(OrdersReceivedViewModel.IsSearchBarVisible), BindingMode.TwoWay);
            fro_SearchBar_OrdersReceived.SetBinding(SearchBar.TextProperty, nameof(OrdersReceivedViewModel.SearchText), BindingMode.TwoWay);

            fro_SfListView_OrdersReceived = new CollectionView();
            fro_SfListView_OrdersReceived.SetBinding(ItemsView.ItemsSourceProperty, nameof(OrdersReceivedViewModel.OrderReceived_List));

            // Wrapping the list in a RefreshView gives it pull-to-refresh, which runs
            // RefreshCommand.
            fro_pullToRefresh_OrdersReceived = new RefreshView { Content = fro_SfListView_OrdersReceived };
            // OneWay means a change to IsRefreshing made in the view is not written back to
            // PullToRefreshIsRunning.
            fro_pullToRefresh_OrdersReceived.SetBinding(RefreshView.IsRefreshingProperty, nameof(OrdersReceivedViewModel.PullToRefreshIsRunning), BindingMode.OneWay);
            fro_pullToRefresh_OrdersReceived.SetBinding(RefreshView.CommandProperty, nameof(OrdersReceivedViewModel.RefreshCommand));

            var newOrderButton = new Button
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End
            };
            newOrderButton.SetBinding(Button.CommandProperty, nameof(OrdersReceivedViewModel.NewOrderReceivedCommand));

            var activityIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(OrdersReceivedViewModel.IsRunning));
            activityIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(OrdersReceivedViewModel.IsRunning));

            // The overlay and its indicator share the IsRunning binding, so both appear and
            // disappear together.
            var busyOverlay = new Grid { Children = { activityIndicator } };
            busyOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(OrdersReceivedViewModel.IsRunning));

            // With no rows or columns defined, all three children fill one cell. Later children
            // draw on top, so the busy overlay covers the list and the button.
            var body = new Grid
            {
                Children = { fro_pullToRefresh_OrdersReceived, newOrderButton, busyOverlay }
            };

            // The two Auto rows take only the height they need, so a hidden search bar takes no
            // space. The Star row gives the body the rest.
            var layout = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            layout.Children.Add(header, 0, 0);
            layout.Children.Add(fro_SearchBar_OrdersReceived, 0, 1);
            layout.Children.Add(body, 0, 2);

            // Content is set only after the whole tree has been built.
            Content = layout;
        }
    }
}
