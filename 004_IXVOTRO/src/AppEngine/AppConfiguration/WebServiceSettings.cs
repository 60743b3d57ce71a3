/*
 * Keeps the web service connection settings in memory and moves them to and from
 * Xamarin.Essentials Preferences under keys prefixed "WebServiceSettings.". Load fills the four
 * properties from the store and Save writes them back, so nothing is stored until Save is called.
 * Both report failures through the owning AppEngine's TrackError instead of throwing.
 */
using System;
using System.Diagnostics;

namespace IXVOTRO.AppEngine.AppConfiguration
{
    /// <summary>
    /// Nastavenie pripojenia k webovej službe OBERON: adresa (úplná URI so schémou, napr.
    /// http://server:port), používateľ, heslo a SSL. Ukladá sa v Preferences ako UserSettings.
    /// </summary>
    public class WebServiceSettings
    {
        private const string CONST_ClassName = "WebServiceSettings";

        private AppEngine _AppEngine;

        public WebServiceSettings(AppEngine u_AppEngine)
        {
            _AppEngine = u_AppEngine;
        }

        public string IPAddress { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public bool SSL { get; set; }

        public void Load()
        {
            try
            {
                // A key that was never saved reads as an empty string, or false for SSL. On a
                // first start this gives a blank address, which AppEngine.Connect treats as not
                // set.
                IPAddress =     Xamarin.Essentials.Preferences.Get("WebServiceSettings.IPAddress",      "");
                UserName =      Xamarin.Essentials.Preferences.Get("WebServiceSettings.UserName",       "");
                UserPassword =  Xamarin.Essentials.Preferences.Get("WebServiceSettings.UserPassword",   "");
                SSL =           Xamarin.Essentials.Preferences.Get("WebServiceSettings.SSL",            false);
            }
            catch (Exception exception)
            {
                // If Load fails part way, the properties read so far keep their new values and the
                // rest stay as they were; the error is logged with id 3 and swallowed.
                _AppEngine.TrackError(exception, TraceEventType.Error, 3, $"{CONST_ClassName} - Load: {exception.Message}.");
            }
        }

        public void Save()
        {
            try
            {
                Xamarin.Essentials.Preferences.Set("WebServiceSettings.IPAddress",      IPAddress);
                Xamarin.Essentials.Preferences.Set("WebServiceSettings.UserName",       UserName);
                Xamarin.Essentials.Preferences.Set("WebServiceSettings.UserPassword",   UserPassword);
                Xamarin.Essentials.Preferences.Set("WebServiceSettings.SSL",            SSL);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3, $"{CONST_ClassName} - Save: {exception.Message}.");
            }
        }
    }
}
