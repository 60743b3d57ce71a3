/*
 * Request envelope holding one crash record under the CrashAnalytics key.
 */
namespace Solletia.OBERON.TelemetryClient.Models.CrashAnalytics
{
    public class CrashAnalyticsSendRequestModel
    {
        public CrashAnalyticsModel CrashAnalytics { get; set; } = null!;
    }
}
