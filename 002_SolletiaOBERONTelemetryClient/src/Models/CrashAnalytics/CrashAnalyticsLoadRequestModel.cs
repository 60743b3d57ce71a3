/*
 * Request fields for loading crash records: company DBGUID, identification number, name, app name,
 * device id, message and a DateTime, each string starting as null!.
 */
using System;

namespace Solletia.OBERON.TelemetryClient.Models.CrashAnalytics
{
    public class CrashAnalyticsLoadRequestModel
    {
        public string CompanyDBGUID { get; set; } = null!;

        public DateTime DateTime { get; set; }

        public string IdentificationNumber { get; set; } = null!;

        public string Name { get; set; } = null!;

        public string AppName { get; set; } = null!;

        public string DeviceId { get; set; } = null!;

        public string Message { get; set; } = null!;
    }
}
