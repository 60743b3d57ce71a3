/*
 * Stores crash and error events in a local database table through a Connector, and later uploads
 * them to a remote telemetry service. Callers log through the LogAnalytics overloads or
 * LogTestError. Each builds a CrashAnalyticsEventInfo and hands it to SaveAnalytics, and reports
 * failure through the returned ZalvonoException instead of throwing. SendAnalytics empties the
 * table in this order: it checks for pending rows, probes the service, reads the rows, converts
 * each one, logs in once, sends the row and then deletes it locally. All of this runs on the
 * single AnalyticsEngine instance, which holds the connector and the telemetry client.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Solletia.Basic.Exceptions;
using Solletia.CrashAnalytics.Database;
using Solletia.CrashAnalytics.Models;
using Solletia.OBERON.TelemetryClient;
using Solletia.OBERON.TelemetryClient.Models;
using Solletia.OBERON.TelemetryClient.Models.CrashAnalytics;
using Solletia.OBERON.TelemetryClient.Models.Users;
using CrashAnalyticsModel = Solletia.OBERON.TelemetryClient.Models.CrashAnalytics.CrashAnalyticsModel;

namespace Solletia.CrashAnalytics.AppEngine
{
    public class LogEngine
    {
        public const string CONST_APPNAME = "CrashAnalytics";
        public static string CONST_APPVERSION = "20240318";
        public const string CONST_APP_VERSION_DATE = "18.03.2024";

        /// <summary>
        /// The constructor is private, so this is the only instance, and every caller shares its
        /// connector and telemetry client.
        /// </summary>
        public static readonly LogEngine AnalyticsEngine = new LogEngine();

        public AnalyticsArgs AnalyticsArgs;
        private Connector prp_SQLConnector;
        public Connector SQLConnectior
        {
            get { return prp_SQLConnector; }
            set { prp_SQLConnector = value; }
        }
        public OBERONTelemetryAPIClient TelemetryClient;

        /// <summary>
        /// TelemetryType stores these values as plain ints, 1 for Application and 2 for
        /// Communication. Renumbering them would change the meaning of rows already saved under the
        /// old numbers.
        /// </summary>
        public enum enm_LogTraceEventNumber
        {
            Application = 1,
            Communication = 2
        }

        #region Constructor - Initialization

        /// <summary>
        /// Runs once, when AnalyticsEngine is first accessed. The connector receives this engine as
        /// its owner.
        /// </summary>
        private LogEngine()
        {
            SQLConnectior = new Connector(this);
            TelemetryClient = new OBERONTelemetryAPIClient(null!);
        }

        /// <summary>
        /// Overwrites any arguments stored before; nothing here checks them.
        /// </summary>
        public void InitAnalytics(AnalyticsArgs u_AnalyticsArgs)
        {
            AnalyticsArgs = u_AnalyticsArgs;
        }

        #endregion Constructor - Initialization

        /// <summary>
        /// Saves a fixed sample event of type Application and returns the save result. If saving
        /// throws, the exception itself is logged through LogAnalytics and the default result is
        /// returned.
        /// </summary>
        public ZalvonoException LogTestError()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                CrashAnalyticsEventInfo tmp_EventInfo = new CrashAnalyticsEventInfo()
                {
                    Message = "Testovacia chyba. - Popis problému.",
                    TelemetryType = (int)enm_LogTraceEventNumber.Application,
                    MessageFull = "Testovacia chyba. - Rozšírený popis."
                };

                myEx = SQLConnectior!.CrashAnalyticsController.SaveAnalytics(tmp_EventInfo);
                if (!myEx.Result)
                {
                    return myEx;
                }
            }
            catch (Exception ex)
            {
                LogAnalytics(ex, $"{ex.Message} - LogTestError", enm_LogTraceEventNumber.Application);
            }

            return myEx;
        }

        /// <summary>
        /// Message holds the caller's short text and MessageFull the report built by
        /// GetFullMessage; the optional bytes go into ByteData. An exception thrown while saving is
        /// only written to the console, and the default result is returned.
        /// </summary>
        public ZalvonoException LogAnalytics(Exception u_Exception, string u_ErrorMessage, enm_LogTraceEventNumber u_LogTraceEventNumber, byte[]? u_BynaryData = null)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                CrashAnalyticsEventInfo tmp_EventInfo = new CrashAnalyticsEventInfo()
                {
                    Message = u_ErrorMessage,
                    TelemetryType = (int)u_LogTraceEventNumber,
                    MessageFull = GetFullMessage(u_Exception),
                    ByteData = u_BynaryData
                };
                myEx = SQLConnectior!.CrashAnalyticsController.SaveAnalytics(tmp_EventInfo);
                if (!myEx.Result)
                {
                    return myEx;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CrashAnalytics error: " + ex.Message);
            }

            return myEx;
        }

        /// <summary>
        /// Same as the overload above, but the caller supplies the full text directly and no byte
        /// data is attached.
        /// </summary>
        public ZalvonoException LogAnalytics(string u_ErrorMessage, string u_MessageFull, enm_LogTraceEventNumber u_LogTraceEventNumber)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                CrashAnalyticsEventInfo tmp_EventInfo = new CrashAnalyticsEventInfo()
                {
                    Message = u_ErrorMessage,
                    TelemetryType = (int)u_LogTraceEventNumber,
                    MessageFull = u_MessageFull
                };

                myEx = SQLConnectior!.CrashAnalyticsController.SaveAnalytics(tmp_EventInfo);
                if (!myEx.Result)
                {
                    return myEx;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CrashAnalytics error: " + ex.Message);
            }

            return myEx;
        }

        /// <summary>
        /// Rows are sent one at a time and processing stops at the first failure. Example: with
        /// three pending rows where the second send fails, the first row is already deleted, the
        /// second and third stay in the table for the next call, and the result is false. An
        /// unreachable service returns code 1 before any row is read.
        /// </summary>
        public async Task<ZalvonoException> SendAnalytics()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                // Checking for pending rows before the network probe means an empty table returns
                // success without contacting the service.
                if (SQLConnectior!.CrashAnalyticsController.CrashAnalyticsTableIsEmpty())
                {
                    myEx.Result = true;
                    return myEx;
                }

                ///Kontrola či je k dispozícií web služba
                if (!await CheckServiceAvailability())
                {
                    return myEx = ZalvonoException.Get("Chyba pri odoslaní analytických dát. Pripojenie na internet nie je dostupné.", 1);
                }

                List<CrashAnalyticsSendData> tmp_CrashAnalyses = new List<CrashAnalyticsSendData>();
                // The connector fills the list through the ref parameter; a failed read returns
                // its result before any login happens.
                myEx = SQLConnectior.CrashAnalyticsController.GetDataForWebService(ref tmp_CrashAnalyses);
                if (!myEx.Result)
                {
                    return myEx;
                }

                // Lets the login run only before the first row of this call; later rows reuse that
                // session.
                bool tmp_IsLogged = false;

                foreach (CrashAnalyticsSendData e_CrashAnalyticsSendData in tmp_CrashAnalyses)
                {
                    CrashAnalyticsSendRequestModel tmp_CrashAnalyticsSendRequestModel = new CrashAnalyticsSendRequestModel();

                    myEx = ConvertToCrashAnalyticsRequestModel(e_CrashAnalyticsSendData, ref tmp_CrashAnalyticsSendRequestModel);
                    if (!myEx.Result)
                    {
                        return myEx;
                    }

                    // The login model is rebuilt on every pass, but only the first pass uses it.
                    UserLoginModel tmp_LoginModel = new UserLoginModel() { Email = "client@vendor.example", Password = "<TELEMETRY_CLIENT_PASSWORD>" };

                    if (!tmp_IsLogged)
                    {
                        ResultModel<string> tmp_ResultModelLogin = await TelemetryClient.API.User.Login(tmp_LoginModel);
                        if (!tmp_ResultModelLogin.ZalvonoException.Result)
                        {
                            myEx.Result = false;
                            myEx.Message = "Chyba pri prihlásení na server. '" + tmp_ResultModelLogin.ZalvonoException.Message + "'";
                            return myEx;
                        }
                    }
                    // Only reached after a successful login or on later passes, so the login is
                    // never repeated within one call.
                    tmp_IsLogged = true;
                    // One request is sent per stored row.
                    ResultModel<string> tmp_ResultModel = await TelemetryClient.API.CrashAnalytics.CrashAnalyticsSend(tmp_CrashAnalyticsSendRequestModel);
                    if (!tmp_ResultModel.ZalvonoException.Result)
                    {
                        myEx.Result = false;
                        myEx.Message = "Chyba pri odosielaní analytických údajov. '" + tmp_ResultModel.ZalvonoException.Message + "'";
                        return myEx;
                    }

                    ///Zmazanie telemetrie
                    myEx = SQLConnectior.CrashAnalyticsController.DeleteAnalytics(e_CrashAnalyticsSendData.CrashAnalytics.Id);
                    // A row is deleted only after the server accepted it. If the delete fails, the
                    // row stays and can be sent again on a later call.
                    if (!myEx.Result)
                    {
                        return myEx;
                    }
                }

                // Also reached when the read returned no rows, so an empty list counts as success.
                myEx.Result = true;
            }
            catch (Exception ex)
            {
                // An unexpected exception here is stored as a new event in the same table and sent
                // on a later call. The returned value reports the failure.
                LogAnalytics(ex, $"{ex.Message} - SendAnalytics", enm_LogTraceEventNumber.Application);
                myEx = ZalvonoException.Get("SendAnalytics - Chyba pri odosielaní analytických údajov. '" + ex.Message + "'", 0);
            }

            return myEx;
        }

        /// <summary>
        /// The service counts as available only when GetVersion returns and its result flag is
        /// true. Any exception counts as unavailable, so SendAnalytics reports the connection error
        /// rather than the exception.
        /// </summary>
        private async Task<bool> CheckServiceAvailability()
        {
            try
            {
                Solletia.OBERON.TelemetryClient.APIModels.ResultAPIModel<string> tmp_ResultModel = await TelemetryClient.API.Info.GetVersion();
                if (!tmp_ResultModel.result)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts the stored row's CrashAnalytics part into a fresh API model and, only on
        /// success, puts it into the request. On failure the request keeps an empty model, but the
        /// caller returns without sending it.
        /// </summary>
        private ZalvonoException ConvertToCrashAnalyticsRequestModel(CrashAnalyticsSendData u_CrashAnalyticsSendData, ref CrashAnalyticsSendRequestModel urf_CrashAnalyticsSendRequestModel)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                if (urf_CrashAnalyticsSendRequestModel.CrashAnalytics == null) urf_CrashAnalyticsSendRequestModel.CrashAnalytics = new CrashAnalyticsModel();

                CrashAnalyticsModel tmp_Model = new CrashAnalyticsModel();
                myEx = ConvertToCrashAnalyticsModel(u_CrashAnalyticsSendData.CrashAnalytics, ref tmp_Model);
                if (!myEx.Result)
                {
                    return myEx;
                }

                urf_CrashAnalyticsSendRequestModel.CrashAnalytics = tmp_Model;
                myEx.Result = true;
            }
            catch (Exception ex)
            {
                myEx = ZalvonoException.Get("ConvertToCrashAnalyticsRequestModel - Chyba pri konverzii analytických údajov. '" + ex.Message + "'", 0);
            }
            return myEx;
        }

        /// <summary>
        /// Builds the multi-line report in this order: method name and message, stack trace, inner
        /// exception messages, then Data entries. Example: an exception wrapping A, which wraps B,
        /// gives a line for A's message followed by a line for B's message under " Inner
        /// Exceptions: ".
        /// </summary>
        private string GetFullMessage(Exception u_Exception)
        {
            StringBuilder sb = new StringBuilder();
            string tmp_MethodName = string.Empty;
            try
            {
                try
                {
                    // Frame 1 is the second frame of the exception's trace. If the trace is
                    // shorter, GetFrame returns null, the dereference throws, the empty catch
                    // swallows it and the name stays empty, so the line starts with " Exception
                    // Message:".
                    tmp_MethodName = new System.Diagnostics.StackTrace(u_Exception).GetFrame(1).GetMethod().Name;
                }
                catch { }

                sb.AppendLine(tmp_MethodName + " Exception Message: " + u_Exception.Message);

                sb.AppendLine(" Stack Trace: ");
                sb.AppendLine(u_Exception.StackTrace);
                sb.AppendLine(" Inner Exceptions: ");

                Exception inner = u_Exception.InnerException;
                while (inner != null)
                {
                    sb.AppendLine(inner.Message);

                    inner = inner.InnerException;
                }

                // Each Data entry becomes one "key: value" line; the heading is written only when
                // at least one entry exists.
                if (u_Exception.Data != null && u_Exception.Data.Count > 0)
                {
                    sb.AppendLine("Custom Properties: ");
                    foreach (var key in u_Exception.Data.Keys)
                    {
                        sb.AppendLine(string.Format("{0}: {1}", key, u_Exception.Data[key]));
                    }
                }
            }
            catch (Exception ex)
            {
                // When building fails partway, the text gathered so far is still returned after
                // the failure is logged.
                LogAnalytics(ex, $"{ex.Message} - LogAnalytics.", LogEngine.enm_LogTraceEventNumber.Application);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Copies a stored row field by field into the API model sent to the service. Only the
        /// company identifier is transformed; every other field is copied as is.
        /// </summary>
        private ZalvonoException ConvertToCrashAnalyticsModel(Models.CrashAnalyticsModel u_CrashAnalyticsHeader, ref CrashAnalyticsModel urf_CrashAnalyticsHeaderModel)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                // Callers pass a new instance, so this only guards against a null argument.
                if (urf_CrashAnalyticsHeaderModel == null) urf_CrashAnalyticsHeaderModel = new CrashAnalyticsModel();

                // A null byte array leaves CompanyDBGUID untouched. Otherwise the bytes become a
                // Guid string in the default hyphenated form, and an array that is not 16 bytes
                // long throws in the Guid constructor and yields an empty string.
                if (u_CrashAnalyticsHeader.CompanyDBGUIDBytes != null)
                {
                    try
                    {
                        Guid guid = new Guid(u_CrashAnalyticsHeader.CompanyDBGUIDBytes);
                        string gui = guid.ToString();

                        urf_CrashAnalyticsHeaderModel.CompanyDBGUID = gui;
                    }
                    catch
                    {
                        urf_CrashAnalyticsHeaderModel.CompanyDBGUID = string.Empty;
                    }
                }
                urf_CrashAnalyticsHeaderModel.IdentificationNumber = u_CrashAnalyticsHeader.IdentificationNumber;
                urf_CrashAnalyticsHeaderModel.Name = u_CrashAnalyticsHeader.Name;
                urf_CrashAnalyticsHeaderModel.City = u_CrashAnalyticsHeader.City;
                urf_CrashAnalyticsHeaderModel.BranchName = u_CrashAnalyticsHeader.BranchName;
                urf_CrashAnalyticsHeaderModel.AppName = u_CrashAnalyticsHeader.AppName;
                urf_CrashAnalyticsHeaderModel.Version = u_CrashAnalyticsHeader.Version;
                urf_CrashAnalyticsHeaderModel.APIVersion = u_CrashAnalyticsHeader.APIVersion;
                urf_CrashAnalyticsHeaderModel.DeviceID = u_CrashAnalyticsHeader.DeviceID;
                urf_CrashAnalyticsHeaderModel.DeviceInfo = u_CrashAnalyticsHeader.DeviceInfo;
                urf_CrashAnalyticsHeaderModel.DeviceOS = u_CrashAnalyticsHeader.DeviceOS;
                urf_CrashAnalyticsHeaderModel.TelemetryDate = u_CrashAnalyticsHeader.TelemetryDate;
                urf_CrashAnalyticsHeaderModel.TelemetryType = u_CrashAnalyticsHeader.TelemetryType;
                urf_CrashAnalyticsHeaderModel.ValueStr = u_CrashAnalyticsHeader.ValueStr;
                urf_CrashAnalyticsHeaderModel.ValueNum = u_CrashAnalyticsHeader.ValueNum;
                urf_CrashAnalyticsHeaderModel.ValueGroupBy = u_CrashAnalyticsHeader.ValueGroupBy;
                urf_CrashAnalyticsHeaderModel.Message = u_CrashAnalyticsHeader.Message;
                urf_CrashAnalyticsHeaderModel.MessageFull = u_CrashAnalyticsHeader.MessageFull;
                urf_CrashAnalyticsHeaderModel.ByteData = u_CrashAnalyticsHeader.ByteData;
                // Success is reported only after every field has been copied; an exception from
                // any assignment returns the conversion error instead.
                myEx.Result = true;
            }
            catch (Exception ex)
            {
                myEx = ZalvonoException.Get("ConvertToCrashAnalyticsItemModel - Chyba pri konverzii analytických údajov. '" + ex.Message + "'", 0);
            }
            return myEx;
        }
    }
}
