// Stand-in for the OBERON telemetry REST API: its settings (version, accepted users, which telemetry types
// carry devices, web-service calls and versions), read from TelemetryServer.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace TelemetryServer
{
    /// <summary>
    /// Nastavenia stand-in servera.
    /// </summary>
    public class TelemetryServerSettings
    {
        public const string CONST_FILE_NAME = "TelemetryServer.json";

        /// <summary>
        /// Verzia, ktorú vracia v1/info/version.
        /// </summary>
        public string Version { get; set; } = "1.0.0";

        /// <summary>
        /// Platnosť tokenu v minútach.
        /// </summary>
        public int TokenMinutes { get; set; } = 60;

        /// <summary>
        /// Používatelia, ktorých prijme v1/user/login.
        /// </summary>
        public List<UserSetting> Users { get; set; } = new List<UserSetting>();

        /// <summary>
        /// Typ telemetrie, ktorého ValueStr je identifikátor zariadenia (počítača).
        /// </summary>
        public int TelemetryType_Device { get; set; } = 1;

        /// <summary>
        /// Typ telemetrie, ktorého ValueStr je názov volanej webovej služby.
        /// </summary>
        public int TelemetryType_WebService { get; set; } = 2;

        /// <summary>
        /// Typ telemetrie, ktorého ValueStr je verzia aplikácie firmy.
        /// </summary>
        public int TelemetryType_Version { get; set; } = 3;

        public class UserSetting
        {
            public string Email { get; set; }

            public string Password { get; set; }
        }

        /// <summary>
        /// Načíta nastavenia zo súboru; bez cesty zo súboru TelemetryServer.json vedľa programu.
        /// </summary>
        public static TelemetryServerSettings Load(string u_Path = null)
        {
            string lc_Path = u_Path ?? Path.Combine(AppContext.BaseDirectory, CONST_FILE_NAME);

            return JsonSerializer.Deserialize<TelemetryServerSettings>(File.ReadAllText(lc_Path));
        }
    }
}
