using System;
using Syncfusion.SfNumericUpDown.XForms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        private sealed partial class StockInPopupTemplate
        {
            // Prvky, v ktorých sa šablóna načítava (stránka a jej predkovia); prázdne: zdroje sa berú z aplikácie.
            private readonly object[] parentValues = new object[0];

            /// <summary>
            /// Creates the grid and all its children from scratch. The grid has no binding context
            /// of its own and takes one from its host.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                // The name scope attached to the root grid lets callers reach the amount input by
                // name, for example through FindByName on the returned grid.
                var nameScope = new Xamarin.Forms.Internals.NameScope();
                Xamarin.Forms.Internals.NameScope.SetNameScope(grid, nameScope);

                var physicalAmount = new SfNumericUpDown();
                ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("fro_NumericUpDown_PhysicalAmount", physicalAmount);
                // Only fills StyleId when none is set, so an identifier assigned earlier is kept.
                if (physicalAmount.StyleId == null)
                {
                    physicalAmount.StyleId = "fro_NumericUpDown_PhysicalAmount";
                }

                // Three auto-height rows hold the header, the input and the message. The fourth,
                // star-sized row takes the remaining height, and the button labels sit at its
                // bottom through VerticalOptions End.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                // The first column stretches. The second sizes to its content, so the amount
                // caption and the Stock in label stay narrow at the right edge.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                // Popup title
                var titleLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    MaxLines = 1,
                    FontSize = 20,
                    Padding = new Thickness(16, 16, 16, 0),
                    FontFamily = "RobotoRegular",
                    TextColor = (Color)FindResource("PrimaryTextColor")
                };
                // The title and the amount caption share row 0: the title fills the left column
                // and the caption sits in the auto column.
                Grid.SetRow(titleLabel, 0);
                Grid.SetColumn(titleLabel, 0);
                titleLabel.SetBinding(Label.TextProperty, new Binding("StockInPopupTitle"));
                grid.Children.Add(titleLabel);

                // Amount title
                var amountTitleLabel = new Label
                {
                    TextColor = (Color)FindResource("SecondaryTextColor"),
                    Padding = new Thickness(16, 16, 16, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                Grid.SetRow(amountTitleLabel, 0);
                Grid.SetColumn(amountTitleLabel, 1);
                amountTitleLabel.SetBinding(Label.TextProperty, new Binding("AmountTitle"));
                grid.Children.Add(amountTitleLabel);

                // Physical amount input
                var amountGrid = new Grid();
                // The input row spans both columns, so the numeric control can use the full popup
                // width.
                Grid.SetRow(amountGrid, 1);
                Grid.SetColumnSpan(amountGrid, 2);

                // OnKeyFocus updates the value on each key press rather than only when focus
                // leaves, so the bound property follows typing.
                physicalAmount.SetValue(SfNumericUpDown.ValueChangeModeProperty, ValueChangeMode.OnKeyFocus);
                physicalAmount.SetBinding(SfNumericUpDown.ValueProperty, new Binding("StockInPopupNumericUpDownValue"));
                physicalAmount.SetValue(SfNumericUpDown.StepValueProperty, 1d);
                // The value is limited to plus or minus 999999 with at most two decimal places. A
                // spin-button press moves it by 1, so 5 becomes 6 or 4.
                physicalAmount.SetValue(SfNumericUpDown.MinimumProperty, -999999d);
                physicalAmount.SetValue(SfNumericUpDown.MaximumProperty, 999999d);
                physicalAmount.SetValue(SfNumericUpDown.MaximumDecimalDigitsProperty, 2);
                physicalAmount.SetValue(SfNumericUpDown.SelectAllOnFocusProperty, true);
                physicalAmount.SetValue(SfNumericUpDown.FontFamilyProperty, "RobotoMedium");
                physicalAmount.MinimumWidthRequest = 90;
                // Builds the stock-in popup of the receive-note page in code: a two-column grid
                // with a title, an amount caption, a numeric amount input, a warning or amount
                // message, and two tappable labels that run commands. Texts, the input value,
                // message visibility and commands are all bound by property name. They resolve
                // against whatever binding context the returned grid inherits where the popup
                // shows it. Colors and the converter come from FindResource, which searches the
                // parent elements first and then the application resources. Each call to
                // LoadDataTemplate creates a new, independent tree, so one instance can serve
                // repeated popup openings.
                physicalAmount.SetValue(SfNumericUpDown.FontSizeProperty, 30d);
                physicalAmount.BorderColor = (Color)FindResource("BackgroundDarkColor");
                physicalAmount.SetValue(SfNumericUpDown.TextColorProperty, Color.White);
                physicalAmount.SetValue(SfNumericUpDown.TextAlignmentProperty, Xamarin.Forms.TextAlignment.Center);
                physicalAmount.HorizontalOptions = LayoutOptions.FillAndExpand;
                physicalAmount.VerticalOptions = LayoutOptions.Center;
                // With Both, the increment and decrement buttons are placed on opposite sides of
                // the entered number.
                physicalAmount.SetValue(SfNumericUpDown.SpinButtonAlignmentProperty, SpinButtonAlignment.Both);
                physicalAmount.SetValue(IconTintColorEffect.TintColorProperty, (Color)FindResource("BackgroundColor"));

                // Increment and decrement get separate settings objects, so each button keeps its
                // own font color (green to increase, red to decrease) while sharing the 50 by 50
                // size.
                var incrementSettings = new UpDownButtonSettings
                {
                    HighlightedBackgroundColor = (Color)FindResource("BackgroundColor"),
                    ButtonFontColor = (Color)FindResource("GreenTextColor")
                };
                incrementSettings.SetValue(UpDownButtonSettings.ButtonHeightProperty, 50d);
                incrementSettings.SetValue(UpDownButtonSettings.ButtonWidthProperty, 50d);
                physicalAmount.SetValue(SfNumericUpDown.IncrementButtonSettingsProperty, incrementSettings);

                var decrementSettings = new UpDownButtonSettings
                {
                    HighlightedBackgroundColor = (Color)FindResource("BackgroundColor"),
                    ButtonFontColor = (Color)FindResource("RedTextColor")
                };
                decrementSettings.SetValue(UpDownButtonSettings.ButtonHeightProperty, 50d);
                decrementSettings.SetValue(UpDownButtonSettings.ButtonWidthProperty, 50d);
                physicalAmount.SetValue(SfNumericUpDown.DecrementButtonSettingsProperty, decrementSettings);

                amountGrid.Children.Add(physicalAmount);
                grid.Children.Add(amountGrid);

                // Warning
                var warningLabel = new Label
                {
                    TextColor = (Color)FindResource("RedTextColor"),
                    BackgroundColor = (Color)FindResource("DividerDarkColor"),
                    Padding = new Thickness(16, 16, 16, 16),
                    Margin = new Thickness(16, 0, 16, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                // The warning and the amount message occupy the same cell in row 2. Their
                // visibility is bound to the same flag with opposite senses, so exactly one of
                // them shows.
                Grid.SetRow(warningLabel, 2);
                Grid.SetColumnSpan(warningLabel, 2);
                warningLabel.SetBinding(Label.TextProperty, new Binding("StockInPopupWarning"));
                // The effect rounds the label background, which is only visible on the warning
                // because it alone sets a background color.
                warningLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4));
                warningLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsWarningOnStockInVisible"));
                grid.Children.Add(warningLabel);

                // Amount information, shown when there is no warning
                var amountLabel = new Label
                {
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                    Padding = new Thickness(0, 32, 16, 32),
                    Margin = new Thickness(16, 0, 16, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                Grid.SetRow(amountLabel, 2);
                Grid.SetColumnSpan(amountLabel, 2);
                amountLabel.SetBinding(Label.TextProperty, new Binding("StockInPopupAmountLabel"));
                amountLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4));
                // InvertedBoolConverter flips IsWarningOnStockInVisible: when the flag is false
                // this label shows, and when it is true it hides.
                amountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsWarningOnStockInVisible", converter: (IValueConverter)FindResource("InvertedBoolConverter")));
                grid.Children.Add(amountLabel);

                // Set and stock in
                var setAndStockInLabel = new Label
                {
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                    Padding = new Thickness(16, 8, 16, 24),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.End,
                    VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                // Set and stock in sits bottom-left and is visible only while the warning is
                // shown, giving a second action alongside plain Stock in.
                Grid.SetRow(setAndStockInLabel, 3);
                Grid.SetColumn(setAndStockInLabel, 0);
                // The translated text is produced without a XAML service provider, and the
                // resulting value is applied as a binding to the label text.
                setAndStockInLabel.SetBinding(Label.TextProperty, new IXVOTRO.Helpers.Language.TranslateExtension { Text = "btn_SetAndStockIn" }.ProvideValue(null));
                setAndStockInLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsWarningOnStockInVisible"));
                setAndStockInLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(16));
                // TouchEffect makes the plain label act as a button: a tap runs the bound command,
                // with native touch feedback.
                setAndStockInLabel.SetValue(TouchEffect.NativeAnimationProperty, true);
                setAndStockInLabel.SetBinding(TouchEffect.CommandProperty, new Binding("StockInAndUpdateNoteButtonPressedPopupCommand"));
                grid.Children.Add(setAndStockInLabel);

                // Stock in
                var stockInLabel = new Label
                {
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                    Padding = new Thickness(16, 8, 16, 24),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                // Stock in has no visibility binding, so it stays available whether or not the
                // warning is shown.
                Grid.SetRow(stockInLabel, 3);
                Grid.SetColumn(stockInLabel, 1);
                stockInLabel.SetBinding(Label.TextProperty, new IXVOTRO.Helpers.Language.TranslateExtension { Text = "btn_StockIn" }.ProvideValue(null));
                stockInLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(16));
                stockInLabel.SetValue(TouchEffect.NativeAnimationProperty, true);
                stockInLabel.SetBinding(TouchEffect.CommandProperty, new Binding("StockInButtonPressedPopupCommand"));
                grid.Children.Add(stockInLabel);

                // The grid is returned as object, matching the value a data template loader hands
                // back.
                return grid;
            }

            /// <summary>
            /// Finds a resource by key: it checks each element in parentValues in array order and
            /// returns the first match. It then falls back to the application dictionary.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    // Non-visual entries and elements without a resource dictionary are skipped
                    // instead of failing the lookup.
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // The application check runs only when no parent held the key, so a parent's value
                // overrides an application value with the same key.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                {
                    return applicationValue;
                }

                // A missing key returns null. The callers above unbox the result to Color or cast
                // it to IValueConverter, so each key they use must exist in one of the searched
                // dictionaries, or building the template throws.
                return null;
            }
        }
    }
}
