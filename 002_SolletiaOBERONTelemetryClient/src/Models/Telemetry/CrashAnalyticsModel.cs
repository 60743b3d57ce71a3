/*
 * Client-side crash analytics models that mirror the API shapes one to one. CrashAnalyticsModel
 * holds a single crash record and converts itself into the wire model through ToAPIModels.
 * CrashAnalyticsSendRequestModel wraps one such record. CrashAnalyticsLoadRequestModel holds the
 * lookup fields. Keeping property names and types aligned with CrashAnalyticsAPIModel is what lets
 * the conversion stay a plain field copy.
 */
using Solletia.OBERON.TelemetryClient.APIModels.CrashAnalytics;
using System;

namespace Solletia.OBERON.TelemetryClient.Models.Telemetry
{
    public class CrashAnalyticsModel
    {
        public string CompanyDBGUID { get; set; }
        public string IdentificationNumber { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public string BranchName { get; set; }
        public string AppName { get; set; }
        public string Version { get; set; }
        public string APIVersion { get; set; }
        public string DeviceID { get; set; }
        public string DeviceInfo { get; set; }
        public string DeviceOS { get; set; }
        public DateTime TelemetryDate { get; set; }
        public int TelemetryType { get; set; }
        public string ValueStr { get; set; }
        public decimal ValueNum { get; set; }
        public string ValueGroupBy { get; set; }
        public string Message { get; set; }
        public string MessageFull { get; set; }
        /// <summary>
        /// Raw payload bytes; the conversion shares this array rather than copying it.
        /// </summary>
        public byte[] ByteData { get; set; }

        /// <summary>
        /// Copies all 19 properties directly, with no validation, so nulls and defaults pass
        /// through as they are. Because ByteData is assigned by reference, changing the array after
        /// conversion also changes the API model.
        /// </summary>
        public CrashAnalyticsAPIModel ToAPIModels()
        {
            return new CrashAnalyticsAPIModel
            {
                CompanyDBGUID = CompanyDBGUID,
                IdentificationNumber = IdentificationNumber,
                Name = Name,
                City = City,
                BranchName = BranchName,
                AppName = AppName,
                Version = Version,
                APIVersion = APIVersion,
                DeviceID = DeviceID,
                DeviceInfo = DeviceInfo,
                DeviceOS = DeviceOS,
                TelemetryDate = TelemetryDate,
                TelemetryType = TelemetryType,
                ValueStr = ValueStr,
                ValueNum = ValueNum,
                ValueGroupBy = ValueGroupBy,
                Message = Message,
                MessageFull = MessageFull,
                ByteData = ByteData
            };
        }
       
    }
    public class CrashAnalyticsLoadRequestModel
    {
        public string CompanyDBGUID { get; set; }
        public DateTime DateTime { get; set; }
        public string IdentificationNumber { get; set; }
        public string Name { get; set; }
        public string AppName { get; set; }
        public string DeviceId { get; set; }
        public string Message { get; set; }
    }
    public class CrashAnalyticsSendRequestModel
    {
        /// <summary>
        /// Only one record per request; its ToAPIModels result fills
        /// CrashAnalyticsSendRequestAPIModel.CrashAnalytics.
        /// </summary>
        public CrashAnalyticsModel CrashAnalytics { get; set; }
    }
}
