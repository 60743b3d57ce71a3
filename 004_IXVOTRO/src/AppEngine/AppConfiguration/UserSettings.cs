/*
 * Acts as the root of the user settings: it owns one instance of each feature settings class,
 * keeps app-wide values such as the language codes, demo mode, Bluetooth device and company name,
 * and persists them under "UserSettings." keys. Load and Save handle these values first and then
 * call each child's Load or Save in turn, each call in its own try/catch so one failing child does
 * not stop the rest. The UI language object is resolved lazily from LanguageCI_UI against the
 * engine's supported languages, and SetLanguage changes that code, saves and reapplies the UI
 * environment.
 */
using IXVOTRO.Helpers.Language;
using System;
using System.Globalization;
using System.Linq;

namespace IXVOTRO.AppEngine.AppConfiguration
{
    public class UserSettings
    {
        private const string SECTION_NAME = "UserSettings";
        private const string CONST_ClassName = "UserSettings";

        private AppEngine _AppEngine;

        public UserSettings(AppEngine u_AppEngine)
        {
            try
            {
                // Every child gets the same engine. If one child constructor throws, the children
                // after it are not created and stay null, and their later Load or Save calls throw
                // inside their own try/catch and are logged.
                _AppEngine = u_AppEngine;

                InventorySettings = new InventorySettings(_AppEngine);
                PriceCheckSettings = new PriceCheckSettings(_AppEngine);
                SearchSettings = new SearchSettings(_AppEngine);
                ReceiveNoteSettings = new ReceiveNoteSettings(_AppEngine);
                ReleaseNoteSettings = new ReleaseNoteSettings(_AppEngine);
                OrderReceivedSettings = new OrderReceivedSettings(_AppEngine);
                StockSettings = new StockSettings(_AppEngine);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{SECTION_NAME} - " +
                    $"UserSettings - Constructor: {exception.Message}.");
            }
        }

        /// <summary>
        /// Culture code, "sk" when nothing is stored; Language_UI resolves the language object from
        /// it.
        /// </summary>
        public string LanguageCI_UI { get; set; }

        public InventorySettings InventorySettings { get; set; }

        public PriceCheckSettings PriceCheckSettings { get; set; }

        /// <summary>
        /// Kept and stored separately from LanguageCI_UI, so data and UI can use different
        /// languages.
        /// </summary>
        public string LanguageCI_Data { get; set; }

        public SearchSettings SearchSettings { get; set; }

        public ReceiveNoteSettings ReceiveNoteSettings { get; set; }

        public ReleaseNoteSettings ReleaseNoteSettings { get; set; }

        public OrderReceivedSettings OrderReceivedSettings { get; set; }

        public StockSettings StockSettings { get; set; }

        /// <summary>
        /// DateTime.MinValue when nothing usable is stored.
        /// </summary>
        public DateTime FileLoggingStopTime { get; set; }

        private Language prp_Language_UI;

        /// <summary>
        /// The first read looks up the language whose CI equals LanguageCI_UI and caches it; later
        /// reads repeat the lookup only when the cached CI no longer matches, e.g. after
        /// SetLanguage changes the code from "sk" to another value. LanguageCI_UI must match a
        /// supported language, otherwise the lookup yields null and the CI comparison throws, with
        /// no catch in this getter.
        /// </summary>
        public Language Language_UI
        {
            get
            {
                if (prp_Language_UI == null)
                {
                    prp_Language_UI = _AppEngine.AppConfigurationIXVOTRO.SupportLanguages.FirstOrDefault(pro => pro.CI == LanguageCI_UI);
                }

                if (prp_Language_UI.CI != LanguageCI_UI)
                {
                    prp_Language_UI = _AppEngine.AppConfigurationIXVOTRO.SupportLanguages
                                        .FirstOrDefault(pro => pro.CI == LanguageCI_UI);
                }

                return prp_Language_UI;
            }
        }

        public bool DemoMode { get; set; }

        public string BTDevice_Identifier { get; set; }
        public string BTDevice_Address { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// Does nothing until Language_UI has been read at least once. The cached language is not
        /// replaced here; the next read of Language_UI re-resolves it because the codes now differ.
        /// </summary>
        public void SetLanguage(Language u_Language)
        {
            try
            {
                if (prp_Language_UI == null)
                {//this is empty acctualy as language is taken from Language_UI getter based on LanguageCI_UI value of saved config in application engine.
                    return;
                }

                //need to sync the LanguageCI_UI and prp_Language_UI in settings, so they not get split
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.LanguageCI_UI = u_Language.CI;

                //save it so after restart it sets the same language
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.Save();

                _AppEngine.ThisDevice.SetUIEnvironment();
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                    $"SelectedLanguage: Property {exception.Message}.");
            }
        }

