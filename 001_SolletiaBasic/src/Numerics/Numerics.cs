using System;
using System.Globalization;

namespace Solletia.Basic
{
    public static class Numerics
    {
        public enum enm_RoundType
        {
            /// <summary>Half away from zero: 2.345 to 2 places is 2.35, -2.5 to 0 places is -3.</summary>
            Matematical_1 = 1,
            /// <summary>Toward zero, the digits past the places are dropped: 3.9 to 0 places is 3.</summary>
            Matematical_3 = 3
        }

        public static decimal Round(decimal u_Value, byte u_DecimalPlaces, enm_RoundType u_RoundType = enm_RoundType.Matematical_1)
        {
            switch (u_RoundType)
            {
                case enm_RoundType.Matematical_3:
                    decimal lc_Factor = (decimal)Math.Pow(10, u_DecimalPlaces);
                    return decimal.Truncate(u_Value * lc_Factor) / lc_Factor;
                default:
                    return Math.Round(u_Value, u_DecimalPlaces, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Number of decimal places the value needs (trailing zeros do not count): 1.250 gives 2.
        /// </summary>
        public static byte GetNumericPrecision(decimal u_Value)
        {
            byte lc_Places = 0;
            u_Value = Math.Abs(u_Value);
            while (u_Value != decimal.Truncate(u_Value) && lc_Places < 28)
            {
                u_Value *= 10;
                lc_Places++;
            }
            return lc_Places;
        }

        /// <summary>
        /// The value with the given decimal places and a decimal point, whatever the culture.
        /// </summary>
        public static string Format_Point(decimal u_Value, int u_DecimalPlaces)
        {
            return u_Value.ToString("F" + u_DecimalPlaces, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the text is a number (digits with an optional sign and decimal separator).
        /// </summary>
        public static bool IsNumeric(string u_Value)
        {
            return decimal.TryParse(u_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out _)
                || decimal.TryParse(u_Value, NumberStyles.Number, CultureInfo.CurrentCulture, out _);
        }
    }

    public static class NumericExtensions
    {
        /// <summary>
        /// Mathematical rounding (half away from zero) to the given decimal places.
        /// </summary>
        public static decimal Round(this decimal u_Value, byte u_DecimalPlaces)
        {
            return Numerics.Round(u_Value, u_DecimalPlaces, Numerics.enm_RoundType.Matematical_1);
        }
    }
}
