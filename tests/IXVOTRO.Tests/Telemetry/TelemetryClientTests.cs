/*
 * Calls the telemetry client against a server host started per test and checks login, token
 * refresh, company search, every dashboard query, and crash-analytics send and load. Most calls
 * return a response whose exception object's Result says whether the call succeeded, and the tests
 * log in first through LoggedInClient because the data calls are refused without a token. Each
 * server starts empty, so every expected count comes only from what the test itself sent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solletia.OBERON.TelemetryClient.Models.Company;
using Solletia.OBERON.TelemetryClient.Models.Telemetry;
using CrashAnalyticsLoadRequestModel = Solletia.OBERON.TelemetryClient.Models.CrashAnalytics.CrashAnalyticsLoadRequestModel;
using CrashAnalyticsModel = Solletia.OBERON.TelemetryClient.Models.CrashAnalytics.CrashAnalyticsModel;
using CrashAnalyticsSendRequestModel = Solletia.OBERON.TelemetryClient.Models.CrashAnalytics.CrashAnalyticsSendRequestModel;
using Xunit;

namespace IXVOTRO.Tests.Telemetry
{
    /// <summary>002's calls against the telemetry stand-in server.</summary>
    public class TelemetryClientTests
    {
        [Fact]
        public async Task Login_RefusesAWrongPassword_AndItsTokenOpensTheOtherCalls()
        {
            using var server = new TelemetryServerHost();
            var client = server.NewClient();

            // The availability check succeeds without login, while FindCompany is refused until a
            // login succeeds.
            Assert.True(await client.API.Info.CheckServiceAvailability());
            Assert.False((await client.API.DashboardData.FindCompany(new FindCompanyRequestModel())).ZalvonoException.Result);

            var wrong = await client.API.User.Login(TelemetryServerHost.Credential("wrong"));
            Assert.False(wrong.ZalvonoException.Result);
            Assert.Contains("Invalid email or password", wrong.ZalvonoException.Message);
            // A failed login leaves the client logged out.
            Assert.False(client.API.User.IsLogged());

            Assert.True((await client.API.User.Login(TelemetryServerHost.Credential())).ZalvonoException.Result);
            Assert.True(client.API.User.IsLogged());
            Assert.True((await client.API.DashboardData.FindCompany(new FindCompanyRequestModel())).ZalvonoException.Result);
        }

        [Fact]
        public async Task RefreshToken_ReplacesTheLoginToken_AndIsRefusedWithoutLogin()
        {
            using var server = new TelemetryServerHost();
            // A fresh client has no login token, so refreshing is refused.
            Assert.False((await server.NewClient().API.User.RefreshToken()).ZalvonoException.Result);

            var client = server.NewClient();
            // A successful login returns its token in data.
            string login = (await client.API.User.Login(TelemetryServerHost.Credential())).data;
            var refreshed = await client.API.User.RefreshToken();
            Assert.True(refreshed.ZalvonoException.Result);
            // The refreshed token differs from the login token and still opens the next call.
            Assert.NotEqual(login, refreshed.data);
            Assert.True((await client.API.DashboardData.FindCompany(new FindCompanyRequestModel())).ZalvonoException.Result);
        }

        [Fact]
        public async Task FindCompany_ByIdentificationNumber_FindsOneStartingWithZero()
        {
            using var server = new TelemetryServerHost();
            var client = await server.LoggedInClient();
            foreach (string number in new[] { "35763469", "00151742" })
            {
                var header = new TelemetryHeaderModel { CompanyDBGUID = Guid.NewGuid().ToString(), IdentificationNumber = number, Name = "Firma " + number };
                Assert.True((await client.API.Telemetry.TelemetrySend(new TelemetrySendRequestModel { telemetryHeader = header })).ZalvonoException.Result);
            }

            // 00151742 is a C# integer literal, so the leading zeros are dropped and 151742 is
            // sent; the server still finds exactly the company stored as "00151742" and not the
            // other one.
            var found = await client.API.DashboardData.FindCompany(new FindCompanyRequestModel { IdentificationNumber = 00151742 });
            Assert.Equal("00151742", Assert.Single(found.data).IdentificationNumber);
        }

        [Fact]
        public async Task TelemetrySent_IsReadBackByEveryDashboardCall()
        {
            using var server = new TelemetryServerHost();
            var client = await server.LoggedInClient();
            string guid = Guid.NewGuid().ToString();
            DateTime now = DateTime.UtcNow;

            // types as in the server's TelemetryServer.json: 1 device, 2 web service, 3 version
            var sent = await client.API.Telemetry.TelemetrySend(new TelemetrySendRequestModel
            {
                telemetryHeader = new TelemetryHeaderModel { CompanyDBGUID = guid, IdentificationNumber = "36123456", Name = "Sklad Alfa", City = "Žilina", BranchName = "Centrála", ActivationCode = "A-1" },
                telemetryItems = new List<TelemetryItemModel>
                {
                    new TelemetryItemModel { TelemetryDate = now, TelemetryType = 1, ValueStr = "PC-1" },
                    new TelemetryItemModel { TelemetryDate = now, TelemetryType = 1, ValueStr = "PC-2" },
                    new TelemetryItemModel { TelemetryDate = now, TelemetryType = 2, ValueStr = "GetStockCards", ValueNum = 5 },
                    new TelemetryItemModel { TelemetryDate = now, TelemetryType = 3, ValueStr = "2.4.1" }
                }
            });
            Assert.True(sent.ZalvonoException.Result);

            var dashboard = client.API.DashboardData;
            // "alfa" finds the company whose name contains "Alfa", and a single send gives
            // SendCount 1.
            var company = Assert.Single((await dashboard.FindCompany(new FindCompanyRequestModel { Name = "alfa" })).data);
            Assert.Equal((guid, "36123456", 1, "A-1"), (company.CompanyDBGUID, company.IdentificationNumber, company.SendCount, company.ActivationCode));
            Assert.Empty((await dashboard.FindCompany(new FindCompanyRequestModel { Name = "beta" })).data);
            Assert.Equal(4, (await dashboard.CompanyDetail(new CompanyDetailRequestModel { CompanyDBGUID = guid })).data.CompanyProperties.Count);
            Assert.Equal(1, (await dashboard.CompanyCount()).data);
            // The two type 1 items with different values count as two computers, both under one
            // company GUID.
            Assert.Equal(2, (await dashboard.ComputersCount()).data);
            var computers = Assert.Single((await dashboard.CompanyComputers()).data);
            Assert.Equal((2, 1, "Sklad Alfa"), (computers.ComputerCount, computers.DBGUIDCount, computers.CompanyName));
            Assert.Equal(2, Assert.Single((await dashboard.DevicesDetail()).data).Summary);
            // Only the type 2 item is listed among web services, and only the type 3 item among
            // versions.
            Assert.Equal("GetStockCards", Assert.Single((await dashboard.WebServicesSummary()).data).ValueStr);
            Assert.Equal("2.4.1", Assert.Single((await dashboard.Versions()).data).ValueStr);
            // Every item is dated now, so within the last 7 days one company is counted.
            Assert.Equal(1, Assert.Single((await dashboard.CompanyCountByDays(7)).data).CompanyCount);
            Assert.Equal(1, Assert.Single((await dashboard.CompanyTotalCountByDays(7)).data).CompanyCount);
            var usage = Assert.Single((await dashboard.UsageByDays(new UsageByDaysRequestModel { TelemetryType = 1, DaysCount = 7 })).data);
            // Usage groups the type 1 items by day: two of them, both today.
            Assert.Equal((now.Date, 2), (usage.TelemetryDate.Date, usage.Count));
        }

        [Fact]
        public async Task CrashAnalyticsSent_IsLoadedBackByItsFilter()
        {
            using var server = new TelemetryServerHost();
            var client = await server.LoggedInClient();

            // Two rows differing only in device, message and GUID, so each filter below can tell
            // them apart.
            foreach (string device in new[] { "DEV-1", "DEV-2" })
            {
                var sent = await client.API.CrashAnalytics.CrashAnalyticsSend(new CrashAnalyticsSendRequestModel
                {
                    CrashAnalytics = new CrashAnalyticsModel { CompanyDBGUID = Guid.NewGuid().ToString(), Name = "Sklad Alfa", AppName = "IXVOTRO", DeviceID = device, TelemetryDate = DateTime.Now, TelemetryType = 2, Message = "Timeout " + device, MessageFull = "detail", ByteData = new byte[] { 1, 2, 3 } }
                });
                Assert.True(sent.ZalvonoException.Result);
            }

            // Filtering by device returns only DEV-2's row, and its byte data comes back
            // unchanged.
            var loaded = await client.API.CrashAnalytics.CrashAnalyticsLoad(new CrashAnalyticsLoadRequestModel { DeviceId = "DEV-2" });
            var row = Assert.Single(loaded.data);
            Assert.Equal(("Timeout DEV-2", 2, "IXVOTRO"), (row.Message, row.TelemetryType, row.AppName));
            Assert.Equal(new byte[] { 1, 2, 3 }, row.ByteData);
            // Filtering by app name matches both rows.
            Assert.Equal(2, (await client.API.CrashAnalytics.CrashAnalyticsLoad(new CrashAnalyticsLoadRequestModel { AppName = "IXVOTRO" })).data.Count);
        }
    }
}
