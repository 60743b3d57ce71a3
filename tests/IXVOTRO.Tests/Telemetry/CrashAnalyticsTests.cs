/*
 * Drives the crash-analytics logger end to end: a message or exception is written to a local
 * SQLite file, SendAnalytics logs in to the telemetry server and uploads the stored rows, and a
 * successful upload empties the table. Each test starts a server host, points the shared engine at
 * a fresh database file and that server through Engine, and then reads the uploaded rows back with
 * a logged-in client. A refused login or an unreachable server leaves the rows in place, and an
 * entry with an empty message or without args is not stored.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Solletia.CrashAnalytics.AppEngine;
using Solletia.CrashAnalytics.Database;
using Solletia.OBERON.TelemetryClient;
using Solletia.OBERON.TelemetryClient.Models.CrashAnalytics;
using SQLite;
using Xunit;

namespace IXVOTRO.Tests.Telemetry
{
    /// <summary>003's LogEngine: the local SQLite log and its upload through 002 to the stand-in server. The engine is
    /// the process's one LogEngine, which the app's engines log into too: these tests run in their collection.</summary>
    [Collection("Core")]
    public class CrashAnalyticsTests
    {
        /// <summary>
        /// One GUID for the whole class, sent with every entry so the uploaded row can be matched
        /// to it.
        /// </summary>
        private static readonly string CompanyGuid = Guid.NewGuid().ToString();

        /// <summary>The singleton pointed at a fresh database file and at the given server (settings of the program).</summary>
        private static LogEngine Engine(string serverUrl)
        {
            // A new temporary file on every call means each test starts with an empty table.
            Connector.DatabasePath = Path.Combine(Path.GetTempPath(), "crashanalytics-" + Guid.NewGuid() + ".db");
            OBERONTelemetryAPIClient.API_Domain = serverUrl;
            LogEngine engine = LogEngine.AnalyticsEngine;
            // LogEngine.AnalyticsEngine is one shared instance, so its connector, client and args
            // are replaced on every call rather than kept from an earlier test.
            engine.SQLConnectior = new Connector(engine);
            engine.TelemetryClient = new OBERONTelemetryAPIClient(null);
            engine.InitAnalytics(new AnalyticsArgs { CompanyDBGUID = CompanyGuid, IdentificationNumber = "36123456", Name = "Sklad Alfa", AppName = "IXVOTRO", Version = "2.4.1", DeviceID = "DEV-7" });
            return engine;
        }

        private static bool TableIsEmpty(LogEngine engine) => engine.SQLConnectior.CrashAnalyticsController.CrashAnalyticsTableIsEmpty();

        [Fact]
        public async Task LoggedError_IsStored_Uploaded_AndThenDeleted()
        {
            using var server = new TelemetryServerHost();
            LogEngine engine = Engine(server.Url);

            // An Application entry arrives on the server with TelemetryType 1, as checked below.
            Assert.True(engine.LogAnalytics(new InvalidOperationException("boom"), "Chyba pri uložení výdajky.", LogEngine.enm_LogTraceEventNumber.Application).Result);
            Assert.False(TableIsEmpty(engine));

            Assert.True((await engine.SendAnalytics()).Result);
            // After a successful upload the local row is gone.
            Assert.True(TableIsEmpty(engine));

            var client = await server.LoggedInClient();
            var row = Assert.Single((await client.API.CrashAnalytics.CrashAnalyticsLoad(new CrashAnalyticsLoadRequestModel { DeviceId = "DEV-7" })).data);
            Assert.Equal(("Chyba pri uložení výdajky.", CompanyGuid, 1, "Sklad Alfa"), (row.Message, row.CompanyDBGUID, row.TelemetryType, row.Name));
            Assert.Contains("boom", row.MessageFull);
        }

        [Fact]
        public async Task StoredRow_IsUploaded_WithItsGroupingValue()
        {
            using var server = new TelemetryServerHost();
            LogEngine engine = Engine(server.Url);
            // Writing through SQLite straight into the same file shows that SendAnalytics uploads
            // rows it did not log itself, with ValueGroupBy kept.
            using (var db = new SQLiteConnection(Connector.DatabasePath))
                db.Insert(new Solletia.CrashAnalytics.Database.Models.CrashAnalytics { DeviceID = "DEV-8", TelemetryDate = DateTime.Now, TelemetryType = 1, Message = "Chyba", MessageFull = "detail", ValueGroupBy = "Výdajky" });

            Assert.True((await engine.SendAnalytics()).Result);
            var client = await server.LoggedInClient();
            Assert.Equal("Výdajky", Assert.Single((await client.API.CrashAnalytics.CrashAnalyticsLoad(new CrashAnalyticsLoadRequestModel { DeviceId = "DEV-8" })).data).ValueGroupBy);
        }

        [Fact]
        public async Task Entry_IsKept_WhenTheServerRefusesTheLogin_OrIsAway()
        {
            // A server configured with an empty user list refuses every login.
            using var server = new TelemetryServerHost("{ \"Version\": \"1.0\", \"Users\": [] }");
            LogEngine engine = Engine(server.Url);
            Assert.True(engine.LogAnalytics("Neprišla odpoveď.", "SaveReleaseNote", LogEngine.enm_LogTraceEventNumber.Communication).Result);

            var refused = await engine.SendAnalytics();
            Assert.False(refused.Result);
            Assert.Contains("prihlásení", refused.Message);
            Assert.False(TableIsEmpty(engine));

            // With the server disposed the next send cannot connect and fails with error number 1,
            // still keeping the row.
            server.Dispose();
            var away = await engine.SendAnalytics();
            Assert.Equal((false, 1), (away.Result, away.ErrNumber));
            Assert.False(TableIsEmpty(engine));
        }

        [Fact]
        public void Entry_WithoutInitialisedArgsOrMessages_IsNotStored()
        {
            using var server = new TelemetryServerHost();
            LogEngine engine = Engine(server.Url);
            // An empty message is refused even with args set.
            Assert.False(engine.LogAnalytics("", "detail", LogEngine.enm_LogTraceEventNumber.Application).Result);
            // Without args even a non-empty message is refused.
            engine.AnalyticsArgs = null;
            Assert.False(engine.LogAnalytics("msg", "detail", LogEngine.enm_LogTraceEventNumber.Application).Result);
            Assert.True(TableIsEmpty(engine));
        }
    }
}
