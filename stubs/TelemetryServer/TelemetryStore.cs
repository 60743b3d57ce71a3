// Stand-in for the OBERON telemetry REST API: its in-memory state. Holds issued tokens, the telemetry sends
// (header + items) and the crash-analytics records, and computes every list/dashboard answer from them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Solletia.OBERON.TelemetryClient.APIModels.Company;
using Solletia.OBERON.TelemetryClient.APIModels.CrashAnalytics;
using Solletia.OBERON.TelemetryClient.APIModels.Telemetry;

namespace TelemetryServer
{
    /// <summary>
    /// Údaje servera v pamäti. Všetky metódy sú chránené zámkom (Kestrel volá súbežne).
    /// </summary>
    public class TelemetryStore
    {
        private readonly object lc_Lock = new object();

        private readonly TelemetryServerSettings _Settings;

        /// <summary>
        /// Vydané tokeny a ich platnosť (UTC).
        /// </summary>
        private readonly Dictionary<string, DateTime> lc_Tokens = new Dictionary<string, DateTime>();

        private readonly List<cls_TelemetrySend> lc_TelemetrySends = new List<cls_TelemetrySend>();

        private readonly List<CrashAnalyticsAPIModel> lc_CrashAnalytics = new List<CrashAnalyticsAPIModel>();

        /// <summary>
        /// Jedno odoslanie telemetrie: hlavička firmy a jej položky.
        /// </summary>
        private class cls_TelemetrySend
        {
            public TelemetryHeaderAPIModel Header;

            public List<TelemetryItemAPIModel> Items;
        }

        public TelemetryStore(TelemetryServerSettings u_Settings)
        {
            _Settings = u_Settings;
        }

        public string Version => _Settings.Version;

        #region Users
        /// <summary>
        /// Vydá token pre používateľa z nastavení; pri nesprávnom emaili alebo hesle vráti null.
        /// </summary>
        public string Login(string u_Email, string u_Password)
        {
            lock (lc_Lock)
            {
                bool lc_Known = _Settings.Users.Any(u => string.Equals(u.Email, u_Email, StringComparison.OrdinalIgnoreCase) && u.Password == u_Password);

                return lc_Known ? z_NewToken() : null;
            }
        }

        public bool IsTokenValid(string u_Token)
        {
            lock (lc_Lock)
            {
                return u_Token != null && lc_Tokens.TryGetValue(u_Token, out DateTime lc_Expires) && lc_Expires > DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Nahradí platný token novým.
        /// </summary>
        public string RefreshToken(string u_Token)
        {
            lock (lc_Lock)
            {
                lc_Tokens.Remove(u_Token);

                return z_NewToken();
            }
        }

        private string z_NewToken()
        {
            string lc_Token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));

            lc_Tokens[lc_Token] = DateTime.UtcNow.AddMinutes(_Settings.TokenMinutes);

            return lc_Token;
        }
        #endregion

        #region Send / Load
        /// <summary>
        /// Uloží odoslanie telemetrie, vráti jeho poradové číslo.
        /// </summary>
        public int TelemetrySend(TelemetrySendRequestAPIModel u_Request)
        {
            lock (lc_Lock)
            {
                lc_TelemetrySends.Add(new cls_TelemetrySend { Header = u_Request.telemetryHeader, Items = u_Request.telemetryItemList ?? new List<TelemetryItemAPIModel>() });

                return lc_TelemetrySends.Count;
            }
        }

        /// <summary>
        /// Uloží záznam analytických dát, vráti jeho poradové číslo.
        /// </summary>
        public int CrashAnalyticsSend(CrashAnalyticsAPIModel u_CrashAnalytics)
        {
            lock (lc_Lock)
            {
                lc_CrashAnalytics.Add(u_CrashAnalytics);

                return lc_CrashAnalytics.Count;
            }
        }

        /// <summary>
        /// Záznamy analytických dát podľa filtra: prázdne pole filtra neobmedzuje; DateTime = od dátumu,
        /// Name a Message = obsahuje, ostatné = rovná sa.
        /// </summary>
        public List<CrashAnalyticsAPIModel> CrashAnalyticsLoad(CrashAnalyticsLoadRequestAPIModel u_Filter)
        {
            lock (lc_Lock)
            {
                return lc_CrashAnalytics.Where(c =>
                    z_Equals(u_Filter.CompanyDBGUID, c.CompanyDBGUID)
                    && (u_Filter.DateTime == default || c.TelemetryDate >= u_Filter.DateTime)
                    && z_Equals(u_Filter.IdentificationNumber, c.IdentificationNumber)
                    && z_Contains(u_Filter.Name, c.Name)
                    && z_Equals(u_Filter.AppName, c.AppName)
                    && z_Equals(u_Filter.DeviceId, c.DeviceID)
                    && z_Contains(u_Filter.Message, c.Message)).ToList();
            }
        }
        #endregion

