using System;

namespace Solletia.CrashAnalytics.AppEngine
{
    /// <summary>
    /// Company, app and device details copied into every record that SaveAnalytics stores. Set it
    /// on the LogEngine before saving.
    /// </summary>
    public class AnalyticsArgs
    {
        #region [ ********* INIT PARAMETRES **************** ]
        /// <summary>
        /// Identifikátor firemnej databázy. Hodnota typu GUID ako text.
        /// </summary>
        public string CompanyDBGUID { get; set; }

        /// <summary>
        /// IČO. 
        /// </summary>
        public string IdentificationNumber { get; set; }

        /// <summary>
        /// Názov spoločnosti.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Mesto.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Názov pobočky.
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// Názov aplikácie.
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// Verzia aplikácie.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Verzia API.
        /// </summary>
        public string APIVersion { get; set; }

        /// <summary>
        /// Identifikátor zariadenia.
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// Informácia o zariadení. Napr. Model.
        /// </summary>
        public string DeviceInfo { get; set; }
        #endregion

        #region [ ********* ADDITIONAL PARAMETRES ************** ]  
        /// <summary>
        /// Verzia OS na zariadení.
        /// </summary>
        public string DeviceOS
        {
            // The value is recomputed on every read. There is no setter, so callers cannot
            // override it.
            get
            {
                string OSVersionStr;

                try
                {
                    OperatingSystem osInfo = Environment.OSVersion;

                    String osPlatform;
                    // Only three PlatformID values get a name; any other platform is reported as
                    // "Unknown".
                    switch (osInfo.Platform)
                    {
                        case PlatformID.Win32NT:
                            osPlatform = "Windows";
                            break;

                        case PlatformID.Unix:
                            osPlatform = "Unix";
                            break;

                        case PlatformID.MacOSX:
                            osPlatform = "Mac OS X";
                            break;

                        default:
                            osPlatform = "Unknown";
                            break;
                    }

                    // Example: Win32NT with version 10.0.19045.0 gives "Windows 10.0.19045.0".
                    OSVersionStr = $"{osPlatform} {osInfo.Version}";
                }
                catch
                {
                    // Any failure while reading OSVersion falls back to this text, so the property
                    // never throws.
                    OSVersionStr = "Not provided";
                }

                return OSVersionStr;
            }
        }        
        #endregion
    }
}
