/*
 * Builds, in code, the view for one received-order item row: a grid of three text rows plus a
 * one-unit divider row, across four columns. Every label takes its text or color from the row's
 * binding context. The tap gesture instead binds to a command on the element named "OrderReceived"
 * and passes the row's own context as the parameter. Colors and converters come from
 * FindStaticResource, which checks the page's resources before the application's. The left column
 * holds both a pair of count boxes and an icon, driven by the same flag: the counts bind it
 * through InvertedBoolConverter and the icon binds it directly.
 */
using IXVOTRO.UI.OrderReceivedViewModels;
using Solletia.OBERON.Devices;
using Solletia.OBERON.Stock.OrderReceived;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.PopupLayout;
using IXVOTRO.Controls.Zalvono_Picker;
using System.Runtime.CompilerServices;
using static IXVOTRO.Models.OrderReceived.OrderReceivedPage.OrderReceivedItemModel;
using Syncfusion.SfNumericUpDown.XForms;
using Plugin.BLE.Abstractions.Contracts;
using IXVOTRO.Models.OrderReceived;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Page-level entries win over application-level entries with the same key; a key present
        /// in neither falls through to the application dictionary's indexer, which throws instead
        /// of returning null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Each call creates a fresh view tree with its own bindings, so rows share nothing but the
        /// resource values they read.
        /// </summary>
        private View CreateOrderReceivedItemView()
        {
            // Three star rows split what is left after the 1-unit divider row and the grid's row
            // spacing; with the default spacing of 6 between four rows, each gets about (120 - 1 -
            // 18) / 3 ≈ 33.7. Column 0 (50) holds verification, the star column holds number, name
            // and variant, 60 holds amount and VAT rate, and 90 holds prices.
            var itemGrid = new Grid
            {
                HeightRequest = 120,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 1 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                    new ColumnDefinition { Width = 60 },
                    new ColumnDefinition { Width = 90 }
                }
            };

            var itemTapped = new TapGestureRecognizer();
            // The binding path goes through the named element's BindingContext, so the command is
            // taken from the page's view model rather than from the item, whose context has no
            // such command.
            itemTapped.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.OrderReceivedItemClickedCommand", source: this.FindByName<Element>("OrderReceived")));
            // "." passes the whole item context, so the command receives the tapped row's object.
            itemTapped.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            itemGrid.GestureRecognizers.Add(itemTapped);

            // Verification column: required / entered counts or the verify icon
            var verifyGrid = new Grid();
            Grid.SetColumn(verifyGrid, 0);
            Grid.SetRow(verifyGrid, 0);
            // The span covers the three text rows but not the divider row, so the divider still
            // runs beneath this column.
            Grid.SetRowSpan(verifyGrid, 3);

            // End alignment pushes the 46-wide boxes to the right edge of the 50-wide column, next
            // to the text.
            var verifyCountsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.End,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            // The counts show only when IsVerifyCountsNotVisible is false, the opposite of the
            // icon below.
            verifyCountsGrid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsVerifyCountsNotVisible", converter: (IValueConverter)FindStaticResource("InvertedBoolConverter")));

            // Each box requests 46 x 46 and sits at the bottom of its star row, so the red and
            // green boxes stack with no gap, since RowSpacing is 0.
            var requiredGrid = new Grid
            {
                HeightRequest = 46,
                WidthRequest = 46,
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = (Color)FindStaticResource("RedTextColor")
            };
            Grid.SetRow(requiredGrid, 0);

            var requiredLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)FindStaticResource("SecondaryColor"),
                FontFamily = "RobotoMedium",
                FontSize = 16
            };
            // The "0" custom format prints the number rounded to a whole value, so 2.6 is shown as
            // "3". The required count is in the top red box.
            requiredLabel.SetBinding(Label.TextProperty, new Binding("AmountVerify_Required", stringFormat: "{0:0}"));
            requiredGrid.Children.Add(requiredLabel);
            verifyCountsGrid.Children.Add(requiredGrid);

            var enteredGrid = new Grid
            {
                HeightRequest = 46,
                WidthRequest = 46,
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = (Color)FindStaticResource("GreenTextColor")
            };
            Grid.SetRow(enteredGrid, 1);

            var enteredLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)FindStaticResource("SecondaryColor"),
                FontFamily = "RobotoMedium",
                FontSize = 16
            };
            // The user-entered count uses the same rounding and sits in the bottom green box,
            // directly below the required count.
            enteredLabel.SetBinding(Label.TextProperty, new Binding("AmountVerify_UserEntered", stringFormat: "{0:0}"));
            enteredGrid.Children.Add(enteredLabel);
            verifyCountsGrid.Children.Add(enteredGrid);

            verifyGrid.Children.Add(verifyCountsGrid);

            var verifyIconLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 20,
                FontFamily = "IxvotroFont"
            };
            verifyIconLabel.SetBinding(Label.TextProperty, new Binding("VerifyIcon"));
            verifyIconLabel.SetBinding(Label.TextColorProperty, new Binding("VerifyIconColor"));
            // Bound without a converter, so the icon appears exactly when the counts grid is
            // hidden.
            verifyIconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVerifyCountsNotVisible"));
            verifyGrid.Children.Add(verifyIconLabel);

            itemGrid.Children.Add(verifyGrid);

            var numberLabel = new Label
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoRegular",
                FontSize = 14
            };
            Grid.SetRow(numberLabel, 0);
            Grid.SetColumn(numberLabel, 1);
            numberLabel.SetBinding(Label.TextProperty, new Binding("Number"));
            // The number's color comes from the item instead of a resource, so it can differ from
            // row to row.
            numberLabel.SetBinding(Label.TextColorProperty, new Binding("StockCardColor"));
            itemGrid.Children.Add(numberLabel);

            // Tail truncation keeps the start of the amount when the text with its unit is wider
            // than the 60-unit column.
            var amountLabel = new Label
            {
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoMedium",
                FontSize = 16,
                TextColor = (Color)FindStaticResource("PrimaryTextColor")
            };
            Grid.SetRow(amountLabel, 0);
            Grid.SetColumn(amountLabel, 2);
            amountLabel.SetBinding(Label.TextProperty, new Binding("Showable_Amount_WithUnit"));
            itemGrid.Children.Add(amountLabel);

            // Two auto-sized columns keep the optional discount glyph directly left of the unit
            // price, and the pair is right-aligned inside the 90-unit column.
            var priceGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            Grid.SetColumn(priceGrid, 3);
            Grid.SetRow(priceGrid, 0);

            // The glyph is drawn by ZalvonoCommonFont, so the literal "m" is a symbol in that font,
            // not a letter.
            var discountLabel = new Label
            {
                Text = "m",
                Padding = new Thickness(0, 4, 0, 0),
                FontFamily = "ZalvonoCommonFont",
                FontSize = 12,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(discountLabel, 0);
            Grid.SetRow(discountLabel, 0);
            // The glyph is shown only when HasDiscount is true, and it shares PriceColor with the
            // unit price so the two match.
            discountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDiscount"));
            discountLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
            priceGrid.Children.Add(discountLabel);

            var unitPriceLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoMedium",
                FontSize = 16,
                MaxLines = 1,
                Padding = new Thickness(0, 0, 16, 0)
            };
            // These row and column values refer to priceGrid, not to the outer item grid.
            Grid.SetRow(unitPriceLabel, 0);
            Grid.SetColumn(unitPriceLabel, 1);
            unitPriceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT_Unit"));
            // The price shares its color binding with the discount glyph.
            unitPriceLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
            priceGrid.Children.Add(unitPriceLabel);

            itemGrid.Children.Add(priceGrid);

            // Middle truncation keeps both the start and the end of a long name visible on its
            // single line.
            var nameLabel = new Label
            {
                MaxLines = 1,
                LineBreakMode = LineBreakMode.MiddleTruncation,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = "RobotoRegular",
                FontSize = 16,
                Padding = new Thickness(0, 0, 16, 0),
                TextColor = (Color)FindStaticResource("PrimaryTextColor")
            };
            Grid.SetRow(nameLabel, 1);
            Grid.SetColumn(nameLabel, 1);
            // Spanning three columns from column 1 gives the name columns 1 to 3, the full width
            // right of the verification column.
            Grid.SetColumnSpan(nameLabel, 3);
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            itemGrid.Children.Add(nameLabel);

            // The variant name may wrap to two lines but stays in column 1, leaving columns 2 and
            // 3 of row 2 to the VAT figures.
            var variantLabel = new Label
            {
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                TextColor = (Color)FindStaticResource("GreyTextColor")
            };
            Grid.SetRow(variantLabel, 2);
            Grid.SetColumn(variantLabel, 1);
            variantLabel.SetBinding(Label.TextProperty, new Binding("VariantName"));
            itemGrid.Children.Add(variantLabel);

            var vatRateLabel = new Label
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                TextColor = (Color)FindStaticResource("GreyTextColor")
            };
            Grid.SetRow(vatRateLabel, 2);
            Grid.SetColumn(vatRateLabel, 2);
            // The VAT rate sits under the amount in the 60-unit column, in grey like the variant.
            vatRateLabel.SetBinding(Label.TextProperty, new Binding("Showable_VATRate"));
            itemGrid.Children.Add(vatRateLabel);

            var priceWithVatLabel = new Label
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                Padding = new Thickness(0, 0, 16, 0),
                TextColor = (Color)FindStaticResource("GreyTextColor")
            };
            Grid.SetRow(priceWithVatLabel, 2);
            Grid.SetColumn(priceWithVatLabel, 3);
            // The VAT-inclusive price sits under the unit price. Its right padding of 16 matches
            // the unit price's, so the two right-align.
            priceWithVatLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT"));
            itemGrid.Children.Add(priceWithVatLabel);

            // The 1-unit height matches the fixed height of row 3, the divider's row.
            var divider = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = (Color)FindStaticResource("DividerDarkColor")
            };
            Grid.SetRow(divider, 3);
            Grid.SetColumn(divider, 0);
            // Spanning all four columns from column 0 draws the divider across the full row width.
            Grid.SetColumnSpan(divider, 4);
            itemGrid.Children.Add(divider);

            // The grid is returned unattached; the caller places it and sets the binding context
            // that every binding above reads.
            return itemGrid;
        }
    }
}
