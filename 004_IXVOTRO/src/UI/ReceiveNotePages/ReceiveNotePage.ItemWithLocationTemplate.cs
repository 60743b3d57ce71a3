/*
 * Builds in code the view for one receive-note item row and returns it. The row is a 140-high grid
 * of four columns, with five equal rows of text and a one-unit row for the divider. FindResource
 * supplies every themed colour and converter by walking up from the element given to the
 * constructor. Labels bind to the row's own binding context, that is the item. The tap command
 * instead binds through the stored element's binding context and passes the item as its parameter.
 * Two stock-in views share one cell and are switched by the same flag.
 */
using System;
using IXVOTRO.Helpers.Language;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        private sealed partial class ReceiveNoteItemTemplate
        {
            /// <summary>
            /// Starting point for resource lookups and the explicit source of the tap-command
            /// binding. It is stored only and never disposed or changed here.
            /// </summary>
            private readonly VisualElement receiveNote;

            internal ReceiveNoteItemTemplate(VisualElement receiveNote)
            {
                this.receiveNote = receiveNote;
            }

            /// <summary>
            /// Searches the stored element first, then each ancestor through Parent, so the nearest
            /// dictionary wins and a local entry hides an application-level one with the same key.
            /// Parents that are not VisualElement are skipped. If the stored element is null, the
            /// loop does not run and the lookup goes straight to the application.
            /// </summary>
            private object FindResource(string key)
            {
                for (Element element = receiveNote; element != null; element = element.Parent)
                {
                    if (element is VisualElement visual && visual.Resources.TryGetValue(key, out object value))
                        return value;
                }
                // Last resort is the application dictionary indexer; a key missing there as well
                // is not caught in this method.
                return Application.Current.Resources[key];
            }

            /// <summary>
            /// Each call builds a fresh, unshared set of views and looks up every resource again,
            /// so it can serve as the factory for each realized item. The casts on FindResource
            /// results throw if a key holds a value of another type.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var itemGrid = new Grid
                {
                    HeightRequest = 140
                };
                // Before row spacing, the five star rows split what the 1-unit divider row leaves:
                // (140 − 1) / 5 = 27.8 units each.
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                // Columns 0, 2 and 3 take 200 fixed units. Column 1 is the only star column, so
                // its weight of 3 changes nothing: it gets all remaining width. On a 400-wide row
                // that is 200 minus column spacing.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90) });

                var itemTap = new TapGestureRecognizer();
                // The row's BindingContext is the item, so the command path starts from the stored
                // element to reach that element's context. The "." binding below then passes the
                // tapped item itself as CommandParameter.
                itemTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ReceiveNoteItemClickedCommand", source: receiveNote));
                itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                itemGrid.GestureRecognizers.Add(itemTap);

                var stockInGrid = new Grid();
                Grid.SetColumn(stockInGrid, 0);
                Grid.SetRow(stockInGrid, 0);
                // Column 0 holds the stock-in area across rows 0 to 2, level with the number, name
                // and variant.
                Grid.SetRowSpan(stockInGrid, 3);

                var countsGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.End,
                    RowSpacing = 0
                };
                // The counts show when IsStockInCountsNotVisible is false, through
                // InvertedBoolConverter. The icon label further down binds the same flag with no
                // converter.
                countsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStockInCountsNotVisible", converter: (IValueConverter)FindResource("InvertedBoolConverter")));
                countsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                countsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                // Red 46×46 square for the required count, in the upper row of the counts grid;
                // the green entered square sits in the lower row.
                var requiredGrid = new Grid
                {
                    HeightRequest = 46,
                    WidthRequest = 46,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    BackgroundColor = (Color)FindResource("RedTextColor")
                };
                Grid.SetRow(requiredGrid, 0);

                var requiredLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = (Color)FindResource("SecondaryColor"),
                    FontFamily = "RobotoMedium",
                    FontSize = 16
                };
                // "{0:0}" drops decimals with rounding: 12.4 shows "12" and 12.6 shows "13".
                requiredLabel.SetBinding(Label.TextProperty, new Binding("AmountStockIn_Required", stringFormat: "{0:0}"));
                requiredGrid.Children.Add(requiredLabel);
                countsGrid.Children.Add(requiredGrid);

                var enteredGrid = new Grid
                {
                    HeightRequest = 46,
                    WidthRequest = 46,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    BackgroundColor = (Color)FindResource("GreenTextColor")
                };
                Grid.SetRow(enteredGrid, 1);

                var enteredLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = (Color)FindResource("SecondaryColor"),
                    FontFamily = "RobotoMedium",
                    FontSize = 16
                };
                // The entered count uses the same whole-number format as the required count, so
                // the two squares stay comparable.
                enteredLabel.SetBinding(Label.TextProperty, new Binding("AmountStockIn_UserEntered", stringFormat: "{0:0}"));
                enteredGrid.Children.Add(enteredLabel);
                countsGrid.Children.Add(enteredGrid);
                stockInGrid.Children.Add(countsGrid);

                // Text is drawn in the IxvotroFont glyph font, so the bound StockInIcon string
                // selects a symbol. Its colour is bound too.
                var stockInIconLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 20,
                    FontFamily = "IxvotroFont"
                };
                stockInIconLabel.SetBinding(Label.TextProperty, new Binding("StockInIcon"));
                stockInIconLabel.SetBinding(Label.TextColorProperty, new Binding("StockInIconColor"));
                // Same flag as the counts grid but not inverted, which places the icon in the cell
                // the counts would use.
                stockInIconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStockInCountsNotVisible"));
                stockInGrid.Children.Add(stockInIconLabel);
                itemGrid.Children.Add(stockInGrid);

                // Top line of the text column; colour comes from the item's StockCardColor, not a
                // theme resource.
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
                numberLabel.SetBinding(Label.TextColorProperty, new Binding("StockCardColor"));
                itemGrid.Children.Add(numberLabel);

                // Column 2 is only 60 wide, so long amount-with-unit text is cut at the tail on
                // one line.
                var amountLabel = new Label
                {
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    FontFamily = "RobotoMedium",
                    FontSize = 16,
                    TextColor = (Color)FindResource("PrimaryTextColor")
                };
                Grid.SetRow(amountLabel, 0);
                Grid.SetColumn(amountLabel, 2);
                amountLabel.SetBinding(Label.TextProperty, new Binding("Showable_Amount_WithUnit"));
                itemGrid.Children.Add(amountLabel);

                // Column 3 packs a discount marker and the unit price side by side in two
                // auto-sized columns.
                var priceGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                Grid.SetRow(priceGrid, 0);
                Grid.SetColumn(priceGrid, 3);
                priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                // Fixed glyph "m" in a symbol font. It shows only when HasDiscount is true and
                // shares PriceColor with the price beside it.
                var discountLabel = new Label
                {
                    Text = "m",
                    Padding = new Thickness(0, 4, 0, 0),
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                Grid.SetRow(discountLabel, 0);
                Grid.SetColumn(discountLabel, 0);
                discountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDiscount"));
                discountLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
                priceGrid.Children.Add(discountLabel);

                // Right padding of 16 keeps the price off the row's right edge; the name,
                // price-with-VAT and location labels use the same inset.
                var priceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    FontFamily = "RobotoMedium",
                    FontSize = 16,
                    MaxLines = 1,
                    Padding = new Thickness(0, 0, 16, 0)
                };
                Grid.SetRow(priceLabel, 0);
                Grid.SetColumn(priceLabel, 1);
                priceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT_Unit"));
                priceLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
                priceGrid.Children.Add(priceLabel);
                itemGrid.Children.Add(priceGrid);

                var nameLabel = new Label
                {
                    MaxLines = 2,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    FontFamily = "RobotoRegular",
                    FontSize = 16,
                    Padding = new Thickness(0, 0, 16, 0),
                    TextColor = (Color)FindResource("PrimaryTextColor")
                };
                // Name spans rows 1–2 and columns 1–3 with up to two lines. It shares row 2 with
                // the variant label, whose 10-unit top padding pushes its text down.
                Grid.SetRow(nameLabel, 1);
                Grid.SetRowSpan(nameLabel, 2);
                Grid.SetColumn(nameLabel, 1);
                Grid.SetColumnSpan(nameLabel, 3);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                itemGrid.Children.Add(nameLabel);

                var variantLabel = new Label
                {
                    MaxLines = 2,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    FontFamily = "RobotoRegular",
                    FontSize = 14,
                    Padding = new Thickness(0, 10, 0, 0),
                    TextColor = (Color)FindResource("GreyTextColor")
                };
                Grid.SetRow(variantLabel, 2);
                Grid.SetRowSpan(variantLabel, 2);
                Grid.SetColumn(variantLabel, 1);
                variantLabel.SetBinding(Label.TextProperty, new Binding("VariantName"));
                itemGrid.Children.Add(variantLabel);

                // Row 3 shows the VAT rate in column 2 and, further down, the price with VAT in
                // column 3, both grey at size 14.
                var vatRateLabel = new Label
                {
                    MaxLines = 1,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    FontFamily = "RobotoRegular",
                    FontSize = 14,
                    TextColor = (Color)FindResource("GreyTextColor")
                };
                Grid.SetColumn(vatRateLabel, 2);
                Grid.SetRow(vatRateLabel, 3);
                vatRateLabel.SetBinding(Label.TextProperty, new Binding("Showable_VATRate"));
                itemGrid.Children.Add(vatRateLabel);

                var priceWithVatLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    FontFamily = "RobotoRegular",
                    MaxLines = 1,
                    FontSize = 14,
                    Padding = new Thickness(0, 0, 16, 0),
                    TextColor = (Color)FindResource("GreyTextColor")
                };
                Grid.SetRow(priceWithVatLabel, 3);
                Grid.SetColumn(priceWithVatLabel, 3);
                priceWithVatLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT"));
                itemGrid.Children.Add(priceWithVatLabel);

                var locationCaptionLabel = new Label
                {
                    MaxLines = 1,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    FontFamily = "RobotoRegular",
                    FontSize = 14,
                    Padding = new Thickness(0, 0, 16, 0),
                    TextColor = (Color)FindResource("GreyTextColor")
                };
                Grid.SetRow(locationCaptionLabel, 4);
                Grid.SetColumn(locationCaptionLabel, 1);
                // The extension is called directly with a null service provider. Its result, for
                // the key lbl_StockCardLocation_LowerCase, becomes the text binding, so the
                // caption comes from the translation source rather than the item.
                locationCaptionLabel.SetBinding(Label.TextProperty, new TranslateExtension { Text = "lbl_StockCardLocation_LowerCase" }.ProvideValue(null));
                itemGrid.Children.Add(locationCaptionLabel);

                // Location value in bold, right-aligned in column 3 on the same row as its
                // caption.
                var locationLabel = new Label
                {
                    MaxLines = 1,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    FontFamily = "RobotoRegular",
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    Padding = new Thickness(0, 0, 16, 0),
                    TextColor = (Color)FindResource("SecondaryTextColor")
                };
                Grid.SetRow(locationLabel, 4);
                Grid.SetColumn(locationLabel, 3);
                locationLabel.SetBinding(Label.TextProperty, new Binding("Location"));
                itemGrid.Children.Add(locationLabel);

                // The one-unit BoxView fills the last row across all four columns, separating this
                // row from the next.
                var divider = new BoxView
                {
                    HeightRequest = 1,
                    BackgroundColor = (Color)FindResource("DividerDarkColor")
                };
                Grid.SetRow(divider, 5);
                Grid.SetColumn(divider, 0);
                Grid.SetColumnSpan(divider, 4);
                itemGrid.Children.Add(divider);

                // The grid is returned as object; nothing here gives it a binding context, so all
                // item bindings resolve from the context set on it later.
                return itemGrid;
            }
        }
    }
}
