namespace Solletia.OBERON.Devices.Barcode
{
    /// <summary>
    /// Údaje dekódované z čiarového kódu.
    /// </summary>
    public static class BarcodeDecode
    {
        /// <summary>
        /// Jeden údaj GS1 kódu. ValueText je text údaja; ValueObj je pri dátumoch dátum v tvare
        /// yyMMdd (pri AI 7003 bez času), inak ten istý text.
        /// </summary>
        public class BarCodeScanner_ValueItem
        {
            public BarcodeCommon.enm_BarCodeScanner_ValueItemType ItemType { get; set; }
            public object ValueObj { get; set; }
            public string ValueText { get; set; }
        }
    }
}
