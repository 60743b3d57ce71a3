/*
 * Base for the feature classes: it keeps the client passed in a protected field so subclasses can
 * reach it, and only writes any exception to the console.
 */
using System;

namespace Solletia.OBERON.TelemetryClient.Features
{
    public abstract class BaseFeatures
    {
        protected OBERONTelemetryAPIClient _TelemetryClient;

        public BaseFeatures(OBERONTelemetryAPIClient u_OBERONTelemetryAPIClient)
        {
            try
            {
                _TelemetryClient = u_OBERONTelemetryAPIClient;
            }
            catch (Exception ex)
            {
                Console.WriteLine("BaseFeatures error: " + ex.Message);
            }
        }

    }
}
