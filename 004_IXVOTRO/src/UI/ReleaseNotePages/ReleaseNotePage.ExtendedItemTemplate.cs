/*
 * Builds in code the view for one release-note list row, a 140-unit-high grid laid out as four
 * equal rows plus a 1-unit divider row. Apart from the tap command, every binding has no explicit
 * source, so labels read the item from whatever BindingContext the returned grid inherits. A tap
 * runs a command looked up on the ReleaseNote element's context, passing the row's item as the
 * parameter. The left column shows either two stock-out count boxes or a single icon, switched by
 * the same boolean in opposite directions.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
        /// <summary>
        /// Each call creates a new, unshared tree of views and bindings, so every row needs its own
        /// call and no state is kept between calls.
        /// </summary>
        private Grid LoadDataTemplate()
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            // The command is resolved through ReleaseNote's BindingContext rather than the row's
            // own, so rows share one command while their context stays the item.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ReleaseNoteItemClickedCommand", source: ReleaseNote));
            // The path "." binds the parameter to the row's whole BindingContext, so the command
            // receives the tapped item itself.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

            var requiredLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)Application.Current.Resources["SecondaryColor"],
                FontFamily = "RobotoMedium",
                FontSize = 16,
            };
            // Format "{0:0}" prints the number rounded to a whole value, for example 2.6 shows as
            // "3" and 2.4 as "2"; the user-entered label below uses the same format.
            requiredLabel.SetBinding(Label.TextProperty, new Binding("AmountStockOut_Required", stringFormat: "{0:0}"));

            var userEnteredLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)Application.Current.Resources["SecondaryColor"],
                FontFamily = "RobotoMedium",
                FontSize = 16,
            };
            userEnteredLabel.SetBinding(Label.TextProperty, new Binding("AmountStockOut_UserEntered", stringFormat: "{0:0}"));

            // Two equal star rows stack the required count (red box, row 0) above the user-entered
            // count (green box, row 1); the (view, column, row) form places each 46 by 46 box in
            // column 0.
            var stockOutCountsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.End,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },
                Children =
                {
                    {
                        new Grid
                        {
                            // EndAndExpand pushes each fixed-size box to the bottom of its half of
                            // the stock area instead of stretching it.
                            HeightRequest = 46,
                            WidthRequest = 46,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            BackgroundColor = (Color)Application.Current.Resources["RedTextColor"],
                            Children = { requiredLabel }
                        }
                        , 0, 0
                    },
                    {
                        new Grid
                        {
                            HeightRequest = 46,
                            WidthRequest = 46,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            BackgroundColor = (Color)Application.Current.Resources["GreenTextColor"],
                            Children = { userEnteredLabel }
                        }
                        , 0, 1
                    }
                }
            };
            // The inverted converter shows the count boxes only when IsStockOutCountsNotVisible is
            // false, while the icon binds the same flag directly, so the two swap rather than
            // overlap.
            stockOutCountsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStockOutCountsNotVisible", converter: Application.Current.Resources["InvertedBoolConverter"] as IValueConverter));

            var stockOutIconLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 20,
                FontFamily = "IxvotroFont",
            };
            // IxvotroFont renders the bound text as a glyph, and both the glyph and its colour
            // come from the item.
            stockOutIconLabel.SetBinding(Label.TextProperty, new Binding("StockOutIcon"));
            stockOutIconLabel.SetBinding(Label.TextColorProperty, new Binding("StockOutIconColor"));
            stockOutIconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStockOutCountsNotVisible"));

            var numberLabel = new Label
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoRegular",
                FontSize = 14,
            };
            numberLabel.SetBinding(Label.TextProperty, new Binding("Number"));
            // The number's colour comes from the item's StockCardColor rather than a fixed
            // resource.
            numberLabel.SetBinding(Label.TextColorProperty, new Binding("StockCardColor"));

            // With one line and tail truncation, a long amount is cut off with an ellipsis instead
            // of wrapping into the next row.
            var amountLabel = new Label
            {
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoMedium",
                FontSize = 16,
                TextColor = (Color)Application.Current.Resources["PrimaryTextColor"]
            };
            amountLabel.SetBinding(Label.TextProperty, new Binding("Showable_Amount_WithUnit"));

            // The text is a fixed glyph from ZalvonoCommonFont. Only its visibility and colour depend
            // on the item.
            var discountLabel = new Label
            {
                Text = "m",
                Padding = new Thickness(0, 4, 0, 0),
                FontFamily = "ZalvonoCommonFont",
                FontSize = 12,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };
            discountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDiscount"));
            discountLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));

            // The 16-unit right padding matches priceLabel and nameLabel, so the right-hand texts
            // end at the same inset from the row edge.
            var priceUnitLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoMedium",
                FontSize = 16,
                MaxLines = 1,
                Padding = new Thickness(0, 0, 16, 0),
            };
            priceUnitLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT_Unit"));
            priceUnitLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));

            // Two Auto columns place the discount glyph immediately left of the unit price; both
            // take their colour from PriceColor.
            var priceGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                Children =
                {
                    { discountLabel, 0, 0 },
                    { priceUnitLabel, 1, 0 }
                }
            };

            // Up to two lines; the main grid spans this label over columns 1 to 3 and rows 1 and
            // 2.
            var nameLabel = new Label
            {
                MaxLines = 2,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontFamily = "RobotoRegular",
                FontSize = 16,
                Padding = new Thickness(0, 0, 16, 0),
                TextColor = (Color)Application.Current.Resources["PrimaryTextColor"]
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

            var variantNameLabel = new Label
            {
                MaxLines = 2,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                Padding = new Thickness(0, 5, 0, 0),
                TextColor = (Color)Application.Current.Resources["GreyTextColor"]
            };
            // VariantName is placed in column 1 over rows 2 and 3, so its top row is shared with
            // the lower half of the name.
            variantNameLabel.SetBinding(Label.TextProperty, new Binding("VariantName"));

            var vatRateLabel = new Label
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                TextColor = (Color)Application.Current.Resources["GreyTextColor"]
            };
            // The VAT rate sits in the bottom content row under the amount column, and the price
            // with VAT sits beside it under the price column.
            vatRateLabel.SetBinding(Label.TextProperty, new Binding("Showable_VATRate"));

            var priceLabel = new Label
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                Padding = new Thickness(0, 0, 16, 0),
                TextColor = (Color)Application.Current.Resources["GreyTextColor"]
            };
            priceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT"));

            // One unit high to fill the grid's fixed 1-unit fifth row, which the placement below
            // spans across all four columns.
            var divider = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = (Color)Application.Current.Resources["DividerDarkColor"]
            };

            // Rows: the four star rows split the 139 units left after the divider, about 34.75
            // each. Columns: 50, a star share, 60 and 90. Five-argument entries use (view, left,
            // right, top, bottom) with exclusive right and bottom, so the stock area (0, 1, 0, 3)
            // covers column 0, rows 0 to 2. Three-argument entries use (view, column, row), so the
            // number, amount and price grid fill row 0. The tap recognizer sits on this outer
            // grid, so a tap anywhere in the row fires it.
            Grid newGrid = new Grid
            {
                HeightRequest = 140,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = 1 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                    new ColumnDefinition { Width = 60 },
                    new ColumnDefinition { Width = 90 }
                },
                GestureRecognizers = { tapGestureRecognizer },
                Children =
                {
                    { new Grid { Children = { stockOutCountsGrid, stockOutIconLabel } }, 0, 1, 0, 3 },
                    { numberLabel, 1, 0 },
                    { amountLabel, 2, 0 },
                    { priceGrid, 3, 0 },
                    { nameLabel, 1, 4, 1, 3 },
                    { variantNameLabel, 1, 2, 2, 4 },
                    { vatRateLabel, 2, 3 },
                    { priceLabel, 3, 3 },
                    { divider, 0, 4, 4, 5 }
                }
            };

            // The caller receives the only reference to the built tree; nothing here keeps or
            // reuses it.
            return newGrid;
        }
    }
}
