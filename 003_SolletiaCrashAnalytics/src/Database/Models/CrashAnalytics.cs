using System;
using SQLite;

namespace Solletia.CrashAnalytics.Database.Models
{
    /// <summary>
    /// Analytické dáta.
    /// </summary>
    [Table("crashanalytics")]
    public class CrashAnalytics
    {
        /// <summary>
        /// Primárny kľúč tabuľky.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Identifikátor firemnej databázy. Hodnota typu GUID v byte array.
        /// </summary>
        [MaxLength(16)]
        public byte[] CompanyDBGUIDBytes { get; set; }

        /// <summary>
        /// IČO. 
        /// </summary>
        public string IdentificationNumber { get; set; }

        /// <summary>
        /// Názov spoločnosti.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Mesto.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Názov pobočky.
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// Názov aplikácie.
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// Verzia aplikácie.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Verzia API.
        /// </summary>
        public string APIVersion { get; set; }

        /// <summary>
        /// Identifikátor zariadenia.
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// Informácia o zariadení. Napr. Model.
        /// </summary>
        public string DeviceInfo { get; set; }

        /// <summary>
        /// Verzia OS na zariadení.
        /// </summary>
        public string DeviceOS { get; set; }

        /// <summary>
        /// Dátum a čas vytvorenia telemetra.
        /// </summary>
        public DateTime TelemetryDate { get; set; }

        /// <summary>
        /// Typ telemetra. Image, Error...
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
        /// Pomocná hodnota na zoskupenie udalostí.
        /// </summary>
        public string ValueGroupBy { get; set; }

        /// <summary>
        /// Krátky popis telemetra.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Detailný popis telemetra.
        /// </summary>
        public string MessageFull { get; set; }

        /// <summary>
        /// Array of byte. Screen/Screen ...
        /// </summary>
        public byte[] ByteData { get; set; }
    }
}
