/*
 * Groups the telemetry client's feature objects and builds five of them in the constructor. Each
 * one is handed the same OBERONTelemetryAPIClient, so all of them share one HttpClient and its
 * settings. Construction errors are written to the console instead of thrown, so a caller can get
 * an object whose features are partly or wholly null.
 */
using System;

namespace Solletia.OBERON.TelemetryClient
{
    public class API
    {
        private readonly OBERONTelemetryAPIClient _OBERONTelemetryAPIClient;

        private Features.User prp_User;

        private Features.Info prp_Info;

        private Features.Telemetry prp_Telemetry;

        private Features.CrashAnalytics prp_CrashAnalytics;

        private Features.DashboardData prp_DashboardData;

        public API(OBERONTelemetryAPIClient u_OBERONTelemetryAPIClient)
        {
            try
            {
                _OBERONTelemetryAPIClient = u_OBERONTelemetryAPIClient;

                // Must run after the field assignment so every feature receives the client rather
                // than null.
                InitFeatures();
            }
            catch (Exception ex)
            {
                Console.WriteLine("APIFeatures error: " + ex.Message);
            }
        }

        public Features.User User { get => prp_User; set => prp_User = value; }

        public Features.Info Info { get => prp_Info; set => prp_Info = value; }

        public Features.Telemetry Telemetry { get => prp_Telemetry; set => prp_Telemetry = value; }

        public Features.CrashAnalytics CrashAnalytics { get => prp_CrashAnalytics; set => prp_CrashAnalytics = value; }

        public Features.DashboardData DashboardData { get => prp_DashboardData; set => prp_DashboardData = value; }

        private void InitFeatures()
        {
            try
            {
                // If any constructor here throws, the features after it stay null; for example, a
                // failure in Telemetry leaves CrashAnalytics and DashboardData unset.
                prp_User = new Features.User(_OBERONTelemetryAPIClient);
                prp_Info = new Features.Info(_OBERONTelemetryAPIClient);
                prp_Telemetry = new Features.Telemetry(_OBERONTelemetryAPIClient);
                prp_CrashAnalytics = new Features.CrashAnalytics(_OBERONTelemetryAPIClient);
                prp_DashboardData = new Features.DashboardData(_OBERONTelemetryAPIClient);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
    }
}
