/*
 * Pairs a date with an integer Count for that date.
 */
using System;

namespace Solletia.OBERON.TelemetryClient.Models.Telemetry
{
    public class UsageByDaysModel
    {
        public DateTime TelemetryDate { get; set; }

        public int Count { get; set; }

    }
}
