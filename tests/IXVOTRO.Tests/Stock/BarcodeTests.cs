/*
 * Checks what Barcode reads out of a scanned string, its type and code. It also checks how
 * SerialNumberItem pulls the serial and the date out of a GS1 code.
 */
using Solletia.OBERON.Devices.Barcode;
using Solletia.OBERON.Stock.SerialNumbers;
using System;
using System.Linq;
using Xunit;

namespace IXVOTRO.Tests.Stock
{
    public class BarcodeTests
    {
        [Fact]
        public void GS1_ScannerFormDecodesProductAndSerialWithDates()
        {
            // symbology identifier, GTIN, batch (variable, ended by GS), expiry date and time, serial
            Barcode lc_Code = new Barcode("]C10108580001000013" + "10L42\u001D" + "70032703151200" + "21SN-9");
            // The 14-digit GTIN after AI 01 loses its leading zero and becomes the 13-digit
            // product code.
            Assert.Equal((BarcodeCommon.enm_BarCodeType.DataBar, "8580001000013"), (lc_Code.BarCodeType, lc_Code.BarCode));

            SerialNumberItem lc_Serial = new SerialNumberItem();
            Assert.True(lc_Serial.FromDataBar(lc_Code).Result);
            // The expiry from AI 7003 carries a time, but DateWarrantedOut keeps only the date.
            Assert.Equal(("SN-9", new DateTime(2027, 3, 15)), (lc_Serial.SerialNumber, lc_Serial.DateWarrantedOut));
        }

        [Fact]
        public void WeightCode_GivesTheCashRegisterCodeAndGrams()
        {
            // Starting with 27 makes this a weight code. The test expects the cash register code
            // 123 and 1500 grams from the digits that follow.
            Barcode lc_Code = new Barcode("2700123015002");
            Assert.Equal((BarcodeCommon.enm_BarCodeType.WeightCode, "123", 1500m), (lc_Code.BarCodeType, lc_Code.CashRegisterCode, lc_Code.WeightGram));
            Assert.Equal(BarcodeCommon.enm_BarCodeType.StockCard, new Barcode("8580001000013").BarCodeType);
        }
    }
}
