/*
 * Builds, in code, the visual tree for one row of the release note list. Each row is a Grid of
 * four rows and four columns whose labels bind to the row's item: stock-out counts or an icon,
 * number, amount, unit price with a discount marker, name, variant, VAT rate and price, with a
 * thin divider at the bottom. Tapping the row runs a command taken from the element named
 * "ReleaseNote", not from the item. Colours and the converter come from FindResource and the
 * command source from FindByName, and both search parentValues. That array must be filled before
 * LoadDataTemplate runs: if it is empty, FindByName throws and FindResource can only use
 * application resources.
 */
namespace IXVOTRO.UI.ReleaseNotePages {
    using System.Collections.Generic;
    using Xamarin.Forms;
    
    
    /// <summary>
    /// ReleaseNotePage
    /// </summary>
    public partial class ReleaseNotePage : ContentPage, System.IDisposable {
        
        private sealed partial class DefaultItemTemplate {

            /// <summary>
            /// The row's parents, nearest first (the list, then the page), searched by FindByName and FindResource.
            /// </summary>
            internal object[] parentValues = new object[0];
            
            /// <summary>
            /// Returns a new root Grid on every call, so each row gets its own controls and nothing
            /// is shared or cached between rows. Every binding except the command has no explicit
            /// source, so it resolves against the BindingContext the list gives the row.
            /// </summary>
            internal object LoadDataTemplate() {
                TapGestureRecognizer itemClickedRecognizer = new TapGestureRecognizer();
                // The 120 height goes first to the 1-unit divider row, and the three star rows
                // split the rest equally (about 39.7 each before row spacing). The 50, 60 and 90
                // columns are fixed. On a 400-wide row, the star column gets 400 - 200 = 200
                // before column spacing.
                Grid root = new Grid {
                    HeightRequest = 120D,
                    RowDefinitions = {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = new GridLength(1D) },
                    },
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = new GridLength(50D) },
                        new ColumnDefinition { Width = new GridLength(3D, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(60D) },
                        new ColumnDefinition { Width = new GridLength(90D) },
                    },
                };
                // The source is looked up now, while the row is built. If no parent's name scope
                // holds "ReleaseNote", FindByName throws KeyNotFoundException and the row is never
                // created. The command path goes through that element's BindingContext, so it
                // follows any later change of that context.
                itemClickedRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ReleaseNoteItemClickedCommand", source: FindByName("ReleaseNote")));
                // The "." path passes the row's whole item as the command parameter, so the
                // command knows which release note line was tapped.
                itemClickedRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                root.GestureRecognizers.Add(itemClickedRecognizer);

                // Spans rows 0 to 2 of the first column. It stacks two alternatives in the same
                // place: the counts grid and the icon label.
                Grid stockOutCell = new Grid();
                Grid.SetColumn(stockOutCell, 0);
                Grid.SetRow(stockOutCell, 0);
                Grid.SetRowSpan(stockOutCell, 3);

                Grid stockOutCountsGrid = new Grid {
                    HorizontalOptions = LayoutOptions.End,
                    RowSpacing = 0D,
                };
                // Through the inverted converter, the counts show only when
                // IsStockOutCountsNotVisible is false. The icon label binds the same flag without
                // a converter, so exactly one of the two is visible. The cast throws
                // InvalidCastException if the resource under that key is not an IValueConverter.
                stockOutCountsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStockOutCountsNotVisible", converter: (IValueConverter)FindResource("InvertedBoolConverter")));
                stockOutCountsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                stockOutCountsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                // Two 46 by 46 squares stack in the counts grid: the required amount sits in row 0
                // on the red square, and the user-entered amount sits in row 1 on the green
                // square.
                Grid requiredAmountCell = new Grid {
                    HeightRequest = 46D,
                    WidthRequest = 46D,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    BackgroundColor = (Color)FindResource("RedTextColor"),
                };
                Grid.SetRow(requiredAmountCell, 0);
                Label requiredAmountLabel = new Label {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = (Color)FindResource("SecondaryColor"),
                    FontFamily = "RobotoMedium",
                    FontSize = 16D,
                };
                // The "{0:0}" format drops decimals by rounding to a whole number. For example,
                // 2.6 shows as "3" and 2.4 shows as "2".
                requiredAmountLabel.SetBinding(Label.TextProperty, new Binding("AmountStockOut_Required", stringFormat: "{0:0}"));
                requiredAmountCell.Children.Add(requiredAmountLabel);
                stockOutCountsGrid.Children.Add(requiredAmountCell);

