/*
 * Aggregated row: an optional group key, a text value and an integer Summary.
 */
namespace Solletia.OBERON.TelemetryClient.Models.Telemetry
{
    public class TelemetryItemsSumModel
    {
        public string? ValueGroupBy { get; set; }

        public string ValueStr { get; set; } = null!;

        public int Summary { get; set; }

    }
}
