using System;
using System.Net;
using System.Net.Sockets;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.Core
{
    /// <summary>The OBERON stand-in on a free 127.0.0.1 port for the engine tests.</summary>
    public sealed class CoreServerFixture : IDisposable
    {
        public OBERONServer.OBERONServer Server { get; }

        public CoreServerFixture()
        {
            TcpListener lc_Probe = new TcpListener(IPAddress.Loopback, 0);
            lc_Probe.Start();
            int lc_Port = ((IPEndPoint)lc_Probe.LocalEndpoint).Port;
            lc_Probe.Stop();
            Server = OBERONServer.OBERONServer.Start(lc_Port);
        }

        public void Dispose() { Server.Dispose(); }
    }

    /// <summary>The engine tests share process-wide state (preferences, the registered engine, the culture).</summary>
    [CollectionDefinition("Core")]
    public class CoreCollection : ICollectionFixture<CoreServerFixture> { }

    internal static class CoreEngine
    {
        /// <summary>A new engine registered as App registers it, its settings loaded and pointed at the given
        /// service (demo or OBERON at u_Address).</summary>
        public static AppEngine.AppEngine New(bool u_Demo, string u_Address)
        {
            AppEngine.AppEngine lc_Engine = new AppEngine.AppEngine();
            DependencyService.RegisterSingleton(lc_Engine);
            lc_Engine.AppConfigurationIXVOTRO.Load();
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.DemoMode = u_Demo;
            lc_Engine.AppConfigurationIXVOTRO.WebServiceSettings.IPAddress = u_Address;
            lc_Engine.AppConfigurationIXVOTRO.WebServiceSettings.SSL = false;
            return lc_Engine;
        }
    }
}
