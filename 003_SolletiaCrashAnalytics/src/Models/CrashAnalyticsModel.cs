using System;
using Solletia.Basic.Exceptions;
using SQLite;

namespace Solletia.CrashAnalytics.Models
{
    /// <summary>
    /// Analytický dátový model.
    /// </summary>
    public class CrashAnalyticsModel
    {
        /// <summary>
        /// Identifikátor záznamu.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Identifikátor firemnej databázy. Hodnota typu GUID v byte array.
        /// </summary>
        [MaxLength(16)]
        public byte[] CompanyDBGUIDBytes { get; set; }

        /// <summary>
        /// Dátum a čas vytvorenia záznamu na strane telemetria.
        /// </summary>
        public DateTime DateTimeCreate { get; set; }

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
        /// Byte array. Screen/Screen ...
        /// </summary>
        public byte[] ByteData { get; set; }

        /// <summary>
        /// Naplní model z databázového modelu.
        /// </summary>
        /// <param name="u_CrashAnalytics"></param>
        /// <returns></returns>
        internal ZalvonoException FromCrashAnalyticsDataModel(Database.Models.CrashAnalytics u_CrashAnalytics)
        {
            // Conversion from the database row of the same name into the upload model. The result
            // is returned rather than thrown: Result is true only when every field was copied, and
            // any exception becomes an error with code 1.
            ZalvonoException ER = ZalvonoException.GetDefault();

            try
            {
                // The row Id is kept so the caller can pass it to DeleteAnalytics once the record
                // has been sent.
                Id = u_CrashAnalytics.Id;
                // The byte array is assigned by reference, so this model and the row share the
                // same array.
                CompanyDBGUIDBytes = u_CrashAnalytics.CompanyDBGUIDBytes;
                IdentificationNumber = u_CrashAnalytics.IdentificationNumber;
                Name = u_CrashAnalytics.Name;
                City = u_CrashAnalytics.City;
                BranchName = u_CrashAnalytics.BranchName;
                AppName = u_CrashAnalytics.AppName;
                Version = u_CrashAnalytics.Version;
                APIVersion = u_CrashAnalytics.APIVersion;
                DeviceID = u_CrashAnalytics.DeviceID;
                DeviceInfo = u_CrashAnalytics.DeviceInfo;
                DeviceOS = u_CrashAnalytics.DeviceOS;
                // DateTimeCreate is not filled here and keeps its default value in the upload model.
                TelemetryDate = u_CrashAnalytics.TelemetryDate;

                TelemetryType = u_CrashAnalytics.TelemetryType;
                ValueStr = u_CrashAnalytics.ValueStr;
                ValueNum = u_CrashAnalytics.ValueNum;
                ValueGroupBy = u_CrashAnalytics.ValueGroupBy;
                Message = u_CrashAnalytics.Message;
                MessageFull = u_CrashAnalytics.MessageFull;
                ByteData = u_CrashAnalytics.ByteData;

                ER.Result = true;
            }
            catch (Exception ex)
            {
                // A null row fails on the first field access and lands here with the exception
                // message appended.
                ER = ZalvonoException.Get("Chyba pri konverzii analytických dát z databázy. " + ex.Message, 1);
            }

            return ER;
        }
    }
}
