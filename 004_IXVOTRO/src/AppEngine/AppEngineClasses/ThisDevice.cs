/*
 * Exposes facts about the device the app runs on and a few device actions. These include a
 * hardware serial that callers set, a software identifier generated once and kept in
 * Xamarin.Essentials Preferences, a combined device identifier and a display name built from
 * DeviceInfo. It also offers theme and language setup and a short vibration. The identifier, name,
 * setup and vibration members catch their own exceptions, log them through the engine's TrackError
 * and return their default instead of throwing. Disposing this object also disposes the AppEngine
 * it was given.
 */
using IXVOTRO.Helpers.Language;
using Solletia.Basic.Exceptions;
using System;
using System.Diagnostics;
using System.Globalization;
using Xamarin.Essentials;
using Application = Xamarin.Forms.Application;
using OSAppTheme = Xamarin.Forms.OSAppTheme;

namespace IXVOTRO.AppEngine.AppEngineClasses
{
    public class ThisDevice : IDisposable
    {
        #region Variables
        /// <summary>
        /// Used as the prefix of log messages from this class.
        /// </summary>
        private const string CONST_ClassName = "ThisDevice";
        private AppEngine prp_AppEngine;
        private string prp_PhoneNumber;
        private bool disposedValue;
        #endregion

        #region Base Constructor | Destructor
        public ThisDevice(AppEngine u_AppEngine)
        {
            try
            {
                prp_AppEngine = u_AppEngine;
            }
            catch (Exception _Ex)
            {
                AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationTechnical, string.Format("{0} - Constructor error: {1}.", CONST_ClassName, _Ex.Message));
            }
        }
        #endregion

        #region Properties
        public AppEngine AppEngine
        {
            get { return prp_AppEngine; }
        }
        public string PhoneNumber
        {
            get { return prp_PhoneNumber; }
            set { prp_PhoneNumber = value; }
        }
        /// <summary>
        /// Starts as an empty string, so DeviceIdentifier falls back to the software identifier
        /// until a caller sets a non-blank value.
        /// </summary>
        public string SerialNumberHardware { get { return prp_SerialNumberHardware; }set { prp_SerialNumberHardware = value; } }
        private string prp_SerialNumberHardware = string.Empty;
        /// <summary>
        /// On the first read with nothing stored, it generates a GUID and saves it under the
        /// preference key, so later reads, including after a restart, return the same string. If
        /// saving throws, the new GUID is still returned but not kept, and the next read generates
        /// a different one.
        /// </summary>
        public string SerialNumberSoftware
        {
            get
            {
                string _Value = string.Empty;

                try
                {
                    _Value = Preferences.Get("IXVOTRO.SoftDeviceIdentifier", "");
                    if (string.IsNullOrWhiteSpace(_Value))
                    {
                        _Value = Guid.NewGuid().ToString();
                        Preferences.Set("IXVOTRO.SoftDeviceIdentifier", _Value);
                    }
                }
                catch (Exception _Ex)
                {
                    AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationTechnical, string.Format("{0} - SerialNumberSoftware error: {1}.", CONST_ClassName, _Ex.Message));
                }
                return _Value;
            }
        }
        /// <summary>
        /// Prefers the hardware serial. A null, empty or whitespace-only serial counts as missing
        /// and the software identifier is used instead.
        /// </summary>
        public string DeviceIdentifier
        {
            get
            {
                string _Value = string.Empty;

                try
                {
                    _Value = SerialNumberHardware;
                    if (string.IsNullOrWhiteSpace(_Value))
                    {
                        _Value = SerialNumberSoftware;
                    }
                }
                catch (Exception _Ex)
                {
                    AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationTechnical, string.Format("{0} - DeviceIdentifier error: {1}.", CONST_ClassName, _Ex.Message));
                }
                return _Value;
            }
        }
        /// <summary>
        /// For example, name "Hall 2" and model "M1" give "Hall 2 [M1]". When the name equals the
        /// model, for example both "M1", the result is just "M1" rather than "M1 [M1]". On an
        /// exception the result is empty or the bare name.
        /// </summary>
        public string DeviceName
        {
            get
            {
                string _Value = string.Empty;

                try
                {
                    _Value = DeviceInfo.Name;
                    if(_Value != DeviceInfo.Model)
                    {
                        _Value = _Value + " [" + DeviceInfo.Model + "]";
                    }
                }
                catch (Exception _Ex)
                {
                    AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationTechnical, string.Format("{0} - DeviceName error: {1}.", CONST_ClassName, _Ex.Message));
                }
                return _Value;
            }
        }
        #endregion

        #region SetUIEnvironment
        /// <summary>
        /// The theme and the language are applied in separate try blocks, so a failure setting the
        /// theme still lets the culture be applied.
        /// </summary>
        public void SetUIEnvironment()
        {
            try
            {
                // Forces the dark theme whatever the operating system setting is.
                Application.Current.UserAppTheme = OSAppTheme.Dark;
            }
            catch (Exception _Ex)
            { AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationTechnical, "ThisDevice - SetUIEnvironment: " + _Ex.Message + "."); }

            // LanguageSettings
            try
            {
                // The culture name comes from the user settings. An unknown name makes
                // GetCultureInfo throw; the error is logged and the current culture stays in
                // effect.
                LocalizationResourceManager.Instance.SetCulture(CultureInfo.GetCultureInfo(AppEngine.AppConfigurationIXVOTRO.UserSettings.LanguageCI_UI));
            }
            catch (Exception _Ex)
            { AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationTechnical, "ThisDevice - LanguageSettings: " + _Ex.Message + "."); }
        }
        #endregion

        #region Vibrate
        public void Vibrate()
        {
            try
            {
                // Vibrates for 200 milliseconds.
                Vibration.Vibrate(200);
            }
            catch (Exception _Ex)
            {
                AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationTechnical, string.Format("{0} - Vibrate error: {1}.", CONST_ClassName, _Ex.Message));
            }
        }
        #endregion

        #region SetCommandLine
        public void SetCommandLine(string u_CommandLine)
        {
            ZalvonoException.GetDefault();
        }
        #endregion

        #region IDisposable | ~ThisDevice()
        /// <summary>
        /// Runs only once because of disposedValue. It disposes the AppEngine as well, so this
        /// object owns the engine's lifetime, and any other holder of that engine then sees a
        /// disposed instance.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (prp_AppEngine != null)
                    {
                        prp_AppEngine.Dispose();
                        prp_AppEngine = null;
                    }
                }
                catch (Exception)
                {
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
