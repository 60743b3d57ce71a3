using System.Collections.Generic;
using System.Linq;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Shipping;
using Xunit;

namespace IXVOTRO.Tests.Core
{
    /// <summary>Orders received saved and listed through AppEngine's WebServiceClientOBERON and the OBERON stand-in.</summary>
    [Collection("Core")]
    public class OrderReceivedTests
    {
        /// <summary>
        /// Shared with the whole "Core" collection, so orders saved by earlier tests remain in the
        /// store; the tests look up their own order by its number.
        /// </summary>
        private readonly CoreServerFixture prp_Fixture;

        public OrderReceivedTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; }

        /// <summary>Logs in, saves a new order (with the given packages) and returns its number.</summary>
        private string z_AddOrder(AppEngine.AppEngine u_Engine, params Package[] u_Packages)
        {
            Assert.True(u_Engine.Connect().Result.Result);
            Assert.True(u_Engine.Login("1234").Result);
            Assert.True(u_Engine.AppDataLoad(true, true).Result);
            var lc_Features = u_Engine.RunTimeData.OrderReceivedFeatures;
            // OrderReceived_New fills OrderReceived_Selected, which is the object then changed and
            // passed to OrderReceived_Add.
            Assert.True(lc_Features.OrderReceived_New().Result);
            var lc_New = lc_Features.OrderReceived_Selected;
            // The packages replace the new order's list; with none passed it becomes an empty
            // list.
            lc_New.DocumentShipping.DocumentPackaging.Packages = u_Packages.ToList();
            // OrderReceived_Add fills this result through ref, and its data.Value is the saved
            // order's number.
            OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_Saved = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
            ZalvonoException lc_Result = lc_Features.OrderReceived_Add(lc_New, ref lc_Saved);
            Assert.True(lc_Result.Result, lc_Result.Message);
            return lc_Saved.data.Value;
        }

        [Fact]
        public void OrdersList_MatchesTheSelectedStatesAndThePeriod()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            string lc_Number = z_AddOrder(lc_Engine);
            var lc_Settings = lc_Engine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings;
            var lc_Features = lc_Engine.RunTimeData.OrderReceivedFeatures;
            // The period is expected to include the order just saved, so only the state filter
            // decides whether it is listed.
            lc_Settings.OrdersReceivedPeriod_Key = "lbl_ReleaseNote_Period_1";

            // With only "Vybavená" selected the new order must be left out, and with "Nová
            // objednávka" selected it must be listed.
            lc_Settings.OrderStateSelected_List = new List<string> { "Vybavená" };
            ZalvonoException lc_Result = lc_Features.OrdersReceived_Load();
            Assert.True(lc_Result.Result, lc_Result.Message);
            Assert.DoesNotContain(lc_Features.OrdersReceived, x => x.Number == lc_Number);

            lc_Settings.OrderStateSelected_List = new List<string> { "Nová objednávka" };
            Assert.True(lc_Features.OrdersReceived_Load().Result);
            Assert.Contains(lc_Features.OrdersReceived, x => x.Number == lc_Number);
        }

        [Fact]
        public void Packages_KeepTheirQuantity_AndOneMadeInTheAppIsOne()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            string lc_Number = z_AddOrder(lc_Engine,
                new Package { GUID = "p1", PackageType = "Paleta", Quantity = 3 },
                new Package { GUID = "p2", PackageType = "Krabica" });
            var lc_Features = lc_Engine.RunTimeData.OrderReceivedFeatures;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderStateSelected_List = new List<string> { "Nová objednávka" };
            Assert.True(lc_Features.OrdersReceived_Load().Result);

            // The full order is loaded by the RecordGUID taken from the list; Single fails unless
            // exactly one listed order has this number.
            ZalvonoException lc_Result = lc_Features.OrderReceived_Load(lc_Features.OrdersReceived.Single(x => x.Number == lc_Number).RecordGUID);

            Assert.True(lc_Result.Result, lc_Result.Message);
            // The quantities come back in order: 3 kept, and the package saved without a quantity
            // read back as 1.
            Assert.Equal(new decimal[] { 3, 1 }, lc_Features.OrderReceived_Selected.DocumentShipping.DocumentPackaging.Packages.Select(x => x.Quantity));
        }

        [Fact]
        public void Order_WhoseServerDateCannotBeRead_IsNotOpenedHalfFilled()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            string lc_Number = z_AddOrder(lc_Engine);
            // The order is taken straight from the server's store, so its date can be changed
            // behind the client.
            OBERONServiceGen2.OrderReceived lc_Stored = prp_Fixture.Server.Store.OrdersReceived.Single(x => x.Number == lc_Number);
            // the server writes the date as its own culture does; the phone runs in another one
            lc_Stored.DateTimeEvidence = "31.12.2026 10:00";
            System.Globalization.CultureInfo lc_Culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            try
            {
                // The load must return a failure rather than select an order with only part of its
                // fields filled.
                Assert.False(lc_Engine.RunTimeData.OrderReceivedFeatures.OrderReceived_Load(lc_Stored.RecordGUID).Result);
            }
            finally
            {
                // Restored even when the assertion throws, so later tests do not run under en-US.
                System.Globalization.CultureInfo.CurrentCulture = lc_Culture;
            }
        }
    }
}
