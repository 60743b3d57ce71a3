// Stand-in for the OBERON telemetry REST API (the server that 002's OBERONTelemetryAPIClient calls), on
// 127.0.0.1 (--urls), in memory. Every reply is the API's envelope ResultAPIModel {result, errNumber,
// description, isWarning, data}. v1/info/version and v1/user/login need no token; login also hands the token
// back as the session cookie, which v1/user/refreshToken takes (the client sends the refresh with no token);
// every other call needs "Authorization: Bearer <token from login>" and gets 401 without a valid one.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Solletia.OBERON.TelemetryClient.APIModels;
using Solletia.OBERON.TelemetryClient.APIModels.Company;
using Solletia.OBERON.TelemetryClient.APIModels.CrashAnalytics;
using Solletia.OBERON.TelemetryClient.APIModels.Telemetry;
using Solletia.OBERON.TelemetryClient.APIModels.Users;

namespace TelemetryServer
{
    public static class TelemetryServerApp
    {
        private const string CONST_SESSION_COOKIE = "session";

        /// <summary>
        /// Zostaví server; argumenty ako ASP.NET Core (--urls) a --data (súbor nastavení).
        /// </summary>
        public static WebApplication Create(string[] u_Args)
        {
            WebApplicationBuilder lc_Builder = WebApplication.CreateBuilder(u_Args);

            lc_Builder.Logging.SetMinimumLevel(LogLevel.Warning);

            // Názvy vlastností ako v modeloch API (klient ich posiela rovnako).
            lc_Builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);

            TelemetryStore lc_Store = new TelemetryStore(TelemetryServerSettings.Load(lc_Builder.Configuration["data"]));

            WebApplication lc_App = lc_Builder.Build();

            lc_App.MapGet("v1/info/version", () => z_Ok(lc_Store.Version));

            lc_App.MapPost("v1/user/login", (HttpContext ctx, UserLoginAPIModel u_Login) =>
            {
                string lc_Token = lc_Store.Login(u_Login?.Email, u_Login?.Password);

                return lc_Token == null ? z_Fail<string>("Invalid email or password.") : z_Session(ctx, lc_Token);
            });

            lc_App.MapGet("v1/user/refreshToken", (HttpContext ctx) =>
            {
                string lc_Session = ctx.Request.Cookies[CONST_SESSION_COOKIE];

                return lc_Store.IsTokenValid(lc_Session) ? z_Session(ctx, lc_Store.RefreshToken(lc_Session)) : Results.Unauthorized();
            });

            lc_App.MapPost("v1/telemetryData/telemetrySend", (HttpContext ctx, TelemetrySendRequestAPIModel u_Request) => z_Auth(ctx, lc_Store, () =>
                u_Request?.telemetryHeader == null ? z_Fail<string>("Telemetry header is missing.") : z_Ok(lc_Store.TelemetrySend(u_Request).ToString())));

            lc_App.MapPost("v1/crashAnalyticsData/crashAnalyticsSend", (HttpContext ctx, CrashAnalyticsSendRequestAPIModel u_Request) => z_Auth(ctx, lc_Store, () =>
                u_Request?.CrashAnalytics == null ? z_Fail<string>("Crash analytics data are missing.") : z_Ok(lc_Store.CrashAnalyticsSend(u_Request.CrashAnalytics).ToString())));

            lc_App.MapPost("v1/crashAnalyticsData/crashAnalyticsLoad", (HttpContext ctx, CrashAnalyticsLoadRequestAPIModel u_Filter) => z_Auth(ctx, lc_Store, () =>
                z_Ok(lc_Store.CrashAnalyticsLoad(u_Filter ?? new CrashAnalyticsLoadRequestAPIModel()))));

            lc_App.MapPost("v1/telemetryData/findCompany", (HttpContext ctx, FindCompanyRequestAPIModel u_Filter) => z_Auth(ctx, lc_Store, () =>
                z_Ok(lc_Store.FindCompany(u_Filter ?? new FindCompanyRequestAPIModel()))));

