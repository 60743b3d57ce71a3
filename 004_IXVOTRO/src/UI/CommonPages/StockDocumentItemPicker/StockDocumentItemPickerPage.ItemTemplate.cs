/*
 * Builds the controls for one row of the stock document item picker list, as a three-by-three grid
 * whose labels and image are bound by property name to StockDocumentItemPickerModel. Column 0
 * holds either the item image or a placeholder glyph across all three rows. The right two columns
 * hold the name and variant on top, the number and amount in the middle, and the action price and
 * price at the bottom, with a divider under everything. Every color goes through FindColor, so
 * parentValues must be set before LoadDataTemplate is called, or enumerating it throws.
 */
using IXVOTRO.Models.Common.StockDocumentItemPicker;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonPages.StockDocumentItemPicker
{
    public partial class StockDocumentItemPickerPage : ContentPage
    {
        private sealed partial class ItemTemplateLoader
        {
            // Prvky, v ktorých zdrojoch sa hľadajú farby riadku (stránka).
            internal object[] parentValues;

            /// <summary>
            /// Creates a new grid on each call, so no control is shared between rows, and returns
            /// it typed as object.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var itemGrid = new Grid();
                // Row 0 sizes to the title block, and rows 1 and 2 split the leftover height
                // equally. The three star columns split the width into thirds, e.g. 360 wide gives
                // 120 per column, whatever the image requests.
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                // A fixed 96 by 45 box with a 4 margin; AspectFill scales the picture to cover the
                // box and crops what overflows.
                var itemImage = new Image
                {
                    HeightRequest = 45d,
                    WidthRequest = 96d,
                    Margin = new Thickness(4d),
                    Aspect = Aspect.AspectFill
                };
                Grid.SetColumn(itemImage, 0);
                Grid.SetRow(itemImage, 0);
                // Spanning all three rows keeps the thumbnail beside the whole text block instead
                // of only the title row.
                Grid.SetRowSpan(itemImage, 3);
                itemImage.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(2d));
                // The image and the placeholder share the same cell, so the model's HasImage and
                // HasNotImage flags decide which one shows; if both were true, the placeholder,
                // added later, would draw on top.
                itemImage.SetBinding(VisualElement.IsVisibleProperty, nameof(StockDocumentItemPickerModel.HasImage));
                itemImage.SetBinding(Image.SourceProperty, nameof(StockDocumentItemPickerModel.Image));
                itemGrid.Children.Add(itemImage);

                // Shows one glyph from the icon font at size 36, centered in the cell.
                var placeholderLabel = new Label
                {
                    Margin = new Thickness(4d),
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 36d,
                    Text = "f"
                };
                Grid.SetColumn(placeholderLabel, 0);
                Grid.SetRow(placeholderLabel, 0);
                Grid.SetRowSpan(placeholderLabel, 3);
                placeholderLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(StockDocumentItemPickerModel.HasNotImage));
                placeholderLabel.VerticalOptions = LayoutOptions.Fill;
                placeholderLabel.HorizontalOptions = LayoutOptions.Fill;
                placeholderLabel.HorizontalTextAlignment = TextAlignment.Center;
                placeholderLabel.VerticalTextAlignment = TextAlignment.Center;
                placeholderLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(2d));
                // Colors are read once, when the row is built, and assigned as plain values, so
                // later changes to the resource dictionaries do not recolor rows that already
                // exist.
                placeholderLabel.BackgroundColor = FindColor("BackgroundColor");
                placeholderLabel.TextColor = FindColor("BackgroundDarkColor");
                itemGrid.Children.Add(placeholderLabel);

                // A nested grid stacks name and variant in row 0 across columns 1 and 2, so long
                // titles can use two thirds of the width.
                var titleGrid = new Grid();
                Grid.SetRow(titleGrid, 0);
                Grid.SetColumn(titleGrid, 1);
                Grid.SetColumnSpan(titleGrid, 2);
                titleGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                titleGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var nameLabel = new Label();
                Grid.SetRow(nameLabel, 0);
                nameLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.Name));
                nameLabel.FontSize = 16d;
                nameLabel.Padding = new Thickness(16d, 0d, 16d, 0d);
                nameLabel.FontFamily = "RobotoRegular";
                nameLabel.TextColor = FindColor("PrimaryTextColor");
                // One line with middle truncation keeps both ends of a long name visible and stops
                // it from pushing the other rows down.
                nameLabel.MaxLines = 1;
                nameLabel.HorizontalOptions = LayoutOptions.Start;
                nameLabel.VerticalOptions = LayoutOptions.End;
                nameLabel.LineBreakMode = LineBreakMode.MiddleTruncation;
                titleGrid.Children.Add(nameLabel);

                // Goes in the star row of the title grid, directly under the name.
                var variantLabel = new Label();
                Grid.SetRow(variantLabel, 1);
                variantLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.VariantName));
                variantLabel.FontSize = 16d;
                variantLabel.Padding = new Thickness(16d, 0d, 16d, 0d);
                variantLabel.FontFamily = "RobotoRegular";
                variantLabel.TextColor = FindColor("PrimaryTextColor");
                variantLabel.MaxLines = 1;
                variantLabel.HorizontalOptions = LayoutOptions.Start;
                variantLabel.VerticalOptions = LayoutOptions.End;
                variantLabel.LineBreakMode = LineBreakMode.MiddleTruncation;
                titleGrid.Children.Add(variantLabel);
                itemGrid.Children.Add(titleGrid);

                // Smaller grey text in the middle column of row 1, left aligned, opposite the
                // amount.
                var numberLabel = new Label();
                Grid.SetRow(numberLabel, 1);
                Grid.SetColumn(numberLabel, 1);
                numberLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.NumberWithCashRegisterCode));
                numberLabel.FontSize = 12d;
                numberLabel.Padding = new Thickness(16d, 0d, 16d, 0d);
                numberLabel.FontFamily = "RobotoRegular";
                numberLabel.TextColor = FindColor("GreyTextColor");
                numberLabel.VerticalOptions = LayoutOptions.Center;
                numberLabel.HorizontalOptions = LayoutOptions.Start;
                numberLabel.MaxLines = 1;
                itemGrid.Children.Add(numberLabel);

                // End alignment pins the amount to the right edge of column 2, in line with the
                // price below it.
                var amountLabel = new Label();
                Grid.SetColumn(amountLabel, 2);
                Grid.SetRow(amountLabel, 1);
                amountLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.AmountEvidenceWithUnit));
                amountLabel.FontSize = 16d;
                amountLabel.Padding = new Thickness(16d, 0d, 16d, 0d);
                amountLabel.FontFamily = "RobotoRegular";
                amountLabel.TextColor = FindColor("PrimaryTextColor");
                amountLabel.MaxLines = 1;
                amountLabel.VerticalOptions = LayoutOptions.Center;
                amountLabel.HorizontalOptions = LayoutOptions.End;
                itemGrid.Children.Add(amountLabel);

                // Hidden unless the model sets Show_PriceInActionWithVATWithDiscount, so column 1
                // of row 2 stays empty for items without an action price.
                var actionPriceLabel = new Label();
                actionPriceLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(StockDocumentItemPickerModel.Show_PriceInActionWithVATWithDiscount));
                Grid.SetColumn(actionPriceLabel, 1);
                Grid.SetRow(actionPriceLabel, 2);
                actionPriceLabel.TextColor = FindColor("SecondaryTextColor");
                actionPriceLabel.MaxLines = 1;
                actionPriceLabel.Padding = new Thickness(16d, 0d, 16d, 0d);
                actionPriceLabel.VerticalOptions = LayoutOptions.Start;
                actionPriceLabel.HorizontalOptions = LayoutOptions.Start;

                // A fixed icon span followed by a bound price span. Because the label uses
                // FormattedText, the price must be bound on the span, not on the label's Text.
                var actionPriceText = new FormattedString();
                var actionIconSpan = new Span
                {
                    Text = "m",
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 12d
                };
                actionPriceText.Spans.Add(actionIconSpan);
                var actionPriceSpan = new Span();
                actionPriceSpan.SetBinding(Span.TextProperty, nameof(StockDocumentItemPickerModel.PriceInActionWithVATWithDiscount));
                actionPriceSpan.FontSize = 16d;
                actionPriceSpan.FontFamily = "RobotoRegular";
                actionPriceText.Spans.Add(actionPriceSpan);
                actionPriceLabel.FormattedText = actionPriceText;
                itemGrid.Children.Add(actionPriceLabel);

                var priceLabel = new Label();
                Grid.SetRow(priceLabel, 2);
                Grid.SetColumn(priceLabel, 2);
                priceLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.PriceWithCurrency));
                priceLabel.FontSize = 16d;
                priceLabel.FontFamily = "RobotoMedium";
                priceLabel.TextColor = FindColor("PrimaryTextColor");
                priceLabel.VerticalOptions = LayoutOptions.Start;
                priceLabel.HorizontalOptions = LayoutOptions.End;
                priceLabel.MaxLines = 1;
                // The extra bottom padding of 8 keeps the price clear of the divider that sits at
                // the bottom of the same row.
                priceLabel.Padding = new Thickness(16d, 0d, 16d, 8d);
                itemGrid.Children.Add(priceLabel);

                // No column is set, so it starts in column 0 and spans all three. With End
                // alignment and height 1, it draws a line along the bottom edge of the whole row.
                var divider = new BoxView();
                Grid.SetRow(divider, 2);
                Grid.SetColumnSpan(divider, 3);
                divider.VerticalOptions = LayoutOptions.End;
                divider.HeightRequest = 1d;
                divider.BackgroundColor = FindColor("DividerDarkColor");
                divider.HorizontalOptions = LayoutOptions.Fill;
                itemGrid.Children.Add(divider);

                return itemGrid;
            }

            /// <summary>
            /// Scans parentValues in order, and the first element whose own Resources holds the key
            /// wins; entries that are not VisualElements are skipped. Only each listed element's
            /// own dictionary is checked, not its ancestors in the visual tree.
            /// </summary>
            private Color FindColor(string key)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                    {
                        // The cast throws if the resource under this key is not a Color.
                        return (Color)value;
                    }
                }
                // The fallback needs Application.Current to be set, and the indexer throws if the
                // application resources also lack the key, so a missing color fails the whole row
                // template.
                return (Color)Application.Current.Resources[key];
            }
        }
    }
}
