/*
 * Turns calls to a telemetry web API into result objects for a dashboard: finding and detailing
 * companies, counting companies and computers, summarising devices, web services and versions, and
 * daily usage statistics. Each public method calls a private counterpart, which sends a GET or
 * POST through the inherited _TelemetryClient with its current JWTToken and turns any exception
 * into a failed ResultAPIModel. The public method then checks the success flag and the payload,
 * copies each API item into a client model and reports failures through a ZalvonoException
 * carrying a Slovak message. ResultModel.ZalvonoException.Result is set to true only on the
 * success path.
 */
using System;
using System.Collections.Generic;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.TelemetryClient.Models.Company;
using Solletia.OBERON.TelemetryClient.Models;
using Solletia.OBERON.TelemetryClient.Models.Telemetry;
using Solletia.OBERON.TelemetryClient.APIModels.Company;
using Solletia.OBERON.TelemetryClient.APIModels;
using Solletia.OBERON.TelemetryClient.APIModels.Telemetry;
using System.Threading.Tasks;

namespace Solletia.OBERON.TelemetryClient.Features
{
    /// <summary>
    /// Poskytuje funkcionalitu pre finálne dáta
    /// </summary>
    public class DashboardData : BaseFeatures
    {
        /// <summary>
        /// Relative endpoint paths under one shared prefix. The methods that carry a request body
        /// (findCompany, companyDetail, companyCountByDays, companyTotalCountByDays, usageByDays)
        /// are sent with PostAsync, and the rest with GetAsync.
        /// </summary>
        private const string CONST_FINDCOMPANY = "v1/telemetryData/findCompany";
        private const string CONST_COMPANYDETAIL = "v1/telemetryData/companyDetail";
        private const string CONST_COMPANYCOUNT = "v1/telemetryData/companyCount";
        private const string CONST_COMPANYCOUNTBYDAYS = "v1/telemetryData/companyCountByDays";
        private const string CONST_COMPANYTOTALCOUNTBYDAYS = "v1/telemetryData/companyTotalCountByDays";
        private const string CONST_COMPANYCOMPUTERS = "v1/telemetryData/companyComputersCount";
        private const string CONST_COMPUTERSCOUNT = "v1/telemetryData/computersCount";
        private const string CONST_DEVICESDETAIL = "v1/telemetryData/devicesDetail";
        private const string CONST_WEBSERVICESUMMARY = "v1/telemetryData/webServiceSummary";
        private const string CONST_COMPANYVERSIONS = "v1/telemetryData/companyVersions";
        private const string CONST_USAGEBYDAYS = "v1/telemetryData/usageByDays";

        /// <summary>
        /// Only hands the API client to BaseFeatures, which is where the _TelemetryClient used by
        /// every private method below comes from; this class keeps no state of its own.
        /// </summary>
        public DashboardData(OBERONTelemetryAPIClient u_OBERONTelemetryAPIClient) : base(u_OBERONTelemetryAPIClient)
        {
            
        }

