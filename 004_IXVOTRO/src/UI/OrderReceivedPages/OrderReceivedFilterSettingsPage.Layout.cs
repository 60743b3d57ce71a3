/*
 * Builds the filter settings page in code, binding its back item, demo label, four pickers,
 * order-state button and busy indicator by path to the view model set as the page's
 * BindingContext.
 */
using IXVOTRO.Controls.Zalvono_Picker;
using IXVOTRO.UI.OrderReceivedViewModels;
using Xamarin.Forms;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrderReceivedFilterSettingsPage : ContentPage
    {
        // Prvky stránky, ktoré InitializeComponent vytvára v kóde (stránka nemá XAML)
        private OrderReceivedFilterSettingsPage FilterSettings;
        /// <summary>
        /// Only the pickers outlive InitializeComponent as fields; the other controls stay local.
        /// </summary>
        private Zalvono_Picker fro_Picker_Period, fro_Picker_Limit, fro_Picker_SortBy, fro_Picker_SortOrder;

        /// <summary>
        /// The period, limit, sort and sort order pickers are two-way bound to the view model's lists and choices.
        /// </summary>
        private void InitializeComponent()
        {
            FilterSettings = this;
            this.SetBinding(IsBusyProperty, nameof(OrderReceivedFilterSettingsViewModel.IsRunning), BindingMode.TwoWay);

            var backItem = new ToolbarItem { Text = "Back" };
            backItem.SetBinding(MenuItem.CommandProperty, nameof(OrderReceivedFilterSettingsViewModel.BackCommand));
            ToolbarItems.Add(backItem);

            var demoLabel = new Label { Text = "DEMO", HorizontalOptions = LayoutOptions.Center };
            demoLabel.SetBinding(IsVisibleProperty, nameof(OrderReceivedFilterSettingsViewModel.IsDemo));

            fro_Picker_Period = new Zalvono_Picker();
            fro_Picker_Period.SetBinding(Zalvono_Picker.ItemsSourceProperty, nameof(OrderReceivedFilterSettingsViewModel.OrdersReceivedPeriod_Array));
            fro_Picker_Period.SetBinding(Zalvono_Picker.SelectedItemProperty, nameof(OrderReceivedFilterSettingsViewModel.OrdersReceivedPeriod_Selected), BindingMode.TwoWay);

            fro_Picker_Limit = new Zalvono_Picker();
            fro_Picker_Limit.SetBinding(Zalvono_Picker.ItemsSourceProperty, nameof(OrderReceivedFilterSettingsViewModel.OrdersReceivedLimit_Array));
            fro_Picker_Limit.SetBinding(Zalvono_Picker.SelectedItemProperty, nameof(OrderReceivedFilterSettingsViewModel.OrdersReceivedLimit_Selected), BindingMode.TwoWay);

            fro_Picker_SortBy = new Zalvono_Picker();
            fro_Picker_SortBy.SetBinding(Zalvono_Picker.ItemsSourceProperty, nameof(OrderReceivedFilterSettingsViewModel.OrdersReceivedSortBy_Array));
            fro_Picker_SortBy.SetBinding(Zalvono_Picker.SelectedItemProperty, nameof(OrderReceivedFilterSettingsViewModel.OrdersReceivedSortBy_Selected), BindingMode.TwoWay);
            fro_Picker_SortOrder = new Zalvono_Picker();
            fro_Picker_SortOrder.SetBinding(Zalvono_Picker.ItemsSourceProperty, nameof(OrderReceivedFilterSettingsViewModel.OrdersReceivedSortOrder_Array));
            fro_Picker_SortOrder.SetBinding(Zalvono_Picker.SelectedItemProperty, nameof(OrderReceivedFilterSettingsViewModel.OrdersReceivedSortOrder_Selected), BindingMode.TwoWay);

            var orderStateButton = new Button { Text = "Order state" };
            orderStateButton.SetBinding(Button.CommandProperty, nameof(OrderReceivedFilterSettingsViewModel.OpenOrderStatePickerPage));

            var busyIndicator = new ActivityIndicator { HorizontalOptions = LayoutOptions.Center };
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(OrderReceivedFilterSettingsViewModel.IsRunning), BindingMode.TwoWay);
            busyIndicator.SetBinding(IsVisibleProperty, nameof(OrderReceivedFilterSettingsViewModel.IsRunning), BindingMode.TwoWay);

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(10),
                    Children =
                    {
                        demoLabel,
                        fro_Picker_Period,
                        fro_Picker_Limit,
                        fro_Picker_SortBy,
                        fro_Picker_SortOrder,
                        orderStateButton,
                        busyIndicator
                    }
                }
            };
        }
    }
}
