/*
 * Builds the row template for the page's price list, where each row shows an item's name, an
 * optional discount glyph and its price, all bound to the row's PriceEnginePriceItemModel.
 * CreatePriceItemTemplate lays out each row on a three-column grid and gets its colours from
 * GetColorResource, which checks page resources before application resources.
 */
using IXVOTRO.Behaviors.CollectionViewBehavior;
using IXVOTRO.Models.Common.DocumentItemPricePickerPage;
using IXVOTRO.UI.CommonViewModels.DocumentItemPricePicker;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages
{
    public partial class DocumentItemPricePickerPage : ContentPage, IDisposable
    {
        #region Constructo
        #endregion

        #region Templates
        private DataTemplate CreatePriceItemTemplate()
        {
            // The factory runs once for each row the list creates, so every row gets its own grid
            // and labels.
            return new DataTemplate(() =>
            {
                var grid = new Grid { HeightRequest = 56d };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Column 0 takes the remaining width for the name, column 1 is a fixed 16-unit
                // slot for the discount glyph, and column 2 sizes to the price text.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16d) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                // Long names wrap to at most two lines and are cut in the middle, so both the
                // start and the end stay visible.
                var nameLabel = new Label
                {
                    Padding = new Thickness(16d, 0d, 0d, 0d),
                    FontSize = 16d,
                    FontFamily = "RobotoRegular",
                    TextColor = GetColorResource("SecondaryTextColor"),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.MiddleTruncation
                };
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 0);
                nameLabel.SetBinding(Label.TextProperty, nameof(PriceEnginePriceItemModel.Name));
                grid.Children.Add(nameLabel);

                // The glyph is drawn from the ZalvonoCommonFont icon font, so it only renders
                // correctly when that font is registered.
                var discountLabel = new Label
                {
                    Text = "m",
                    Padding = new Thickness(0d, 2d, 0d, 0d),
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 12d,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                Grid.SetColumn(discountLabel, 1);
                // The glyph shows only when HasDiscount is true and uses the same PriceColor as
                // the price, so the two change colour together.
                discountLabel.SetBinding(IsVisibleProperty, nameof(PriceEnginePriceItemModel.HasDiscount));
                discountLabel.SetBinding(Label.TextColorProperty, nameof(PriceEnginePriceItemModel.PriceColor));
                grid.Children.Add(discountLabel);

                var priceLabel = new Label
                {
                    Padding = new Thickness(4d, 16d, 16d, 16d),
                    FontSize = 16d,
                    FontFamily = "RobotoRegular",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.End
                };
                Grid.SetRow(priceLabel, 0);
                Grid.SetColumn(priceLabel, 2);
                // The format gives three decimals and then a literal euro sign, so a Price of 2.5
                // shows as 2.500€ with the current culture's decimal separator.
                priceLabel.SetBinding(Label.TextProperty, nameof(PriceEnginePriceItemModel.Price), stringFormat: "{0:0.000€}");
                priceLabel.SetBinding(Label.TextColorProperty, nameof(PriceEnginePriceItemModel.PriceColor));
                grid.Children.Add(priceLabel);

                // A 1-unit height with EndAndExpand places the divider on the bottom edge of the
                // row, and its column span draws it under all three cells.
                var divider = new BoxView
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HeightRequest = 1d,
                    BackgroundColor = GetColorResource("DividerDarkColor"),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(divider, 0);
                Grid.SetColumnSpan(divider, 3);
                grid.Children.Add(divider);

                return grid;
            });
        }

        private Color GetColorResource(string key)
        {
            // Page resources win, so a page can override a shared colour; a key whose value is not
            // a Color is skipped.
            if (Resources != null && Resources.TryGetValue(key, out var value) && value is Color pageColor)
                return pageColor;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value) && value is Color appColor)
                return appColor;

            // If neither dictionary holds a Color for the key, Color.Default leaves the control on
            // its platform default.
            return Color.Default;
        }
        #endregion
    }
}
