/*
 * Sorts a scanned string into one of four kinds and pulls out its data in the constructor, so a
 * Barcode is complete once it is built. Empty input gives None. GS1-looking input is split into
 * pairs of application identifier and value: the GTIN replaces BarCode, and the dates and serial
 * number go into ValueItemList. A numeric code that passes the weight-code check yields a cash
 * register code and grams, and anything else stays a stock card code.
 */
using Solletia.OBERON.Stock.StockCards;
using System.Collections.Generic;
using System.Linq;
using static Solletia.OBERON.Devices.Barcode.BarcodeCommon;
using static Solletia.OBERON.Devices.Barcode.BarcodeDecode;

namespace Solletia.OBERON.Devices.Barcode
{
    /// <summary>
    /// Čiarový kód načítaný skenerom a jeho dekódované údaje: druh kódu, kód pre hľadanie skladovej
    /// karty, pri váženom tovare kód pokladne a hmotnosť, pri GS1 kóde zoznam údajov podľa
    /// aplikačných identifikátorov (dátum výroby, exspirácie, sériové číslo ...).
    /// </summary>
    public class Barcode
    {
        // GS1 oddeľovač (FNC1) za údajom premenlivej dĺžky
        private const char CONST_GS = (char)29;

        // AI -> pevná dĺžka údaja (0 = premenlivá, najviac 20 znakov, ukončená GS alebo koncom kódu)
        private static readonly Dictionary<string, int> CONST_AI_Length = new Dictionary<string, int>
        {
            { "00", 18 }, { "01", 14 }, { "02", 14 }, { "10", 0 }, { "11", 6 }, { "12", 6 }, { "13", 6 },
            { "15", 6 }, { "16", 6 }, { "17", 6 }, { "21", 0 }, { "7003", 10 }
        };

        public Barcode(string u_BarCode)
        {
            BarCode = u_BarCode;
            // The list is created before any branch, so ValueItemList is an empty list rather than
            // null for every kind, including None. The GS1 decoder also casts this same object
            // back to a List and appends to it.
            ValueItemList = new List<BarCodeScanner_ValueItem>();

            if (string.IsNullOrEmpty(u_BarCode)) { BarCodeType = enm_BarCodeType.None; return; }

            // The GS1 test runs before the weight-code test, so any input it accepts is decoded as
            // GS1 and never reaches the weight-code check.
            if (z_IsDataBar(u_BarCode))
            {
                BarCodeType = enm_BarCodeType.DataBar;
                z_DataBar_Decode(u_BarCode);
            }
            else if (Solletia.Basic.Numerics.IsNumeric(u_BarCode) && StockCardFeatures.WeightCode_Detection(u_BarCode))
            {
                // 2X CCCCC WWWWW K: kód pokladne a hmotnosť v gramoch
                BarCodeType = enm_BarCodeType.WeightCode;
                // Example: 2200042015007 gives CashRegisterCode "42" (characters 2-6 are "00042",
                // with leading zeros trimmed) and WeightGram 1500 (characters 7-11 are "01500").
                // The last digit is not read.
                CashRegisterCode = u_BarCode.Substring(2, 5).TrimStart('0');
                WeightGram = decimal.Parse(u_BarCode.Substring(7, 5));
            }
            else
            {
                BarCodeType = enm_BarCodeType.StockCard;
            }
        }

        /// <summary>Kód pre hľadanie skladovej karty (pri GS1 kóde GTIN, EAN-13 bez úvodnej nuly).</summary>
        public string BarCode { get; set; }
        public enm_BarCodeType BarCodeType { get; set; }
        public string CashRegisterCode { get; set; }
        public decimal WeightGram { get; set; }
        public IEnumerable<BarCodeScanner_ValueItem> ValueItemList { get; set; }

        private static bool z_IsDataBar(string u_BarCode)
        {
            // A plain 13-digit EAN starting with 01 stays a stock card code, because it is not
            // longer than 16 characters. A leading parenthesis, a leading ] or any GS character is
            // enough on its own to mark the input as GS1.
            return u_BarCode.StartsWith("(") || u_BarCode.StartsWith("]") || u_BarCode.IndexOf(CONST_GS) >= 0
                || (u_BarCode.StartsWith("01") && u_BarCode.Length > 16);
        }

