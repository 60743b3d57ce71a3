/*
 * Batch to send: one header plus its item list, serialized under the keys telemetryHeader and
 * telemetryItems.
 */
using System.Collections.Generic;

namespace Solletia.OBERON.TelemetryClient.Models.Telemetry
{
    public class TelemetrySendRequestModel
    {
        public TelemetryHeaderModel telemetryHeader { get; set; } = null!;

        public List<TelemetryItemModel> telemetryItems { get; set; } = null!;
    }
}
