/*
 * Sends crash-analytics records to the telemetry service and loads lists of them back, converting
 * between the client-side models and the API models the service receives. Each public method
 * builds an API request from its input model and passes it to a private method. That private
 * method POSTs the request through the telemetry client with the client's JWT token. The public
 * method then turns the ResultAPIModel reply into a ResultModel, whose ZalvonoException carries
 * either success or a Slovak error message. Exceptions are caught at both levels and returned as
 * failed results.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.TelemetryClient.APIModels;
using Solletia.OBERON.TelemetryClient.APIModels.CrashAnalytics;
using Solletia.OBERON.TelemetryClient.Models;
using Solletia.OBERON.TelemetryClient.Models.CrashAnalytics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solletia.OBERON.TelemetryClient.Features
{
    /// <summary>
    /// Feature wrapper over the telemetry client for the two crash-analytics endpoints, with one
    /// public method for each.
    /// </summary>
    public class CrashAnalytics : BaseFeatures
    {
        /// <summary>
        /// Hands the client to BaseFeatures; the API methods below reach it through the inherited
        /// _TelemetryClient.
        /// </summary>
        public CrashAnalytics(OBERONTelemetryAPIClient u_OBERONTelemetryAPIClient) : base(u_OBERONTelemetryAPIClient)
        {
        }

        #region Public Features

        /// <summary>
        /// Copies one record into the API model, posts it, and on success returns the service's
        /// string reply in data.
        /// </summary>
        public async System.Threading.Tasks.Task<ResultModel<string>> CrashAnalyticsSend(CrashAnalyticsSendRequestModel u_CrashAnalyticsSendRequestModel)
        {
            // Starts from the default exception object; the method never throws and always reports
            // failure through ZalvonoException with a readable message.
            var excResult = new ResultModel<string>() { ZalvonoException = ZalvonoException.GetDefault() };
            // A null request model throws NullReferenceException when CrashAnalytics is read, and
            // the outer catch turns it into an error result.
            try
            {
                //Načítanie dát do API mdela
                CrashAnalyticsSendRequestAPIModel CrashAnalyticsSendRequestAPIModelNew = new CrashAnalyticsSendRequestAPIModel() { CrashAnalytics = new CrashAnalyticsAPIModel() };
                // A missing record ends the call here with a fresh result, so the service is never
                // contacted and data stays at its default.
                if (u_CrashAnalyticsSendRequestModel.CrashAnalytics == null)
                {
                    return new ResultModel<string> { ZalvonoException = ZalvonoException.Get("Chyba pri odosielaní analytických údajov. Objekt s údajmi je prázdny.")};
                }
                else
                {
                    // The GUID is copied only when it is non-empty, so an empty string leaves the
                    // API model's own default in place.
                    try
                    {
                        //CompanyDBGUID
                        if (!string.IsNullOrEmpty(u_CrashAnalyticsSendRequestModel.CrashAnalytics.CompanyDBGUID))
                        {
                            CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.CompanyDBGUID = u_CrashAnalyticsSendRequestModel.CrashAnalytics.CompanyDBGUID;
                        }

                    }
                    catch (Exception)
                    {
                    }
                    
                    //Názov firmy
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.Name = u_CrashAnalyticsSendRequestModel.CrashAnalytics.Name;
                    //Názov pobočky
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.BranchName = u_CrashAnalyticsSendRequestModel.CrashAnalytics.BranchName;
                    //Mesto, kde firma sídli
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.City = u_CrashAnalyticsSendRequestModel.CrashAnalytics.City;
                    //IČO
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.IdentificationNumber = u_CrashAnalyticsSendRequestModel.CrashAnalytics.IdentificationNumber;
                    //Názov aplikácie
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.AppName = u_CrashAnalyticsSendRequestModel.CrashAnalytics.AppName;
                    //Verzie aplikácie
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.Version = u_CrashAnalyticsSendRequestModel.CrashAnalytics.Version;
                    //Verziaa API
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.APIVersion = u_CrashAnalyticsSendRequestModel.CrashAnalytics.APIVersion;
                    //ID zariadenia
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.DeviceID = u_CrashAnalyticsSendRequestModel.CrashAnalytics.DeviceID;
                    //Informácie o zariadení
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.DeviceInfo = u_CrashAnalyticsSendRequestModel.CrashAnalytics.DeviceInfo;
                    //Operačný system
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.DeviceOS = u_CrashAnalyticsSendRequestModel.CrashAnalytics.DeviceOS;
                    //Dátum a cas
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.TelemetryDate = u_CrashAnalyticsSendRequestModel.CrashAnalytics.TelemetryDate;
                    //Chyby a upozornenia
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.TelemetryType = u_CrashAnalyticsSendRequestModel.CrashAnalytics.TelemetryType;
                    //Hodnota numerická
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.ValueNum = u_CrashAnalyticsSendRequestModel.CrashAnalytics.ValueNum;
                    //Hodnota String
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.ValueStr = u_CrashAnalyticsSendRequestModel.CrashAnalytics.ValueStr;
                    //Hodnota na zoskupenie
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.ValueGroupBy = u_CrashAnalyticsSendRequestModel.CrashAnalytics.ValueGroupBy;
                    //Hodnota binárna
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.ByteData = u_CrashAnalyticsSendRequestModel.CrashAnalytics.ByteData;
                    //Stručné vysvetlenie
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.Message = u_CrashAnalyticsSendRequestModel.CrashAnalytics.Message;
                    //Presné vysvetlenie
                    CrashAnalyticsSendRequestAPIModelNew.CrashAnalytics.MessageFull = u_CrashAnalyticsSendRequestModel.CrashAnalytics.MessageFull;
                }

                // The empty instance is replaced at once by the awaited reply.
                var CrashAnalyticsSendRequestAPI = new ResultAPIModel<string>();
                CrashAnalyticsSendRequestAPI = await this.CrashAnalyticsSendAPI(CrashAnalyticsSendRequestAPIModelNew);
                // A false result from the API layer becomes an error whose message quotes the
                // service description; for example, description "timeout" ends the message with
                // 'timeout'.
                if (CrashAnalyticsSendRequestAPI.result == false)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri odosielaní analytických údajov. '" + CrashAnalyticsSendRequestAPI.description + "'");
                    return excResult;
                }
                // Success is flagged only after the service reports result true, and the reply
                // string is passed through unchanged.
                excResult.ZalvonoException.Result = true;
                //Výstup z API je data pre Mapper
                excResult.data = CrashAnalyticsSendRequestAPI.data;


                
            }
            catch (Exception ex)
            {
                // Any exception in the copy or send steps produces a new result with only the
                // error set; no partial data is returned.
                return new ResultModel<string> { ZalvonoException = ZalvonoException.Get("Chyba pri odosielaní analytických údajov. '" + "" + ex.Message + "'") };
            }
            return excResult;
        }

        /// <summary>
        /// Sends seven filter fields and returns the matching records mapped to client models, or
        /// an empty list when the service sends none.
        /// </summary>
        public async System.Threading.Tasks.Task<ResultModel<List<CrashAnalyticsModel>>> CrashAnalyticsLoad(CrashAnalyticsLoadRequestModel u_CrashAnalyticsLoadRequestModel)
        {
            // Starts from the default exception object, which is replaced on failure or marked
            // successful at the end.
            var excResult = new ResultModel<List<CrashAnalyticsModel>>() { ZalvonoException = ZalvonoException.GetDefault() };
            // A null request model fails on the first property read and is reported through the
            // catch below.
            try
            {
                //Načítanie dát do API mdela
                CrashAnalyticsLoadRequestAPIModel CrashAnalyticsLoadRequestAPIModelNew = new CrashAnalyticsLoadRequestAPIModel() { CompanyDBGUID = u_CrashAnalyticsLoadRequestModel.CompanyDBGUID, DateTime = u_CrashAnalyticsLoadRequestModel.DateTime, IdentificationNumber = u_CrashAnalyticsLoadRequestModel.IdentificationNumber, Name = u_CrashAnalyticsLoadRequestModel.Name, AppName = u_CrashAnalyticsLoadRequestModel.AppName, DeviceId = u_CrashAnalyticsLoadRequestModel.DeviceId, Message = u_CrashAnalyticsLoadRequestModel.Message };

                //Vybratie dat do API
                var CrashAnalyticsLoadResultAPI = new ResultAPIModel<List<CrashAnalyticsAPIModel>>();
                // The request goes to the load endpoint as a POST body, just as the send path
                // does.
                CrashAnalyticsLoadResultAPI = await this.CrashAnalyticsLoadAPI(CrashAnalyticsLoadRequestAPIModelNew);
                // A failed reply returns excResult with the service description embedded in the
                // error text and data left unset.
                if (CrashAnalyticsLoadResultAPI.result == false)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri odosielaní analytických údajov. '" + CrashAnalyticsLoadResultAPI.description + "'");
                    return excResult;
                }

                //Out from API to model
                List<CrashAnalyticsModel> data = new List<CrashAnalyticsModel>();

                // The reply list is read as IEnumerable so that a null value can fall back to an
                // empty sequence below.
                IEnumerable<CrashAnalyticsAPIModel> dataAPI = CrashAnalyticsLoadResultAPI.data;
                // If the service reports success but sends null data, the loop does not run and
                // the caller gets an empty list marked successful.
                foreach (var dataCrashAnalyticsAPI in dataAPI ?? Enumerable.Empty<CrashAnalyticsAPIModel>())
                {
                    // Every API field is copied to the client model one-to-one, so a field added
                    // to both models must also be added here.
                    CrashAnalyticsModel dataCrashAnalytics = new CrashAnalyticsModel() { CompanyDBGUID = dataCrashAnalyticsAPI.CompanyDBGUID, Name = dataCrashAnalyticsAPI.Name, BranchName = dataCrashAnalyticsAPI.BranchName, City = dataCrashAnalyticsAPI.City, IdentificationNumber = dataCrashAnalyticsAPI.IdentificationNumber, AppName = dataCrashAnalyticsAPI.AppName, Version = dataCrashAnalyticsAPI.Version, APIVersion = dataCrashAnalyticsAPI.APIVersion, DeviceID = dataCrashAnalyticsAPI.DeviceID, DeviceInfo = dataCrashAnalyticsAPI.DeviceInfo, DeviceOS = dataCrashAnalyticsAPI.DeviceOS, TelemetryDate = dataCrashAnalyticsAPI.TelemetryDate, TelemetryType = dataCrashAnalyticsAPI.TelemetryType, ValueNum = dataCrashAnalyticsAPI.ValueNum, ValueStr = dataCrashAnalyticsAPI.ValueStr, ValueGroupBy = dataCrashAnalyticsAPI.ValueGroupBy, ByteData = dataCrashAnalyticsAPI.ByteData, Message = dataCrashAnalyticsAPI.Message, MessageFull = dataCrashAnalyticsAPI.MessageFull };

                    // Records keep the order in which the service returned them.
                    data.Add(dataCrashAnalytics);
                }

                // Success is set only after the whole list is mapped; an exception during mapping
                // leaves it unset and goes to the catch.
                excResult.ZalvonoException.Result = true;
                //Return
                excResult.data = data;
            }
            catch (Exception ex)
            {
                // Load exceptions get their own message prefix, with the exception text in quotes.
                return new ResultModel<List<CrashAnalyticsModel>> { ZalvonoException = ZalvonoException.Get("Chyba pri načítaní analytických údajov. '" + "" + ex.Message + "'") };
            }
            return excResult;
        }
        #endregion Public Features

        #region Private API Methods
        /// <summary>
        /// Endpoint paths relative to the telemetry client's base address; both operations use
        /// POST.
        /// </summary>
        private const string CONST_CRASHANALYTICSSEND = "v1/crashAnalyticsData/crashAnalyticsSend";
        private const string CONST_CRASHANALYTICSLOAD = "v1/crashAnalyticsData/crashAnalyticsLoad";
        /// <summary>
        /// API - Služba, ktorá odošle analytické údaje
        /// </summary>
        private async System.Threading.Tasks.Task<ResultAPIModel<string>> CrashAnalyticsSendAPI(CrashAnalyticsSendRequestAPIModel u_CrashAnalyticsSendRequestAPIModel)
        {
            try
            {
                // The first argument is a descriptive label for the call. JWTToken is read on each
                // call, so the token currently set on the client is the one sent.
                return await this._TelemetryClient.PostAsync<string>("Odoslanie údajov analytických dát.", CONST_CRASHANALYTICSSEND, u_CrashAnalyticsSendRequestAPIModel, this._TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // Transport exceptions become a failed reply; for example, exception text X
                // reaches the caller as 'CrashAnalyticsSendAPI error: X' inside the outer message.
                return new ResultAPIModel<string> { result = false, description = "CrashAnalyticsSendAPI error: " + ex.Message };
            }
        }

        /// <summary>
        /// API - Služba, ktorá načíta zoznam analytických údajov podľa zvolených kritérií
        /// </summary>
        private async System.Threading.Tasks.Task<ResultAPIModel<List<CrashAnalyticsAPIModel>>> CrashAnalyticsLoadAPI(CrashAnalyticsLoadRequestAPIModel u_CrashAnalyticsLoadRequestAPIModel)
        {
            try
            {
                // Posts the filter model and deserializes the reply as a list of API records.
                return await this._TelemetryClient.PostAsync<List<CrashAnalyticsAPIModel>>("Načítanie analytických dát.", CONST_CRASHANALYTICSLOAD, u_CrashAnalyticsLoadRequestAPIModel, this._TelemetryClient.JWTToken);
            }
            catch (Exception ex)
            {
                // As in the send path, an exception becomes result false with a method-named
                // prefix, which CrashAnalyticsLoad then wraps in its own message.
                return new ResultAPIModel<List<CrashAnalyticsAPIModel>> { result = false, description = "CrashAnalyticsLoadAPI error: " + ex.Message };
            }
        }
        #endregion Private API Methods
    }
}
