/*
 * Converts between System.Drawing.Color, hex text and a hue/saturation/lightness struct whose
 * components are fractions from 0 to 1, and derives contrasting colors. Convert_Color_ToHSL and
 * Convert_HSL_ToColor are the core pair. stc_HSL's Color and hex constructors and its ToColor
 * route through them, and GetContrastColor chains both to turn a hue by half a circle.
 * Black-or-white contrast is chosen from relative luminance and a contrast ratio computed by two
 * private helpers. Most methods catch every exception and return whatever value they had reached
 * or their initial default.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Solletia.Basic.Drawing
{
    #region ==========| Classes |==========

    public class Colors
    {
        #region ==========| Variables |==========

        /// <summary>
        /// Sets the decimal places used when rounding stored components and hue band limits, and
        /// the default precision for Equals(stc_HSL). 15 is the largest digit count Math.Round
        /// accepts for a double.
        /// </summary>
        public const byte C_HSL_RoundingDecimal = 15;

        #endregion

        #region ==========| Functions |==========

        /// <summary>
        /// Lightness here is the largest channel over 255, and saturation is (largest − smallest) /
        /// largest, so any color with a channel at 255 has lightness 1. Hue comes from whichever
        /// channel is largest, offset by 0, 120 or 240 degrees and divided by 360. Example: (255,
        /// 128, 0) gives lightness 1, saturation 1 and hue (60/255 × 128) / 360 ≈ 0.084, about 30
        /// degrees. Alpha is ignored.
        /// </summary>
        public static stc_HSL Convert_Color_ToHSL(Color u_Color)
        {
            stc_HSL u_ColorHSL = new stc_HSL();
            try
            {
                int masterValue, masterDiff;

                #region Get pure hue

                //Get Major and Minor
                if (u_Color.R > u_Color.G)
                {
                    masterValue = u_Color.R;
                    masterDiff = u_Color.G;
                }
                else
                {
                    masterValue = u_Color.G;
                    masterDiff = u_Color.R;
                }

                // masterValue ends as the largest channel and masterDiff as the smallest; on ties
                // either channel serves, since only the values are used.
                if (u_Color.B > masterValue)
                {
                    masterValue = u_Color.B;
                }
                else if (u_Color.B < masterDiff)
                {
                    masterDiff = u_Color.B;
                }

                int diff = masterValue - masterDiff;

                #endregion

                #region Calculate Lightness

                u_ColorHSL.Lightness = (double)masterValue / 255;
                #endregion

                #region Calculate Saturation

                // Black has no nonzero largest channel to divide by, so its saturation is forced
                // to 0.
                if (masterValue == 0)
                {
                    u_ColorHSL.Saturation = 0;
                }
                else
                {
                    u_ColorHSL.Saturation = (double)diff / masterValue;
                }

                #endregion

                #region Calculate Hue
                double HueModifier;

                // For grays all channels are equal, so diff is 0, and a modifier of 0 keeps the
                // hue at 0 instead of dividing by zero.
                if (diff == 0)
                {
                    HueModifier = 0;
                }
                else
                {
                    HueModifier = (double)60 / diff;
                }

                if (masterValue == u_Color.R)
                {
                    // When red is largest and green is below blue, the offset is negative, so 360
                    // is added to keep the hue in range. For example, (255, 0, 128) gives (360 −
                    // 30.1) / 360 ≈ 0.916.
                    if (u_Color.G < u_Color.B)
                        u_ColorHSL.Hue = (360 + HueModifier * (u_Color.G - u_Color.B)) / 360;
                    else
                        u_ColorHSL.Hue = (HueModifier * (u_Color.G - u_Color.B)) / 360;
                }
                else if (masterValue == u_Color.G)
                {
                    u_ColorHSL.Hue = (120 + HueModifier * (u_Color.B - u_Color.R)) / 360;
                }
                else if (masterValue == u_Color.B)
                {
                    u_ColorHSL.Hue = (240 + HueModifier * (u_Color.R - u_Color.G)) / 360;
                }
                else
                {
                    u_ColorHSL.Hue = 0;
                }
                #endregion
            }
            catch (Exception) { }
            return u_ColorHSL;
        }

        /// <summary>
        /// Reverses Convert_Color_ToHSL. Lightness × 255 becomes the largest channel and (1 −
        /// saturation) × lightness × 255 the smallest. The hue picks one of six bands, which fixes
        /// which channel is largest, which is smallest and which varies between them. Within a band
        /// the varying channel moves linearly and reaches the other extreme exactly at the band's
        /// edge. Example: hue 1/12, saturation 1, lightness 1 gives max 255, min 0 and a varying
        /// green of 127.5, rounded to 128, so the result is (255, 128, 0). The result is always
        /// opaque.
        /// </summary>
        public static Color Convert_HSL_ToColor(stc_HSL HSVValues)
        {
            int r = 0, g = 0, b = 0;
            try
            {
                int tempMin, tempMax, tempValue;
                double hue;
                double m_CorrectionForHue;

                hue = HSVValues.Hue;

                // Example: lightness 0.5 with saturation 0.5 gives tempMax 128 (127.5 rounded up)
                // and tempMin 64 (63.75 rounded up).
                tempMax = RoundColorValue((double)(HSVValues.Lightness * 255));
                tempMin = RoundColorValue((double)((1 - HSVValues.Saturation) * (HSVValues.Lightness / 1d) * 255));

                // Stores the channel spread scaled to 0–1. Combined with the band factor, a change
                // of one sixth in hue moves the varying channel across the whole spread.
                m_CorrectionForHue = (tempMax - tempMin) / 255d;


                // Band limits are rounded to C_HSL_RoundingDecimal digits. A hue exactly on a
                // boundary takes the lower band, where both neighbouring formulas give the same
                // channel values.
                if ((HSVValues.Hue >= 0) & (HSVValues.Hue <= Math.Round(1d / 6d, Colors.C_HSL_RoundingDecimal)))
                {
                    tempValue = RoundColorValue((double)((hue - 0d) * m_CorrectionForHue * 1530 + tempMin));

                    r = tempMax;
                    g = tempValue;
                    b = tempMin;
                }
                else if (HSVValues.Hue <= Math.Round(2d / 6d, Colors.C_HSL_RoundingDecimal))
                {
                    // In descending bands the varying channel starts at tempMax and falls toward
                    // tempMin. Here red falls while green stays largest.
                    tempValue = RoundColorValue((double)((-1 * ((hue - 1d / 6d) * m_CorrectionForHue)) * 1530) + tempMax);

                    r = tempValue;
                    g = tempMax;
                    b = tempMin;
                }
                else if (hue <= Math.Round(3d / 6d, Colors.C_HSL_RoundingDecimal))
                {
                    tempValue = RoundColorValue((double)((hue - 2d / 6d) * m_CorrectionForHue) * 1530 + tempMin);

                    r = tempMin;
                    g = tempMax;
                    b = tempValue;
                }
                else if (HSVValues.Hue <= Math.Round(4d / 6d, Colors.C_HSL_RoundingDecimal))
                {
                    tempValue = RoundColorValue((double)((-1 * ((hue - 3d / 6d) * m_CorrectionForHue)) * 1530) + tempMax);

                    r = tempMin;
                    g = tempValue;
                    b = tempMax;
                }
                else if (HSVValues.Hue <= Math.Round(5d / 6d, Colors.C_HSL_RoundingDecimal))
                {
                    tempValue = RoundColorValue((double)((hue - 4d / 6d) * m_CorrectionForHue) * 1530 + tempMin);

                    r = tempValue;
                    g = tempMin;
                    b = tempMax;
                }
                else if (hue <= 1)
                {
                    tempValue = RoundColorValue((double)((-1 * ((hue - 5d / 6d) * m_CorrectionForHue)) * 1530) + tempMax);
                    if (tempValue < 0) tempValue = 0;

                    r = tempMax;
                    g = tempMin;
                    b = tempValue;
                }
                else
                {
                    r = 0;
                    g = 0;
                    b = 0;
                }

                // RoundColorValue does not clamp, so channels pushed below zero by the descending
                // formulas are lifted to 0 here. Color.FromArgb would throw on a negative value,
                // and it runs outside the try.
                if (r < 0) r = 0;
                if (g < 0) g = 0;
                if (b < 0) b = 0;
            }
            catch (Exception) { }
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Rounds half up by truncating and then adding 1 when the first two decimal places reach
        /// 50: 127.5 becomes 128, while 127.49 stays 127. For negative input the remainder is
        /// negative, so the value is only truncated toward zero.
        /// </summary>
        private static int RoundColorValue(double val)
        {
            int intValue = (int)val;
            if (((int)(val * 100) % 100) >= 50) intValue += 1;

            return intValue;
        }


        /// <summary>
        /// Returns uppercase RRGGBB, prefixed with AA only when the color is not fully opaque, and
        /// with # when u_AddHashTag is set. Opaque red gives "FF0000"; red at alpha 128 gives
        /// "80FF0000".
        /// </summary>
        public static string Convert_Color_ToHex(Color u_Color, bool u_AddHashTag = false)
        {
            string szRed, szBlue, szGreen, szAlpha;
            string u_Value = "";

            try
            {
                szAlpha = "";
                if (u_Color.A != 255)
                {
                    szAlpha = u_Color.A.ToString("X2");
                }

                szRed = u_Color.R.ToString("X2");
                szGreen = u_Color.G.ToString("X2");
                szBlue = u_Color.B.ToString("X2");

                if (u_AddHashTag)
                {
                    u_Value = "#";
                }
                u_Value += String.Format("{0}{1}{2}{3}", szAlpha, szRed, szGreen, szBlue);

            }
            catch (Exception) { }
            return u_Value;
        }

        /// <summary>
        /// Convert HEX code to Color structure.
        /// </summary>
        /// <param name="u_ColorHex">
        /// String in native HEX format eg. EECCDD or with leading #.
        /// You can use 3 or 4-digit (RGB or ARGB) format: eg. DAC or #FDAC
        /// </param>
        public static Color Convert_Hex_ToColor(string u_ColorHex)
        {
            byte a = 0xFF, r = 0, g = 0, b = 0;

            try
            {
                // Accepts any number of leading # characters followed by exactly 8 (ARGB), 4
                // (one-digit ARGB), 6 (RRGGBB) or 3 (one-digit RGB) hex digits, or nothing at all.
                // Other lengths, spaces or non-hex characters give no match.
                System.Text.RegularExpressions.Regex regExReg = new Regex(
                                 "^([#]*)(((?<A>[A-Fa-f0-9]{2})(?<R>[A-Fa-f0-9]{2})(?<G>[A-Fa-f0-9]{2})(?<B>[A-Fa-f0-9]{2}))" +
                                 "|((?<A>[A-Fa-f0-9]{1})(?<R>[A-Fa-f0-9]{1})(?<G>[A-Fa-f0-9]{1})(?<B>[A-Fa-f0-9]{1}))" +
                                 "|((?<R>[A-Fa-f0-9]{2})(?<G>[A-Fa-f0-9]{2})(?<B>[A-Fa-f0-9]{2}))" +
                                 "|((?<R>[A-Fa-f0-9]{1})(?<G>[A-Fa-f0-9]{1})(?<B>[A-Fa-f0-9]{1}))|)$");

                MatchCollection ManyMatches = regExReg.Matches(u_ColorHex);
                string szA = "FF", szR = "00", szG = "00", szB = "00";

                // With no match, the defaults FF, 00, 00, 00 stay in place, so unparseable text
                // yields opaque black. Alpha keeps FF unless the input had four or eight digits;
                // "#FDAC" reads as A=FF, R=DD, G=AA, B=CC after the doubling below.
                if ((ManyMatches != null) && (ManyMatches.Count > 0))
                {
                    if (ManyMatches[0].Groups["A"].Success)
                        szA = ManyMatches[0].Groups["A"].Value;

                    szR = ManyMatches[0].Groups["R"].Value;
                    szG = ManyMatches[0].Groups["G"].Value;
                    szB = ManyMatches[0].Groups["B"].Value;
                }

                // A one-digit group is doubled before parsing, so "F" becomes 0xFF. An empty
                // group makes Convert throw; the catch then returns the default opaque black from
                // the initial values.
                a = (byte)Convert.ToUInt32(szA.Length == 1 ? szA + szA : szA, 16);
                r = (byte)Convert.ToUInt32(szR.Length == 1 ? szR + szR : szR, 16);
                g = (byte)Convert.ToUInt32(szG.Length == 1 ? szG + szG : szG, 16);
                b = (byte)Convert.ToUInt32(szB.Length == 1 ? szB + szB : szB, 16);
            }
            catch (Exception) { }
            return Color.FromArgb(a, r, g, b);
        }


        /// <summary>
        /// Get contrast color against u_SourceColor.
        /// </summary>
        public static Color GetContrastColor(Color u_SourceColor, bool u_PreserveOpacity = false)
        {
            Color contrastColor = Color.Black;
            try
            {
                Color c = u_SourceColor;
                byte a = u_SourceColor.A;

                // A color is treated as near-gray when every channel lies within 20 of the
                // average. Its saturation is about 0, so turning its hue would leave it looking
                // the same. It is therefore first replaced by one of two fixed colors, chosen by
                // whether the average is below 123.
                byte averageRGB = (byte)((c.R + c.G + c.B) / 3);
                int dR = Math.Abs(c.R - averageRGB), dG = Math.Abs(c.G - averageRGB), dB = Math.Abs(c.B - averageRGB);

                if ((dR < 20) & (dG < 20) & (dB < 20))
                {
                    if (averageRGB < 123)
                        c = Color.FromArgb(50, 230, 220);
                    else
                        c = Color.FromArgb(255, 255, 50);
                }

                // Without u_PreserveOpacity, alpha is at least 127 and is taken from c. A replaced
                // near-gray is fully opaque, so it yields 255.
                if (!u_PreserveOpacity)
                {
                    a = Math.Max(c.A, (byte)127);
                }

                stc_HSL tempHSL = Convert_Color_ToHSL(c);
                // Adding or subtracting half a turn keeps the hue within 0–1: 0.084 (about 30
                // degrees) becomes 0.584 (about 210 degrees). Saturation and lightness are kept.
                if (tempHSL.Hue < 0.5)
                {
                    tempHSL.Hue = tempHSL.Hue + 0.5;
                }
                else
                {
                    tempHSL.Hue = tempHSL.Hue - 0.5;
                }

                contrastColor = Convert_HSL_ToColor(tempHSL);
                // Applies the chosen alpha to the rotated color, which Convert_HSL_ToColor returns
                // opaque.
                contrastColor = Color.FromArgb(a, contrastColor);
            }
            catch (Exception) { }
            return contrastColor;
        }


        /// <summary>
        /// Get Black or White contrast color against u_SourceColor.
        /// </summary>
        public static Color GetContrastColorBlackWhite(Color u_SourceColor, bool u_FullCompare = false)
        {
            Color contrastColor = Color.Black;
            try
            {
                // By default, white is returned whenever the source's contrast ratio against black
                // is below 6. With u_FullCompare, the bar becomes the source's ratio against
                // white, so white is chosen only when it contrasts more than black does. Example:
                // gray (128, 128, 128) has luminance ≈ 0.216, ratio 5.3 to black and 3.9 to white.
                // It therefore gets white by default and black with u_FullCompare.
                double minRatio = 6;
                if (u_FullCompare)
                {
                    minRatio = z_GetContrastRatio(u_SourceColor, Color.White);
                }

                if (z_GetContrastRatio(u_SourceColor, Color.Black) < minRatio)
                {
                    contrastColor = Color.White;
                }
            }
            catch (Exception) { }
            return contrastColor;
        }


        /// <summary>
        /// Computes (lighter + 0.05) / (darker + 0.05), rounded to one decimal. Identical colors
        /// give 1, and black against white gives 1.05 / 0.05 = 21; argument order does not matter.
        /// </summary>
        private static double z_GetContrastRatio(Color uColor1, Color uColor2)
        {
            double ratio = 0;

            try
            {
                double L1 = z_GetColorLuminance(uColor1);
                double L2 = z_GetColorLuminance(uColor2);

                ratio = (Math.Round(((Math.Max(L1, L2) + 0.05) / (Math.Min(L1, L2) + 0.05)) * 10) / 10);
            }
            catch (Exception) { }

            return ratio;
        }


        /// <summary>
        /// Returns relative luminance from 0 (black) to 1 (white). Each channel is scaled to 0–1,
        /// linearised by the sRGB transfer curve, and weighted 0.2126, 0.7152 and 0.0722 for red,
        /// green and blue. Alpha is ignored.
        /// </summary>
        private static double z_GetColorLuminance(Color u_Color)
        {
            double value = 0;

            try
            {
                double R = u_Color.R / 255.0;
                double G = u_Color.G / 255.0;
                double B = u_Color.B / 255.0;

                double r, g, b;

                if (R <= 0.03928)
                    r = R / 12.92;
                else
                    r = Math.Pow((R + 0.055) / 1.055, 2.4);

                if (G <= 0.03928)
                    g = G / 12.92;
                else
                    g = Math.Pow((G + 0.055) / 1.055, 2.4);

                if (B <= 0.03928)
                    b = B / 12.92;
                else
                    b = Math.Pow((B + 0.055) / 1.055, 2.4);

                value = (0.2126 * r) + (0.7152 * g) + (0.0722 * b);

            }
            catch (Exception) { }

            return value;
        }

        #endregion

        #region ==========| Structures |==========

        /// <summary>
        /// Holds hue, saturation and lightness as doubles within 0–1. The double properties clamp
        /// on set. The _Int and _Percent properties present the same fields as degrees (0–360),
        /// 0–255 or 0–100, and write the fields directly after clamping their own input. Two values
        /// compare with == by exact equality, or with the Equals overloads after rounding.
        /// </summary>
        public struct stc_HSL
        {
            #region ==========| Variables |==========

            /// <summary>
            /// Backing fields; every setter and constructor keeps them within 0–1.
            /// </summary>
            private double prp_Hue;
            private double prp_Saturation;
            private double prp_Lightness;

            #endregion

            #region ==========| Properties |==========
            public double Hue
            {
                get
                {
                    return prp_Hue;
                }

                // Out-of-range values are clamped rather than rejected, so setting 1.2 stores 1.
                set
                {
                    prp_Hue = value;
                    if (prp_Hue > 1)
                    {
                        prp_Hue = 1;
                    }
                    else if (prp_Hue < 0)
                    {
                        prp_Hue = 0;
                    }
                }
            }

            public int Hue_Int
            {
                get
                {
                    // Converts the stored fraction to degrees, rounding .5 away from zero.
                    return (int)Math.Round(Hue * 360, 0, MidpointRounding.AwayFromZero);
                }

                set
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else if (value > 360)
                    {
                        value = 360;
                    }
                    // The fraction is stored to three decimals: 90 becomes 0.25, and 100 becomes
                    // 0.278, which reads back as round(100.08) = 100.
                    prp_Hue = Math.Round(value / 360d, 3, MidpointRounding.AwayFromZero);
                }
            }

            public double Saturation
            {
                get
                {
                    return prp_Saturation;
                }

                set
                {
                    prp_Saturation = value;
                    if (prp_Saturation > 1)
                    {
                        prp_Saturation = 1;
                    }
                    else if (prp_Saturation < 0)
                    {
                        prp_Saturation = 0;
                    }
                }
            }

            public int Saturation_Int
            {
                get
                {
                    // Gives a 0–255 view of prp_Saturation, which Saturation_Percent shares.
                    // Setting Saturation_Percent to 50 stores 0.5, which reads here as 127.5
                    // rounded away from zero to 128.
                    return (int)Math.Round(Saturation * 255, 0, MidpointRounding.AwayFromZero);
                }

                set
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else if (value > 255)
                    {
                        value = 255;
                    }
                    prp_Saturation = Math.Round(value / 255d, 3, MidpointRounding.AwayFromZero);
                }
            }


            public int Saturation_Percent
            {
                get
                {
                    return (int)Math.Round(Saturation * 100, 0, MidpointRounding.AwayFromZero);
                }

                set
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else if (value > 100)
                    {
                        value = 100;
                    }
                    prp_Saturation = Math.Round(value / 100d, 3, MidpointRounding.AwayFromZero);
                }
            }


            public double Lightness
            {
                get
                {
                    return prp_Lightness;
                }

                set
                {
                    prp_Lightness = value;
                    if (prp_Lightness > 1)
                    {
                        prp_Lightness = 1;
                    }
                    else if (prp_Lightness < 0)
                    {
                        prp_Lightness = 0;
                    }
                }
            }

            public int Lightness_Int
            {
                get
                {
                    return (int)Math.Round(Lightness * 255, 0, MidpointRounding.AwayFromZero);
                }

                set
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else if (value > 255)
                    {
                        value = 255;
                    }
                    // This setter rounds the fraction to two decimals. Setting 128 gives 128 / 255
                    // ≈ 0.50196, stored as 0.5, which reads back as 127.5 rounded away from zero
                    // to 128.
                    prp_Lightness = Math.Round(value / 255d, 2, MidpointRounding.AwayFromZero);
                }
            }


            public int Lightness_Percent
            {
                get
                {
                    // Uses Math.Round's default rounding to even, so a stored 0.125 gives 12.5,
                    // which reads as 12.
                    return (int)Math.Round(prp_Lightness * 100, 0);
                }

                set
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else if (value > 100)
                    {
                        value = 100;
                    }
                    prp_Lightness = Math.Round(value / 100d, 3, MidpointRounding.AwayFromZero);
                }
            }

            #endregion

            #region ==========| Constructors |==========

            /// <summary>
            /// Clamps each argument to 0–1, then converts it to double and rounds it to
            /// C_HSL_RoundingDecimal places. Hue rounds .5 away from zero; the other two use the
            /// default rounding.
            /// </summary>
            public stc_HSL(decimal u_Hue, decimal u_Saturation, decimal u_Lightness)
            {
                decimal tempHue = u_Hue;
                decimal tempSaturation = u_Saturation;
                decimal tempLightness = u_Lightness;

                if (tempHue > 1)
                {
                    tempHue = 1;
                }
                else if (tempHue < 0)
                {
                    tempHue = 0;
                }

                if (tempSaturation > 1)
                {
                    tempSaturation = 1;
                }
                else if (tempSaturation < 0)
                {
                    tempSaturation = 0;
                }

                if (tempLightness > 1)
                {
                    tempLightness = 1;
                }
                else if (tempLightness < 0)
                {
                    tempLightness = 0;
                }

                prp_Hue = Math.Round((double)tempHue, C_HSL_RoundingDecimal, MidpointRounding.AwayFromZero);
                prp_Saturation = Math.Round((double)tempSaturation, C_HSL_RoundingDecimal);
                prp_Lightness = Math.Round((double)tempLightness, C_HSL_RoundingDecimal);
            }


            /// <summary>
            /// Applies the same clamping as the decimal overload, with all three components rounded
            /// by Math.Round's default rule.
            /// </summary>
            public stc_HSL(double u_Hue, double u_Saturation, double u_Lightness)
            {
                double tempHue = u_Hue;
                double tempSaturation = u_Saturation;
                double tempLightness = u_Lightness;

                if (tempHue > 1)
                {
                    tempHue = 1;
                }
                else if (tempHue < 0)
                {
                    tempHue = 0;
                }

                if (tempSaturation > 1)
                {
                    tempSaturation = 1;
                }
                else if (tempSaturation < 0)
                {
                    tempSaturation = 0;
                }

                if (tempLightness > 1)
                {
                    tempLightness = 1;
                }
                else if (tempLightness < 0)
                {
                    tempLightness = 0;
                }

                prp_Hue = Math.Round(tempHue, C_HSL_RoundingDecimal);
                prp_Saturation = Math.Round(tempSaturation, C_HSL_RoundingDecimal);
                prp_Lightness = Math.Round(tempLightness, C_HSL_RoundingDecimal);
            }


            /// <summary>
            /// Takes hue in degrees (0–360) and saturation and lightness as percentages (0–100),
            /// clamping each. (180, 50, 120) stores 0.5, 0.5 and 1.
            /// </summary>
            public stc_HSL(int u_Hue, int u_Saturation, int u_Lightness)
            {
                try
                {
                    int tempHue = u_Hue;
                    int tempSaturation = u_Saturation;
                    int tempLightness = u_Lightness;
                    if (tempHue > 360)
                    {
                        tempHue = 360;
                    }
                    else if (tempHue < 0)
                    {
                        tempHue = 0;
                    }

                    if (tempSaturation > 100)
                    {
                        tempSaturation = 100;
                    }
                    else if (tempSaturation < 0)
                    {
                        tempSaturation = 0;
                    }

                    if (tempLightness > 100)
                    {
                        tempLightness = 100;
                    }
                    else if (tempLightness < 0)
                    {
                        tempLightness = 0;
                    }

                    prp_Hue = Math.Round(tempHue / 360d, C_HSL_RoundingDecimal);
                    prp_Saturation = Math.Round(tempSaturation / 100d, C_HSL_RoundingDecimal);
                    prp_Lightness = Math.Round(tempLightness / 100d, C_HSL_RoundingDecimal);
                }
                catch (Exception) { throw; }
            }


            /// <summary>
            /// The fields are zeroed first because a struct constructor must assign every field
            /// before calling an instance method such as FromColor.
            /// </summary>
            public stc_HSL(string u_HexColor)
            {
                prp_Hue = 0;
                prp_Saturation = 0;
                prp_Lightness = 0;
                FromColor(u_HexColor);
            }

            public stc_HSL(Color u_Color)
            {
                prp_Hue = 0;
                prp_Saturation = 0;
                prp_Lightness = 0;
                FromColor(u_Color);
            }
            #endregion

            #region ==========| Functions |==========

            /// <summary>
            /// Copies the converted components into this instance; the color's alpha is dropped.
            /// </summary>
            public void FromColor(Color u_Color)
            {
                stc_HSL csHSL = Colors.Convert_Color_ToHSL(u_Color);
                prp_Lightness = csHSL.Lightness;
                prp_Hue = csHSL.Hue;
                prp_Saturation = csHSL.Saturation;
            }

            public void FromColor(string u_HexColor)
            {
                // Unparseable hex text becomes opaque black, which converts to hue, saturation and
                // lightness all 0.
                stc_HSL csHSL = Colors.Convert_Color_ToHSL(Colors.Convert_Hex_ToColor(u_HexColor));
                prp_Lightness = csHSL.Lightness;
                prp_Hue = csHSL.Hue;
                prp_Saturation = csHSL.Saturation;
            }

            /// <summary>
            /// The result is always opaque, because Convert_HSL_ToColor ignores alpha.
            /// </summary>
            public Color ToColor()
            {
                return Colors.Convert_HSL_ToColor(this);

            }

            /// <summary>
            /// Formats each fraction with two decimals in the current culture, e.g. "HSL(0.50,
            /// 1.00, 0.25)".
            /// </summary>
            public override string ToString()
            {
                string u_Text = "";

                try
                {
                    u_Text = string.Format("HSL({0:N2}, {1:N2}, {2:N2})", Hue, Saturation, Lightness);
                }
                catch (Exception) { u_Text = "HSL(error)"; }
                return u_Text;
            }


            /// <summary>
            /// Compares all three components by exact double equality; the Equals overloads compare
            /// after rounding instead.
            /// </summary>
            public static bool operator ==(stc_HSL left, stc_HSL right)
            {
                try
                {
                    return left.Hue == right.Hue && left.Saturation == right.Saturation && left.Lightness == right.Lightness;
                }
                catch (Exception) { return false; }
            }

            public static bool operator !=(stc_HSL left, stc_HSL right)
            {
                try
                {
                    return !(left == right);
                }
                catch (Exception) { return false; }
            }

            public override bool Equals(object obj)
            {
                return base.Equals(obj);
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }


            /// <summary>
            /// Rounds both sides to u_DecimalPlaces (default 6) before comparing, so a lightness of
            /// 0.25 equals 0.2500004. More than 15 places makes Math.Round throw, which returns
            /// false.
            /// </summary>
            public bool Equals(double u_Hue, double u_Saturation, double u_Lightness, byte u_DecimalPlaces = 6)
            {
                try
                {
                    return (Math.Round(Hue, u_DecimalPlaces) == Math.Round(u_Hue, u_DecimalPlaces)) && (Math.Round(Saturation, u_DecimalPlaces) == Math.Round(u_Saturation, u_DecimalPlaces)) && (Math.Round(Lightness, u_DecimalPlaces) == Math.Round(u_Lightness, u_DecimalPlaces));
                }
                catch (Exception) { return false; }
            }


            /// <summary>
            /// Runs the same rounded comparison against another stc_HSL, defaulting to
            /// C_HSL_RoundingDecimal places.
            /// </summary>
            public bool Equals(stc_HSL u_HSLColor, byte u_DecimalPlaces = C_HSL_RoundingDecimal)
            {
                try
                {
                    return (Math.Round(Hue, u_DecimalPlaces) == Math.Round(u_HSLColor.Hue, u_DecimalPlaces)) && (Math.Round(Saturation, u_DecimalPlaces) == Math.Round(u_HSLColor.Saturation, u_DecimalPlaces)) && (Math.Round(Lightness, u_DecimalPlaces) == Math.Round(u_HSLColor.Lightness, u_DecimalPlaces));
                }
                catch (Exception) { return false; }
            }
            #endregion
        }
        #endregion
        #endregion

    }
}