        #region Dashboard
        /// <summary>
        /// Firmy podľa filtra (GUID a IČO = rovná sa, názov = obsahuje). IČO filtra je číslo (bez úvodných núl),
        /// IČO hlavičky text: porovnávajú sa ako čísla.
        /// </summary>
        public List<CompanyAPIModel> FindCompany(FindCompanyRequestAPIModel u_Filter)
        {
            lock (lc_Lock)
            {
                return z_Companies().Where(c =>
                    z_Equals(u_Filter.GUID, c.CompanyDBGUID)
                    && (u_Filter.IdentificationNumber == 0 || (long.TryParse(c.IdentificationNumber, out long lc_Number) && lc_Number == u_Filter.IdentificationNumber))
                    && z_Contains(u_Filter.Name, c.Name)).ToList();
            }
        }

        /// <summary>
        /// Všetky položky telemetrie firmy v poradí dátumu; null, ak firma neposlala nič.
        /// </summary>
        public CompanyDetailAPIModel CompanyDetail(string u_CompanyDBGUID)
        {
            lock (lc_Lock)
            {
                List<cls_TelemetrySend> lc_Sends = lc_TelemetrySends.Where(s => z_Equals(u_CompanyDBGUID, s.Header.CompanyDBGUID.ToString())).ToList();

                if (string.IsNullOrEmpty(u_CompanyDBGUID) || lc_Sends.Count == 0)
                {
                    return null;
                }

                return new CompanyDetailAPIModel
                {
                    CompanyProperties = lc_Sends.SelectMany(s => s.Items).OrderBy(i => i.TelemetryDate)
                        .Select(i => new CompanyPropertyAPIModel { TelemetryDate = i.TelemetryDate, TelemetryType = i.TelemetryType, ValueStr = i.ValueStr, ValueNum = i.ValueNum })
                        .ToList()
                };
            }
        }

        public int CompanyCount()
        {
            lock (lc_Lock)
            {
                return lc_TelemetrySends.Select(s => s.Header.CompanyDBGUID).Distinct().Count();
            }
        }

        /// <summary>
        /// Počet rôznych zariadení (ValueStr položiek typu TelemetryType_Device).
        /// </summary>
        public int ComputersCount()
        {
            lock (lc_Lock)
            {
                return z_Items(_Settings.TelemetryType_Device).Select(i => i.Item.ValueStr).Distinct().Count();
            }
        }

        /// <summary>
        /// Počet firiem po dňoch za posledných u_Days dní (0 = všetky dni): firmy, ktoré v ten deň poslali
        /// telemetriu, alebo pri u_Total všetky firmy, ktoré poslali telemetriu do toho dňa vrátane.
        /// </summary>
        public List<CompanyCountByDaysAPIModel> CompanyCountByDays(int u_Days, bool u_Total)
        {
            lock (lc_Lock)
            {
                DateTime lc_From = z_FromDate(u_Days);

                return lc_TelemetrySends.Select(s => s.Header.DateTimeCreate.Date).Where(d => d >= lc_From).Distinct().OrderBy(d => d)
                    .Select(d => new CompanyCountByDaysAPIModel
                    {
                        HeaderDate = d,
                        CompanyCount = lc_TelemetrySends
                            .Where(s => u_Total ? s.Header.DateTimeCreate.Date <= d : s.Header.DateTimeCreate.Date == d)
                            .Select(s => s.Header.CompanyDBGUID).Distinct().Count()
                    }).ToList();
            }
        }

        /// <summary>
        /// Podľa IČO: počet rôznych zariadení a rôznych firemných databáz (GUID).
        /// </summary>
        public List<CompanyComputersAPIModel> CompanyComputers()
        {
            lock (lc_Lock)
            {
                return lc_TelemetrySends.GroupBy(s => s.Header.IdentificationNumber).Select(g => new CompanyComputersAPIModel
                {
                    IdentificationNumber = g.Key,
                    CompanyName = g.OrderBy(s => s.Header.DateTimeCreate).Last().Header.Name,
                    ComputerCount = g.SelectMany(s => s.Items).Where(i => i.TelemetryType == _Settings.TelemetryType_Device).Select(i => i.ValueStr).Distinct().Count(),
                    DBGUIDCount = g.Select(s => s.Header.CompanyDBGUID).Distinct().Count()
                }).ToList();
            }
        }

