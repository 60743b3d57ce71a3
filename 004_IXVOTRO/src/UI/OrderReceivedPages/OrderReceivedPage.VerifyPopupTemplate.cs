/*
 * Builds, in code, the view tree for a popup where the user checks a received amount and may
 * change it. The view tree has a title, an amount header, a numeric up/down field, a warning or
 * amount text, and two label "buttons" that fire commands. Every binding is given only as a
 * property path, so it resolves against whatever binding context the returned grid gets, with no
 * source set here. Colours and the converter come from the owner element's resources first and
 * then from the application's. Only the numeric field is registered by name.
 */
using Solletia.CrashAnalytics;
using Solletia.OBERON.Stock.OrderReceived;
using IXVOTRO.Helpers.Language;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;
using IXVOTRO.UI.OrderReceivedViewModels;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNumericUpDown.XForms;
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Holds only the element whose resources are searched first. Each LoadDataTemplate call
        /// builds a new, unshared tree from that element.
        /// </summary>
        private sealed class VerifyPopupTemplate
        {
            /// <summary>
            /// May be null; FindResource then reads the application resources directly.
            /// </summary>
            private readonly VisualElement resourceOwner;

            public VerifyPopupTemplate(VisualElement resourceOwner)
            {
                this.resourceOwner = resourceOwner;
            }

            /// <summary>
            /// Builds and returns a new Grid on each call, so two popups never share controls or
            /// effect instances. The return type is object, and callers get the grid itself.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                // The name scope is attached to the root grid so that the RegisterName call below
                // makes the numeric field findable by its name within this tree.
                Xamarin.Forms.Internals.INameScope nameScope = new Xamarin.Forms.Internals.NameScope();
                Xamarin.Forms.Internals.NameScope.SetNameScope(grid, nameScope);

                // Row 0 holds the title and amount header, row 1 the numeric field, and row 2 the
                // warning or amount text. Row 3 is star-sized and takes the leftover height, so
                // the buttons sit at its bottom with VerticalOptions End.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // Column 0 takes the remaining width; column 1 is only as wide as its content
                // (amount header, verify button).
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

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
                titleLabel.SetBinding(Label.TextProperty, "VerifyPopupTitle");
                Grid.SetRow(titleLabel, 0);
                Grid.SetColumn(titleLabel, 0);
                grid.Children.Add(titleLabel);

                var amountTitleLabel = new Label
                {
                    TextColor = (Color)FindResource("SecondaryTextColor"),
                    Padding = new Thickness(16, 16, 16, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                amountTitleLabel.SetBinding(Label.TextProperty, "AmountTitle");
                Grid.SetRow(amountTitleLabel, 0);
                Grid.SetColumn(amountTitleLabel, 1);
                grid.Children.Add(amountTitleLabel);

                // The inner grid spans both columns, so the field can sit at the right edge (End)
                // across the full width instead of inside column 0.
                var amountGrid = new Grid();
                Grid.SetRow(amountGrid, 1);
                Grid.SetColumnSpan(amountGrid, 2);

                var physicalAmountUpDown = new SfNumericUpDown
                {
                    StyleId = "fro_NumericUpDown_PhysicalAmount",
                    BorderColor = (Color)FindResource("BackgroundDarkColor"),
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center
                };
                nameScope.RegisterName("fro_NumericUpDown_PhysicalAmount", physicalAmountUpDown);
                // The bound value is pushed on each keystroke, so a command fired while the
                // field still has focus reads the typed value.
                physicalAmountUpDown.SetValue(SfNumericUpDown.ValueChangeModeProperty, ValueChangeMode.OnKeyFocus);
                // Two-way behaviour depends on the SfNumericUpDown default binding mode; the path
                // is resolved on the popup's binding context.
                physicalAmountUpDown.SetBinding(SfNumericUpDown.ValueProperty, "VerifyPopupNumericUpDownValue");
                physicalAmountUpDown.SetValue(SfNumericUpDown.StepValueProperty, 1d);
                // Accepted range is -999999 to 999999 with at most 2 decimals; a spin button press
                // moves by 1, e.g. 12.5 becomes 13.5 or 11.5.
                physicalAmountUpDown.SetValue(SfNumericUpDown.MinimumProperty, -999999d);
                physicalAmountUpDown.SetValue(SfNumericUpDown.MaximumProperty, 999999d);
                physicalAmountUpDown.SetValue(SfNumericUpDown.MaximumDecimalDigitsProperty, 2);
                // Selecting all text on focus lets a typed number replace the old value instead of
                // being appended to it.
                physicalAmountUpDown.SetValue(SfNumericUpDown.SelectAllOnFocusProperty, true);
                physicalAmountUpDown.SetValue(SfNumericUpDown.FontFamilyProperty, "RobotoMedium");
                physicalAmountUpDown.SetValue(SfNumericUpDown.FontSizeProperty, 20d);
                physicalAmountUpDown.SetValue(SfNumericUpDown.TextAlignmentProperty, TextAlignment.Center);
                // Both places the decrement and increment buttons on either side of the centred
                // value.
                physicalAmountUpDown.SetValue(SfNumericUpDown.SpinButtonAlignmentProperty, SpinButtonAlignment.Both);
                physicalAmountUpDown.SetValue(IconTintColorEffect.TintColorProperty, (Color)FindResource("BackgroundColor"));

                // Increment is drawn green and decrement red; both are 50 by 50 device units.
                var incrementButtonSettings = new UpDownButtonSettings
                {
                    HighlightedBackgroundColor = (Color)FindResource("BackgroundColor"),
                    ButtonFontColor = (Color)FindResource("GreenTextColor")
                };
                incrementButtonSettings.SetValue(UpDownButtonSettings.ButtonHeightProperty, 50d);
                incrementButtonSettings.SetValue(UpDownButtonSettings.ButtonWidthProperty, 50d);
                physicalAmountUpDown.SetValue(SfNumericUpDown.IncrementButtonSettingsProperty, incrementButtonSettings);

                var decrementButtonSettings = new UpDownButtonSettings
                {
                    HighlightedBackgroundColor = (Color)FindResource("BackgroundColor"),
                    ButtonFontColor = (Color)FindResource("RedTextColor")
                };
                decrementButtonSettings.SetValue(UpDownButtonSettings.ButtonHeightProperty, 50d);
                decrementButtonSettings.SetValue(UpDownButtonSettings.ButtonWidthProperty, 50d);
                physicalAmountUpDown.SetValue(SfNumericUpDown.DecrementButtonSettingsProperty, decrementButtonSettings);

                amountGrid.Children.Add(physicalAmountUpDown);
                grid.Children.Add(amountGrid);

                // Shares row 2 with amountLabel; the two take turns through the visibility
                // bindings below.
                var warningLabel = new Label
                {
                    TextColor = (Color)FindResource("RedTextColor"),
                    BackgroundColor = (Color)FindResource("DividerDarkColor"),
                    Padding = new Thickness(16, 16, 16, 16),
                    Margin = new Thickness(16, 0, 16, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                Grid.SetRow(warningLabel, 2);
                Grid.SetColumnSpan(warningLabel, 2);
                warningLabel.SetBinding(Label.TextProperty, "VerifyPopupWarning");
                warningLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4));
                // Shown when IsWarningOnVerifyVisible is true.
                warningLabel.SetBinding(VisualElement.IsVisibleProperty, "IsWarningOnVerifyVisible");
                grid.Children.Add(warningLabel);

                var amountLabel = new Label
                {
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                    Padding = new Thickness(0, 32, 16, 32),
                    Margin = new Thickness(16, 0, 16, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                // Same cell as warningLabel. The larger vertical padding (32) fills the space the
                // warning box would use.
                Grid.SetRow(amountLabel, 2);
                Grid.SetColumnSpan(amountLabel, 2);
                amountLabel.SetBinding(Label.TextProperty, "VerifyPopupAmountLabel");
                amountLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4));
                // The same flag passes through the InvertedBoolConverter resource, so this label
                // shows in the opposite case to the warning.
                amountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsWarningOnVerifyVisible", converter: (IValueConverter)FindResource("InvertedBoolConverter")));
                grid.Children.Add(amountLabel);

                // A Label used as a button: the TouchEffect supplies the tap animation and command
                // below, so no Button control is involved.
                var setAndVerifyButton = new Label
                {
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                    Padding = new Thickness(16, 8, 16, 24),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                Grid.SetRow(setAndVerifyButton, 3);
                Grid.SetColumn(setAndVerifyButton, 0);
                // Translate returns a binding, not a fixed string, so the text follows whatever
                // the translate extension's binding produces.
                setAndVerifyButton.SetBinding(Label.TextProperty, Translate("btn_SetAndVerify"));
                // Offered only while the warning is visible, next to the verify button.
                setAndVerifyButton.SetBinding(VisualElement.IsVisibleProperty, "IsWarningOnVerifyVisible");
                setAndVerifyButton.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(16));
                setAndVerifyButton.SetValue(TouchEffect.NativeAnimationProperty, true);
                // Because ValueChangeMode is OnKeyFocus, the command sees a value typed but not
                // yet committed by leaving the field.
                setAndVerifyButton.SetBinding(TouchEffect.CommandProperty, "VerifyAndUpdateOrderReceivedButtonPressedPopupCommand");
                grid.Children.Add(setAndVerifyButton);

                // Has no visibility binding, so it is shown in both the warning and the
                // non-warning layout.
                var verifyButton = new Label
                {
                    TextColor = (Color)FindResource("PrimaryTextColor"),
                    Padding = new Thickness(16, 8, 16, 24),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16
                };
                Grid.SetRow(verifyButton, 3);
                Grid.SetColumn(verifyButton, 1);
                verifyButton.SetBinding(Label.TextProperty, Translate("btn_VerifyAmount"));
                verifyButton.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(16));
                verifyButton.SetValue(TouchEffect.NativeAnimationProperty, true);
                // Bound by path like the other command; if the context lacks the property, the tap
                // does nothing.
                verifyButton.SetBinding(TouchEffect.CommandProperty, "VerifyButtonPressedPopupCommand");
                grid.Children.Add(verifyButton);

                return grid;
            }

            /// <summary>
            /// Looks in the owner's own Resources dictionary first, then falls back to the
            /// application dictionary, whose indexer throws for an unknown key.
            /// </summary>
            private object FindResource(string key)
            {
                if (resourceOwner != null && resourceOwner.Resources.TryGetValue(key, out object value))
                    return value;

                return Application.Current.Resources[key];
            }

            /// <summary>
            /// Wraps a translation key in the translate markup extension and returns the binding it
            /// provides, passing no service provider.
            /// </summary>
            private static BindingBase Translate(string key)
            {
                return new TranslateExtension { Text = key }.ProvideValue(null);
            }
        }
    }
}
