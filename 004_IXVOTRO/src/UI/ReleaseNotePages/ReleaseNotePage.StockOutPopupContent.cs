/*
 * Builds the stock-out popup content for the release note page in code. The layout is a grid
 * holding a title and an amount caption, a numeric up-down for the physical amount, a warning or
 * amount label sharing one row, and two touchable labels that act as buttons. Text, the amount
 * value, visibility and commands are bound by ReleaseNoteViewModel property names, so they resolve
 * only once the grid gets a binding context exposing those properties. Colors and the converter
 * come from LookupResource, and button texts come from Translate.
 */
using System;
using IXVOTRO.Helpers.Language;
using IXVOTRO.UI.ReleaseNoteViewModels;
using Syncfusion.SfNumericUpDown.XForms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
        /// <summary>
        /// Each call builds a fresh grid with its own controls and name scope, and nothing is
        /// stored on the page, so two calls give two independent popups.
        /// </summary>
        private Grid CreateStockOutPopupContent()
        {
            var popupGrid = new Grid();
            // A separate name scope on the grid lets the up-down be registered and looked up by
            // name within this content alone; because the scope is new on every call, registering
            // the same name again cannot clash with an earlier popup.
            var nameScope = new NameScope();
            NameScope.SetNameScope(popupGrid, nameScope);

            // Rows 0 to 2 size to their content, and row 3 takes the remaining height, so the
            // buttons placed there with VerticalOptions End sit at the bottom of the popup.
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            // The star column holds the title and the left button, and the auto column is only as
            // wide as the amount caption or the right button.
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var titleLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MaxLines = 1,
                FontSize = 20d,
                Padding = new Thickness(16d, 16d, 16d, 0d),
                FontFamily = "RobotoRegular",
                TextColor = (Color)LookupResource("PrimaryTextColor")
            };
            // The title and the amount caption share row 0; MaxLines 1 keeps a long title to a
            // single line beside the caption.
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 0);
            titleLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteViewModel.StockOutPopupTitle));
            popupGrid.Children.Add(titleLabel);

            var amountTitleLabel = new Label
            {
                TextColor = (Color)LookupResource("SecondaryTextColor"),
                Padding = new Thickness(16d, 16d, 16d, 0d),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontFamily = "RobotoRegular",
                FontSize = 16d
            };
            Grid.SetRow(amountTitleLabel, 0);
            Grid.SetColumn(amountTitleLabel, 1);
            amountTitleLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteViewModel.AmountTitle));
            popupGrid.Children.Add(amountTitleLabel);

            // The inner grid spans both columns, so the up-down's End alignment places it against
            // the right edge of the whole popup width.
            var amountGrid = new Grid();
            Grid.SetRow(amountGrid, 1);
            Grid.SetColumnSpan(amountGrid, 2);

            var physicalAmount = new SfNumericUpDown();
            ((INameScope)nameScope).RegisterName("fro_NumericUpDown_PhysicalAmount", physicalAmount);
            // An existing StyleId is kept; otherwise the registered name is reused as the StyleId.
            if (physicalAmount.StyleId == null)
            {
                physicalAmount.StyleId = "fro_NumericUpDown_PhysicalAmount";
            }
            // The bound value is pushed on each keystroke, so an action pressed while the field
            // still has focus reads the typed amount.
            physicalAmount.SetValue(SfNumericUpDown.ValueChangeModeProperty, ValueChangeMode.OnKeyFocus);
            // The value is bound by name to StockOutPopupNumericUpDownValue, so typed or stepped
            // amounts reach the view model through this binding.
            physicalAmount.SetBinding(SfNumericUpDown.ValueProperty, nameof(ReleaseNoteViewModel.StockOutPopupNumericUpDownValue));
            physicalAmount.SetValue(SfNumericUpDown.StepValueProperty, 1d);
            // The range is -999999 to 999999 with up to two decimals and a step of 1, so negative
            // amounts can be entered, and a value such as 12.345 exceeds the two allowed digits.
            physicalAmount.SetValue(SfNumericUpDown.MinimumProperty, -999999d);
            physicalAmount.SetValue(SfNumericUpDown.MaximumProperty, 999999d);
            physicalAmount.SetValue(SfNumericUpDown.MaximumDecimalDigitsProperty, 2);
            // The current text is selected when the field gains focus, so typing replaces the
            // amount instead of appending to it.
            physicalAmount.SetValue(SfNumericUpDown.SelectAllOnFocusProperty, true);
            physicalAmount.SetValue(SfNumericUpDown.FontFamilyProperty, "RobotoMedium");
            physicalAmount.SetValue(SfNumericUpDown.FontSizeProperty, 20d);
            physicalAmount.BorderColor = (Color)LookupResource("BackgroundDarkColor");
            physicalAmount.SetValue(SfNumericUpDown.TextAlignmentProperty, Xamarin.Forms.TextAlignment.Center);
            physicalAmount.HorizontalOptions = LayoutOptions.End;
            physicalAmount.VerticalOptions = LayoutOptions.Center;
            physicalAmount.SetValue(SfNumericUpDown.SpinButtonAlignmentProperty, SpinButtonAlignment.Both);
            physicalAmount.TextColor = (Color)LookupResource("PrimaryTextColor");
            // The tint color is set as an attached effect property on the up-down rather than
            // through its own settings objects.
            physicalAmount.SetValue(IconTintColorEffect.TintColorProperty, (Color)LookupResource("BackgroundColor"));

            // The increment and decrement buttons use separate settings objects with the same 50
            // by 50 size and highlight color, differing only in font color (green and red).
            var incrementSettings = new UpDownButtonSettings
            {
                HighlightedBackgroundColor = (Color)LookupResource("BackgroundColor"),
                ButtonFontColor = (Color)LookupResource("GreenTextColor")
            };
            incrementSettings.SetValue(UpDownButtonSettings.ButtonHeightProperty, 50d);
            incrementSettings.SetValue(UpDownButtonSettings.ButtonWidthProperty, 50d);
            physicalAmount.SetValue(SfNumericUpDown.IncrementButtonSettingsProperty, incrementSettings);

            var decrementSettings = new UpDownButtonSettings
            {
                HighlightedBackgroundColor = (Color)LookupResource("BackgroundColor"),
                ButtonFontColor = (Color)LookupResource("RedTextColor")
            };
            decrementSettings.SetValue(UpDownButtonSettings.ButtonHeightProperty, 50d);
            decrementSettings.SetValue(UpDownButtonSettings.ButtonWidthProperty, 50d);
            physicalAmount.SetValue(SfNumericUpDown.DecrementButtonSettingsProperty, decrementSettings);

            amountGrid.Children.Add(physicalAmount);
            popupGrid.Children.Add(amountGrid);

            var warningLabel = new Label
            {
                TextColor = (Color)LookupResource("RedTextColor"),
                BackgroundColor = (Color)LookupResource("DividerDarkColor"),
                Padding = new Thickness(16d, 16d, 16d, 16d),
                Margin = new Thickness(16d, 0d, 16d, 0d),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                FontFamily = "RobotoRegular",
                FontSize = 16d
            };
            // The warning and the amount label both occupy row 2 and bind visibility to the same
            // IsWarningOnStockOutVisible flag, the amount label through the InvertedBoolConverter
            // resource.
            Grid.SetRow(warningLabel, 2);
            Grid.SetColumnSpan(warningLabel, 2);
            warningLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteViewModel.StockOutPopupWarning));
            warningLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4d));
            warningLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNoteViewModel.IsWarningOnStockOutVisible));
            popupGrid.Children.Add(warningLabel);

            var amountLabel = new Label
            {
                TextColor = (Color)LookupResource("PrimaryTextColor"),
                Padding = new Thickness(0d, 32d, 16d, 32d),
                Margin = new Thickness(16d, 0d, 16d, 0d),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                FontFamily = "RobotoRegular",
                FontSize = 16d
            };
            Grid.SetRow(amountLabel, 2);
            Grid.SetColumnSpan(amountLabel, 2);
            amountLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteViewModel.StockOutPopupAmountLabel));
            amountLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4d));
            // The converter is fetched once here by key, so a missing or wrongly typed resource
            // fails while the popup is being built.
            amountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                nameof(ReleaseNoteViewModel.IsWarningOnStockOutVisible),
                converter: (IValueConverter)LookupResource("InvertedBoolConverter")));
            popupGrid.Children.Add(amountLabel);

            // Labels stand in for buttons: TouchEffect supplies the command and the native press
            // animation, and the rounded corners come from CornerRadiusEffect.
            var setAndStockOutButton = new Label
            {
                TextColor = (Color)LookupResource("PrimaryTextColor"),
                Padding = new Thickness(16d, 8d, 16d, 24d),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                FontFamily = "RobotoRegular",
                FontSize = 16d
            };
            Grid.SetRow(setAndStockOutButton, 3);
            Grid.SetColumn(setAndStockOutButton, 0);
            // Text is bound rather than assigned because Translate returns a BindingBase and not a
            // string.
            setAndStockOutButton.SetBinding(Label.TextProperty, Translate("btn_SetAndStockOut"));
            // This button appears only while the warning flag is true, whereas the stock-out
            // button has no visibility binding and is always shown.
            setAndStockOutButton.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNoteViewModel.IsWarningOnStockOutVisible));
            setAndStockOutButton.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(16d));
            setAndStockOutButton.SetValue(TouchEffect.NativeAnimationProperty, true);
            setAndStockOutButton.SetBinding(TouchEffect.CommandProperty, nameof(ReleaseNoteViewModel.StockOutAndUpdateNoteButtonPressedPopupCommand));
            popupGrid.Children.Add(setAndStockOutButton);

            var stockOutButton = new Label
            {
                TextColor = (Color)LookupResource("PrimaryTextColor"),
                Padding = new Thickness(16d, 8d, 16d, 24d),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                FontFamily = "RobotoRegular",
                FontSize = 16d
            };
            Grid.SetRow(stockOutButton, 3);
            Grid.SetColumn(stockOutButton, 1);
            stockOutButton.SetBinding(Label.TextProperty, Translate("btn_StockOut"));
            stockOutButton.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(16d));
            stockOutButton.SetValue(TouchEffect.NativeAnimationProperty, true);
            // Both buttons bind commands by name, so pressing one runs whatever the current
            // binding context exposes under that name.
            stockOutButton.SetBinding(TouchEffect.CommandProperty, nameof(ReleaseNoteViewModel.StockOutButtonPressedPopupCommand));
            popupGrid.Children.Add(stockOutButton);

            return popupGrid;
        }

        /// <summary>
        /// The page's own resources are checked first, and the application dictionary is the
        /// fallback. Its indexer throws KeyNotFoundException when neither has the key, and the
        /// callers' casts throw InvalidCastException when the stored value has another type.
        /// </summary>
        private object LookupResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Static and independent of page state: a TranslateExtension is created for the key and
        /// its binding is requested through the generic markup extension interface.
        /// </summary>
        private static BindingBase Translate(string key)
        {
            // ProvideValue gets a null service provider, so this path depends on the extension not
            // needing one.
            return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
