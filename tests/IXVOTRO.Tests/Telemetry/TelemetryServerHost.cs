/*
 * Starts the telemetry server app inside the test process, optionally seeded with a JSON data
 * file, and hands out API clients bound to its address. The constructor blocks until the server
 * listens. NewClient builds a fresh client on each call, and LoggedInClient adds a login that must
 * succeed. Dispose stops the app, so Url is only usable between construction and Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Solletia.OBERON.TelemetryClient;
using Solletia.OBERON.TelemetryClient.Models.Users;
using TelemetryServer;
using Xunit;

namespace IXVOTRO.Tests.Telemetry
{
    /// <summary>
    /// The telemetry stand-in server (stubs/TelemetryServer) started in-process on a free 127.0.0.1 port.
    /// </summary>
    internal sealed class TelemetryServerHost : IDisposable
    {
        // the credential in the server's TelemetryServer.json (the same placeholder that 003's LogEngine sends)
        public static UserLoginModel Credential(string password = "<TELEMETRY_CLIENT_PASSWORD>") => new UserLoginModel { Email = "client@vendor.example", Password = password };

        private readonly WebApplication _App;

        public string Url { get; }

        public TelemetryServerHost(string dataJson = null)
        {
            // Port 0 lets the operating system pick a free port; the real address is read back
            // from Urls once the app has started.
            var args = new[] { "--urls", "http://127.0.0.1:0" };
            if (dataJson != null)
            {
                // A new GUID in each name keeps two hosts from writing the same temp file; the
                // file is left on disk afterwards.
                string file = Path.Combine(Path.GetTempPath(), "telemetry-" + Guid.NewGuid() + ".json");
                File.WriteAllText(file, dataJson);
                args = args.Concat(new[] { "--data", file }).ToArray();
            }
            _App = TelemetryServerApp.Create(args);
            // Blocking here means Urls already holds the bound address on the next line.
            _App.StartAsync().GetAwaiter().GetResult();
            // Single throws unless the app bound exactly one address.
            Url = _App.Urls.Single();
        }

        /// <summary>A 002 client through the named "TelemetryHttpClient" registration, pointed at this server.</summary>
        public OBERONTelemetryAPIClient NewClient()
        {
            var services = new ServiceCollection();
            services.AddHttpClient(OBERONTelemetryAPIClient.CONST_HTTP_CLIENT_NAME, c => c.BaseAddress = new Uri(Url));
            // Each call builds its own service provider, so clients share only the server they
            // point at.
            return new OBERONTelemetryAPIClient(services.BuildServiceProvider().GetRequiredService<IHttpClientFactory>());
        }

        public async Task<OBERONTelemetryAPIClient> LoggedInClient()
        {
            var client = NewClient();
            // Fails the test at once when the login's ZalvonoException.Result is false, so callers
            // always receive an authenticated client.
            Assert.True((await client.API.User.Login(Credential())).ZalvonoException.Result);
            return client;
        }

        public void Dispose()
        {
            _App.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)_App).Dispose();
        }
    }
}
