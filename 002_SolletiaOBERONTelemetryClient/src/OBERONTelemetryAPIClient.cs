/*
 * Wraps one HttpClient for the telemetry API and turns each call into a ResultAPIModel<T> instead
 * of an exception. GetAsync, PostAsync and DeleteAsync build an HttpRequestMessage with an
 * optional bearer header, and Post and Delete also attach a JSON body. They pass it to
 * RequestAsync, which sends it, checks the status and parses a JSON object, and they then map that
 * object with the shared JsonSerializerSetting. Each failure ends as a ZalvonoException copied
 * into the result.
 */
using Solletia.Basic;
using Solletia.Basic.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace Solletia.OBERON.TelemetryClient
{
    public class OBERONTelemetryAPIClient
    {
        public const string CONST_OBERONTelemetry_API_DOMAIN = "https://telemetry.example";

        /// <summary>
        /// Name passed to IHttpClientFactory.CreateClient; the base address and handler for this
        /// name come from the factory's registration, not from this class.
        /// </summary>
        public const string CONST_HTTP_CLIENT_NAME = "TelemetryHttpClient";

        /// <summary>
        /// Adresa telemetry API pre klienta bez factory. Predvolená je CONST_OBERONTelemetry_API_DOMAIN;
        /// nastavenie programu (premenná prostredia OBERON_TELEMETRY_API_DOMAIN alebo priradenie pred
        /// vytvorením klienta) ju presmeruje, napr. na stand-in server na 127.0.0.1.
        /// </summary>
        public static string API_Domain { get; set; } = Environment.GetEnvironmentVariable("OBERON_TELEMETRY_API_DOMAIN") ?? CONST_OBERONTelemetry_API_DOMAIN;

        /// <summary>
        /// Paths given to the verbs are resolved against this client's BaseAddress.
        /// </summary>
        public HttpClient lc_HttpClient;

        private API prp_API;

        public string JWTToken = string.Empty;

        public OBERONTelemetryAPIClient(IHttpClientFactory httpClientFactory)
        {
            try
            {
                // Without a factory the client owns its handler: certificates go through
                // ValidateCertificate, and API_Domain is read now, so changing it later affects
                // only clients created afterwards.
                if (httpClientFactory == null)
                {
                    HttpClientHandler handler = new()
                    {
                        ServerCertificateCustomValidationCallback = ValidateCertificate
                    };

                    lc_HttpClient = new HttpClient(handler);

                    lc_HttpClient.BaseAddress = new Uri(API_Domain);
                }
                else
                {
                    lc_HttpClient = httpClientFactory.CreateClient(CONST_HTTP_CLIENT_NAME);
                }

                // Created last, because API passes this instance to each feature and lc_HttpClient
                // must already be set.
                prp_API = new API(this);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the original one
                // prefixed with "OBERONTelemetryAPIClient error: ".
                throw new Exception("OBERONTelemetryAPIClient error: " + ex.Message);
            }
        }

        public API API { get => prp_API; set => prp_API = value; }

        /// <summary>
        /// Accepts the server certificate only when the platform reports no SSL policy errors.
        /// </summary>
        private static bool ValidateCertificate(HttpRequestMessage requestMessage, X509Certificate2 certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None);
        }

        #region Request

        /// <summary>
        /// Returns an error holder plus the parsed JSON object, or null when the status failed, the
        /// body was not JSON or an exception occurred. The request is disposed in finally, so every
        /// call needs a new HttpRequestMessage.
        /// </summary>
        public async Task<(ZalvonoException, JObject?)> RequestAsync(string u_Desc, HttpRequestMessage u_Request)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            HttpResponseMessage? m_Response = null;

            string? m_ResponseString = null;

            JObject? m_ResponseJson = null;

            Stopwatch m_StopWatch = Stopwatch.StartNew();

            try
            {
                // ResponseHeadersRead returns once headers arrive; the body is read into a string
                // below, before finally disposes the response.
                m_Response = await lc_HttpClient.SendAsync(u_Request, HttpCompletionOption.ResponseHeadersRead);

                if (!m_Response.IsSuccessStatusCode)
                {
                    // For a failed status the reason phrase becomes the error text; when it is
                    // blank, a 404 for example gives "Result code NotFound".
                    string m_Err = m_Response.ReasonPhrase;

                    if (string.IsNullOrWhiteSpace(m_Err))
                    {
                        m_Err = string.Format("Result code {0}", m_Response.StatusCode);
                    }

                    myEx = ZalvonoException.Get(m_Err);

                    return (myEx, null);
                }

                if (m_Response.Content != null)
                {
                    m_ResponseString = await m_Response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // An absent Content-Type header defaults to "/json", so such bodies are still
                    // parsed; a type like "text/html" skips parsing, leaving the JSON null while
                    // the call still counts as a success.
                    string m_ContentType = m_Response.Content.Headers.ContentType?.MediaType.ToLower() ?? "/json";

                    if (!string.IsNullOrWhiteSpace(m_ContentType))
                    {
                        if (m_ContentType.Contains("/json"))
                        {
                            // JObject.Parse throws on an empty body or a JSON array, and the
                            // general catch turns that into a failed holder carrying the parser
                            // message.
                            m_ResponseJson = JObject.Parse(m_ResponseString);

                            bool m_Test = m_ResponseJson.ToString() is not null;

                            myEx.Result = true;
                        }
                    }
                }

                myEx.Result = true;
            }
            catch (HttpRequestException hrex)
            {
                var webEx = hrex.InnerException as WebException;

                var status = webEx?.Status ?? WebExceptionStatus.UnknownError;

                string m_Desc;

                // The messages say, in turn, that no IP address was found for the host, that the
                // connection could not be made, or that the request could not be sent; a
                // non-WebException inner exception always takes the last one.
                switch (status)
                {
                    case WebExceptionStatus.NameResolutionFailure:
                        m_Desc = "Pre '" + u_Request.RequestUri!.Authority + "' sa nepodarilo nájsť IP adresu.";
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        m_Desc = "Spojenie sa nepodarilo vytvoriť.";
                        break;
                    default:
                        m_Desc = "Požiadavku sa nepodarilo odoslať.";
                        break;
                }

                myEx = ZalvonoException.Get(m_Desc, hrex);
            }
            catch (Exception ex)
            {
                myEx = ZalvonoException.Get(ex.Message);
            }
            finally
            {
                u_Request?.Dispose();

                m_Response?.Dispose();
            }

            return (myEx, m_ResponseJson);
        }
        #endregion

        #region Get
        /// <summary>
        /// The Authorization header is added only for a non-empty token.
        /// </summary>
        public async Task<APIModels.ResultAPIModel<T>> GetAsync<T>(string u_Desc, string u_ApiPath, string? u_BearerToken = null)
        {
            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();

                HttpRequestMessage m_Request = new(HttpMethod.Get, u_ApiPath);

                if (!string.IsNullOrEmpty(u_BearerToken))
                {
                    m_Request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", u_BearerToken);
                }

                var (m_Ex, m_Result) = await RequestAsync(u_Desc, m_Request);

                if (m_Result is not null)
                {
                    // The whole response object is mapped onto ResultAPIModel<T>. A null mapping
                    // throws, and the outer catch turns it into a result with text such as "Error:
                    // Load users. Response is null" for u_Desc "Load users".
                    return m_Result.ToObject<APIModels.ResultAPIModel<T>>(JsonSerializer.Create(JsonSerializerSetting)) ?? throw new System.Exception("Response is null");
                }
                else
                {
                    myEx = m_Ex;
                }

                // Reached when RequestAsync gave no JSON; the result mirrors its holder, which is
                // a success when the body simply was not JSON.
                APIModels.ResultAPIModel<T> m_Result2 = new();

                m_Result2.FromZalvonoException(myEx);

                return m_Result2;
            }
            catch (Exception ex)
            {
                ZalvonoException myEx = ZalvonoException.Get("Error: " + u_Desc + ". " + ex.Message);

                APIModels.ResultAPIModel<T> returnValue = new ();

                returnValue.FromZalvonoException(myEx);

                return returnValue;
            }
        }
        #endregion

        #region Post
        /// <summary>
        /// Same flow as GetAsync, with u_Request serialized to a UTF-8 JSON body.
        /// </summary>
        public async Task<APIModels.ResultAPIModel<T>> PostAsync<T>(string u_Desc, string u_ApiPath, object u_Request, string? u_BearerToken = null)
        {
            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();

                HttpRequestMessage m_Request = new(HttpMethod.Post, u_ApiPath);

                if (!string.IsNullOrEmpty(u_BearerToken))
                {
                    m_Request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", u_BearerToken);
                }

                // Null and default members are left out, so a UsageByDaysRequestModel with
                // DaysCount 0 is sent with no DaysCount key at all.
                string jsonContent = JsonConvert.SerializeObject(u_Request, JsonSerializerSetting);

                m_Request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                var (m_Ex, m_Result) = await RequestAsync(u_Desc, m_Request);

                if (m_Result is not null)
                {
                    return m_Result.ToObject<APIModels.ResultAPIModel<T>>(JsonSerializer.Create(JsonSerializerSetting)) ?? throw new System.Exception("Response is null");
                }
                else
                {
                    myEx = m_Ex;
                }

                APIModels.ResultAPIModel<T> m_Result2 = new();

                m_Result2.FromZalvonoException(myEx);

                return m_Result2;
            }
            catch (Exception ex)
            {
                ZalvonoException myEx = ZalvonoException.Get("Error: " + u_Desc + ". " + ex.Message);

                APIModels.ResultAPIModel<T> returnValue = new();

                returnValue.FromZalvonoException(myEx);

                return returnValue;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Same flow as PostAsync, but the JSON body travels with a DELETE request.
        /// </summary>
        public async Task<APIModels.ResultAPIModel<T>> DeleteAsync<T>(string u_Desc, string u_ApiPath, object u_Request, string? u_BearerToken = null)
        {
            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();

                HttpRequestMessage m_Request = new(HttpMethod.Delete, u_ApiPath);

                if (!string.IsNullOrEmpty(u_BearerToken))
                {
                    m_Request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", u_BearerToken);
                }

                string jsonContent = JsonConvert.SerializeObject(u_Request, JsonSerializerSetting);

                m_Request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                var (m_Ex, m_Result) = await RequestAsync(u_Desc, m_Request);

                if (m_Result is not null)
                {
                    return m_Result.ToObject<APIModels.ResultAPIModel<T>>(JsonSerializer.Create(JsonSerializerSetting)) ?? throw new System.Exception("Response is null");
                }
                else
                {
                    myEx = m_Ex;
                }

                APIModels.ResultAPIModel<T> m_Result2 = new();

                m_Result2.FromZalvonoException(myEx);

                return m_Result2;
            }
            catch (Exception ex)
            {
                ZalvonoException myEx = ZalvonoException.Get("Error: " + u_Desc + ". " + ex.Message);

                APIModels.ResultAPIModel<T> returnValue = new();

                returnValue.FromZalvonoException(myEx);

                return returnValue;
            }
        }
        #endregion

        /// <summary>
        /// Used both to serialize bodies and to map responses. MissingMemberHandling.Error flags
        /// response keys that have no matching property, but the Error callback marks every error
        /// handled, so such keys and bad values never throw.
        /// </summary>
        public readonly static JsonSerializerSettings JsonSerializerSetting = new()
        {
            DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate,
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Error,
            Error = (sender, args) => args.ErrorContext.Handled = true
        };
    }
}