        /// <summary>
        /// Počet rôznych zariadení podľa firmy (ValueGroupBy = GUID firmy, ValueStr = názov firmy).
        /// </summary>
        public List<TelemetryItemsSumAPIModel> DevicesDetail()
        {
            lock (lc_Lock)
            {
                return z_Items(_Settings.TelemetryType_Device).GroupBy(i => i.Header.CompanyDBGUID).Select(g => new TelemetryItemsSumAPIModel
                {
                    ValueGroupBy = g.Key.ToString(),
                    ValueStr = g.Last().Header.Name,
                    Summary = g.Select(i => i.Item.ValueStr).Distinct().Count()
                }).ToList();
            }
        }

        /// <summary>
        /// Počet volaní podľa webovej služby (ValueStr položiek typu TelemetryType_WebService).
        /// </summary>
        public List<TelemetryItemsSumAPIModel> WebServiceSummary()
        {
            lock (lc_Lock)
            {
                return z_Items(_Settings.TelemetryType_WebService).GroupBy(i => i.Item.ValueStr)
                    .Select(g => new TelemetryItemsSumAPIModel { ValueGroupBy = g.Key, ValueStr = g.Key, Summary = g.Count() }).ToList();
            }
        }

        /// <summary>
        /// Počet firiem podľa ich poslednej hlásenej verzie (položky typu TelemetryType_Version).
        /// </summary>
        public List<TelemetryItemsSumAPIModel> CompanyVersions()
        {
            lock (lc_Lock)
            {
                return z_Items(_Settings.TelemetryType_Version).GroupBy(i => i.Header.CompanyDBGUID)
                    .Select(g => g.OrderBy(i => i.Item.TelemetryDate).Last().Item.ValueStr)
                    .GroupBy(v => v).Select(g => new TelemetryItemsSumAPIModel { ValueGroupBy = g.Key, ValueStr = g.Key, Summary = g.Count() }).ToList();
            }
        }

        /// <summary>
        /// Počet položiek daného typu po dňoch za posledných u_Days dní (0 = všetky dni).
        /// </summary>
        public List<UsageByDaysAPIModel> UsageByDays(int u_TelemetryType, int u_Days)
        {
            lock (lc_Lock)
            {
                DateTime lc_From = z_FromDate(u_Days);

                return z_Items(u_TelemetryType).Select(i => i.Item.TelemetryDate.Date).Where(d => d >= lc_From)
                    .GroupBy(d => d).OrderBy(g => g.Key).Select(g => new UsageByDaysAPIModel { TelemetryDate = g.Key, Count = g.Count() }).ToList();
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Firmy zo všetkých hlavičiek (identita z poslednej hlavičky firmy).
        /// </summary>
        private IEnumerable<CompanyAPIModel> z_Companies()
        {
            return lc_TelemetrySends.GroupBy(s => s.Header.CompanyDBGUID).Select(g =>
            {
                TelemetryHeaderAPIModel lc_Last = g.OrderBy(s => s.Header.DateTimeCreate).Last().Header;

                return new CompanyAPIModel
                {
                    MinDate = g.Min(s => s.Header.DateTimeCreate),
                    LastDate = g.Max(s => s.Header.DateTimeCreate),
                    SendCount = g.Count(),
                    CompanyDBGUID = g.Key.ToString(),
                    IdentificationNumber = lc_Last.IdentificationNumber,
                    Name = lc_Last.Name,
                    City = lc_Last.City,
                    BranchName = lc_Last.BranchName,
                    ActivationCode = lc_Last.ActivationCode
                };
            });
        }

        private IEnumerable<(TelemetryHeaderAPIModel Header, TelemetryItemAPIModel Item)> z_Items(int u_TelemetryType)
        {
            return lc_TelemetrySends.SelectMany(s => s.Items.Where(i => i.TelemetryType == u_TelemetryType).Select(i => (s.Header, i)));
        }

        private static DateTime z_FromDate(int u_Days)
        {
            return u_Days > 0 ? DateTime.UtcNow.Date.AddDays(1 - u_Days) : DateTime.MinValue;
        }

        private static bool z_Equals(string u_Filter, string u_Value)
        {
            return string.IsNullOrEmpty(u_Filter) || string.Equals(u_Filter, u_Value, StringComparison.OrdinalIgnoreCase);
        }

        private static bool z_Contains(string u_Filter, string u_Value)
        {
            return string.IsNullOrEmpty(u_Filter) || (u_Value ?? string.Empty).IndexOf(u_Filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }
        #endregion
    }
}