        /// <summary>
        /// Vyhľadanie a vrátenie zoznamu firiem
        /// </summary>
        /// <param name="u_FindCompanyRequestModel">TelemetryGuid, IČO a názov firmy</param>
        public async Task<ResultModel<List<CompanyModel>>> FindCompany(FindCompanyRequestModel u_FindCompanyRequestModel)
        {
            // The result starts with the default exception object. Failure paths swap in a new one
            // from ZalvonoException.Get, and only the success path flips Result to true.
            var excResult = new ResultModel<List<CompanyModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                // Copies the three search criteria field by field into the wire model. A null
                // request throws here, and the outer catch turns that into an error result
                // carrying the exception message.
                var data = new FindCompanyRequestAPIModel()
                {
                    GUID = u_FindCompanyRequestModel.GUID,
                    IdentificationNumber = u_FindCompanyRequestModel.IdentificationNumber,
                    Name = u_FindCompanyRequestModel.Name
                };
                var apiResult = new ResultAPIModel<List<CompanyAPIModel>>();
                // FindCompanyAPI catches its own exceptions, so transport or parsing problems
                // arrive here as result == false with a description rather than as a throw.
                apiResult = await FindCompanyAPI(data);
                // The API's description is wrapped in quotes inside the message. For example, a
                // description "timeout" ends the message with 'timeout'. In this case data is left
                // unset.
                if (!apiResult.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní zoznamu firiem. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // The list is created only after the success check, so callers see a list only on
                // the success path or when mapping is interrupted.
                excResult.data = new List<CompanyModel>();
                // Unlike the other methods, a null payload is treated as an empty list here. A
                // successful response with no data therefore yields success with zero companies,
                // not an error.
                foreach (CompanyAPIModel item in apiResult.data ?? new List<CompanyAPIModel>())
                {
                    // Each item is copied inside its own try, so one bad item does not abort the
                    // whole list.
                    try
                    {
                        // Copies the nine fields one to one; no field is validated or transformed.
                        excResult.data.Add(new CompanyModel() { MinDate = item.MinDate, LastDate = item.LastDate, SendCount = item.SendCount, CompanyDBGUID = item.CompanyDBGUID, Name = item.Name, IdentificationNumber = item.IdentificationNumber, City = item.City, BranchName = item.BranchName, ActivationCode = item.ActivationCode });
                    }
                    catch (Exception ec)
                    {
                        // A failing item is only written to the console and skipped. For example,
                        // if one of 5 items throws, the caller gets 4 items and still sees
                        // success.
                        Console.WriteLine("Chyba pri načítaní zoznamu firiem. '" + ec.Message + "'");
                    }
                }
                // Reached only after the loop finishes, so success means the call succeeded, not
                // that every item was copied.
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // The catch builds a new result instead of returning excResult, so any items
                // already added are discarded and data stays unset.
                return new ResultModel<List<CompanyModel>>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní zoznamu firiem. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie údajov firmy
        /// </summary>
        /// <param name="u_CompanyDetailRequest"></param>
        public async Task<ResultModel<CompanyDetailModel>> CompanyDetail(CompanyDetailRequestModel u_CompanyDetailRequest)
        {
            // Same pattern as FindCompany: default exception object now, Result set to true only
            // at the end.
            var excResult = new ResultModel<CompanyDetailModel>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                // Only CompanyDBGUID is sent; a null request throws here and ends in the outer
                // catch.
                var telemetryRequest = new CompanyDetailRequestAPIModel() { CompanyDBGUID = u_CompanyDetailRequest.CompanyDBGUID };
                var telemetryResponse = new ResultAPIModel<CompanyDetailAPIModel>();
                // CompanyDetailAPI reports its own exceptions as result == false, so this call
                // does not throw for request errors.
                telemetryResponse = await CompanyDetailAPI(telemetryRequest);
                // On an API failure the description is quoted into the message and data stays
                // unset.
                if (!telemetryResponse.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov firmy. '" + telemetryResponse.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // A missing property list is reported as a failure with the same message text as
                // an API failure. If data itself is null, reading CompanyProperties throws, and
                // the outer catch reports the exception message instead.
                if (telemetryResponse.data.CompanyProperties == null)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov firmy. '" + telemetryResponse.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // The detail model is created with an empty property list, which the loop fills.
                // No other detail fields are copied.
                excResult.data = new CompanyDetailModel() { CompanyProperties = new List<CompanyPropertyModel>() };
                foreach (CompanyPropertyAPIModel item in telemetryResponse.data.CompanyProperties)
                {
                    try
                    {
                        // Each property keeps its type, date, group key and both numeric and
                        // string values exactly as received.
                        excResult.data.CompanyProperties.Add(new CompanyPropertyModel() { TelemetryType = item.TelemetryType, TelemetryDate = item.TelemetryDate, ValueGroupBy = item.ValueGroupBy, ValueNum = item.ValueNum, ValueStr = item.ValueStr});
                    }
                    catch (Exception ec)
                    {
                        // A property that fails to copy is logged and skipped, so the detail can
                        // hold fewer properties than the response.
                        Console.WriteLine("Chyba pri načítaní údajov firmy. '" + ec.Message + "'");
                    }
                }
                // Success is flagged even if some properties were skipped above.
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // A fresh result drops any partially built detail, leaving data unset.
                return new ResultModel<CompanyDetailModel>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov firmy. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie počtu zariadení, v ktorých bola inštalovaná aplikácia OBERON.
        /// </summary>
        public async Task<ResultModel<List<TelemetryItemsSumModel>>> DevicesDetail()
        {
            var excResult = new ResultModel<List<TelemetryItemsSumModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                // The initial instance is replaced by the awaited response on the next line; only
                // the returned value is examined.
                var telemetryResponse = new ResultAPIModel<List<TelemetryItemsSumAPIModel>>();
                // A GET with no parameters; failures inside DevicesDetailAPI come back as result
                // == false.
                telemetryResponse = await DevicesDetailAPI();
                if (!telemetryResponse.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov zariadení. '" + telemetryResponse.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // Here, unlike FindCompany, a null list is a failure, so an empty success needs
                // the server to send an empty array.
                if (telemetryResponse.data == null)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov zariadení. '" + telemetryResponse.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // Built only after both checks pass, so a failure result never carries a list.
                excResult.data = new List<TelemetryItemsSumModel>();
                foreach (TelemetryItemsSumAPIModel item in telemetryResponse.data)
                {
                    try
                    {
                        // Each sum item carries a group key, a string value and a Summary total,
                        // copied without change.
                        excResult.data.Add(new TelemetryItemsSumModel() { ValueGroupBy = item.ValueGroupBy, ValueStr = item.ValueStr, Summary = item.Summary });
                    }
                    catch (Exception ec)
                    {
                        // Failing items are logged to the console and left out of the returned
                        // list.
                        Console.WriteLine("Chyba pri načítaní údajov zariadení. '" + ec.Message + "'");
                    }
                }
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // Any exception outside the item loop produces a new failed result with the
                // exception message and no data.
                return new ResultModel<List<TelemetryItemsSumModel>>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov zariadení. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie sumarizačných údajov webových služieb, ktoré sa volali.
        /// </summary>
        public async Task<ResultModel<List<TelemetryItemsSumModel>>> WebServicesSummary()
        {
            var excResult = new ResultModel<List<TelemetryItemsSumModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                // Same flow as DevicesDetail, but it reads the web-service summary endpoint and
                // uses the same TelemetryItemsSumModel shape.
                var telemetryResponse = new ResultAPIModel<List<TelemetryItemsSumAPIModel>>();
                telemetryResponse = await WebServicesSummaryAPI();
                if (!telemetryResponse.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov zariadení. '" + telemetryResponse.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // A null payload counts as failure; an empty list passes and yields success with
                // no items.
                if (telemetryResponse.data == null)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov zariadení. '" + telemetryResponse.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                excResult.data = new List<TelemetryItemsSumModel>();
                foreach (TelemetryItemsSumAPIModel item in telemetryResponse.data)
                {
                    try
                    {
                        // Items are copied one to one; a failing item is logged below and skipped.
                        excResult.data.Add(new TelemetryItemsSumModel() { ValueGroupBy = item.ValueGroupBy, ValueStr = item.ValueStr, Summary = item.Summary });
                    }
                    catch (Exception ec)
                    {
                        Console.WriteLine("Chyba pri načítaní údajov zariadení. '" + ec.Message + "'");
                    }
                }
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // The outer catch discards partial results and reports only the exception message.
                return new ResultModel<List<TelemetryItemsSumModel>>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov zariadení. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie verzií jednotlivých firiem.
        /// </summary>
        public async Task<ResultModel<List<TelemetryItemsSumModel>>> Versions()
        {
            var excResult = new ResultModel<List<TelemetryItemsSumModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                // Same flow again, this time for per-company version data, returned in the shared
                // sum-item shape.
                var telemetryResponse = new ResultAPIModel<List<TelemetryItemsSumAPIModel>>();
                telemetryResponse = await VersionsAPI();
                if (!telemetryResponse.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov o verziách. '" + telemetryResponse.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // A null list is an error; only a non-null list, even an empty one, reaches the
                // mapping loop.
                if (telemetryResponse.data == null)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov o verziách. '" + telemetryResponse.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                excResult.data = new List<TelemetryItemsSumModel>();
                foreach (TelemetryItemsSumAPIModel item in telemetryResponse.data)
                {
                    try
                    {
                        // Group key, string value and Summary are copied as they are.
                        excResult.data.Add(new TelemetryItemsSumModel() { ValueGroupBy = item.ValueGroupBy, ValueStr = item.ValueStr, Summary = item.Summary });
                    }
                    catch (Exception ec)
                    {
                        Console.WriteLine("Chyba pri načítaní údajov o verziách. '" + ec.Message + "'");
                    }
                }
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // Partial items are dropped, and the failed result carries the exception message.
                return new ResultModel<List<TelemetryItemsSumModel>>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní údajov o verziách. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie počtu firiem
        /// </summary>
        public async Task<ResultModel<int>> CompanyCount()
        {
            var excResult = new ResultModel<int>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                // For int payloads the default data is 0, which the zero check below relies on.
                var apiResult = new ResultAPIModel<int>();
                apiResult = await CompanyCountAPI();
                // API failures, including exceptions caught in CompanyCountAPI, end here with the
                // description quoted.
                if (!apiResult.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu firiem. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // A count of 0 is reported as a failure, so a successful zero never reaches the
                // caller. The caller then gets data 0 with a failed ZalvonoException.
                if (apiResult.data == 0)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu firiem. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // Success is flagged before data is copied; both happen together, so callers see a
                // non-zero count whenever Result is true.
                excResult.ZalvonoException.Result = true;
                excResult.data = apiResult.data;
            }
            catch (Exception ex)
            {
                // The fresh result leaves data at 0 and carries the exception message.
                return new ResultModel<int>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu firiem. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie počtu firiem za posledných x dní
        /// </summary>
        /// <param name="u_Days"></param>
        public async Task<ResultModel<List<CompanyCountByDaysModel>>> CompanyCountByDays(int u_Days)
        {
            var excResult = new ResultModel<List<CompanyCountByDaysModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                var apiResult = new ResultAPIModel<List<CompanyCountByDaysAPIModel>>();
                // u_Days is passed unchecked. For example, CompanyCountByDays(7) posts a body with
                // DaysCount = 7 to companyCountByDays, and any range rules are left to the server.
                apiResult = await CompanyCountByDaysAPI(u_Days);
                if (!apiResult.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu firiem za posledných x dní. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // A null list is a failure; an empty list gives success with no entries.
                if (apiResult.data == null)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu firiem za posledných x dní. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                excResult.data = new List<CompanyCountByDaysModel>();
                foreach (CompanyCountByDaysAPIModel item in apiResult.data)
                {
                    try
                    {
                        // Each entry pairs a HeaderDate with its CompanyCount. The order received
                        // from the server is kept, since items are appended in sequence.
                        excResult.data.Add(new CompanyCountByDaysModel() { CompanyCount = item.CompanyCount, HeaderDate = item.HeaderDate});
                    }
                    catch (Exception ec)
                    {
                        // Entries that fail to copy are logged and skipped, so some dates may be
                        // missing from the result.
                        Console.WriteLine("Chyba pri načítaní počtu firiem za posledných x dní. '" + ec.Message + "'");
                    }
                }
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // Any exception outside the loop returns a new result without data.
                return new ResultModel<List<CompanyCountByDaysModel>>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu firiem za posledných x dní. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie celkového počtu firiem za posledných x dní
        /// </summary>
        /// <param name="u_Days"></param>
        public async Task<ResultModel<List<CompanyCountByDaysModel>>> CompanyTotalCountByDays(int u_Days)
        {
            var excResult = new ResultModel<List<CompanyCountByDaysModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                var apiResult = new ResultAPIModel<List<CompanyCountByDaysAPIModel>>();
                // The request shape matches CompanyCountByDays; only the endpoint differs, and the
                // response is read into the same CompanyCountByDaysModel list.
                apiResult = await CompanyTotalCountByDaysAPI(u_Days);
                if (!apiResult.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní celkového počtu firiem za posledných x dní. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // A null payload is reported as failure with the total-count message.
                if (apiResult.data == null)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní celkového počtu firiem za posledných x dní. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                excResult.data = new List<CompanyCountByDaysModel>();
                foreach (CompanyCountByDaysAPIModel item in apiResult.data)
                {
                    try
                    {
                        // HeaderDate and CompanyCount are copied as received, keeping the server's
                        // order.
                        excResult.data.Add(new CompanyCountByDaysModel() { CompanyCount = item.CompanyCount, HeaderDate = item.HeaderDate });
                    }
                    catch (Exception ec)
                    {
                        Console.WriteLine("Chyba pri načítaní celkového počtu firiem za posledných x dní. '" + ec.Message + "'");
                    }
                }
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // Partial entries are discarded on an unexpected exception.
                return new ResultModel<List<CompanyCountByDaysModel>>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní celkového počtu firiem za posledných x dní. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie počtu firiem a počtu počítačov vo firmách
        /// </summary>
        public async Task<ResultModel<List<CompanyComputersModel>>> CompanyComputers()
        {
            var excResult = new ResultModel<List<CompanyComputersModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                var apiResult = new ResultAPIModel<List<CompanyComputersAPIModel>>();
                // A parameterless GET; CompanyComputersAPI turns its own exceptions into result ==
                // false.
                apiResult = await CompanyComputersAPI();
                if (!apiResult.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu počítačov firiem. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // A null list is a failure; an empty list yields success with no companies.
                if (apiResult.data == null)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu počítačov firiem. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                excResult.data = new List<CompanyComputersModel>();
                foreach (CompanyComputersAPIModel item in apiResult.data)
                {
                    try
                    {
                        // Each row carries the company's identification number and name, its
                        // computer count and DBGUIDCount, copied one to one.
                        excResult.data.Add(new CompanyComputersModel() { ComputerCount = item.ComputerCount, IdentificationNumber = item.IdentificationNumber, CompanyName = item.CompanyName, DBGUIDCount = item.DBGUIDCount });
                    }
                    catch (Exception ec)
                    {
                        // Rows that fail to copy are logged to the console and left out.
                        Console.WriteLine("Chyba pri načítaní počtu počítačov firiem. '" + ec.Message + "'");
                    }
                }
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // A fresh failed result replaces any rows already collected.
                return new ResultModel<List<CompanyComputersModel>>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu počítačov firiem. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie počtu počítačov
        /// </summary>
        public async Task<ResultModel<int>> ComputersCount()
        {
            var excResult = new ResultModel<int>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                var apiResult = new ResultAPIModel<int>();
                // ComputersCountAPI returns data 0 with result == false when its call throws.
                apiResult = await ComputersCountAPI();
                if (!apiResult.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu počítačov. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // As in CompanyCount, zero is treated as a failure even when the API reports
                // success, so data 0 always comes with a failed exception object.
                if (apiResult.data == 0)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu počítačov. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                excResult.ZalvonoException.Result = true;
                // Only a non-zero count from a successful call reaches the caller as success.
                excResult.data = apiResult.data;
            }
            catch (Exception ex)
            {
                // The exception message is quoted into the text, and data stays 0.
                return new ResultModel<int>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní počtu počítačov. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Načítanie štatistiky o používaní
        /// </summary>
        /// <param name="u_UsageByDaysRequestModel"></param>
        public async Task<ResultModel<List<UsageByDaysModel>>> UsageByDays(UsageByDaysRequestModel u_UsageByDaysRequestModel)
        {
            var excResult = new ResultModel<List<UsageByDaysModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            try
            {
                var apiResult = new ResultAPIModel<List<UsageByDaysAPIModel>>();
                // The public request model is passed straight down; UsageByDaysAPI converts it to
                // the wire model. A null request therefore fails inside that method's try and
                // arrives here as result == false.
                apiResult = await UsageByDaysAPI(u_UsageByDaysRequestModel);
                if (!apiResult.result)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní štatistiky používania za posledných x dní. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                // A null list is a failure; an empty list means success with no days.
                if (apiResult.data == null)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri načítaní štatistiky používania za posledných x dní. '" + apiResult.description + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null);
                    return excResult;
                }
                excResult.data = new List<UsageByDaysModel>();
                foreach (UsageByDaysAPIModel item in apiResult.data)
                {
                    try
                    {
                        // Each day keeps its TelemetryDate and Count, and the server's order is
                        // preserved.
                        excResult.data.Add(new UsageByDaysModel() { TelemetryDate = item.TelemetryDate, Count = item.Count });
                    }
                    catch (Exception ec)
                    {
                        // Days that fail to copy are logged and skipped.
                        Console.WriteLine("Chyba pri načítaní štatistiky používania za posledných x dní. '" + ec.Message + "'");
                    }
                }
                excResult.ZalvonoException.Result = true;
            }
            catch (Exception ex)
            {
                // A new failed result drops any days already added.
                return new ResultModel<List<UsageByDaysModel>>() { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní štatistiky používania za posledných x dní. '" + ex.Message + "'", 0, ZalvonoException.enm_ExceptionTypes._NONE, null) };
            }
            return excResult;
        }

        /// <summary>
        /// Vyhľadanie a vrátenie zoznamu firiem
        /// </summary>
        /// <param name="u_FindCompanyRequestAPIModel">TelemetryGuid, IČO a názov firmy</param>
        private async Task<ResultAPIModel<List<CompanyAPIModel>>> FindCompanyAPI(FindCompanyRequestAPIModel u_FindCompanyRequestAPIModel)
        {
            try
            {
                // The first argument is a label passed to PostAsync, then the path, the request
                // body and whatever JWTToken holds at the moment of the call.
                return await _TelemetryClient.PostAsync<List<CompanyAPIModel>>("Vyhľadanie firmy.", CONST_FINDCOMPANY, u_FindCompanyRequestAPIModel, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // Every exception becomes a failed result whose description is prefixed with the
                // method name, which the public caller then quotes into its own message.
                return new ResultAPIModel<List<CompanyAPIModel>> { result = false, description = "FindCompanyAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie údajov firmy
        /// </summary>
        /// <param name="u_CompanyDetailRequestAPI"></param>
        private async Task<ResultAPIModel<CompanyDetailAPIModel>> CompanyDetailAPI(CompanyDetailRequestAPIModel u_CompanyDetailRequestAPI)
        {
            try
            {
                // Posts the DB GUID body to companyDetail using the client's current token.
                return await _TelemetryClient.PostAsync<CompanyDetailAPIModel>("Načítanie údajov firmy.", CONST_COMPANYDETAIL, u_CompanyDetailRequestAPI, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // A failure carries only the description; data stays null, and CompanyDetail
                // returns before reading it.
                return new ResultAPIModel<CompanyDetailAPIModel> { result = false, description = "CompanyDetailAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie počtu zariadení, v ktorých bola inštalovaná aplikácia OBERON.
        /// </summary>
        private async Task<ResultAPIModel<List<TelemetryItemsSumAPIModel>>> DevicesDetailAPI()
        {
            try
            {
                // GetAsync takes no body, only the label, the path and the current token.
                return await _TelemetryClient.GetAsync<List<TelemetryItemsSumAPIModel>>("Načítanie údajov zariadení.", CONST_DEVICESDETAIL, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                return new ResultAPIModel<List<TelemetryItemsSumAPIModel>> { result = false, description = "DevicesDetailAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie sumarizačných údajov webových služieb, ktoré sa volali.
        /// </summary>
        private async Task<ResultAPIModel<List<TelemetryItemsSumAPIModel>>> WebServicesSummaryAPI()
        {
            try
            {
                // Reads the web-service summary endpoint with the current token.
                return await _TelemetryClient.GetAsync<List<TelemetryItemsSumAPIModel>>("Načítanie sumarizačných údajov webových služieb.", CONST_WEBSERVICESUMMARY, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // Exceptions become result == false, so WebServicesSummary never sees a throw from
                // this call.
                return new ResultAPIModel<List<TelemetryItemsSumAPIModel>> { result = false, description = "DevicesDetailAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie údajov o verziách.
        /// </summary>
        private async Task<ResultAPIModel<List<TelemetryItemsSumAPIModel>>> VersionsAPI()
        {
            try
            {
                // Reads the per-company versions endpoint into the shared sum-item list.
                return await _TelemetryClient.GetAsync<List<TelemetryItemsSumAPIModel>>("Načítanie údajov o verziách.", CONST_COMPANYVERSIONS, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // The failure text from here is quoted into the message that Versions builds.
                return new ResultAPIModel<List<TelemetryItemsSumAPIModel>> { result = false, description = "DevicesDetailAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie -  počtu firiem
        /// </summary>
        private async Task<ResultAPIModel<int>> CompanyCountAPI()
        {
            try
            {
                // The payload is read as a plain int count.
                return await _TelemetryClient.GetAsync<int>("Načítanie počtu firiem.", CONST_COMPANYCOUNT, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // data stays at its int default of 0, which CompanyCount also reads as a failure.
                return new ResultAPIModel<int> { result = false, description = "CompanyCountAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie - počtu firiem za posledných x dní
        /// </summary>
        /// <param name="u_Days"></param>
        private async Task<ResultAPIModel<List<CompanyCountByDaysAPIModel>>> CompanyCountByDaysAPI(int u_Days)
        {
            try
            {
                // Wraps the day count in the request model; the value is not checked here.
                var requestModel = new CompanyCountByDaysRequestAPIModel { DaysCount = u_Days};
                return await _TelemetryClient.PostAsync<List<CompanyCountByDaysAPIModel>>("Načítanie počtu firiem za posledných x dní.", CONST_COMPANYCOUNTBYDAYS, requestModel, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // A failed call leaves data null, and the public method stops on the result flag
                // first.
                return new ResultAPIModel<List<CompanyCountByDaysAPIModel>> { result = false, description = "CompanyCountByDaysAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie - celkového počtu firiem za posledných x dní
        /// </summary>
        /// <param name="u_Days"></param>
        private async Task<ResultAPIModel<List<CompanyCountByDaysAPIModel>>> CompanyTotalCountByDaysAPI(int u_Days)
        {
            try
            {
                // Builds the same DaysCount body as CompanyCountByDaysAPI but sends it to the
                // total-count endpoint.
                var requestModel = new CompanyCountByDaysRequestAPIModel { DaysCount = u_Days };
                return await _TelemetryClient.PostAsync<List<CompanyCountByDaysAPIModel>>("Načítanie celkového počtu firiem za posledných x dní.", CONST_COMPANYTOTALCOUNTBYDAYS, requestModel, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // Exceptions become result == false with a prefixed description.
                return new ResultAPIModel<List<CompanyCountByDaysAPIModel>> { result = false, description = "TotalCompanyCountByDaysAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie - počtu firiem a počtu počítačov vo firmách
        /// </summary>
        private async Task<ResultAPIModel<List<CompanyComputersAPIModel>>> CompanyComputersAPI()
        {
            try
            {
                // GET of the per-company computer counts using the current token.
                return await _TelemetryClient.GetAsync<List<CompanyComputersAPIModel>>("Načítanie počtu počítačov vo firmách.", CONST_COMPANYCOMPUTERS, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // A failure returns no list, and CompanyComputers reports the description.
                return new ResultAPIModel<List<CompanyComputersAPIModel>> { result = false, description = "CompanyComputersAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie - počtu počítačov
        /// </summary>
        private async Task<ResultAPIModel<int>> ComputersCountAPI()
        {
            try
            {
                // Reads the total computer count as an int.
                return await _TelemetryClient.GetAsync<int>("Načítanie počtu počítačov.", CONST_COMPUTERSCOUNT, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // data defaults to 0 here, which ComputersCount would also treat as a failure.
                return new ResultAPIModel<int> { result = false, description = "ComputersCountAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// Načítanie - štatistiky o používaní
        /// </summary>
        /// <param name="u_UsageByDaysRequestModel"></param>
        private async Task<ResultAPIModel<List<UsageByDaysAPIModel>>> UsageByDaysAPI(UsageByDaysRequestModel u_UsageByDaysRequestModel)
        {
            try
            {
                // Copies DaysCount and TelemetryType into the wire model. A null argument throws
                // here and is caught below, not in UsageByDays.
                var requestModel = new UsageByDaysRequestAPIModel { DaysCount = u_UsageByDaysRequestModel.DaysCount, TelemetryType = u_UsageByDaysRequestModel.TelemetryType };
                return await _TelemetryClient.PostAsync<List<UsageByDaysAPIModel>>("Načítanie štatistiky o používaní.", CONST_USAGEBYDAYS, requestModel, _TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // The description begins with the method name, and UsageByDays quotes it into its
                // own message.
                return new ResultAPIModel<List<UsageByDaysAPIModel>> { result = false, description = "UsageByDaysAPI error: " + ex.Message };
            }
        }
    }
}