                Grid enteredAmountCell = new Grid {
                    HeightRequest = 46D,
                    WidthRequest = 46D,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    BackgroundColor = (Color)FindResource("GreenTextColor"),
                };
                Grid.SetRow(enteredAmountCell, 1);
                Label enteredAmountLabel = new Label {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = (Color)FindResource("SecondaryColor"),
                    FontFamily = "RobotoMedium",
                    FontSize = 16D,
                };
                // Uses the same whole-number format as the required amount, so the two counts can
                // be compared at a glance.
                enteredAmountLabel.SetBinding(Label.TextProperty, new Binding("AmountStockOut_UserEntered", stringFormat: "{0:0}"));
                enteredAmountCell.Children.Add(enteredAmountLabel);
                stockOutCountsGrid.Children.Add(enteredAmountCell);
                stockOutCell.Children.Add(stockOutCountsGrid);

                Label stockOutIconLabel = new Label {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 20D,
                    FontFamily = "IxvotroFont",
                };
                // Text and colour both come from the item, so the icon glyph depends on the
                // IxvotroFont family being available.
                stockOutIconLabel.SetBinding(Label.TextProperty, new Binding("StockOutIcon"));
                stockOutIconLabel.SetBinding(Label.TextColorProperty, new Binding("StockOutIconColor"));
                stockOutIconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStockOutCountsNotVisible"));
                stockOutCell.Children.Add(stockOutIconLabel);
                root.Children.Add(stockOutCell);

                // Sits in the top row of the star column. Its colour comes from the item's
                // StockCardColor, so each item can colour its number on its own.
                Label numberLabel = new Label {
                    MaxLines = 1,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.End,
                    FontFamily = "RobotoRegular",
                    FontSize = 14D,
                };
                Grid.SetRow(numberLabel, 0);
                Grid.SetColumn(numberLabel, 1);
                numberLabel.SetBinding(Label.TextProperty, new Binding("Number"));
                numberLabel.SetBinding(Label.TextColorProperty, new Binding("StockCardColor"));
                root.Children.Add(numberLabel);

                // Has only the fixed 60 units of column 2, so a long amount with its unit is cut
                // at the end to stay on one line.
                Label amountLabel = new Label {
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    FontFamily = "RobotoMedium",
                    FontSize = 16D,
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                };
                Grid.SetRow(amountLabel, 0);
                Grid.SetColumn(amountLabel, 2);
                amountLabel.SetBinding(Label.TextProperty, new Binding("Showable_Amount_WithUnit"));
                root.Children.Add(amountLabel);

                // Sits in column 3, the 90-unit column. Its two Auto columns place the discount
                // marker just left of the unit price.
                Grid unitPriceGrid = new Grid {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                    },
                };
                Grid.SetColumn(unitPriceGrid, 3);
                Grid.SetRow(unitPriceGrid, 0);

                // The discount marker is a fixed glyph in ZalvonoCommonFont, shown only when
                // HasDiscount is true; it shares PriceColor with the unit price so both change
                // colour together.
                Label discountLabel = new Label {
                    Text = "m",
                    Padding = new Thickness(0D, 4D, 0D, 0D),
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 12D,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                };
                Grid.SetColumn(discountLabel, 0);
                Grid.SetRow(discountLabel, 0);
                discountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDiscount"));
                discountLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
                unitPriceGrid.Children.Add(discountLabel);

                // The 16-unit right padding keeps the price off the row edge. The price label in
                // row 2 uses the same padding, so the two column-3 values line up on the right.
                Label unitPriceLabel = new Label {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    FontFamily = "RobotoMedium",
                    FontSize = 16D,
                    MaxLines = 1,
                    Padding = new Thickness(0D, 0D, 16D, 0D),
                };
                Grid.SetRow(unitPriceLabel, 0);
                Grid.SetColumn(unitPriceLabel, 1);
                unitPriceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT_Unit"));
                unitPriceLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
                unitPriceGrid.Children.Add(unitPriceLabel);
                root.Children.Add(unitPriceGrid);

