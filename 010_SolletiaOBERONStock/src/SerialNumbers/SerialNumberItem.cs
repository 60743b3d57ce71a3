/*
 * Fills a serial-number record from a decoded barcode: FromDataBar walks the barcode's value items
 * and routes each recognised type to one property. Date items go through ParseDateTimeFromDataBar
 * first, with a plain yyMMdd parse as a fallback. A failure on one item is swallowed locally, so
 * that property keeps its previous value and the loop goes on. The constructor gives every new
 * instance its own GUID string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solletia.OBERON.Stock.SerialNumbers
{
    public class SerialNumberItem
    {
        public SerialNumberItem()
        {
            try
            {
                // GUID is still null when the constructor body runs, so each new instance gets a
                // fresh GUID string here.
                if (string.IsNullOrWhiteSpace(this.GUID)) { this.GUID = System.Guid.NewGuid().ToString(); }
            }
            catch { }
        }
        public string GUID { get; set; }
        public string SerialNumber { get; set; }
        public decimal Amount { get; set; }
        public string Unit { get; set; }
        public System.DateTime DateProduction { get; set; }
        public System.DateTime DateWarrantedIn { get; set; }
        public System.DateTime DateWarrantedOut { get; set; }
        public Solletia.Basic.Exceptions.ZalvonoException FromDataBar(Solletia.OBERON.Devices.Barcode.Barcode u_Barcode)
        {
            Solletia.Basic.Exceptions.ZalvonoException Return = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();            
            try
            {
                // A null ValueItemList is treated as empty, so the loop does nothing and the
                // method still reports success.
                IEnumerable<Solletia.OBERON.Devices.Barcode.BarcodeDecode.BarCodeScanner_ValueItem> Items = u_Barcode.ValueItemList;
                foreach (Solletia.OBERON.Devices.Barcode.BarcodeDecode.BarCodeScanner_ValueItem Item in Items ?? Enumerable.Empty<Solletia.OBERON.Devices.Barcode.BarcodeDecode.BarCodeScanner_ValueItem>())
                {                    
                    switch (Item.ItemType)
                    {
                        // The cast to string throws if ValueObj is not a string. If both parses
                        // reject the text, an exception is thrown too. Either way the catch
                        // swallows it and DateProduction keeps its old value.
                        case Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeScanner_ValueItemType.ProductionDate: // Production date
                            try
                            {
                                DateTime ParsedDateTime = new DateTime();
                                // When the strict parse fails, the fallback on the next line
                                // parses the same text again without the day "00" adjustment.
                                Return = this.ParseDateTimeFromDataBar((string)Item.ValueObj, out ParsedDateTime);
                                if (!Return.Result) { ParsedDateTime = DateTime.ParseExact((string)Item.ValueObj, "yyMMdd", null); }
                                this.DateProduction = ParsedDateTime;
                            }
                            catch { }
                            break;
                        // Expiration dates are stored as DateWarrantedIn, not as a separate expiry
                        // field.
                        case Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeScanner_ValueItemType.ExpirationDate: // Expiration date or Warranted In
                            try
                            {
                                DateTime ParsedDateTime = new DateTime();
                                Return = this.ParseDateTimeFromDataBar((string)Item.ValueObj, out ParsedDateTime);
                                if (!Return.Result) { ParsedDateTime = DateTime.ParseExact((string)Item.ValueObj, "yyMMdd", null); }
                                this.DateWarrantedIn = ParsedDateTime;
                            }
                            catch { }
                            break;
                        // ExpirationDateTime fills DateWarrantedOut, using the same parse steps as
                        // the other date cases.
                        case Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeScanner_ValueItemType.ExpirationDateTime: // Warranted Out (Warranty end) 
                            try
                            {
                                DateTime ParsedDateTime = new DateTime();
                                Return = this.ParseDateTimeFromDataBar((string)Item.ValueObj, out ParsedDateTime);
                                if (!Return.Result) { ParsedDateTime = DateTime.ParseExact((string)Item.ValueObj, "yyMMdd", null); }
                                this.DateWarrantedOut = ParsedDateTime;
                            }
                            catch { }
                            break;
                        case Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeScanner_ValueItemType.SerialNumber: // Serial number                            
                            // The serial number comes from ValueText, while the dates come from
                            // ValueObj.
                            try { this.SerialNumber = Item.ValueText; }
                            catch { }
                            break;
                        default:
                            break;
                    }
                }
                // Result is forced to true whatever happened to single items. The returned object
                // may still be the last date parse's failure object.
                Return.Result = true;
            }
            catch (Exception ex) { return Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri napĺňaní údajov sériového čísla z čiarového kódu. " + ex.Message); }
            return Return;
        }
        private Solletia.Basic.Exceptions.ZalvonoException ParseDateTimeFromDataBar(string u_DateTime, out DateTime urf_ParsedDateTime)
        {
            Solletia.Basic.Exceptions.ZalvonoException Return = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            urf_ParsedDateTime = new DateTime();
            try
            {                
                // Any length other than six is rejected. A null input throws here and is caught
                // below, so it also returns a failure result.
                if (u_DateTime.Length != 6) { return Solletia.Basic.Exceptions.ZalvonoException.Get("Dátum je dlhší ako 6 znakov."); }
                string YEAR = u_DateTime.Substring(0, 2);
                string MONTH = u_DateTime.Substring(2, 2);
                string DAY = u_DateTime.Substring(4, 2);
                // A day of "00" becomes the first of the month: "250300" parses as 1 March of year
                // 25, with the century taken from the current culture's two-digit-year rule. A
                // month of "00" is not adjusted, so it fails.
                if (DAY == "00") { DAY = "01"; }
                // The joined digits are the whole format string and contain no placeholders, so
                // string.Format returns them unchanged.
                urf_ParsedDateTime = DateTime.ParseExact(string.Format(YEAR + MONTH + DAY, string.Empty), "yyMMdd", null);                
                Return.Result = true;
            }
            catch (Exception ex) { return Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri spracovaní dátumu. " + ex.Message); }
            return Return;
        }
    }
}
