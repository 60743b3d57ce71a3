// Stand-in for Syncfusion's SfNumericUpDown (assembly Syncfusion.SfNumericUpDown.XForms), which the tree cannot
// get here. A ContentView of an Entry between a decrement and an increment Button; Value stays within
// Minimum..Maximum, the buttons step it by StepValue, a typed number keeps at most MaximumDecimalDigits decimals,
// and every change of Value raises ValueChanged.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfNumericUpDown.XForms
{
    /// <summary>Where the spin buttons sit: both right, or one on each side.</summary>
    public enum SpinButtonAlignment
    {
        Right,
        Both
    }

    /// <summary>When typed text becomes the Value: on each key or when the box loses focus.</summary>
    public enum ValueChangeMode
    {
        OnKeyFocus,
        OnLostFocus
    }

    public class ValueEventArgs : EventArgs
    {
        public ValueEventArgs(object u_Value)
        {
            Value = u_Value;
        }

        public object Value { get; }
    }

    /// <summary>Look of one spin button.</summary>
    public class UpDownButtonSettings : BindableObject
    {
        public static readonly BindableProperty ButtonFontColorProperty = BindableProperty.Create(nameof(ButtonFontColor), typeof(Color), typeof(UpDownButtonSettings), Color.Default);
        /// <summary>
        /// HighlightedBackgroundColor is only stored here, because ApplySettings never reads it, so
        /// a pressed button gets no highlight colour.
        /// </summary>
        public static readonly BindableProperty HighlightedBackgroundColorProperty = BindableProperty.Create(nameof(HighlightedBackgroundColor), typeof(Color), typeof(UpDownButtonSettings), Color.Default);
        public static readonly BindableProperty ButtonHeightProperty = BindableProperty.Create(nameof(ButtonHeight), typeof(double), typeof(UpDownButtonSettings), -1d);
        public static readonly BindableProperty ButtonWidthProperty = BindableProperty.Create(nameof(ButtonWidth), typeof(double), typeof(UpDownButtonSettings), -1d);

        public Color ButtonFontColor { get => (Color)GetValue(ButtonFontColorProperty); set => SetValue(ButtonFontColorProperty, value); }
        public Color HighlightedBackgroundColor { get => (Color)GetValue(HighlightedBackgroundColorProperty); set => SetValue(HighlightedBackgroundColorProperty, value); }
        public double ButtonHeight { get => (double)GetValue(ButtonHeightProperty); set => SetValue(ButtonHeightProperty, value); }
        public double ButtonWidth { get => (double)GetValue(ButtonWidthProperty); set => SetValue(ButtonWidthProperty, value); }
    }

    public class SfNumericUpDown : ContentView
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(SfNumericUpDown), 0d, BindingMode.TwoWay, coerceValue: CoerceNumber, propertyChanged: OnValuePropertyChanged);
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfNumericUpDown), double.MinValue, propertyChanged: OnRangeChanged);
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfNumericUpDown), double.MaxValue, propertyChanged: OnRangeChanged);
        public static readonly BindableProperty StepValueProperty = BindableProperty.Create(nameof(StepValue), typeof(double), typeof(SfNumericUpDown), 1d);
        public static readonly BindableProperty MaximumDecimalDigitsProperty = BindableProperty.Create(nameof(MaximumDecimalDigits), typeof(int), typeof(SfNumericUpDown), 2);
        /// <summary>
        /// SelectAllOnFocus is only stored here, so focusing the entry selects no text.
        /// Syncfusion's control selects the whole text on focus when this is true.
        /// </summary>
        public static readonly BindableProperty SelectAllOnFocusProperty = BindableProperty.Create(nameof(SelectAllOnFocus), typeof(bool), typeof(SfNumericUpDown), false);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfNumericUpDown), null, propertyChanged: (b, o, n) => ((SfNumericUpDown)b).lc_Entry.FontFamily = (string)n);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfNumericUpDown), 14d, propertyChanged: (b, o, n) => ((SfNumericUpDown)b).lc_Entry.FontSize = (double)n);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfNumericUpDown), Color.Default, propertyChanged: (b, o, n) => ((SfNumericUpDown)b).lc_Entry.TextColor = (Color)n);
        public static readonly BindableProperty TextAlignmentProperty = BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(SfNumericUpDown), TextAlignment.Start, propertyChanged: (b, o, n) => ((SfNumericUpDown)b).lc_Entry.HorizontalTextAlignment = (TextAlignment)n);
        /// <summary>
        /// BorderColor is only stored here, and no border is drawn around the entry and buttons.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfNumericUpDown), Color.Default);
        public static readonly BindableProperty SpinButtonAlignmentProperty = BindableProperty.Create(nameof(SpinButtonAlignment), typeof(SpinButtonAlignment), typeof(SfNumericUpDown), SpinButtonAlignment.Right, propertyChanged: (b, o, n) => ((SfNumericUpDown)b).PlaceButtons());
        public static readonly BindableProperty ValueChangeModeProperty = BindableProperty.Create(nameof(ValueChangeMode), typeof(ValueChangeMode), typeof(SfNumericUpDown), ValueChangeMode.OnLostFocus);
        public static readonly BindableProperty IncrementButtonSettingsProperty = BindableProperty.Create(nameof(IncrementButtonSettings), typeof(UpDownButtonSettings), typeof(SfNumericUpDown), null, propertyChanged: (b, o, n) => ApplySettings(((SfNumericUpDown)b).lc_UpButton, (UpDownButtonSettings)n));
        public static readonly BindableProperty DecrementButtonSettingsProperty = BindableProperty.Create(nameof(DecrementButtonSettings), typeof(UpDownButtonSettings), typeof(SfNumericUpDown), null, propertyChanged: (b, o, n) => ApplySettings(((SfNumericUpDown)b).lc_DownButton, (UpDownButtonSettings)n));

        private readonly Entry lc_Entry;
        private readonly Button lc_DownButton;
        private readonly Button lc_UpButton;
        private readonly Grid lc_Grid;
        private bool lc_WritingText;

        public event EventHandler<ValueEventArgs> ValueChanged;

        public SfNumericUpDown()
        {
            lc_Entry = new Entry { Keyboard = Keyboard.Numeric };
            lc_DownButton = new Button { Text = "-", Command = new Command(() => Step(-1)) };
            lc_UpButton = new Button { Text = "+", Command = new Command(() => Step(1)) };
            lc_Grid = new Grid { ColumnSpacing = 0 };
            lc_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            lc_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            lc_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            lc_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            lc_Grid.Children.Add(lc_Entry);
            lc_Grid.Children.Add(lc_DownButton);
            lc_Grid.Children.Add(lc_UpButton);
            PlaceButtons();
            Content = lc_Grid;

            lc_Entry.TextChanged += (s, e) =>
            {
                if (!lc_WritingText && ValueChangeMode == ValueChangeMode.OnKeyFocus)
                    TakeText();
            };
            lc_Entry.Completed += (s, e) => TakeText();
            lc_Entry.Unfocused += (s, e) => TakeText();
            WriteText(Value);
        }

        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double StepValue { get => (double)GetValue(StepValueProperty); set => SetValue(StepValueProperty, value); }
        public int MaximumDecimalDigits { get => (int)GetValue(MaximumDecimalDigitsProperty); set => SetValue(MaximumDecimalDigitsProperty, value); }
        public bool SelectAllOnFocus { get => (bool)GetValue(SelectAllOnFocusProperty); set => SetValue(SelectAllOnFocusProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public SpinButtonAlignment SpinButtonAlignment { get => (SpinButtonAlignment)GetValue(SpinButtonAlignmentProperty); set => SetValue(SpinButtonAlignmentProperty, value); }
        public ValueChangeMode ValueChangeMode { get => (ValueChangeMode)GetValue(ValueChangeModeProperty); set => SetValue(ValueChangeModeProperty, value); }
        public UpDownButtonSettings IncrementButtonSettings { get => (UpDownButtonSettings)GetValue(IncrementButtonSettingsProperty); set => SetValue(IncrementButtonSettingsProperty, value); }
        public UpDownButtonSettings DecrementButtonSettings { get => (UpDownButtonSettings)GetValue(DecrementButtonSettingsProperty); set => SetValue(DecrementButtonSettingsProperty, value); }

        private static double ToDouble(object u_Value)
        {
            if (u_Value is string lc_Text)
                return double.TryParse(lc_Text, NumberStyles.Any, CultureInfo.CurrentCulture, out double lc_Parsed) ? lc_Parsed : 0d;
            return Convert.ToDouble(u_Value, CultureInfo.CurrentCulture);
        }

        private static object CoerceNumber(BindableObject u_Bindable, object u_Value)
        {
            if (u_Value == null)
                return null;
            SfNumericUpDown lc_UpDown = (SfNumericUpDown)u_Bindable;
            return Math.Min(Math.Max(ToDouble(u_Value), lc_UpDown.Minimum), lc_UpDown.Maximum);
        }

        private static void OnRangeChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfNumericUpDown lc_UpDown = (SfNumericUpDown)u_Bindable;
            if (lc_UpDown.Value != null)
                lc_UpDown.SetValue(ValueProperty, lc_UpDown.Value);
        }

        private static void OnValuePropertyChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfNumericUpDown lc_UpDown = (SfNumericUpDown)u_Bindable;
            lc_UpDown.WriteText(u_New);
            lc_UpDown.ValueChanged?.Invoke(lc_UpDown, new ValueEventArgs(u_New));
        }

        /// <summary>
        /// Only ButtonFontColor, ButtonWidth and ButtonHeight reach the button. A ButtonWidth or
        /// ButtonHeight of -1 leaves the size request at its automatic value.
        /// </summary>
        private static void ApplySettings(Button u_Button, UpDownButtonSettings u_Settings)
        {
            if (u_Settings == null)
                return;
            u_Button.TextColor = u_Settings.ButtonFontColor;
            u_Button.WidthRequest = u_Settings.ButtonWidth;
            u_Button.HeightRequest = u_Settings.ButtonHeight;
        }

        private void PlaceButtons()
        {
            switch (SpinButtonAlignment)
            {
                case SpinButtonAlignment.Both:
                    Grid.SetColumn(lc_DownButton, 0);
                    Grid.SetColumn(lc_Entry, 1);
                    Grid.SetColumn(lc_UpButton, 2);
                    break;
                default:
                    Grid.SetColumn(lc_Entry, 1);
                    Grid.SetColumn(lc_DownButton, 2);
                    Grid.SetColumn(lc_UpButton, 3);
                    break;
            }
        }

        private void Step(int u_Direction)
        {
            double lc_Current = Value == null ? 0d : ToDouble(Value);
            Value = lc_Current + u_Direction * StepValue;
        }

        private void WriteText(object u_Value)
        {
            lc_WritingText = true;
            lc_Entry.Text = u_Value == null ? string.Empty : Convert.ToString(u_Value, CultureInfo.CurrentCulture);
            lc_WritingText = false;
        }

        // Typed text becomes the Value, rounded to MaximumDecimalDigits; text that is not a number puts the current Value back.
        private void TakeText()
        {
            if (double.TryParse(lc_Entry.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out double lc_Number))
                Value = Math.Round(lc_Number, Math.Max(0, Math.Min(15, MaximumDecimalDigits)));
            else if (ValueChangeMode == ValueChangeMode.OnLostFocus)
                WriteText(Value);
        }
    }
}

// The tree imports this namespace too and calls nothing from it.
namespace Syncfusion.XForms.NumericUpDown { internal static class NamespaceMarker { } }
