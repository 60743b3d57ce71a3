// Stand-in for Syncfusion's SfNumericTextBox (namespace Syncfusion.SfNumericTextBox.XForms; no XAML names an
// assembly for it, so it lives in this Syncfusion.Core.XForms stand-in). An Entry that keeps a numeric Value
// in step with its text, within Minimum and Maximum, rounded to MaximumNumberDecimalDigits.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfNumericTextBox.XForms
{
    /// <summary>How the typed text is read.</summary>
    public enum Parsers
    {
        Numeric,
        Decimal
    }

    /// <summary>When typed text becomes the Value: on each key or when the box loses focus.</summary>
    public enum ValueChangeMode
    {
        OnKeyFocus,
        OnLostFocus
    }

    public class SfNumericTextBox : Entry
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(SfNumericTextBox), null, BindingMode.TwoWay, coerceValue: CoerceNumber, propertyChanged: OnValueChanged);
        // Minimum and Maximum take any number or numeric text (callers set them as strings).
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(object), typeof(SfNumericTextBox), double.MinValue, propertyChanged: OnRangeChanged);
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(object), typeof(SfNumericTextBox), double.MaxValue, propertyChanged: OnRangeChanged);
        public static readonly BindableProperty MaximumNumberDecimalDigitsProperty = BindableProperty.Create(nameof(MaximumNumberDecimalDigits), typeof(int), typeof(SfNumericTextBox), 2, propertyChanged: OnRangeChanged);
        public static readonly BindableProperty AllowDefaultDecimalDigitsProperty = BindableProperty.Create(nameof(AllowDefaultDecimalDigits), typeof(bool), typeof(SfNumericTextBox), true);
        /// <summary>
        /// SelectAllOnFocus is only stored here, so focusing the box selects no text. Syncfusion's
        /// control selects the whole text on focus when this is true.
        /// </summary>
        public static readonly BindableProperty SelectAllOnFocusProperty = BindableProperty.Create(nameof(SelectAllOnFocus), typeof(bool), typeof(SfNumericTextBox), false);
        /// <summary>
        /// ParserMode is only stored here, so the Value is always a double. Syncfusion's Decimal
        /// parser mode gives a decimal Value.
        /// </summary>
        public static readonly BindableProperty ParserModeProperty = BindableProperty.Create(nameof(ParserMode), typeof(Parsers), typeof(SfNumericTextBox), Parsers.Numeric);
        public static readonly BindableProperty WatermarkProperty = BindableProperty.Create(nameof(Watermark), typeof(string), typeof(SfNumericTextBox), null, propertyChanged: (b, o, n) => ((SfNumericTextBox)b).Placeholder = (string)n);
        public static readonly BindableProperty WatermarkColorProperty = BindableProperty.Create(nameof(WatermarkColor), typeof(Color), typeof(SfNumericTextBox), Color.Default, propertyChanged: (b, o, n) => ((SfNumericTextBox)b).PlaceholderColor = (Color)n);
        public static readonly BindableProperty TextAlignmentProperty = BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(SfNumericTextBox), TextAlignment.Start, propertyChanged: (b, o, n) => ((SfNumericTextBox)b).HorizontalTextAlignment = (TextAlignment)n);
        public static readonly BindableProperty ValueChangeModeProperty = BindableProperty.Create(nameof(ValueChangeMode), typeof(ValueChangeMode), typeof(SfNumericTextBox), ValueChangeMode.OnLostFocus);
        /// <summary>
        /// BorderColor is only stored here, and the plain Entry draws no border in it.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfNumericTextBox), Color.Default);

        private bool lc_WritingText;

        public SfNumericTextBox()
        {
            Keyboard = Keyboard.Numeric;
            TextChanged += (s, e) =>
            {
                if (!lc_WritingText && ValueChangeMode == ValueChangeMode.OnKeyFocus)
                    TakeText();
            };
            Completed += (s, e) => TakeText();
            Unfocused += (s, e) => TakeText();
        }

        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public object Minimum { get => GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public object Maximum { get => GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public int MaximumNumberDecimalDigits { get => (int)GetValue(MaximumNumberDecimalDigitsProperty); set => SetValue(MaximumNumberDecimalDigitsProperty, value); }
        public bool AllowDefaultDecimalDigits { get => (bool)GetValue(AllowDefaultDecimalDigitsProperty); set => SetValue(AllowDefaultDecimalDigitsProperty, value); }
        public bool SelectAllOnFocus { get => (bool)GetValue(SelectAllOnFocusProperty); set => SetValue(SelectAllOnFocusProperty, value); }
        public Parsers ParserMode { get => (Parsers)GetValue(ParserModeProperty); set => SetValue(ParserModeProperty, value); }
        public string Watermark { get => (string)GetValue(WatermarkProperty); set => SetValue(WatermarkProperty, value); }
        public Color WatermarkColor { get => (Color)GetValue(WatermarkColorProperty); set => SetValue(WatermarkColorProperty, value); }
        public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }
        public ValueChangeMode ValueChangeMode { get => (ValueChangeMode)GetValue(ValueChangeModeProperty); set => SetValue(ValueChangeModeProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }

        private static double ToDouble(object u_Value, double u_Default)
        {
            if (u_Value == null)
                return u_Default;
            if (u_Value is string lc_Text)
                return double.TryParse(lc_Text, NumberStyles.Any, CultureInfo.CurrentCulture, out double lc_Parsed) ? lc_Parsed : u_Default;
            return Convert.ToDouble(u_Value, CultureInfo.CurrentCulture);
        }

        private static object CoerceNumber(BindableObject u_Bindable, object u_Value)
        {
            if (u_Value == null)
                return null;
            SfNumericTextBox lc_Box = (SfNumericTextBox)u_Bindable;
            double lc_Number = ToDouble(u_Value, 0d);
            lc_Number = Math.Max(lc_Number, ToDouble(lc_Box.Minimum, double.MinValue));
            lc_Number = Math.Min(lc_Number, ToDouble(lc_Box.Maximum, double.MaxValue));
            return Math.Round(lc_Number, Math.Max(0, Math.Min(15, lc_Box.MaximumNumberDecimalDigits)));
        }

        private static void OnRangeChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfNumericTextBox lc_Box = (SfNumericTextBox)u_Bindable;
            if (lc_Box.Value != null)
                lc_Box.SetValue(ValueProperty, lc_Box.Value);
        }

        private static void OnValueChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfNumericTextBox lc_Box = (SfNumericTextBox)u_Bindable;
            lc_Box.lc_WritingText = true;
            lc_Box.Text = u_New == null ? string.Empty : Convert.ToString(u_New, CultureInfo.CurrentCulture);
            lc_Box.lc_WritingText = false;
        }

        // Typed text becomes the Value; text that is not a number leaves the Value as it was.
        private void TakeText()
        {
            if (string.IsNullOrWhiteSpace(Text))
            {
                Value = null;
                return;
            }
            if (double.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out double lc_Number))
                Value = lc_Number;
        }
    }
}
