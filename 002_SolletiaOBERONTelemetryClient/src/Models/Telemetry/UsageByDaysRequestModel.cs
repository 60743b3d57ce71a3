/*
 * Telemetry type and day count as integers; the client's serializer settings omit either one when
 * it is zero.
 */
namespace Solletia.OBERON.TelemetryClient.Models.Telemetry
{
    public class UsageByDaysRequestModel
    {
        public int TelemetryType { get; set; }

        public int DaysCount { get; set; }
    }
}
