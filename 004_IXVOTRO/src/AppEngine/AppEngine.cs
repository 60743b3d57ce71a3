/*
 * Central engine of the app. It owns the configuration, run-time data, navigation, device and
 * Bluetooth objects and the current web service client, each built with a back reference to this
 * engine. Connect replaces the client and reads the service version. Login needs that client, and
 * AppDataLoad calls through it to fill configuration and run-time data with company settings and
 * catalogs, raising AplicationLoading for each step; Logout resets the login state and run-time
 * data. Operations return ZalvonoException results rather than throwing, and report errors through
 * TrackError and TrackAnalytics to debug output, an optional daily log file and
 * LogEngine.AnalyticsEngine.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using IXVOTRO.AppEngine.AppConfiguration;
using IXVOTRO.AppEngine.AppEngineClasses;
using IXVOTRO.AppEngine.Communication;
using IXVOTRO.Helpers.Bluetooth;
using IXVOTRO.Resources.Language;
using Solletia.Basic.Exceptions;
using Solletia.CrashAnalytics.AppEngine;

namespace IXVOTRO.AppEngine
{
    /// <summary>
    /// Jadro aplikácie IXVOTRO. Vytvára ho MainActivity (jedna inštancia), App ju registruje
    /// v DependencyService a všetky stránky a modely ju odtiaľ získavajú. Drží konfiguráciu,
    /// údaje behu, navigáciu, klienta webovej služby a bluetooth; prihlasuje používateľa a
    /// načítava údaje firmy.
    /// </summary>
    public class AppEngine : IDisposable
    {
        #region Constants
        private const string CONST_ClassName = "AppEngine";
        /// <summary>
        /// Suffix of the daily log file name; z_WriteToFileLog puts the date, as yyyyMMdd, in front
        /// of it.
        /// </summary>
        private const string CONST_LogFileName = "IXVOTROAppLog";

        /// <summary>
        /// Čakanie v ms, kým sa zobrazí indikátor zaneprázdnenia pred zmenou stránky.
        /// </summary>
        public readonly int CONST_BUSYINDICATOR_WAITINGTIME = 300;

        /// <summary>
        /// Najstaršie vydanie rozhrania webovej služby, s ktorým aplikácia pracuje.
        /// </summary>
        public static readonly DateTime CONST_ASTONLOCALSERVER_MINIMALVERSION = new DateTime(2024, 1, 1);
        #endregion

        #region Enums and event args
        public enum enm_LogListBudgets
        {
            ApplicationBusiness = 1,
            ApplicationTechnical = 2
        }

        public enum LogActivityType
        {
            AppStart
        }

        /// <summary>
        /// Krok spúšťania aplikácie; LoadingScreen ukazuje (int)krok / 9 ako percento.
        /// </summary>
        public class cls_AplicationLoadingEventArgs : EventArgs
        {
            /// <summary>
            /// The numeric values are the progress: step 8 (PackageTypesAndOrderStates) shows 8 /
            /// 9, about 89 %. AppDataLoad raises only steps 1 to 8.
            /// </summary>
            public enum enm_AplicationLoading
            {
                Initialize = 0,
                CompanySettings = 1,
                CompanyInfo = 2,
                UserPrivileges = 3,
                BranchList = 4,
                StockList = 5,
                CurrencyAndMovementTypes = 6,
                Units = 7,
                PackageTypesAndOrderStates = 8,
                CloseLoadingPage = 9
            }

            public cls_AplicationLoadingEventArgs(enm_AplicationLoading u_AplicationLoading, string u_LoadingDescription = null)
            {
                this.AplicationLoading = u_AplicationLoading;
                this.LoadingDescription = u_LoadingDescription;
            }

            public enm_AplicationLoading AplicationLoading { get; set; }
            public string LoadingDescription { get; set; }
        }

        public delegate void AplicationLoadingEventHandler(cls_AplicationLoadingEventArgs u_AplicationLoadingEventArgs);
        /// <summary>
        /// Raised synchronously on the thread that runs AppDataLoad, so handlers run on that thread
        /// too.
        /// </summary>
        public event AplicationLoadingEventHandler AplicationLoading;

        public void OnAplicationLoading(cls_AplicationLoadingEventArgs u_AplicationLoadingEventArgs)
        {
            // With no subscriber, the null-conditional call does nothing.
            AplicationLoading?.Invoke(u_AplicationLoadingEventArgs);
        }
        #endregion

        #region Variables
        private ThisDevice prp_ThisDevice;
        private AppConfigurationIXVOTRO prp_AppConfigurationIXVOTRO;
        private RunTimeData prp_RunTimeData;
        private AppNavigation prp_IXVOTRONavigation;
        private WebServiceClientBase prp_WebServiceClient;
        private BluetoothEngine prp_BTEngine;
        private bool prp_IsLogin;
        private bool prp_IsAppDataLoad;
        /// <summary>
        /// Plain PIN of the last successful login, kept for logging in again; empty before the
        /// first login and after Logout.
        /// </summary>
        private string prp_Last_LoginPIN = string.Empty;
        /// <summary>
        /// Set only by ToggleFileLogger, and switched off by z_WriteToFileLog once the stop time
        /// has passed.
        /// </summary>
        private bool prp_FileLoggerOn;
        /// <summary>
        /// Serializes appends to the log file, because TrackError can run inside the Connect task
        /// and on the calling thread at the same time.
        /// </summary>
        private readonly object lc_FileLoggerLock = new object();
        private bool disposedValue;
        #endregion

        #region Constructor
        public AppEngine()
        {
            // ThisDevice must exist right away: MainActivity sets SerialNumberHardware before App.
            prp_ThisDevice = new ThisDevice(this);
            // Configuration, run-time data and navigation are created at once. The web service
            // client is created only by Connect, and Bluetooth on first use.
            prp_AppConfigurationIXVOTRO = new AppConfigurationIXVOTRO(this);
            prp_RunTimeData = new RunTimeData(this);
            prp_IXVOTRONavigation = new AppNavigation(this);
        }
        #endregion

        #region Properties
        public ThisDevice ThisDevice { get { return prp_ThisDevice; } }
        public AppConfigurationIXVOTRO AppConfigurationIXVOTRO { get { return prp_AppConfigurationIXVOTRO; } }
        public RunTimeData RunTimeData { get { return prp_RunTimeData; } }
        public AppNavigation IXVOTRONavigation { get { return prp_IXVOTRONavigation; } }
        /// <summary>
        /// Null until the first Connect. Each Connect disposes the old client and builds a new one,
        /// which stays set even when its Initialize fails.
        /// </summary>
        public WebServiceClientBase WebServiceClient { get { return prp_WebServiceClient; } }

        /// <summary>
        /// Vytvorí sa pri prvom použití: jeho konštruktor siaha na Plugin.BLE, ktorý musí byť
        /// inicializovaný platformou.
        /// </summary>
        public BluetoothEngine BTEngine
        {
            get
            {
                if (prp_BTEngine == null)
                    prp_BTEngine = new BluetoothEngine(this);
                return prp_BTEngine;
            }
        }

        /// <summary>
        /// Set by a successful Login; cleared at the start of every Login attempt and on Logout.
        /// </summary>
        public bool IsLogin { get { return prp_IsLogin; } }
        /// <summary>
        /// True only after AppDataLoad has completed every requested step; reset at the start of
        /// each AppDataLoad and on Logout.
        /// </summary>
        public bool IsAppDataLoad { get { return prp_IsAppDataLoad; } }
        public string Last_LoginPIN { get { return prp_Last_LoginPIN; } }

        /// <summary>
        /// Priečinok súborov logu (*IXVOTROAppLog*).
        /// </summary>
        public string LogDirectory
        {
            get
            {
                // A Logs folder under local application data. CreateDirectory does nothing when
                // the folder exists, so every read may repeat it.
                string lc_Directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Logs");
                Directory.CreateDirectory(lc_Directory);
                return lc_Directory;
            }
        }
        #endregion

        #region Logging
        /// <summary>
        /// Zapíše chybu: do výstupu ladenia, do súboru logu (ak je zapnutý) a do CrashAnalytics.
        /// </summary>
        public void TrackError(Exception u_Ex, TraceEventType u_TraceEventType, int u_ErrID, string u_Message)
        {
            try
            {
                // The same text goes to every sink. The file copy also gets the exception's
                // ToString, with its stack trace, on a new line when an exception is given.
                Debug.WriteLine($"{u_TraceEventType} [{u_ErrID}] {u_Message}");
                z_WriteToFileLog($"{u_TraceEventType} [{u_ErrID}] {u_Message}{(u_Ex != null ? Environment.NewLine + u_Ex : string.Empty)}");
                LogEngine.AnalyticsEngine.LogAnalytics(u_Ex, u_Message, LogEngine.enm_LogTraceEventNumber.Application);
            }
            catch (Exception ex)
            {
                // A logging failure is only written to debug output, so a caller logging from its
                // own catch block never gets a second exception.
                Debug.WriteLine($"{CONST_ClassName} - TrackError: {ex.Message}");
            }
        }

        /// <summary>
        /// Zapíše udalosť (bez výnimky) do výstupu ladenia, súboru logu a CrashAnalytics.
        /// </summary>
        public void TrackAnalytics(TraceEventType u_TraceEventType, int u_EventID, string u_Message, string u_MessageFull)
        {
            try
            {
                Debug.WriteLine($"{u_TraceEventType} [{u_EventID}] {u_Message}");
                z_WriteToFileLog($"{u_TraceEventType} [{u_EventID}] {u_Message}{Environment.NewLine}{u_MessageFull}");
                // Unlike TrackError, the file entry always carries u_MessageFull on a second line,
                // even when it is empty.
                LogEngine.AnalyticsEngine.LogAnalytics(u_Message, u_MessageFull, LogEngine.enm_LogTraceEventNumber.Application);
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"{CONST_ClassName} - TrackAnalytics: {ex.Message}");
            }
        }

        /// <summary>
        /// Zapne súborový log, kým neuplynie UserSettings.FileLoggingStopTime, inak ho vypne.
        /// </summary>
        public void ToggleFileLogger()
        {
            // App calls this after the configuration is loaded. The comparison is strict, so a
            // stop time equal to now or in the past leaves the file log off.
            prp_FileLoggerOn = AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime > DateTime.Now;
        }

        private void z_WriteToFileLog(string u_Text)
        {
            if (!prp_FileLoggerOn)
                return;
            // Čas zapnutia uplynul: log sa vypne sám.
            if (AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime <= DateTime.Now)
            {
                // Once switched off here, the log stays off until ToggleFileLogger runs again,
                // even if the stop time is later moved forward.
                prp_FileLoggerOn = false;
                return;
            }
            lock (lc_FileLoggerLock)
            {
                // There is one file per day, named by the current date, and each line starts with
                // a timestamp to the millisecond. AppendAllText creates the file when it is
                // missing.
                string lc_File = Path.Combine(LogDirectory, $"{DateTime.Now:yyyyMMdd}_{CONST_LogFileName}.txt");
                File.AppendAllText(lc_File, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {u_Text}{Environment.NewLine}");
            }
        }
        #endregion

        #region Connect | Login | Logout
        /// <summary>
        /// Vytvorí klienta webovej služby (DEMO alebo OBERON podľa UserSettings.DemoMode),
        /// inicializuje ho adresou z WebServiceSettings a prečíta verziu služby.
        /// </summary>
        public Task<ZalvonoException> Connect()
        {
            // Runs on a thread-pool thread. Any exception inside becomes a failed ZalvonoException
            // instead of a faulted task.
            return Task.Run(() =>
            {
                ZalvonoException lc_Result = ZalvonoException.GetDefault();
                try
                {
                    // The previous client is disposed first, so a reconnect, for example after
                    // DemoMode or the address changes, does not leave the old client open.
                    prp_WebServiceClient?.Dispose();
                    prp_WebServiceClient = null;

                    if (AppConfigurationIXVOTRO.UserSettings.DemoMode)
                        prp_WebServiceClient = new WebServiceClientDemo(this);
                    else
                        prp_WebServiceClient = new WebServiceClientOBERON(this);

                    // A blank address counts as not set (the OBERON client then reports it); the demo
                    // client connects nowhere and takes any address.
                    WebServiceSettings lc_Settings = AppConfigurationIXVOTRO.WebServiceSettings;
                    string lc_IPAddress = lc_Settings.IPAddress;
                    if (string.IsNullOrWhiteSpace(lc_IPAddress))
                        lc_IPAddress = AppConfigurationIXVOTRO.UserSettings.DemoMode ? string.Empty : null;
                    // For example, an address of spaces becomes null in normal mode and an empty
                    // string in demo mode. A failed Initialize result is returned as it is, and
                    // the new client stays in WebServiceClient.
                    lc_Result = prp_WebServiceClient.Initialize(lc_IPAddress, lc_Settings.SSL);
                    if (!lc_Result.Result)
                        return lc_Result;

                    // The client can reassign the ref argument, so the copy into
                    // RunTimeData.ServiceVersionInfo is guarded by a null check.
                    OBERONServiceGen2.Version lc_Version = new OBERONServiceGen2.Version();
                    lc_Result = prp_WebServiceClient.VersionInfo(ref lc_Version);
                    if (!lc_Result.Result)
                        return lc_Result;
                    if (lc_Version != null)
                        RunTimeData.ServiceVersionInfo.From(lc_Version);

                    // The result from VersionInfo is reused and marked successful, so any message
                    // or warning it carried is kept.
                    lc_Result.Result = true;
                }
                catch (Exception ex)
                {
                    TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Connect: {ex.Message}.");
                    lc_Result = ZalvonoException.Get(ex.Message);
                }
                return lc_Result;
            });
        }

        /// <summary>
        /// Prihlási používateľa PIN-om (LoginWithPIN s identifikátorom zariadenia). Služba dostane
        /// PIN ako SHA-256 hash (hex, veľké písmená); Last_LoginPIN drží PIN na opätovné
        /// prihlásenie.
        /// </summary>
        public ZalvonoException Login(string u_PIN)
        {
            ZalvonoException lc_Result = ZalvonoException.GetDefault();
            try
            {
                // Cleared first, so a failed attempt leaves the engine logged out even after an
                // earlier successful login.
                prp_IsLogin = false;
                if (prp_WebServiceClient == null)
                {
                    lc_Result = ZalvonoException.Get("WebService nie je inicializovaný.");
                    return lc_Result;
                }

                // Only the hash is sent; Last_LoginPIN and IsLogin are set only when the service
                // accepts it.
                lc_Result = prp_WebServiceClient.LoginWithPIN(ThisDevice.DeviceIdentifier, z_PINHash(u_PIN));
                if (!lc_Result.Result)
                    return lc_Result;

                prp_Last_LoginPIN = u_PIN;
                prp_IsLogin = true;
            }
            catch (Exception ex)
            {
                TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Login: {ex.Message}.");
                lc_Result = ZalvonoException.Get(ex.Message);
            }
            return lc_Result;
        }

        private static string z_PINHash(string u_PIN)
        {
            // The PIN is encoded as UTF-8 and hashed to 32 bytes. BitConverter.ToString writes
            // them as uppercase hex pairs joined by dashes, and removing the dashes leaves 64
            // characters. A null PIN is hashed as the empty string.
            using (SHA256 lc_SHA256 = SHA256.Create())
            {
                byte[] lc_Hash = lc_SHA256.ComputeHash(Encoding.UTF8.GetBytes(u_PIN ?? string.Empty));
                return BitConverter.ToString(lc_Hash).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Odhlási používateľa a vyprázdni údaje behu. u_ShowLoginPage vráti aplikáciu na
        /// prihlasovaciu stránku (ako nový koreň navigácie).
        /// </summary>
        public void Logout(bool u_ShowLoginPage)
        {
            try
            {
                // The flags and PIN are reset before RunTimeData.Clear, so if clearing throws, the
                // engine still reads as logged out; that error is only logged.
                prp_IsLogin = false;
                prp_IsAppDataLoad = false;
                prp_Last_LoginPIN = string.Empty;
                RunTimeData.Clear();
                if (u_ShowLoginPage)
                    IXVOTRONavigation.SetNavigationPage(AppNavigation.enm_IXVOTRO_PageNumbers.LoginPage);
            }
            catch (Exception ex)
            {
                TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Logout: {ex.Message}.");
            }
        }
        #endregion

        #region AppDataLoad
        /// <summary>
        /// Načíta údaje firmy (u_LoadCompanyData: nastavenia, informácie, oprávnenia, prevádzky)
        /// a skladové číselníky (u_LoadStockData: sklady, meny, typy pohybov, jednotky, typy
        /// balíkov, stavy objednávok). Každý krok ohlási udalosťou AplicationLoading.
        /// </summary>
        public ZalvonoException AppDataLoad(bool u_LoadCompanyData, bool u_LoadStockData)
        {
            ZalvonoException lc_Result = ZalvonoException.GetDefault();
            // Reset before loading, so any failed step, which returns at once, leaves
            // IsAppDataLoad false and skips all later steps.
            prp_IsAppDataLoad = false;
            try
            {
                if (u_LoadCompanyData)
                {
                    // Each step is announced before its service call, so the loading screen names
                    // the step being loaded, not the one just finished.
                    z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading.CompanySettings, AppResources.msg_LoadingScreen_LoadSettings);
                    OBERONServiceGen2.CompanySettings lc_CompanySettings = new OBERONServiceGen2.CompanySettings();
                    lc_Result = WebServiceClient.Company_Settings(ref lc_CompanySettings);
                    if (!lc_Result.Result) return lc_Result;
                    AppConfigurationIXVOTRO.FromWsCompanySettings(lc_CompanySettings);

                    z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading.CompanyInfo, AppResources.msg_LoadingScreen_LoadSettings);
                    OBERONServiceGen2.CompanyInfo lc_CompanyInfo = new OBERONServiceGen2.CompanyInfo();
                    lc_Result = WebServiceClient.Company_Info(ref lc_CompanyInfo);
                    if (!lc_Result.Result) return lc_Result;
                    RunTimeData.CompanyInfo.From_Ws_Company(this, lc_CompanyInfo);

                    z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading.UserPrivileges, AppResources.msg_LoadingScreen_ObjectInitializing);
                    OBERONServiceGen2.ResultValueOfPrivilegesInfoV1UucvcE lc_Privileges = new OBERONServiceGen2.ResultValueOfPrivilegesInfoV1UucvcE();
                    lc_Result = WebServiceClient.User_PrivilegesInfo(AppConfigurationIXVOTRO._AppConfiguration.UserInfo.UserName, ref lc_Privileges);
                    if (!lc_Result.Result) return lc_Result;
                    AppConfigurationIXVOTRO.FromWsUserPrivileges(lc_Privileges);

                    z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading.BranchList, AppResources.msg_LoadingScreen_ObjectInitializing);
                    OBERONServiceGen2.ResultValueOfArrayOfCompanyBranchm60_ShwyM lc_Branches = new OBERONServiceGen2.ResultValueOfArrayOfCompanyBranchm60_ShwyM();
                    lc_Result = WebServiceClient.Company_Branch_List(ref lc_Branches);
                    if (!lc_Result.Result) return lc_Result;
                    RunTimeData.StockFeatures.From_Ws_BranchList(lc_Branches);
                }

                // Stock catalogs are loaded through the feature objects in RunTimeData. Each
                // returns a ZalvonoException, checked the same way as the direct calls above.
                if (u_LoadStockData)
                {
                    z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading.StockList, AppResources.msg_LoadingScreen_StockCards);
                    lc_Result = RunTimeData.StockFeatures.Common_Stock_List();
                    if (!lc_Result.Result) return lc_Result;

                    z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading.CurrencyAndMovementTypes, AppResources.msg_LoadingScreen_StockCards);
                    lc_Result = RunTimeData.StockFeatures.Common_Currency_List();
                    if (!lc_Result.Result) return lc_Result;
                    // The currency list and the movement types share one progress step, and both
                    // must succeed before the Units step is announced.
                    lc_Result = RunTimeData.StockFeatures.Shared_MovementDocument_AllTypes();
                    if (!lc_Result.Result) return lc_Result;

                    z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading.Units, AppResources.msg_LoadingScreen_StockCards);
                    lc_Result = RunTimeData.UnitsFeatures.Common_Units_List();
                    if (!lc_Result.Result) return lc_Result;

                    z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading.PackageTypesAndOrderStates, AppResources.msg_LoadingScreen_Finilizing);
                    lc_Result = RunTimeData.ShippingFeatures.Stock_GetPackageTypesList();
                    if (!lc_Result.Result) return lc_Result;
                    lc_Result = RunTimeData.OrderReceivedFeatures.Stock_OrdersReceived_States_List();
                    if (!lc_Result.Result) return lc_Result;
                }

                // This also runs when both flags are false, so AppDataLoad(false, false) only
                // refreshes the analytics data and marks the data as loaded.
                z_InitAnalytics();

                prp_IsAppDataLoad = true;
                // A new OK result replaces the last step's result, so a warning returned by a step
                // is not passed on.
                lc_Result = ZalvonoException.GetOK();
            }
            catch (Exception ex)
            {
                TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - AppDataLoad: {ex.Message}.");
                lc_Result = ZalvonoException.Get(ex.Message);
            }
            return lc_Result;
        }

        private void z_Step(cls_AplicationLoadingEventArgs.enm_AplicationLoading u_Step, string u_Description)
        {
            OnAplicationLoading(new cls_AplicationLoadingEventArgs(u_Step, u_Description));
        }

        /// <summary>
        /// Údaje firmy a zariadenia pre záznamy CrashAnalytics.
        /// </summary>
        private void z_InitAnalytics()
        {
            try
            {
                // Sends the version read by Connect and the company data held in RunTimeData. If
                // AppDataLoad skipped the company steps, whatever RunTimeData already holds is
                // sent.
                LogEngine.AnalyticsEngine.InitAnalytics(new AnalyticsArgs
                {
                    CompanyDBGUID = RunTimeData.CompanyInfo.CompanyDBGUID,
                    IdentificationNumber = RunTimeData.CompanyInfo.IdentificationNumber,
                    Name = RunTimeData.CompanyInfo.Name,
                    City = RunTimeData.CompanyInfo.Address_City,
                    BranchName = RunTimeData.CompanyInfo.Branch_Name,
                    AppName = "IXVOTRO",
                    Version = RunTimeData.ServiceVersionInfo.IXVOTROCurrentVersion,
                    APIVersion = RunTimeData.ServiceVersionInfo.InterfaceVersion,
                    DeviceID = ThisDevice.DeviceIdentifier,
                    DeviceInfo = ThisDevice.DeviceName
                });
            }
            catch (Exception ex)
            {
                // A failure here is only written to debug output and does not fail AppDataLoad.
                Debug.WriteLine($"{CONST_ClassName} - InitAnalytics: {ex.Message}");
            }
        }
        #endregion

        #region LicenceTest
        /// <summary>
        /// Test if licence is allow using the software. Licenciu v tejto aplikácii nič nedrží
        /// a žiadna služba ju neoveruje, preto sa používanie nepovolí.
        /// </summary>
        public ZalvonoException LicenceTest()
        {
            // Get leaves Result false, so every call reports failure, with ExceptionType
            // UserMessage.
            return ZalvonoException.Get("Licenciu aplikácie IXVOTRO sa nepodarilo overiť. Používanie aplikácie nie je povolené.", 0, ZalvonoException.enm_ExceptionTypes.UserMessage);
        }
        #endregion

        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // ThisDevice a AppNavigation volajú pri svojom Dispose späť AppEngine.Dispose; príznak
            // sa preto nastaví skôr, ako sa ony uvoľnia.
            if (disposedValue)
                return;
            disposedValue = true;
            if (disposing)
            {
                // Each object is disposed in its own try, so one failure does not stop the rest;
                // the client goes first and the device last.
                try { prp_WebServiceClient?.Dispose(); } catch (Exception) { }
                try { prp_RunTimeData?.Dispose(); } catch (Exception) { }
                try { prp_AppConfigurationIXVOTRO?.Dispose(); } catch (Exception) { }
                try { prp_IXVOTRONavigation?.Dispose(); } catch (Exception) { }
                try { prp_ThisDevice?.Dispose(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            // Later calls return at once because disposedValue is already set.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
