/*
 * Defines the wire shapes for crash analytics: one crash record with company, application, device
 * and telemetry fields, a set of lookup fields for loading records, and a send request that wraps
 * a single record. CrashAnalyticsModel.ToAPIModels fills CrashAnalyticsAPIModel property by
 * property, so both classes must keep the same property set.
 */
using Solletia.OBERON.TelemetryClient.Models.Telemetry;
using System;

namespace Solletia.OBERON.TelemetryClient.APIModels.CrashAnalytics
{
    public class CrashAnalyticsAPIModel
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
        /// Raw payload bytes attached to the crash record; CrashAnalyticsModel.ToAPIModels assigns
        /// the same array reference here.
        /// </summary>
        public byte[] ByteData { get; set; }
    }
    public class CrashAnalyticsLoadRequestAPIModel
    {
        public string CompanyDBGUID { get; set; }
        public DateTime DateTime { get; set; }
        public string IdentificationNumber { get; set; }
        public string Name { get; set; }
        public string AppName { get; set; }
        public string DeviceId { get; set; }
        public string Message { get; set; }
    }
    public class CrashAnalyticsSendRequestAPIModel
    {
        /// <summary>
        /// Exactly one crash record travels per send request.
        /// </summary>
        public CrashAnalyticsAPIModel CrashAnalytics { get; set; }
    }
}