                // Spans columns 1 to 3, so the name can use the width of the amount and price
                // columns. Middle truncation keeps both the start and the end of a long name
                // visible.
                Label nameLabel = new Label {
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.MiddleTruncation,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16D,
                    Padding = new Thickness(0D, 0D, 16D, 0D),
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                };
                Grid.SetRow(nameLabel, 1);
                Grid.SetColumn(nameLabel, 1);
                Grid.SetColumnSpan(nameLabel, 3);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                root.Children.Add(nameLabel);

                // Allowed up to two lines in the star column of the bottom text row; longer text
                // is cut at the end.
                Label variantLabel = new Label {
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    FontFamily = "RobotoRegular",
                    FontSize = 14D,
                    TextColor = (Color)FindResource("GreyTextColor"),
                };
                Grid.SetRow(variantLabel, 2);
                Grid.SetColumn(variantLabel, 1);
                variantLabel.SetBinding(Label.TextProperty, new Binding("VariantName"));
                root.Children.Add(variantLabel);

                // Column 2 of the bottom text row, under the amount. Its grey colour marks it as
                // secondary to the top-row values.
                Label vatRateLabel = new Label {
                    MaxLines = 1,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    FontFamily = "RobotoRegular",
                    FontSize = 14D,
                    TextColor = (Color)FindResource("GreyTextColor"),
                };
                Grid.SetRow(vatRateLabel, 2);
                Grid.SetColumn(vatRateLabel, 2);
                vatRateLabel.SetBinding(Label.TextProperty, new Binding("Showable_VATRate"));
                root.Children.Add(vatRateLabel);

                // Column 3 of the bottom text row, under the unit price, in the same grey as the
                // VAT rate.
                Label priceLabel = new Label {
                    MaxLines = 1,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    FontFamily = "RobotoRegular",
                    FontSize = 14D,
                    Padding = new Thickness(0D, 0D, 16D, 0D),
                    TextColor = (Color)FindResource("GreyTextColor"),
                };
                Grid.SetRow(priceLabel, 2);
                Grid.SetColumn(priceLabel, 3);
                priceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT"));
                root.Children.Add(priceLabel);

                // Fills the 1-unit fourth row across all four columns, so each row ends in a
                // full-width line.
                BoxView divider = new BoxView {
                    HeightRequest = 1D,
                    BackgroundColor = (Color)FindResource("DividerDarkColor"),
                };
                Grid.SetRow(divider, 3);
                Grid.SetColumn(divider, 0);
                Grid.SetColumnSpan(divider, 4);
                root.Children.Add(divider);
                return root;
            }

            /// <summary>
            /// Walks parentValues in order and returns the first non-null match. Entries that are
            /// not BindableObject, or that have no name scope, are skipped. A scope that finds
            /// nothing falls through to the next parent.
            /// </summary>
            private object FindByName(string name) {
                foreach (object parent in parentValues) {
                    if (parent is BindableObject bindable) {
                        object found = global::Xamarin.Forms.Internals.NameScope.GetNameScope(bindable)?.FindByName(name);
                        if (found != null) {
                            return found;
                        }
                    }
                }
                // Reached when no parent resolves the name, including when parentValues is empty.
                throw new KeyNotFoundException($"Can not find the object referenced by `{name}`");
            }

            /// <summary>
            /// For each parent, it checks the VisualElement's own Resources first, then the entry
            /// itself if it is a ResourceDictionary. The first match wins, so a key on a nearer
            /// parent hides the same key further out.
            /// </summary>
            private object FindResource(string key) {
                foreach (object parent in parentValues) {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out object elementResource)) {
                        return elementResource;
                    }
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out object dictionaryResource)) {
                        return dictionaryResource;
                    }
                }
                // Application resources are the last fallback. When Application.Current is null,
                // for example outside a running app, a key missing from every parent goes straight
                // to the exception.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object applicationResource)) {
                    return applicationResource;
                }
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