        public void Load()
        {
            try
            {
                DemoMode        =   Xamarin.Essentials.Preferences.Get("UserSettings.DemoMode",         false);

                LanguageCI_UI =     Xamarin.Essentials.Preferences.Get("UserSettings.LanguageCI_UI",    "sk");
                LanguageCI_Data =   Xamarin.Essentials.Preferences.Get("UserSettings.LanguageCI_Data",  "sk");
                BTDevice_Identifier = Xamarin.Essentials.Preferences.Get("UserSettings.BTDevice_Identifier", "");
                BTDevice_Address =  Xamarin.Essentials.Preferences.Get("UserSettings.BTDevice_Address", "");
                CompanyName =       Xamarin.Essentials.Preferences.Get("UserSettings.CompanyName",      "");

                //parse a datetime object
                try
                {
                    // Examples: "" skips parsing and leaves DateTime.MinValue; text written by
                    // Save with "o" parses back; any other text makes TryParseExact fail and set
                    // dateTime to default, which equals MinValue. The final assignment uses
                    // dateTime in every case.
                    string isoDatetime =    Xamarin.Essentials.Preferences.Get("UserSettings.FileLoggingStopTime",    "");
                    DateTime dateTime = DateTime.MinValue;

                    if (!string.IsNullOrWhiteSpace(isoDatetime) && !DateTime.TryParseExact(isoDatetime, "o", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                    {
                        FileLoggingStopTime = DateTime.MinValue;
                    }

                    FileLoggingStopTime = dateTime;
                }
                catch (Exception)
                {
                    FileLoggingStopTime = default;
                }
                
                //load other components
                try
                {
                    // Children load in a fixed order and each call has its own try/catch so that a
                    // failure in one is logged and the rest still load.
                    InventorySettings.Load();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                        $"InventorySettings: {exception.Message}.");
                }

                try
                {
                    PriceCheckSettings.Load();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                        $"PriceCheckSettings: {exception.Message}.");
                }

                try
                {
                    SearchSettings.Load();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                        $"SearchSettings: {exception.Message}.");
                }

                try
                {
                    // May fill the movement type list from the engine's runtime data, so its
                    // result depends on whether runtime data is already set when this runs.
                    ReleaseNoteSettings.Load();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                        $"ReleaseNoteSettings: {exception.Message}.");
                }

                try
                {
                    ReceiveNoteSettings.Load();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                        $"ReceiveNoteSettings: {exception.Message}.");
                }

                try
                {
                    OrderReceivedSettings.Load();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                        $"OrderReceivedSettings: {exception.Message}.");
                }

                try
                {
                    StockSettings.Load();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                        $"StockSettings: {exception.Message}.");
                }
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                    $"Load: {exception.Message}.");
            }
        }

        /// <summary>
        /// Writes this class's own values first, then calls each child's Save in its own try/catch
        /// so one failing child does not block the others.
        /// </summary>
        public void Save()
        {
            try
            {
                Xamarin.Essentials.Preferences.Set("UserSettings.DemoMode",         DemoMode);

                Xamarin.Essentials.Preferences.Set("UserSettings.LanguageCI_UI",    LanguageCI_UI);
                Xamarin.Essentials.Preferences.Set("UserSettings.LanguageCI_Data",  LanguageCI_Data);
                Xamarin.Essentials.Preferences.Set("UserSettings.BTDevice_Identifier", BTDevice_Identifier);
                Xamarin.Essentials.Preferences.Set("UserSettings.BTDevice_Address", BTDevice_Address);
                // The "o" round-trip format is the one Load's TryParseExact expects, so the stored
                // time reads back unchanged; MinValue is also written this way.
                Xamarin.Essentials.Preferences.Set("UserSettings.FileLoggingStopTime", FileLoggingStopTime.ToString("o"));
                Xamarin.Essentials.Preferences.Set("UserSettings.CompanyName",      CompanyName);

                try
                {
                    InventorySettings.Save();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3,
                        $"{CONST_ClassName} - InventorySettings: {exception.Message}.");
                }

                try
                {
                    PriceCheckSettings.Save();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3,
                        $"{CONST_ClassName} - PriceCheckSettings: {exception.Message}.");
                }

                try
                {
                    SearchSettings.Save();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3,
                        $"{CONST_ClassName} - SearchSettings: {exception.Message}.");
                }

                try
                {
                    ReleaseNoteSettings.Save();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3,
                        $"{CONST_ClassName} - ReleaseNoteSettings: {exception.Message}.");
                }

                try
                {
                    OrderReceivedSettings.Save();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3,
                        $"{CONST_ClassName} - OrderReceivedSettings: {exception.Message}.");
                }

                try
                {
                    StockSettings.Save();
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3,
                        $"{CONST_ClassName} - StockSettings: {exception.Message}.");
                }
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - " +
                    $"Save: {exception.Message}.");
            }
        }
    }
}
