/*
 * Sends one batch of telemetry to the server. TelemetrySend copies the client header and items
 * into the API request shape, stamps the creation time, and hands the request to TelemetrySendAPI.
 * TelemetrySendAPI posts it with the JWT token that User stores on the same shared
 * OBERONTelemetryAPIClient. Every failure path, whether a failed server result or an exception,
 * ends as a ResultModel whose ZalvonoException carries the error text. Only a successful post sets
 * Result to true and passes the server's data back.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.TelemetryClient.APIModels;
using Solletia.OBERON.TelemetryClient.APIModels.Telemetry;
using Solletia.OBERON.TelemetryClient.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelemetryModels = Solletia.OBERON.TelemetryClient.Models.Telemetry;

namespace Solletia.OBERON.TelemetryClient.Features
{
    public class Telemetry : BaseFeatures
    {
        private const string CONST_TELEMETRYSEND = "v1/telemetryData/telemetrySend";
        public Telemetry(OBERONTelemetryAPIClient u_OBERONTelemetryAPIClient) : base(u_OBERONTelemetryAPIClient)
        {
        }
        /// <summary>
        /// Poslanie Telemetry dat na server.
        /// </summary>
        /// <param name="u_TelemetrySendRequestModel">Model pre odoslanie Telemetry dát na server.</param>
        /// <returns>Systémový výsledok.</returns>
        public async Task<ResultModel<string>> TelemetrySend(TelemetryModels.TelemetrySendRequestModel u_TelemetrySendRequestModel)
        {
            // Starts from the default exception object; its Result stays false unless the post
            // succeeds.
            ResultModel<string> excResult = new()
            {
                ZalvonoException = ZalvonoException.GetDefault()
            };
            try
            {
                TelemetrySendRequestAPIModel telemetrySendRequestAPIModel = new()
                {
                    telemetryHeader = new TelemetryHeaderAPIModel(),
                    telemetryItemList = new System.Collections.Generic.List<TelemetryItemAPIModel>()
                };
                #region Telemetry hlavička
                try
                {
                    // A null or malformed GUID string throws here and is swallowed, leaving
                    // CompanyDBGUID at default(Guid). A null header also throws here; the next
                    // line then throws again and the outer catch reports it.
                    telemetrySendRequestAPIModel.telemetryHeader.CompanyDBGUID = new Guid(u_TelemetrySendRequestModel.telemetryHeader.CompanyDBGUID);
                }
                catch (Exception)
                {
                }
                telemetrySendRequestAPIModel.telemetryHeader.Name = u_TelemetrySendRequestModel.telemetryHeader.Name;
                telemetrySendRequestAPIModel.telemetryHeader.BranchName = u_TelemetrySendRequestModel.telemetryHeader.BranchName;
                telemetrySendRequestAPIModel.telemetryHeader.City = u_TelemetrySendRequestModel.telemetryHeader.City;
                telemetrySendRequestAPIModel.telemetryHeader.IdentificationNumber = u_TelemetrySendRequestModel.telemetryHeader.IdentificationNumber;
                telemetrySendRequestAPIModel.telemetryHeader.ActivationCode = u_TelemetrySendRequestModel.telemetryHeader.ActivationCode;
                // The creation time is set on the client in UTC; the DateTimeCreate and
                // TelemetryTypeFilter values on the input header are not copied.
                telemetrySendRequestAPIModel.telemetryHeader.DateTimeCreate = DateTime.UtcNow;
                #endregion
                #region Telemetry položky
                // A null item collection sends an empty list instead of failing.
                foreach (var telemetryItem in u_TelemetrySendRequestModel.telemetryItems ?? Enumerable.Empty<TelemetryModels.TelemetryItemModel>())
                {
                    TelemetryItemAPIModel telemetryItemAPIModel = new()
                    {
                        TelemetryDate = telemetryItem.TelemetryDate,
                        TelemetryType = telemetryItem.TelemetryType,
                        ValueNum = telemetryItem.ValueNum,
                        ValueStr = telemetryItem.ValueStr
                    };
                    telemetrySendRequestAPIModel.telemetryItemList.Add(telemetryItemAPIModel);
                }
                #endregion
                ResultAPIModel<string> resultModel = new();
                resultModel = await TelemetrySendAPI(telemetrySendRequestAPIModel);
                // The server or transport description is wrapped in the error text, for example
                // "Chyba pri odosielaní telemetrie. 'Unauthorized'".
                if (resultModel.result == false)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri odosielaní telemetrie. '" + resultModel.description + "'");
                    return excResult;
                }
                // Result is set on the default ZalvonoException only after the server reports success.
                excResult.ZalvonoException.Result = true;
                // Whatever string the server returns is passed through unchanged.
                excResult.data = resultModel.data;
            }
            catch (Exception exc)
            {
                // Exceptions during mapping, such as a null request model, yield a new result with
                // no data.
                return new ResultModel<string>
                {
                    ZalvonoException = ZalvonoException.Get("Chyba pri odosielaní telemetrie. '" + exc.Message + "'")
                };
            }
            return excResult;
        }
        /// <summary>
        /// Poslanie Telemetry dat na server.
        /// </summary>
        /// <returns>Systémový výsledok.</returns>
        private async Task<ResultAPIModel<string>> TelemetrySendAPI(TelemetrySendRequestAPIModel u_TelemetrySendRequestAPIModel)
        {
            try
            {
                // Sends the token that User.Login or RefreshToken stored on the shared client, so
                // one of those calls supplies it.
                return await _TelemetryClient.PostAsync<string>("Odoslanie údajov telemetrie.", CONST_TELEMETRYSEND, u_TelemetrySendRequestAPIModel, _TelemetryClient.JWTToken);
            }
            catch (Exception exc)
            {
                // Exceptions become result = false, so TelemetrySend handles them the same way as
                // server failures.
                return new ResultAPIModel<string> { result = false, description = "TelemetrySendAPI error: " + exc.Message };
            }
        }
    }
}
