/*
 * Two XAML value converters: one maps a bool to a button caption and back, the other negates a
 * bool in both directions.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace IXVOTRO.Interfaces
{
    public class BoolToShowTriangleSwitchConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must be a bool or the cast throws; true gives "Show Wheel", false "Show
            // Triangle".
            return (bool)value ? "Show Wheel" : "Show Triangle";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the exact text "Show Wheel" converts back to true; any other string gives
            // false.
            return (string)value == "Show Wheel";
        }
    }

    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !((bool)value);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !((bool)value);
        }
    }
}
