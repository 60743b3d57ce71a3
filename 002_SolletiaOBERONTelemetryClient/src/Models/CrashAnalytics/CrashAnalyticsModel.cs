/*
 * Crash record combining company identity, app, version and API version, device id with optional
 * info and OS, and the same dated type and value fields as a telemetry row. It also holds a short
 * message, an optional full message and optional raw bytes; Newtonsoft writes ByteData as a base64
 * string in JSON.
 */
using System;

namespace Solletia.OBERON.TelemetryClient.Models.CrashAnalytics
{
    public class CrashAnalyticsModel
    {
        public string CompanyDBGUID { get; set; } = null!;

        public string IdentificationNumber { get; set; } = null!;

        public string Name { get; set; } = null!;

        public string City { get; set; } = null!;

        public string BranchName { get; set; } = null!;

        public string AppName { get; set; } = null!;

        public string Version { get; set; } = null!;

        public string APIVersion { get; set; } = null!;

        public string DeviceID { get; set; } = null!;

        public string? DeviceInfo { get; set; }

        public string? DeviceOS { get; set; }

        public DateTime TelemetryDate { get; set; }

        public int TelemetryType { get; set; }

        public string? ValueStr { get; set; }

        public decimal ValueNum { get; set; }

        public string? ValueGroupBy { get; set; }

        public string Message { get; set; } = null!;

        public string? MessageFull { get; set; }

        public byte[]? ByteData { get; set; }

    }
}
