namespace Solletia.CrashAnalytics.Models
{
    /// <summary>
    /// Model pre odoslanie analytických dát na server.
    /// </summary>
    public class CrashAnalyticsSendData
    {
        /// <summary>
        /// Konštruktor.
        /// </summary>
        public CrashAnalyticsSendData()
        {
            // The constructor fills CrashAnalytics, so a new instance never holds a null model,
            // even before one is assigned.
            CrashAnalytics = new CrashAnalyticsModel();
        }

        /// <summary>
        /// Analytický model.
        /// </summary>
        public CrashAnalyticsModel CrashAnalytics { get; set; }
    }
}
