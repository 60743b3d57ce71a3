/*
 * Tests the hex and HSL colour conversions of Colors and UniversalPropertyComparer, which sorts
 * objects by a property named in a string. The comparer tests sort a small Row list in place with
 * List.Sort and read the order back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Solletia.Basic.Comparers;
using Solletia.Basic.Drawing;
using Xunit;

namespace IXVOTRO.Tests.Basic
{
    public class DrawingTests
    {
        [Fact]
        public void HexColour_ParsesEachLengthAndWritesBackWithoutOpaqueAlpha()
        {
            Assert.Equal(Color.FromArgb(0xFF, 0x12, 0xAB, 0xEF), Colors.Convert_Hex_ToColor("#12ABEF"));
            // With eight digits the first pair is alpha, so 80 gives alpha 0x80; six digits get an
            // opaque 0xFF.
            Assert.Equal(Color.FromArgb(0x80, 0x12, 0xAB, 0xEF), Colors.Convert_Hex_ToColor("8012ABEF"));
            // With the true argument the result starts with '#', and the opaque alpha is dropped,
            // which leaves six digits.
            Assert.Equal("#12ABEF", Colors.Convert_Color_ToHex(Colors.Convert_Hex_ToColor("12ABEF"), true));
            Assert.Equal("8012ABEF", Colors.Convert_Color_ToHex(Color.FromArgb(0x80, 0x12, 0xAB, 0xEF)));
            // not a colour: opaque black
            Assert.Equal(Color.FromArgb(0xFF, 0, 0, 0), Colors.Convert_Hex_ToColor("xyz"));
        }

        [Fact]
        public void HexColour_DoublesShortFormDigits()
        {
            Assert.Equal(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF), Colors.Convert_Hex_ToColor("#FFF"));
            // Four short digits are alpha followed by RGB: F, D, A and C double to FF, DD, AA and
            // CC.
            Assert.Equal(Color.FromArgb(0xFF, 0xDD, 0xAA, 0xCC), Colors.Convert_Hex_ToColor("#FDAC"));
        }

        [Fact]
        public void HslConversion_RoundTripsAColour()
        {
            var colour = Color.FromArgb(255, 200, 100, 50);
            // ToArgb compares the packed value, so 200, 100 and 50 must come back exactly after
            // the trip through HSL.
            Assert.Equal(colour.ToArgb(), Colors.Convert_HSL_ToColor(Colors.Convert_Color_ToHSL(colour)).ToArgb());
        }

        class Row { public string Name { get; set; } public decimal Amount { get; set; } }

        [Fact]
        public void PropertyComparer_SortsNumbersByValueAndHonoursDirection()
        {
            var rows = new List<Row> { new Row { Name = "b", Amount = 10 }, new Row { Name = "a", Amount = 9 }, new Row { Name = "c", Amount = 100 } };
            rows.Sort(new UniversalPropertyComparer<Row>("Amount"));
            // Amount sorts as a decimal, so 9 comes before 10 and 100; sorted as text, 10 and 100
            // would come before 9.
            Assert.Equal(new[] { 9m, 10m, 100m }, rows.ConvertAll(r => r.Amount));
            rows.Sort(new UniversalPropertyComparer<Row>("Name", ListSortDirection.Descending));
            Assert.Equal("cba", string.Concat(rows.ConvertAll(r => r.Name)));
        }

        [Fact]
        public void PropertyComparer_SortsNullElementFirst()
        {
            var rows = new List<Row> { new Row { Amount = 10 }, null, new Row { Amount = 9 } };
            rows.Sort(new UniversalPropertyComparer<Row>("Amount"));
            Assert.Equal(new decimal?[] { null, 9m, 10m }, rows.ConvertAll(r => r?.Amount));
        }
    }
}
