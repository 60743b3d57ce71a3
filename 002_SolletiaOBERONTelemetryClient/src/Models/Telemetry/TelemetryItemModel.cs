/*
 * One telemetry measurement: its date, integer type, optional text value and decimal value.
 */
using System;

namespace Solletia.OBERON.TelemetryClient.Models.Telemetry
{
    public class TelemetryItemModel
    {
        public DateTime TelemetryDate { get; set; }

        public int TelemetryType { get; set; }

        public string? ValueStr { get; set; }

        public decimal ValueNum { get; set; }

    }
}
