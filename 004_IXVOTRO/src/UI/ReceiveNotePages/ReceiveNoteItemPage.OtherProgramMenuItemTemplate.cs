/*
 * Sets up the receive-note item page and builds, in code, the view for each menu row. The
 * constructor gives the page its view model and gives the ReceiveNoteItem element a separate
 * context that holds the show-page command. It also hooks the keyboard effects view's release to
 * AddToFinalControl and sets pull-down refresh on ListOtherControlDocuments. Each row from
 * CreateMenuItemTemplateView is a touch-effect view over a two-row grid. Its touch command is read
 * from ReceiveNoteItem's context, and the row's data item is passed as the parameter. Data
 * triggers show the value and arrow labels according to the row's MenuItemType.
 */
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Linq;
using System.Linq.Expressions;
using IXVOTRO.UI.ReceiveNoteViewModels;
using IXVOTRO.Helpers.MenuItem;
using Syncfusion.DataSource.Helper;
using Syncfusion.DataSource;
using Syncfusion.Licensing;
using Syncfusion.DataSource.Extensions;
using Syncfusion.XForms.EffectsView;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.XForms.ComboBox;
using IXVOTRO.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MessagingCenter = CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger;
using Syncfusion.XForms.PullToRefresh;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNoteItemPage : ContentPage, IDisposable
    {
        public readonly SecureItemDataStore DataStore;

        public ReceiveNoteItemPage(ReceiveNoteItemPageViewModel viewModel)
        {
            // InitializeComponent must run first, because the named elements used below are only
            // set once the XAML is loaded.
            InitializeComponent();
            BindingContext = viewModel;

            // This context is separate from the page's view model. Row templates reach
            // MenuItemPressedCommand through a source binding on this element, so they find the
            // command even though each row's own context is its data item.
            ReceiveNoteItem.BindingContext = new
            {
                MenuItemPressedCommand = MenuItemPressedViewModel.ShowPageCommand,
                MenuItemType = MenuItemType.Select
            };

            ___KeyboardEffectsView.ReleaseCommand = new Command<View>(KeyboardEffectsView_ReleaseCommand);

            ListOtherControlDocuments.PullToRefreshMode = PullToRefreshMode.PullDown;
            ListOtherControlDocuments.PullingThreshold = ScreenDensity.GetActualX(500);
        }

        /// <summary>
        /// The view passed by the effects view is ignored, so every release simply runs
        /// AddToFinalControl.
        /// </summary>
        private void KeyboardEffectsView_ReleaseCommand(View View)
        {
            AddToFinalControl();
        }

        private View CreateMenuItemTemplateView()
        {
            var effectsView = new SfEffectsView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                TouchDownEffects = SfEffects.Scale
            };
            // Places the row's root in row 1 of whichever grid hosts it.
            Grid.SetRow(effectsView, 1);
            effectsView.SetDynamicResource(VisualElement.StyleProperty, "KeyboardEffectColorTheme");
            // ReceiveNoteItem is the binding source rather than the row, because the row's context
            // is its data item, which holds no command.
            effectsView.SetBinding(SfEffectsView.TouchDownCommandProperty, new Binding("BindingContext.MenuItemPressedCommand", source: ReceiveNoteItem));
            // Path "." passes the row's whole data item as the command parameter.
            effectsView.SetBinding(SfEffectsView.TouchDownCommandParameterProperty, new Binding("."));

            // Row 0 (41 high) holds the content and row 1 (1 high) holds the divider. The columns
            // are a fixed 48-wide icon, an auto-sized caption, a star column that takes the rest
            // for the value, and an auto-sized arrow.
            var grid = new Grid
            {
                HeightRequest = 56
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(41) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var iconLabel = new Label
            {
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(8, 0, 4, 0)
            };
            Grid.SetRow(iconLabel, 0);
            Grid.SetColumn(iconLabel, 0);
            // The icon text and its font family both come from the item, so the glyph shown
            // depends on the font the item names.
            iconLabel.SetBinding(Label.TextProperty, new Binding("ImageGlyph"));
            iconLabel.SetBinding(Label.FontFamilyProperty, new Binding("FontFamily"));
            iconLabel.SetDynamicResource(Label.TextColorProperty, "GreyTextColor");
            grid.Children.Add(iconLabel);

            var captionLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = "RobotoRegular",
                FontSize = 16
            };
            Grid.SetRow(captionLabel, 0);
            Grid.SetColumn(captionLabel, 1);
            captionLabel.SetBinding(Label.TextProperty, new Binding("Caption"));
            captionLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            grid.Children.Add(captionLabel);

            // Hidden by default; the trigger added below shows it only for Select items.
            var valueLabel = new Label
            {
                IsVisible = false,
                FontSize = 16,
                Padding = new Thickness(2),
                HorizontalOptions = LayoutOptions.End,
                FontFamily = "RobotoRegular",
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(valueLabel, 0);
            Grid.SetColumn(valueLabel, 2);
            valueLabel.SetBinding(Label.TextProperty, new Binding("ValueText"));
            valueLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            valueLabel.Triggers.Add(CreateMenuItemTypeVisibilityTrigger(MenuItemType.Select));
            grid.Children.Add(valueLabel);

            // Hidden by default; its text is drawn through the named icon font.
            var arrowLabel = new Label
            {
                Padding = new Thickness(0, 0, 10, 0),
                IsVisible = false,
                Text = "2",
                FontFamily = "ZalvonoCommonFont",
                FontSize = 16,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(arrowLabel, 0);
            Grid.SetColumn(arrowLabel, 3);
            arrowLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            // The two triggers act as an OR. A Page item shows the arrow but not the value label,
            // a Select item shows both, and any other type shows neither.
            arrowLabel.Triggers.Add(CreateMenuItemTypeVisibilityTrigger(MenuItemType.Page));
            arrowLabel.Triggers.Add(CreateMenuItemTypeVisibilityTrigger(MenuItemType.Select));
            grid.Children.Add(arrowLabel);

            var divider = new BoxView
            {
                HeightRequest = 1
            };
            Grid.SetRow(divider, 1);
            Grid.SetColumn(divider, 0);
            // Spans all four columns so the line runs the full width of the row.
            Grid.SetColumnSpan(divider, 4);
            divider.SetDynamicResource(VisualElement.BackgroundColorProperty, "DividerDarkColor");
            grid.Children.Add(divider);

            effectsView.Content = grid;
            return effectsView;
        }

        /// <summary>
        /// The binding resolves against the element's inherited context, which is the row's data
        /// item, not ReceiveNoteItem. While the value matches, IsVisible is set true. When it stops
        /// matching, the setter is undone and the element returns to its own IsVisible, which is
        /// false for both labels that use this trigger.
        /// </summary>
        private static DataTrigger CreateMenuItemTypeVisibilityTrigger(MenuItemType menuItemType)
        {
            var trigger = new DataTrigger(typeof(VisualElement))
            {
                Binding = new Binding("MenuItemType"),
                Value = menuItemType
            };
            trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            return trigger;
        }
    }
}
