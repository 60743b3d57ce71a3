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

        /// <summary>The partner Horák with a discount of 10 %, the screw (card 101) at 10.00 (8.13 without VAT) a piece and
        /// in packages of 100 ("bal"), as OBERON keeps them; the action returned puts them back.</summary>
        public Action DiscountedScrewsInPackages()
        {
            OBERONServiceGen2.BusinessPartner lc_Horak = Server.Store.BusinessPartners.Find(x => x.IDNum == 11);
            OBERONServiceGen2.StockCard lc_Card = Server.Store.StockCards.Find(x => x.IDNum == 101);
            var lc_Kept = (lc_Horak.LSDiscountPercent, lc_Card.PricesInfo.PriceWithVAT1, lc_Card.PricesInfo.PriceWithoutVAT1);
            (lc_Horak.LSDiscountPercent, lc_Card.PricesInfo.PriceWithVAT1, lc_Card.PricesInfo.PriceWithoutVAT1) = (10m, 10.00m, 8.13m);
            lc_Card.UnitOthers = new[] { new OBERONServiceGen2.UnitInfo { UnitName = "bal", UnitCoeficient = 100, OnlyIntegerAmount = true, PackageMode = 0, UnitMovementType = 3 } };
            return () => { (lc_Horak.LSDiscountPercent, lc_Card.PricesInfo.PriceWithVAT1, lc_Card.PricesInfo.PriceWithoutVAT1) = lc_Kept; lc_Card.UnitOthers = null; };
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
