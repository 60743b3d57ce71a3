namespace Solletia.CrashAnalytics.Models
{
     /// <summary>
     /// Objekt pre uloženie základných informácií o udalosti.
     /// </summary>
    public class CrashAnalyticsEventInfo
    {
        /// <summary>
        /// Typ telemetria.
        /// </summary>
        public int TelemetryType { get; set; }

        /// <summary>
        /// Pomocná textová hodnota udalosti.
        /// </summary>
        public string ValueStr { get; set; }

        /// <summary>
        /// Pomocná číselná hodnota udalosti.
        /// </summary>
        public decimal ValueNum { get; set; }

        /// <summary>
        /// Krátky popis udalosti.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Detailný popis udalosti.
        /// </summary>
        public string MessageFull { get; set; }

        /// <summary>
        /// Binárne dáta. Napr. snímka obrazovky..
        /// </summary>
        public byte[] ByteData { get; set; }
    }
}
