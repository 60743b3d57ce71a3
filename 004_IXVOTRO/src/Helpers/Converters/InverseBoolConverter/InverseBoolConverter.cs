/*
 * Value converter for bindings that returns the negation of a bool in both directions; a null or
 * non-bool value makes the cast throw.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace IXVOTRO.Helpers.Converters.InverseBoolConverter
{
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
