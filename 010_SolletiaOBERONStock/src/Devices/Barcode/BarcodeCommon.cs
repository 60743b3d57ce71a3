namespace Solletia.OBERON.Devices.Barcode
{
    /// <summary>
    /// Spoločné typy čiarových kódov načítaných skenerom.
    /// </summary>
    public static class BarcodeCommon
    {
        /// <summary>
        /// Druh načítaného kódu: kód skladovej karty (EAN ...), kód váženého tovaru (EAN-13 s prefixom
        /// 20-29, nesie kód pokladne a hmotnosť v gramoch), GS1 kód s aplikačnými identifikátormi
        /// (DataBar, GS1-128, GS1 DataMatrix).
        /// </summary>
        public enum enm_BarCodeType : byte
        {
            None = 0,
            StockCard = 1,
            WeightCode = 2,
            DataBar = 3
        }

        /// <summary>
        /// Údaj GS1 kódu; hodnota je číslo aplikačného identifikátora (AI).
        /// </summary>
        public enum enm_BarCodeScanner_ValueItemType : int
        {
            None = 0,
            ProductionDate = 11,
            ExpirationDate = 17,
            SerialNumber = 21,
            ExpirationDateTime = 7003
        }
    }
}