        private void z_DataBar_Decode(string u_BarCode)
        {
            List<BarCodeScanner_ValueItem> tmp_List = (List<BarCodeScanner_ValueItem>)ValueItemList;
            List<KeyValuePair<string, string>> tmp_Values = new List<KeyValuePair<string, string>>();

            if (u_BarCode.StartsWith("("))
            {
                // čitateľný tvar: (01)08591234567890(17)251231(21)SN1
                foreach (string tmp_Part in u_BarCode.Split(new[] { '(' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    int tmp_End = tmp_Part.IndexOf(')');
                    // A part with no closing parenthesis ends the parse, and the values already
                    // read are kept.
                    if (tmp_End < 0) { break; }
                    tmp_Values.Add(new KeyValuePair<string, string>(tmp_Part.Substring(0, tmp_End), tmp_Part.Substring(tmp_End + 1)));
                }
            }
            else
            {
                // tvar zo skenera: symbology identifier (]C1, ]d2, ]e0, ]Q3), údaje za sebou, GS za premenlivou dĺžkou
                string tmp_Text = u_BarCode.StartsWith("]") && u_BarCode.Length >= 3 ? u_BarCode.Substring(3) : u_BarCode;
                // Example: "]C1" + "0108591234567890" + "10ABC" + GS + "17251231". After the
                // three-character prefix is dropped, 01 reads 14 characters, 10 reads up to the GS
                // ("ABC"), the GS is skipped, and 17 reads "251231".
                int tmp_Pos = 0;
                while (tmp_Pos < tmp_Text.Length)
                {
                    if (tmp_Text[tmp_Pos] == CONST_GS) { tmp_Pos++; continue; }
                    string tmp_AI = CONST_AI_Length.Keys.FirstOrDefault(ai => string.CompareOrdinal(tmp_Text, tmp_Pos, ai, 0, ai.Length) == 0);
                    if (tmp_AI == null) { break; }   // neznámy AI: dĺžku údaja nepoznáme, ďalej sa nedá čítať
                    tmp_Pos += tmp_AI.Length;
                    int tmp_Length = CONST_AI_Length[tmp_AI];
                    if (tmp_Length == 0)
                    {
                        int tmp_End = tmp_Text.IndexOf(CONST_GS, tmp_Pos);
                        tmp_Length = (tmp_End < 0 ? tmp_Text.Length : tmp_End) - tmp_Pos;
                    }
                    // A fixed length is clamped to the characters that remain, so a truncated code
                    // yields a short last value instead of an out-of-range Substring.
                    tmp_Length = System.Math.Min(tmp_Length, tmp_Text.Length - tmp_Pos);
                    tmp_Values.Add(new KeyValuePair<string, string>(tmp_AI, tmp_Text.Substring(tmp_Pos, tmp_Length)));
                    tmp_Pos += tmp_Length;
                }
            }

            // Only AIs 01, 11, 17, 7003 and 21 are kept. Other AIs, such as 10, only advance the
            // read position.
            foreach (KeyValuePair<string, string> tmp_Value in tmp_Values)
            {
                switch (tmp_Value.Key)
                {
                    case "01":
                        // A 14-digit GTIN with a leading zero is cut to 13 digits, so
                        // 08591234567890 becomes 8591234567890.
                        BarCode = tmp_Value.Value.Length == 14 && tmp_Value.Value.StartsWith("0") ? tmp_Value.Value.Substring(1) : tmp_Value.Value;
                        break;
                    case "11":
                        tmp_List.Add(new BarCodeScanner_ValueItem { ItemType = enm_BarCodeScanner_ValueItemType.ProductionDate, ValueObj = tmp_Value.Value, ValueText = tmp_Value.Value });
                        break;
                    case "17":
                        tmp_List.Add(new BarCodeScanner_ValueItem { ItemType = enm_BarCodeScanner_ValueItemType.ExpirationDate, ValueObj = tmp_Value.Value, ValueText = tmp_Value.Value });
                        break;
                    case "7003":
                        // ValueObj keeps only the first six characters, which are the date.
                        // ValueText keeps the whole value.
                        tmp_List.Add(new BarCodeScanner_ValueItem { ItemType = enm_BarCodeScanner_ValueItemType.ExpirationDateTime, ValueObj = tmp_Value.Value.Length >= 6 ? tmp_Value.Value.Substring(0, 6) : tmp_Value.Value, ValueText = tmp_Value.Value });
                        break;
                    case "21":
                        tmp_List.Add(new BarCodeScanner_ValueItem { ItemType = enm_BarCodeScanner_ValueItemType.SerialNumber, ValueObj = tmp_Value.Value, ValueText = tmp_Value.Value });
                        break;
                }
            }
        }
    }
}
