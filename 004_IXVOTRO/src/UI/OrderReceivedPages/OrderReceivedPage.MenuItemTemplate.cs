/*
 * Builds the data template for one menu row: an effects view with a two-row grid holding a glyph,
 * a caption, an optional value and an optional arrow, plus a full-width divider. Touching a row
 * runs a command taken from the element named "OrderReceived", with the row's item as the
 * parameter. Data triggers on the item's MenuItemType decide which of the value and arrow labels
 * appear. Resources are looked up on the page first and then on the application.
 */
using IXVOTRO.Helpers;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;
using IXVOTRO.UI.OrderReceivedViewModels;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Syncfusion.XForms.ComboBox;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.PopupLayout;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Buttons;
using static Xamarin.Forms.VisualElement;
using static Syncfusion.XForms.ProgressBar.SfLinearProgressBar;
using Syncfusion.XForms.EffectsView;
using Syncfusion.XForms.Graphics;
using Application = Xamarin.Forms.Application;
using CommunityToolkit.Mvvm.Messaging;
using Xamarin.CommunityToolkit.UI.Views;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {

        private DataTemplate CreateMenuItemTemplate()
        {
            // The factory runs once for each row the list creates, so every row gets its own
            // controls and bindings.
            return new DataTemplate(() =>
            {
                var menuItemView = new SfEffectsView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TouchDownEffects = SfEffects.Selection,
                    Style = (Style)GetStaticResource("KeyboardEffectColorTheme")
                };
                // The command path starts at the named element's BindingContext rather than the
                // row's own context. The row's item has no command, but the element's context
                // does.
                menuItemView.SetBinding(SfEffectsView.TouchDownCommandProperty,
                    new Binding("BindingContext.MenuItemPressedCommand", source: FindByName("OrderReceived")));
                // The "." path passes the row's whole item as the command parameter, so the
                // handler knows which entry was pressed.
                menuItemView.SetBinding(SfEffectsView.TouchDownCommandParameterProperty, new Binding("."));

                // Row 0 holds the content and row 1 holds the divider. Columns are 48 wide for the
                // glyph, auto for the caption, star for the value, and auto for the arrow, so the
                // value column absorbs the spare width.
                var grid = new Grid
                {
                    HeightRequest = 56,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = 41 },
                        new RowDefinition { Height = 1 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 48 },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                var glyphLabel = new Label
                {
                    FontSize = 20,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = (Color)GetStaticResource("GreyTextColor"),
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(8, 0, 4, 0)
                };
                // Both the glyph text and its font family come from the item, so each entry can
                // draw its icon from a different font.
                glyphLabel.SetBinding(Label.TextProperty, "ImageGlyph");
                glyphLabel.SetBinding(Label.FontFamilyProperty, "FontFamily");
                grid.Children.Add(glyphLabel, 0, 0);

                var captionLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16,
                    TextColor = (Color)GetStaticResource("PrimaryTextColor")
                };
                captionLabel.SetBinding(Label.TextProperty, "Caption");
                grid.Children.Add(captionLabel, 1, 0);

                // The label starts hidden and only a matching trigger shows it. For example, an
                // item of type Page leaves the value hidden but shows the arrow.
                var valueLabel = new Label
                {
                    IsVisible = false,
                    FontSize = 16,
                    Padding = new Thickness(2),
                    HorizontalOptions = LayoutOptions.End,
                    TextColor = (Color)GetStaticResource("PrimaryTextColor"),
                    FontFamily = "RobotoRegular",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Triggers =
                    {
                        CreateVisibleTrigger(IXVOTRO.Helpers.MenuItem.MenuItemType.Select)
                    }
                };
                valueLabel.SetBinding(Label.TextProperty, "ValueText");
                grid.Children.Add(valueLabel, 2, 0);

                // The text is a fixed glyph in the named font and is not bound to the item.
                // Visibility follows either of two triggers, so both Page and Select rows show it.
                var arrowLabel = new Label
                {
                    Padding = new Thickness(0, 0, 10, 0),
                    IsVisible = false,
                    Text = "2",
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 16,
                    HorizontalOptions = LayoutOptions.End,
                    TextColor = (Color)GetStaticResource("PrimaryTextColor"),
                    VerticalOptions = LayoutOptions.Center,
                    Triggers =
                    {
                        CreateVisibleTrigger(IXVOTRO.Helpers.MenuItem.MenuItemType.Page),
                        CreateVisibleTrigger(IXVOTRO.Helpers.MenuItem.MenuItemType.Select)
                    }
                };
                grid.Children.Add(arrowLabel, 3, 0);

                var divider = new BoxView
                {
                    HeightRequest = 1,
                    BackgroundColor = (Color)GetStaticResource("DividerDarkColor")
                };
                // The divider sits in row 1 and spans all four columns, so it runs the full width
                // under the content.
                Grid.SetRow(divider, 1);
                Grid.SetColumn(divider, 0);
                Grid.SetColumnSpan(divider, 4);
                grid.Children.Add(divider);

                menuItemView.Content = grid;
                return menuItemView;
            });
        }

        private static DataTrigger CreateVisibleTrigger(IXVOTRO.Helpers.MenuItem.MenuItemType menuItemType)
        {
            // When the bound MenuItemType equals the given value, the setter makes the element
            // visible. When it differs, IsVisible falls back to the value the element set itself.
            return new DataTrigger(typeof(VisualElement))
            {
                Binding = new Binding("MenuItemType"),
                Value = menuItemType,
                Setters =
                {
                    new Setter { Property = VisualElement.IsVisibleProperty, Value = true }
                }
            };
        }

        private object GetStaticResource(string key)
        {
            // A key in the page's own dictionary overrides the application's. If the key is in
            // neither dictionary, the indexer throws. A wrong resource type fails at the caller's
            // cast.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
