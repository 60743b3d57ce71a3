using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Solletia.Basic
{
    public static class Strings
    {
        public enum enm_StringSeparator_UsingTypes
        {
            /// <summary>The separator stands between the items, not after the last one.</summary>
            Standard = 0
        }

        /// <summary>
        /// Joins the items' texts with the separator; u_IgnoreEmptyValues leaves out null and empty items.
        /// </summary>
        public static string Convert_From_Array(IEnumerable<object> u_Values, enm_StringSeparator_UsingTypes u_SeparatorType, string u_Separator, bool u_IgnoreEmptyValues)
        {
            if (u_Values == null) { return string.Empty; }
            IEnumerable<string> lc_Texts = u_Values.Select(v => v?.ToString() ?? string.Empty);
            if (u_IgnoreEmptyValues) { lc_Texts = lc_Texts.Where(t => t.Length > 0); }
            return string.Join(u_Separator, lc_Texts);
        }

        /// <summary>
        /// The text without diacritics ("Čučoriedka" gives "Cucoriedka"); null gives an empty string.
        /// </summary>
        public static string RemoveDiacriticalsEx(this string u_Text)
        {
            if (string.IsNullOrEmpty(u_Text)) { return string.Empty; }
            StringBuilder lc_Result = new StringBuilder(u_Text.Length);
            foreach (char lc_Char in u_Text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(lc_Char) != UnicodeCategory.NonSpacingMark)
                {
                    lc_Result.Append(lc_Char);
                }
            }
            return lc_Result.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
