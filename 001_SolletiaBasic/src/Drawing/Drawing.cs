/*
 * Stores a Color as "A;R;G;B" text and reads such text back, accepting commas or semicolons and
 * three or four numbers. Color.Empty becomes null, and any text that cannot be read yields the
 * caller's default.
 */
using System;
using System.Drawing;

namespace Solletia.Basic.Drawing
{
    #region ============> Color <============

    public static class Drawing
    {
        /// <summary>
        /// Convert Color Structure to String.
        /// </summary>
        public static string ColorToString(Color u_Color)
        {
            try
            {
                // Color equality also compares name and state, so only Color.Empty itself maps to
                // null. A transparent black built by FromArgb still serialises as "0;0;0;0".
                if (u_Color == Color.Empty) return null;

                return string.Format("{0};{1};{2};{3}", u_Color.A, u_Color.R, u_Color.G, u_Color.B);
            }
            catch (Exception) { return null; }
        }


        /// <summary>
        /// Convert String to Color Structure.
        /// </summary>
        public static Color ColorFromString(string u_Value, Color u_Default)
        {
            try
            {
                if (string.IsNullOrEmpty(u_Value)) return u_Default;
                // Five characters is the shortest readable form, e.g. "0,0,0".
                if (u_Value.Length < 5) return u_Default;
                if (!u_Value.Contains(";") && !u_Value.Contains(",")) return u_Default;

                string[] Value;

                // Commas take precedence: "1,2;3" splits into two parts and returns the default.
                if (u_Value.Contains(","))
                {
                    Value = u_Value.Split(',');
                }
                else
                {
                    Value = u_Value.Split(';');
                }

                if (Value.Length < 3) return u_Default;

                Color tempColor;
                // Four parts are read as A, R, G, B. Three parts, or more than four, use the first
                // three as an opaque RGB color. int.Parse failures and values outside 0–255, which
                // FromArgb rejects, fall to the catch and return the default.
                if (Value.Length == 4)
                {
                    tempColor = Color.FromArgb(int.Parse(Value[0]), int.Parse(Value[1]), int.Parse(Value[2]), int.Parse(Value[3]));
                }
                else
                {
                    tempColor = Color.FromArgb(int.Parse(Value[0]), int.Parse(Value[1]), int.Parse(Value[2]));
                }

                return tempColor;

            }
            catch (Exception) { return u_Default; }
        }

    }
    #endregion
}