            lc_App.MapPost("v1/telemetryData/companyDetail", (HttpContext ctx, CompanyDetailRequestAPIModel u_Request) => z_Auth(ctx, lc_Store, () =>
            {
                CompanyDetailAPIModel lc_Detail = lc_Store.CompanyDetail(u_Request?.CompanyDBGUID);

                return lc_Detail == null ? z_Fail<CompanyDetailAPIModel>("Company not found.") : z_Ok(lc_Detail);
            }));

            lc_App.MapGet("v1/telemetryData/companyCount", (HttpContext ctx) => z_Auth(ctx, lc_Store, () => z_Ok(lc_Store.CompanyCount())));

            lc_App.MapGet("v1/telemetryData/computersCount", (HttpContext ctx) => z_Auth(ctx, lc_Store, () => z_Ok(lc_Store.ComputersCount())));

            lc_App.MapPost("v1/telemetryData/companyCountByDays", (HttpContext ctx, CompanyCountByDaysRequestAPIModel u_Request) => z_Auth(ctx, lc_Store, () =>
                z_Ok(lc_Store.CompanyCountByDays(u_Request?.DaysCount ?? 0, false))));

            lc_App.MapPost("v1/telemetryData/companyTotalCountByDays", (HttpContext ctx, CompanyCountByDaysRequestAPIModel u_Request) => z_Auth(ctx, lc_Store, () =>
                z_Ok(lc_Store.CompanyCountByDays(u_Request?.DaysCount ?? 0, true))));

            lc_App.MapGet("v1/telemetryData/companyComputersCount", (HttpContext ctx) => z_Auth(ctx, lc_Store, () => z_Ok(lc_Store.CompanyComputers())));

            lc_App.MapGet("v1/telemetryData/devicesDetail", (HttpContext ctx) => z_Auth(ctx, lc_Store, () => z_Ok(lc_Store.DevicesDetail())));

            lc_App.MapGet("v1/telemetryData/webServiceSummary", (HttpContext ctx) => z_Auth(ctx, lc_Store, () => z_Ok(lc_Store.WebServiceSummary())));

            lc_App.MapGet("v1/telemetryData/companyVersions", (HttpContext ctx) => z_Auth(ctx, lc_Store, () => z_Ok(lc_Store.CompanyVersions())));

            lc_App.MapPost("v1/telemetryData/usageByDays", (HttpContext ctx, UsageByDaysRequestAPIModel u_Request) => z_Auth(ctx, lc_Store, () =>
                z_Ok(lc_Store.UsageByDays(u_Request?.TelemetryType ?? 0, u_Request?.DaysCount ?? 0))));

            return lc_App;
        }

        private static string z_Token(HttpContext u_Context)
        {
            string lc_Header = u_Context.Request.Headers.Authorization.ToString();

            return lc_Header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? lc_Header.Substring(7).Trim() : null;
        }

        private static IResult z_Auth(HttpContext u_Context, TelemetryStore u_Store, Func<IResult> u_Action)
        {
            return u_Store.IsTokenValid(z_Token(u_Context)) ? u_Action() : Results.Unauthorized();
        }

        /// <summary>
        /// Odovzdá token klientovi ako odpoveď aj ako cookie relácie.
        /// </summary>
        private static IResult z_Session(HttpContext u_Context, string u_Token)
        {
            u_Context.Response.Cookies.Append(CONST_SESSION_COOKIE, u_Token);

            return z_Ok(u_Token);
        }

        private static IResult z_Ok<T>(T u_Data)
        {
            return Results.Json(new ResultAPIModel<T> { result = true, data = u_Data });
        }

        private static IResult z_Fail<T>(string u_Description)
        {
            return Results.Json(new ResultAPIModel<T> { result = false, errNumber = 1, description = u_Description });
        }
    }
}
