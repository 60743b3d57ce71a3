/*
 * Handles login and token refresh against the telemetry API. Login posts credentials without a
 * token, and RefreshToken calls the refresh endpoint. On success each one stores the returned
 * string in JWTToken on the shared OBERONTelemetryAPIClient, which Telemetry reads for
 * authenticated posts. IsLogged only tests that this token is non-empty. Failures leave the stored
 * token untouched and return a ResultModel whose ZalvonoException holds the error text.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.TelemetryClient.APIModels;
using Solletia.OBERON.TelemetryClient.Models;
using System;
using System.Threading.Tasks;
using OBERONModels = Solletia.OBERON.TelemetryClient.Models.Users;

namespace Solletia.OBERON.TelemetryClient.Features
{
    public class User : BaseFeatures
    {
        private const string CONST_LOGIN = "v1/user/login";
        private const string CONST_REFRESHTOKEN = "v1/user/refreshToken";
        public User(OBERONTelemetryAPIClient u_OBERONTelemetryAPIClient) : base(u_OBERONTelemetryAPIClient)
        {
        }
        public bool IsLogged()
        {
            // Checks only that a token is present, not whether it is still valid.
            return !string.IsNullOrEmpty(_TelemetryClient.JWTToken);
        }
        public async Task<ResultModel<string>> Login(OBERONModels.UserLoginModel u_UserLoginModel)
        {
            ResultModel<string> excResult = new()
            {
                ZalvonoException = ZalvonoException.GetDefault()
            };
            try
            {
                // A null login model throws here, and the outer catch returns it as a login error.
                APIModels.Users.UserLoginAPIModel userLoginAPIModel = new()
                {
                    Email = u_UserLoginModel.Email,
                    Password = u_UserLoginModel.Password
                };
                ResultAPIModel<string> resultModel = new();
                resultModel = await LoginAPI(userLoginAPIModel);
                // On failure the previous token, if any, remains on the client.
                if (resultModel.result == false)
                {
                    excResult.ZalvonoException = ZalvonoException.Get("Chyba pri prihlásení. '" + resultModel.description + "'");
                    return excResult;
                }
                // Storing the token on the shared client is what makes later Telemetry posts carry
                // it.
                _TelemetryClient.JWTToken = resultModel.data;
                excResult.ZalvonoException.Result = true;
                excResult.data = resultModel.data;
            }
            catch (Exception exc)
            {
                return new ResultModel<string>
                {
                    ZalvonoException = ZalvonoException.Get("Chyba pri prihlásení. '" + exc.Message + "'")
                };
            }
            return excResult;
        }
        /// <summary>
        /// Aktualizovanie tokenu.
        /// </summary>
        /// <returns>Systémový výsledok "Refresh token" obsahuje aktuálny token.</returns>
        public async Task<ResultModel<string>> RefreshToken()
        {
            ResultModel<string> resultModel = new()
            {
                ZalvonoException = ZalvonoException.GetDefault()
            };
            try
            {
                ResultAPIModel<string> resultAPIModel = new();
                // Passes null as the token argument, the same way the login call does.
                resultAPIModel = await _TelemetryClient.GetAsync<string>("Refresh token", CONST_REFRESHTOKEN, null);
                if (resultAPIModel.result == false)
                {
                    resultModel.ZalvonoException = ZalvonoException.Get("Chyba pri prihlásení. '" + resultAPIModel.description + "'");
                    return resultModel;
                }
                // The new token replaces the old one only after a successful response.
                _TelemetryClient.JWTToken = resultAPIModel.data;
                resultModel.ZalvonoException.Result = true;
                resultModel.data = resultAPIModel.data;
            }
            catch (Exception exc)
            {
                // Unlike Login, the same result object is reused and only its exception is
                // replaced; the error text uses the login wording.
                resultModel.ZalvonoException = ZalvonoException.Get("Chyba pri prihlásení. '" + exc.Message + "'");
            }
            return resultModel;
        }
        private async Task<ResultAPIModel<string>> LoginAPI(APIModels.Users.UserLoginAPIModel u_UserLoginAPIModel)
        {
            try
            {
                // Login is posted without a token because none exists yet.
                return await _TelemetryClient.PostAsync<string>("Prihlásenie", CONST_LOGIN, u_UserLoginAPIModel, null);
            }
            catch (Exception exc)
            {
                // Exceptions become result = false, so Login reports them through its normal
                // failure branch.
                return new ResultAPIModel<string> { result = false, description = "Login error: " + exc.Message };
            }
        }
    }
}
