/*
 * Checks whether the telemetry service answers by requesting its version endpoint through the
 * shared API client. GetVersion converts any exception into a failed result, and
 * CheckServiceAvailability turns both failed results and exceptions into false.
 */
using System;
using System.Threading.Tasks;

namespace Solletia.OBERON.TelemetryClient.Features
{
    public class Info : BaseFeatures
    {
        private const string CONST_VERSION = "v1/info/version";
        public Info(OBERONTelemetryAPIClient u_OBERONTelemetryAPIClient) : base(u_OBERONTelemetryAPIClient)
        {
        }
        public string Version
        {
            get;
            set;
        } = default;
        /// <summary>
        /// Returns true only when GetVersion reports success; the version string itself is
        /// discarded.
        /// </summary>
        public async Task<bool> CheckServiceAvailability()
        {
            try
            {
                if ((await GetVersion()).result == false)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        public async Task<APIModels.ResultAPIModel<string>> GetVersion()
        {
            try
            {
                // Sends no token, so the version call works before any login.
                return await _TelemetryClient.GetAsync<string>("Načítanie verzie.", CONST_VERSION, null);
            }
            catch (Exception exc)
            {
                // Errors are returned as a failed result with the message prefixed, so callers
                // never see the exception.
                return new APIModels.ResultAPIModel<string>()
                {
                    result = false,
                    description = "GetVersion error: " + exc.Message
                };
            }
        }
    }
}
