/* DEMO */

using IXVOTRO.Resources.Language;
using Solletia.Basic.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBERONServiceGen2;
using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Xml;

namespace IXVOTRO.AppEngine.Communication
{
    #region Demo WebService

    internal class WebServiceClientDemo : WebServiceClientBase
    {
        #region Constants ...

        /// <summary>
        /// Message returned by Ping, GetLoginSalt, LoginWithPIN and LoginToWebservice when they are
        /// called before a successful Initialize, or after Dispose has cleared the initialized
        /// flag.
        /// </summary>
        private const String CONST_MSGBOX_ServiceNotInitialize     = "WebService nie je inicializovaný.";
        private const string CONST_MSGBOX_ServiceNotReturnData     = "WebService nevrátil požadované údaje.";

        #endregion


        #region USER Attributes ...

        /// <summary>
        /// Cache of inventory cards used only by Stock_StockCards_Inventory_List. The constructor
        /// starts it as an empty array, which that method treats the same as null, so the first
        /// call loads the embedded XML. After a load, the deserialized Items array is kept here and
        /// handed back on later calls without reading the resource again.
        /// </summary>
        private StockCardInventory[] lc_StockCardsInventoryList;

        /// <summary>
        /// Set once to the current UTC time when the instance is built; no method in this class
        /// changes it afterwards.
        /// </summary>
        private DateTime lc_StockCard_LastUpdate = DateTime.Now.ToUniversalTime();
        /// <summary>
        /// Identifier of the logged-in demo user, empty until a login succeeds. LoginWithPIN and
        /// LoginToWebservice each overwrite it with their own fixed value, so whichever ran last
        /// decides the value held; User_IsLogin does not read it.
        /// </summary>
        private string   lc_USER_GUID            = string.Empty;

        #endregion


        #region Dispose - IDisposable ...

        /// <summary>
        /// Guards Dispose: after the first call it is true, and every later call skips all cleanup.
        /// </summary>
        private bool disposedValue = false;

        #endregion


        #region Public ErrorEnum



        /// <summary>
        /// Chybove hlásenia WebService
        /// </summary>
        public enum enm_WebServiceErrors : int
        {
            /// <summary>
            /// Chybné používateľské meno alebo heslo.
            /// </summary>
            [Description("Chybné používateľské meno alebo heslo.")]
            AuthentificationFailed = 1,

            /// <summary>
            /// Používateľ nie je prihlásený.
            /// </summary>
            [Description("Používateľ nie je prihlásený.")]
            AuthentificationNotFound = 2,

            /// <summary>
            /// Rozhranie webovej služby je v tejto chvíli zaneprázdnené.
            /// </summary>
            [Description("Rozhranie webovej služby je v tejto chvíli zaneprázdnené.")]
            IsBussy = 3,

            /// <summary>
            /// Databáza systému OBERON nie je v tejto chvíli dostupná.
            /// </summary>
            [Description("Databáza systému OBERON nie je v tejto chvíli dostupná.")]
            DatabaseAvailable = 4,

            /// <summary>
            /// K databáza systému OBERON nie je v tejto chvíli vytvorené pripojenie.
            /// </summary>
            [Description("K databáza systému OBERON nie je v tejto chvíli vytvorené pripojenie.")]
            DatabaseConnection = 5,

            /// <summary>
            /// K databáze systému OBERON sa nepodarilo prihlásiť.
            /// </summary>
            [Description("K databáze systému OBERON sa nepodarilo prihlásiť.")]
            DatabaseLogin = 6,

            /// <summary>
            /// Nedostatočné práva používateľa pre použitie danej webovej služby.
            /// </summary>
            [Description("Nedostatočné práva používateľa pre použitie danej webovej služby.")]
            NoPermission = 7,

            /// <summary>
            /// Chybné nastavenie webovej služby.
            /// </summary>
            [Description("Chybné nastavenie webovej služby.")]
            SettingsError = 8,

            /// <summary>
            /// Použitá funkcia webovej služby nie je v nastaveniach webovej služby povolená.
            /// </summary>
            [Description("Použitá funkcia webovej služby nie je v nastaveniach webovej služby povolená.")]
            NotEnabled = 9,

            /// <summary>
            /// Záznam nebol nájdený (neexistuje).
            /// </summary>
            [Description("Záznam nebol nájdený (neexistuje).")]
            NotFound = 10,

            /// <summary>
            /// Chyba pri načítaní údajov z databázy.
            /// </summary>
            [Description("Chyba pri načítaní údajov z databázy.")]
            LoadData = 11,

            /// <summary>
            /// Chyba pri zápise údajov do databázy.
            /// </summary>
            [Description("Chyba pri zápise údajov do databázy.")]
            WriteData = 21,

            /// <summary>
            /// Chyba pri zápise údajov do databázy, záznam už existuje.
            /// </summary>
            [Description("Chyba pri zápise údajov do databázy, záznam už existuje.")]
            WriteDataIsExists = 23,

            /// <summary>
            /// Chyba pri zápise údajov do databázy, záznam už existuje.
            /// </summary>
            [Description("Chyba pri zápise údajov do databázy, záznam už existuje.")]
            WriteDataExternalGUIDIsExists = 25,

            /// <summary>
            /// Chyba pri odstraňovaní údajov z databázy.
            /// </summary>
            [Description("Chyba pri odstraňovaní údajov z databázy.")]
            DeleteData = 31,

            /// <summary>
            /// Parameter volanej funkcie nie je zadaný.
            /// </summary>
            [Description("Parameter volanej funkcie nie je zadaný.")]
            InputValueIsEmpty = 41,

            /// <summary>
            /// Nesprávna sadzba DPH.
            /// </summary>
            [Description("Nesprávna sadzba DPH.")]
            VATRate = 91,

            /// <summary>
            /// Úloha sa vykonáva.
            /// </summary>
            [Description("Úloha sa vykonáva.")]
            IsProgress = 95,

            /// <summary>
            /// Rôzna iná chyba - text chyby je vrátený z nižšie volanej metódy.
            /// </summary>
            [Description("Rôzna iná chyba - text chyby je vrátený z nižšie volanej metódy.")]
            OtherError = 99,

        }
        #endregion


        #region Public Properties ...

        /// <summary>
        /// Sluzba je inicializovana?
        /// </summary>
        public override bool IsInitialize
        {
            // Read by the gate checks in Ping, GetLoginSalt and both login methods. It is true
            // only between a successful Initialize and either Dispose or a later Initialize that
            // is given a null address.
            get
            {
                return this.prp_IsInitialize;
            }
        }
        /// <summary>
        /// IP adresa Servera OBERONCenter
        /// </summary>
        public override string IPAddress
        {
            // Returns the address last passed to Initialize, even when that call then failed on
            // null. Dispose resets it to null.
            get
            {
                return this.prp_IPAddress;
            }
        }
        /// <summary>
        /// Pripojenie cez SSL?
        /// </summary>
        public override bool IsSSL
        {
            // Reports the flag stored by Initialize; no demo call reads it or behaves differently
            // because of it.
            get
            {
                return this.prp_IsSSL;
            }
        }
        /// <summary>
        /// Exposes the held generated client. Dispose closes it and sets the field to null, so
        /// after disposal this property returns null.
        /// </summary>
        public OBERONServiceGen2Client WebServiceClientBase
        {
            get
            {
                return prp_WebServiceClientBase;
            }
        }
        #endregion


        #region Private Attributes ...

        /// <summary>
        /// Backing flag for IsInitialize. Initialize clears it before validating and sets it only
        /// after the address passes the null check; Dispose clears it again.
        /// </summary>
        private bool prp_IsInitialize;
        private string prp_IPAddress;
        private bool prp_IsSSL;
        /// <summary>
        /// Generated service client. In this class only Dispose touches it, closing it when it is
        /// non-null.
        /// </summary>
        private OBERONServiceGen2Client prp_WebServiceClientBase;
        #endregion


        #region Constructors ...

        /// <summary>
        /// Passes the application engine to the base class and prepares the empty inventory cache
        /// before any call can reach it.
        /// </summary>
        public WebServiceClientDemo(AppEngine appEngine) : base(appEngine)
        {
                // Uses a zero-length array rather than null. Stock_StockCards_Inventory_List
                // checks for both null and Length > 0, so either way its first call loads the demo
                // XML.
                lc_StockCardsInventoryList = new StockCardInventory[0];
        }

        #endregion


        #region Public Methods ...

        /// <summary>
        /// Metoda vytvori konektor na WebService na prilsuchajucom servery
        /// </summary>
        /// <param name="u_OBERONCenter_IPAddress"></param>
        public override ZalvonoException Initialize(string u_OBERONCenter_IPAddress, bool u_IsSSL)
        {
            ZalvonoException ls_ZalvonoException = null;
            // Starts from the default result. A path that never sets Result to true either returns
            // this object unchanged or replaces it with an error object.
            ls_ZalvonoException = ZalvonoException.GetDefault();

            // The catch below is empty, so an unexpected exception returns the default object
            // without Result being set to true, and without any message from the exception.
            try
            {
                // The SSL flag is stored before any check, so it is updated even when the call
                // then fails on a null address.
                this.prp_IsSSL = u_IsSSL;

                // Cleared first, so a repeated Initialize that fails leaves the client marked not
                // initialized instead of keeping the state from an earlier success.
                prp_IsInitialize = false;
                prp_IPAddress = u_OBERONCenter_IPAddress;
                // Only null is rejected. Any other string, including an empty one, is accepted,
                // and nothing here opens a connection or checks the address. Example:
                // Initialize(null, true) stores IsSSL = true, leaves IsInitialize false and
                // returns the unspecified-IP message.
                if (prp_IPAddress == null)
                {
                    ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_ConnectionInitializeUnspecifiedIP);
                    return ls_ZalvonoException;
                }

                // Setting the flag here opens the gate tested by Ping, GetLoginSalt and both login
                // methods; all other demo calls answer without it.
                prp_IsInitialize = true;

                ls_ZalvonoException.Result = true;
            }
            catch (Exception)
            {
            }

            return ls_ZalvonoException;
        }

        #region WebServiceClientBase

        /// <summary>
        /// Answers success at once without reading username or assigning the ref argument, so the
        /// caller keeps whatever privileges object it passed in. There is no initialization check
        /// and no pause.
        /// </summary>
        public override ZalvonoException User_PrivilegesInfo(string username, ref ResultValueOfPrivilegesInfoV1UucvcE urf_ResultValueOfPrivilegesInfoV1UucvcE)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            ResultValueOfPrivilegesInfoV1UucvcE lc_ResultValueOfPrivilegesInfoV1UucvcE = new ResultValueOfPrivilegesInfoV1UucvcE();
            
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                // Most methods below share this timeout branch: it builds a result from the
                // timeout message with code 9210 and returns at once, skipping the final return.
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                // Any other exception becomes an error result that carries only the exception's
                // message; its type and stack are not kept.
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Ignores the argument object and returns a result whose data is a fresh, empty
        /// MovementDocumentTypeData instead of leaving the caller's value in place.
        /// </summary>
        public override ZalvonoException Stock_MovementDocument_Types(MovementDocumentTypesArgs u_MovementDocument_Types_Args, ref ResultValueOfMovementDocumentTypeDataWI3S59Fe urf_ResultValueOfMovementDocument_TypeData)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            ResultValueOfMovementDocumentTypeDataWI3S59Fe lc_ResultValueOfMovementDocument_TypeData = new ResultValueOfMovementDocumentTypeDataWI3S59Fe();

            try
            {
                // The demo has no movement types: an empty type list is handed back.
                lc_ResultValueOfMovementDocument_TypeData.data = new MovementDocumentTypeData();
                // The caller's ref variable is replaced with the new object rather than filled in
                // place. Result is set only after this assignment succeeds, so a failure before it
                // leaves the caller's variable unchanged.
                urf_ResultValueOfMovementDocument_TypeData = lc_ResultValueOfMovementDocument_TypeData;
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Metoda overí odpovedajúciu webovú službu pomocou klasického ping-u.
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Ping(ref String urf_IPAdress)
        {
            ZalvonoException ls_ZalvonoException = null;
            ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                // Cleared before the gate, so a caller that passes in an earlier address gets null
                // back when the service is not initialized, and never sees a stale value.
                urf_IPAdress = null;

                //Test inicializacie ...
                if (this.IsInitialize == false)
                {
                    // Returns early with the not-initialized message. Result stays unset and the
                    // ref value stays null.
                    ls_ZalvonoException = ZalvonoException.Get(CONST_MSGBOX_ServiceNotInitialize);
                    return ls_ZalvonoException;
                }
                // Reports a fixed host string as the answering address, whatever address was given
                // to Initialize.
                urf_IPAdress = "Locahost";

                // Time.Pause(30) delays the reply before success is reported. Other demo calls
                // pause with values from 50 up to 3000, so a ping is among the quickest answers.
                Solletia.Basic.Timers.Time.Pause(30);
                ls_ZalvonoException.Result = true;
                
            }
            catch (Exception e)
            {
            }
            return ls_ZalvonoException;
        }

        /// <summary>
        /// Metoda vrati verziu sluzby
        /// </summary>
        /// <param name="urf_VersionInfo"></param>
        /// <returns></returns>
        public override ZalvonoException VersionInfo(ref OBERONServiceGen2.Version urf_VersionInfo)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();
            OBERONServiceGen2.Version lc_VersionInfo = new OBERONServiceGen2.Version();

            try
            {
                // Writes into the caller's object rather than a new one, so urf_VersionInfo must
                // be non-null. A null argument throws inside the try, the empty catch swallows it,
                // and the default result comes back without Result set. Unlike Ping, there is no
                // initialization check, so this answers even before Initialize.
                urf_VersionInfo.OBERONVersion = "Demo";
                urf_VersionInfo.ApiVersion    = "Local Demo";

                // Time.Pause(100) runs before success is reported, the same delay used by
                // Company_Info.
                Solletia.Basic.Timers.Time.Pause(100);
                ls_ZalvonoException.Result = true;
            }
            catch (Exception e)
            {
            }

            return ls_ZalvonoException;
        }


        /// <summary>
        /// Reports success immediately. The refresh argument is not read, nothing is cleared, and
        /// urf_ResultValueOfstring keeps the value the caller passed.
        /// </summary>
        public override ZalvonoException System_RefreshCache(System_RefreshCacheArg system_RefreshCacheArg, ref ResultValueOfstring urf_ResultValueOfstring)
        {
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();

            ResultValueOfstring lc_ResultValueOfstring = new ResultValueOfstring();
         
            try
            {
                ls_ZalvonoException.Result = true;
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }


        /// <summary>
        /// Vráti zoznam povolených typov balíkov pre expedíciu
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Stock_ShippingPackageType_List(ref ResultValueOfArrayOfPackageType6h9ASQ1M urf_ResultValueOfArrayOfPackageType6h9ASQ1M)
        {
            // Reports success with the package-type list passed by ref left exactly as the caller
            // gave it, so a null or empty list on input stays null or empty.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();

            ResultValueOfstring lc_ResultValueOfstring = new ResultValueOfstring();

            try
            {
                ls_ZalvonoException.Result = true;
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }



        #region LOGIN/LOGOUT METHODS ...

        /// <summary>
        /// Once the client is initialized, returns the same fixed salt for every user name;
        /// u_UserName is not read, so the salt does not vary per user.
        /// </summary>
        public override ZalvonoException GetLoginSalt(string u_UserName, ref String urf_SALT_Value)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfstring lc_ResultValueOfstring = new ResultValueOfstring();

            try
            {
                //Test inicializacie ...
                //Test inicializacie ...
                if (IsInitialize == false)
                {
                    // Unlike Ping, this early return leaves the ref salt untouched, so the caller
                    // still holds whatever it passed in.
                    ls_ZalvonoException = ZalvonoException.Get(CONST_MSGBOX_ServiceNotInitialize);
                    return ls_ZalvonoException;
                }

                //Vysledok
                urf_SALT_Value = "LocalSaltForDemo";

                // Time.Pause(50) runs before success is reported.
                Solletia.Basic.Timers.Time.Pause(50);
                ls_ZalvonoException.Result = true;
            }
            catch (Exception i)
            {
                // Any exception becomes an error result carrying its message. There is no separate
                // timeout branch in this method.
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Accepts any device identifier and PIN hash without comparing them to anything. The only
        /// way to fail is calling it before Initialize, or an exception, which the empty catch
        /// turns into the default result.
        /// </summary>
        public override ZalvonoException LoginWithPIN(string u_DeviceIdentifier, string u_PINWithHash)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                //Test inicializacie ...
                //Test inicializacie ...
                if (IsInitialize == false)
                {
                    ls_ZalvonoException = ZalvonoException.Get(CONST_MSGBOX_ServiceNotInitialize);
                    return ls_ZalvonoException;
                }

                // Records the fixed demo user identifier. LoginToWebservice writes a different
                // fixed value into the same field.
                lc_USER_GUID = "GUID-DEMO-WAITER";

                // Time.Pause(150) runs before success is reported.
                Solletia.Basic.Timers.Time.Pause(150);
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (Exception e)
            {
            }

            return ls_ZalvonoException;
        }
        /// <summary>
        /// Same flow as LoginWithPIN: the IsInitialize gate, then a fixed identifier. The device
        /// identifier, user name and password hash are not read, so any credentials succeed.
        /// </summary>
        public override ZalvonoException LoginToWebservice(string u_DeviceIdentifier, string u_UserName, string u_PasswordHash)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                //Test inicializacie ...
                //Test inicializacie ...
                if (IsInitialize == false)
                {
                    ls_ZalvonoException = ZalvonoException.Get(CONST_MSGBOX_ServiceNotInitialize);
                    return ls_ZalvonoException;
                }

                // Overwrites lc_USER_GUID. When both login methods run, the value from whichever
                // ran last is the one kept.
                lc_USER_GUID = "GUID-DEMO-IXVOTRO";

                // Time.Pause(300), the longest delay of the login calls, runs before success is
                // reported.
                Solletia.Basic.Timers.Time.Pause(300);
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (Exception e)
            {
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Always sets the flag to true and reports success. This holds regardless of Initialize,
        /// Dispose or any login call, and lc_USER_GUID is not consulted.
        /// </summary>
        public override ZalvonoException User_IsLogin(ref bool urf_UserLogged)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                urf_UserLogged = true;

                ls_ZalvonoException.Result = true;
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion


        #region Company


        /// <summary>
        /// Vrati zakladne nastavenie firmy
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Company_Settings(ref CompanySettings urf_CompanySettings)
        {
             ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                // A new settings object replaces whatever the caller passed in, so repeated calls
                // never share an instance, and all fields below start from the new object's
                // defaults.
                urf_CompanySettings = new CompanySettings();
                urf_CompanySettings.Currency = "EUR";

                urf_CompanySettings.AccountingPeriod = new AccountingPeriod();
                // The accounting period covers the whole current calendar year in day.month.year
                // form. For a current year Y this gives DateBegin "01.01.Y", DateEnd "31.12.Y" and
                // Name "Y".
                urf_CompanySettings.AccountingPeriod.DateBegin = string.Format("01.01.{0}",DateTime.Now.Year);
                urf_CompanySettings.AccountingPeriod.DateEnd   = string.Format("31.12.{0}", DateTime.Now.Year);
                urf_CompanySettings.AccountingPeriod.Name      = DateTime.Now.Year.ToString();
                urf_CompanySettings.VATRateLower = 10;
                urf_CompanySettings.VATRateStandard = 20;

                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (Exception e)
            {
                // Exceptions here return a new error result directly instead of going through the
                // local variable; the effect for the caller is the same.
                return ZalvonoException.Get(e.Message);
            }

            return ls_ZalvonoException;
        }


        /// <summary>
        /// Vrati zoznam prevadzok (firemnych miest)
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Company_Branch_List(ref ResultValueOfArrayOfCompanyBranchm60_ShwyM urf_ResultValueOfArrayOfCompanyBranchm60_ShwyM)
        {
            // Reports success without assigning the branch list, so the caller keeps whatever it
            // passed in. No initialization check and no pause.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (Exception e)
            {
                return ZalvonoException.Get(e.Message);
            }

            return ls_ZalvonoException;
        }


        /// <summary>
        /// Fills a fixed placeholder company profile. No input is read, and the values do not
        /// depend on Initialize or on a login.
        /// </summary>
        public override ZalvonoException Company_Info(ref CompanyInfo urf_CompanyInfo)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                // A new object replaces the caller's. The Address members below are set directly,
                // so this depends on the new CompanyInfo already holding an Address instance. Any
                // exception there is returned by the catch as an error result, and the caller's
                // ref then holds the partly filled object.
                urf_CompanyInfo = new CompanyInfo();
                urf_CompanyInfo.Name = "IXVOTRO Demo";
                urf_CompanyInfo.Address.City = "Demo City";
                urf_CompanyInfo.Address.Country = "Slovenská republika";
                urf_CompanyInfo.Address.Street = "Demo Street 1";
                urf_CompanyInfo.Address.PostalCode = "000 00";
                urf_CompanyInfo.Email = "info@demo-company.example";
                urf_CompanyInfo.IdentificationNumber = "1111111111";
                urf_CompanyInfo.IdentificationNumber_TAX = "2222222222";
                urf_CompanyInfo.IdentificationNumber_VAT = "SK2222222222";
                urf_CompanyInfo.WebPage = "www.demo-company.example";
                urf_CompanyInfo.PhoneNumber = "000 000 0 000";

                // Time.Pause(100) runs before success is reported.
                Solletia.Basic.Timers.Time.Pause(100);
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (Exception e)
            {
                return ZalvonoException.Get(e.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion


        #region Common ...

        /// <summary>
        /// Reports success immediately; the units list passed by ref is returned untouched and no
        /// initialization is required.
        /// </summary>
        public override ZalvonoException Common_Units_List(ref ResultValueOfArrayOfUnitwiZrPO1B urf_ResultValueOfArrayOfUnit)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfArrayOfUnitwiZrPO1B lc_ResultValueOfArrayOfUnit = new ResultValueOfArrayOfUnitwiZrPO1B();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }


        /// <summary>
        /// Reports success immediately with the currency list ref left as the caller passed it. It
        /// follows the same handler layout as the units call above.
        /// </summary>
        public override ZalvonoException Common_Currency_List(ref ResultValueOfArrayOfCurrencyInfomk8_P_S9QL urf_ResultValueOfArrayOfUnit)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfArrayOfCurrencyInfomk8_P_S9QL lc_ResultValueOfArrayOfUnit = new ResultValueOfArrayOfCurrencyInfomk8_P_S9QL();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion


        #region Stock

        /// <summary>
        /// Reports success without assigning the stock list, so a caller that tests only Result and
        /// then reads the ref sees its own input value.
        /// </summary>
        public override ZalvonoException Stock_List(ref ResultValueOfArrayOfStockXrDalMGG urf_ResultValueOfArrayOfStock)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfArrayOfStockXrDalMGG lc_ResultValueOfArrayOfStock = new ResultValueOfArrayOfStockXrDalMGG();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion


        #region Log

        /// <summary>
        /// The stream is neither read nor closed here, so the caller still owns it and must dispose
        /// of it. Time.Pause(3000), the longest delay in this class, runs before success is
        /// reported.
        /// </summary>
        public override ZalvonoException UploadApplicationLog(Stream logFileData)
        {
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                Solletia.Basic.Timers.Time.Pause(3000);
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (Exception e)
            {
                return ZalvonoException.Get(e.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion


        #region Stock_CardsLists

        /// <summary>
        /// Nacita zoznam karietk skladu
        /// </summary>
        public override ZalvonoException Stock_StockCards_List(StockCardsListArg u_StockCardListArg, ref ResultValueOfStockCardsListDatakKbiFbX9 urf_ResultValueOfStockCardData)
        {
            // Reports success without reading the list argument or filling the ref result. No
            // pause and no initialization check.
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfStockCardsListDatakKbiFbX9 lc_StockCardData = new ResultValueOfStockCardsListDatakKbiFbX9();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Vyhladá karty skladu podľa zadaných hodnôt.
        /// </summary>
        /// <param name="u_StockCardFindArg">Parametre pre vyhľadanie.</param>
        /// <returns>Vrátí objekt s nájdenými kartami skladu.</returns>
        public override ZalvonoException Stock_StockCards_Find(StockCardsFindArg u_StockCardFindArg, ref OBERONServiceGen2.StockCardsFindData urf_StockCardFindData)
        {
            // Reports success. u_StockCardFindArg is not read and urf_StockCardFindData keeps the
            // caller's object, so no search results are produced.
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfStockCardsFindDatakKbiFbX9 lc_StockCardFindData = new ResultValueOfStockCardsFindDatakKbiFbX9();
            
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Získanie dostupných úložných priestorov cenníkov skladových kariet pre nastavenia
        /// zobrazovania dokladov v zozname skladových kariet.
        /// </summary>
        public override ZalvonoException Stock_StockCards_ListSettings(StockCardsListSettingsArg ListSettingsArg, ref ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q)
        {
            // Reports success for the list-settings request without assigning the ref result;
            // ListSettingsArg is not read.
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettingsoh78P09Q = new ResultValueOfAvailableBookSettingsoh78P09Q();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }



        /// <summary>
        /// Označí karty skladu priznakom vlajky.
        /// </summary>
        /// <param name="stockCardsMarkArg">Parametre pre načítanie údajov.</param>
        /// <returns>Vrati identifikačný údaj vytvorenej úlohy.</returns>
        public override ZalvonoException Stock_StockCards_Mark(StockCardsMarkArg stockCardsMarkArg, ref OBERONServiceGen2.ResultValueOfstring urf_StockStockCardsMarking)
        {
            // Reports success without creating a task. The caller's ref string result is
            // unchanged, so no task identifier is produced.
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            ResultValueOfstring lc_ResultValueOfstring = new ResultValueOfstring();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion



        #region Stock_Cards


        /// <summary>
        /// Reports success without applying the update. Nothing in the demo state changes,
        /// including the cached inventory cards.
        /// </summary>
        public override ZalvonoException Stock_StockCard_Update(StockCardUpdateArg u_StockCardUpdateArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }



        #endregion
        #region Inventory


        /// <summary>
        /// Nacitanie karty inventury
        /// </summary>
        public override ZalvonoException Stock_StockCardsInventory_Find(StockCardInventoryFindArg u_StockCardInventoryFindArg, ref StockCardInventoryFindData urf_StockCardInventoryFindData)
        {
            // Unlike Stock_StockCards_Inventory_List, this override touches neither the cache nor
            // the embedded XML; it reports success with the ref data untouched. It has only the
            // general exception handler, with no timeout branch.
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacitanie zoznamu kariet inventúr
        /// </summary>
        public ZalvonoException Stock_StockCards_Inventory_List(ref StockCardInventoryFindData urf_StockCardInventoryFindData)
        {
            // Not an override, so callers reach it only through a WebServiceClientDemo reference.
            // It serves the inventory cards from the cache when present and otherwise from the
            // embedded SOAP-style XML resource. It pauses for 2000 before success on both paths.
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();


            try
            {
                // Stays null only until one of the branches below sets it; the XML branch either
                // sets it or leaves through the early return or the catch.
                StockCardInventoryFindData ls_StockCardInventoryFindData = null;

                // A cache hit needs a non-null array with Length > 0. The constructor's empty
                // array, and a null Items left by an earlier load, both fall through to the XML
                // branch.
                if ((lc_StockCardsInventoryList != null) && (lc_StockCardsInventoryList.Length > 0))
                {
                    // A fresh wrapper is built on each hit, but Items is the cached array itself.
                    // Changes the caller makes to those card objects are therefore seen by later
                    // calls.
                    ls_StockCardInventoryFindData = new StockCardInventoryFindData();
                    ls_StockCardInventoryFindData.Items = lc_StockCardsInventoryList;
                }
                else
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    // Reads the embedded resource by its full manifest name. If the name does not
                    // match, GetManifestResourceStream returns null, Load throws, and the catch
                    // returns the message as an error result.
                    xmlDocument.Load(this.GetType().Assembly.GetManifestResourceStream("IXVOTRO.Resources.DemoData.StockCardInventoryList.xml"));

                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDocument.NameTable);
                    // Binds the prefix s to the SOAP 1.1 envelope namespace, so the XPath below
                    // matches the stored response's Envelope and Body elements.
                    nsmgr.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
                    XmlNodeList answerList = xmlDocument.SelectNodes("//s:Envelope/s:Body", nsmgr);
                    // A document without an Envelope/Body pair ends here with an error result and
                    // leaves the cache as it was.
                    if (answerList.Count == 0)
                    {
                        ls_ZalvonoException = ZalvonoException.Get("Chyba pri vyčítaní XML údajov DEMA.");
                        return ls_ZalvonoException;
                    }

                    // Takes the first child element of Body and encodes its inner markup, the
                    // content inside that response element, as UTF-8 bytes for the serializer. An
                    // empty Body makes ChildNodes[0] fail, which the catch handles.
                    MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(answerList[0].ChildNodes[0].InnerXml));

                    // The root element read from the stream must carry this name and namespace. A
                    // different name or namespace makes ReadObject throw, and the catch turns that
                    // into an error result.
                    DataContractSerializer dcs = new DataContractSerializer(typeof(StockCardInventoryFindData), "Stock_Stockcards_Inventory_Find", "http://tempuri.org/");
                    ls_StockCardInventoryFindData = (StockCardInventoryFindData)dcs.ReadObject(ms);

                    // Only Items is cached. If the XML held no items, this stores null and the
                    // next call reloads the resource.
                    lc_StockCardsInventoryList = ls_StockCardInventoryFindData.Items;
                }

                // The caller's ref is replaced on both paths, with a new wrapper each time.
                urf_StockCardInventoryFindData = ls_StockCardInventoryFindData;
                // Time.Pause(2000) also applies on cache hits, so a cached answer takes as long as
                // the first load plus its parsing.
                Solletia.Basic.Timers.Time.Pause(2000);
                ls_ZalvonoException.Result = true;
            }
            catch (Exception e)
            {
                // Resource, XPath and deserialization failures all end here as one message. The
                // cache changes only when deserialization succeeded before the failure.
                ls_ZalvonoException = ZalvonoException.Get(e.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Modifikacia karty inventúr.
        /// </summary>
        public override ZalvonoException Stock_StockCardsInventory_Update(StockCardInventoryUpdateArg u_StockCardInventoryUpdateArg, ref ResultValueOfstring urf_StockCardInventoryUpdateData)
        {
            // Reports success without changing the cached inventory cards, so a following
            // Stock_StockCards_Inventory_List still returns the values first loaded from XML.
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();


            ResultValueOfstring lc_StockCardInventoryUpdateData = new ResultValueOfstring();
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion

        #region Stock_StockReceive


        #region StockReceiveNotes

        /// <summary>
        /// Nacitanie zoznamu prijemok na sklad
        /// </summary>
        public override ZalvonoException Stock_ReceiveNotes_List(ReceiveNotesListArg u_ReceiveNotesLoadArg, ref ResultValueOfReceiveNotesListDataxzY45Ga7 urf_ReceiveNotes)
        {
            // Reports success for the receive-note list without reading the filter argument;
            // urf_ReceiveNotes keeps the caller's value.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfReleaseNotesListDataYTwCIcBH lc_ReceiveNotes = new ResultValueOfReleaseNotesListDataYTwCIcBH();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacitanie prijemky na sklad
        /// </summary>
        public override ZalvonoException Stock_ReceiveNote_Get(ReceiveNoteGetArg u_ReceiveNoteLoadArg, ref ResultValueOfReceiveNotexzY45Ga7 urf_ReceiveNote)
        {
            // Reports success without loading any receive note; the ref result is left as the
            // caller passed it.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfReleaseNoteYTwCIcBH lc_ReceiveNote = new ResultValueOfReleaseNoteYTwCIcBH();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Zalozenie a validacia prijemky na sklad
        /// </summary>
        public override ZalvonoException Stock_ReceiveNote_Add(ReceiveNoteAddArg u_ReceiveNoteAddArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success without creating a receive note, so no record information is written
            // back through the ref.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Modifikácia prijemky na sklad
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Stock_ReceiveNote_Update(ReceiveNoteHeader u_ReceiveNoteHeader, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success without applying the header changes; u_ReceiveNoteHeader is not
            // read.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Hromadna modifikacia prijemky na sklad
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Stock_ReceiveNote_Items_BatchUpdate(ReceiveNoteItemsBatchUpdateArg u_ReceiveNoteItemsBatchUpdateArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success for the batch update without processing any item in the argument.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacitanie dostupnych prevodiek pre prijemky
        /// </summary>
        public override ZalvonoException Stock_ReceiveNotes_ListSettings(ReceiveNotesListSettingsArg u_ReceiveNotesListSettingsArg, ref ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q)
        {
            // Reports success for the receive-note list settings with the ref result untouched.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettingsoh78P09Q = new ResultValueOfAvailableBookSettingsoh78P09Q();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }


        /// <summary>
        /// Aktualizácia vychodziahoj z/do hlavičky prijemky na sklad a karty skladu
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Stock_ReceiveNote_StockInAmountUpdate(ReceiveNoteStockInAmountUpdateArg u_ReceiveNoteStockInAmountUpdateArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success without updating any stock-in amount; the ref record result keeps
            // its incoming value.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettingsoh78P09Q = new ResultValueOfAvailableBookSettingsoh78P09Q();
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion


        #endregion


        #region Stock_Release

        #region StockReleaseNotes

        /// <summary>
        /// Nacitanie zoznamu výdajok
        /// </summary>
        public override ZalvonoException Stock_ReleaseNotes_List(ReleaseNotesListArg u_ReleaseNotesLoadArg, ref ResultValueOfReleaseNotesListDataYTwCIcBH urf_ReleaseNotes)
        {
            // Release-note counterpart of the receive-note list: success is reported at once, and
            // urf_ReleaseNotes is not assigned.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfReleaseNotesListDataYTwCIcBH lc_ReleaseNotes = new ResultValueOfReleaseNotesListDataYTwCIcBH();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacitanie výdajky
        /// </summary>
        public override ZalvonoException Stock_ReleaseNote_Get(ReleaseNoteGetArg u_ReleaseNoteLoadArg, ref ResultValueOfReleaseNoteYTwCIcBH urf_ReleaseNote)
        {
            // Reports success without loading the requested release note; the argument is not
            // read.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfReleaseNoteYTwCIcBH lc_ReleaseNote = new ResultValueOfReleaseNoteYTwCIcBH();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Zalozenie a validacia výdajky
        /// </summary>
        public override ZalvonoException Stock_ReleaseNote_Add(ReleaseNoteAddArg u_ReleaseNoteAddArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success without creating a release note or returning record information.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Modifikácia výdajky
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Stock_ReleaseNote_Update(ReleaseNoteHeader u_ReleaseNoteHeader, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success without applying the release-note header changes.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Hromadna modifikacia výdajky
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Stock_ReleaseNote_Items_BatchUpdate(ReleaseNoteItemsBatchUpdateArg u_ReleaseNoteItemsBatchUpdateArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success for the release-note batch update without touching any item.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacitanie dostupnych prevodiek pre výdajky
        /// </summary>
        public override ZalvonoException Stock_ReleaseNotes_ListSettings(ReleaseNotesListSettingsArg ListSettingsArg, ref ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q)
        {
            // Reports success for the release-note list settings with the ref result left
            // unchanged.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettingsoh78P09Q = new ResultValueOfAvailableBookSettingsoh78P09Q();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }


        /// <summary>
        /// Aktualizácia vychodziahoj z/do hlavičky výdajky a karty skladu
        /// </summary>
        /// <returns></returns>
        public override ZalvonoException Stock_ReleaseNote_StockOutAmountUpdate(ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success without updating any stock-out amount; the argument is not read.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettingsoh78P09Q = new ResultValueOfAvailableBookSettingsoh78P09Q();
            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion

        #endregion




        #region Stock_OrdersReceived

        #region StockOrdersReceived

        /// <summary>
        /// Nacitanie zoznamu prijatych objednavok
        /// </summary>
        public override ZalvonoException Stock_OrdersReceived_List(OrdersReceivedListArg u_OrdersReceivedLoadArg, ref ResultValueOfOrdersReceivedListDatapHCi6_S9o urf_OrdersReceived)
        {
            // Answers at once, with no pause and no initialization check; u_OrdersReceivedLoadArg
            // is not read.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfOrdersReceivedListDatapHCi6_S9o lc_OrdersReceived = new ResultValueOfOrdersReceivedListDatapHCi6_S9o();

            try
            {
                // Stub: reports success without filling the order list.
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacitanie prijatej objednavky
        /// </summary>
        public override ZalvonoException Stock_OrderReceived_Get(OrderReceivedGetArg u_OrderReceivedLoadArg, ref ResultValueOfOrderReceivedpHCi6_S9o urf_OrderReceived)
        {
            // Answers at once; the requested order argument is not read and the ref keeps the
            // caller's value.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfOrderReceivedpHCi6_S9o lc_OrderReceived = new ResultValueOfOrderReceivedpHCi6_S9o();

            try
            {
                // Stub: reports success without filling the order.
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Zalozenie a validacia prijatej objednavky
        /// </summary>
        public override ZalvonoException Stock_OrderReceived_Add(OrderReceivedAddArg u_OrderReceivedAddArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Answers at once; the add argument is not read and no record information is written
            // back.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();

            try
            {
                // Stub: reports success. No order is created.
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Modifikácia prijatej objednavky
        /// </summary>
        public override ZalvonoException Stock_OrderReceived_Update(OrderReceivedHeader u_OrderReceivedHeader, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success without applying the order header changes;
            // urf_ResultValueOfRecordBaseInfoV1UucvcE stays as passed in.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Hromadna modifikacia poloziek prijatej objednavky
        /// </summary>
        public override ZalvonoException Stock_OrderReceived_Items_BatchUpdate(OrderReceivedItemsBatchUpdateArg u_OrderReceivedItemsBatchUpdateArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success for the item batch update without processing any item.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacitanie dostupnych prevodiek pre prijate objednavky
        /// </summary>
        public override ZalvonoException Stock_OrdersReceived_ListSettings(OrdersReceivedListSettingsArg ListSettingsArg, ref ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q)
        {
            // Reports success for the received-orders list settings with the ref result left
            // unchanged.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettingsoh78P09Q = new ResultValueOfAvailableBookSettingsoh78P09Q();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacitanie stavov prijatych objednavok
        /// </summary>
        public override ZalvonoException Stock_OrdersReceived_States_List(ref ResultValueOfOrdersReceivedStateDatafc5CCFc1 urf_ResultValueOfOrdersReceivedStateData)
        {
            // The only order call that returns real data: a fixed set of three states, built anew
            // on each call.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfOrdersReceivedStateDatafc5CCFc1 lc_ResultValueOfOrdersReceivedStateData = new ResultValueOfOrdersReceivedStateDatafc5CCFc1();

            try
            {
                // Demo order states (new, in progress, done); ImageData is the state's picture (a PNG, Base64): one
                // pixel of its color.
                lc_ResultValueOfOrdersReceivedStateData.result = true;
                // Number and StateBase are equal for each of the three states, and Color holds
                // each state's hex RGB value.
                lc_ResultValueOfOrdersReceivedStateData.data = new OrdersReceivedStateData
                {
                    Items = new OrdersReceivedState[]
                    {
                        new OrdersReceivedState { Number = 1, StateBase = 1, Name = "Nová objednávka", Color = "#2196F3",
                            ImageData = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR42mNQnPYZAAKGAauBfkapAAAAAElFTkSuQmCC" },
                        new OrdersReceivedState { Number = 2, StateBase = 2, Name = "Vybavuje sa", Color = "#FF9800",
                            ImageData = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR42mP4P4MBAAQxAZjxvy8XAAAAAElFTkSuQmCC" },
                        new OrdersReceivedState { Number = 3, StateBase = 3, Name = "Vybavená", Color = "#4CAF50",
                            ImageData = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR42mPwWR8AAAKWAUzHNekqAAAAAElFTkSuQmCC" },
                    }
                };
                // Replaces the caller's ref with the populated object. Its own result flag is
                // separate from the Result on the returned ZalvonoException, and both are set to
                // true.
                urf_ResultValueOfOrdersReceivedStateData = lc_ResultValueOfOrdersReceivedStateData;
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Aktualizácia overeneho mnozstva poloziek prijatej objednavky
        /// </summary>
        public override ZalvonoException Stock_OrderReceived_AmountVerifiedUpdate(OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
            // Reports success without recording any verified amount; the argument is not read.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfRecordBaseInfoV1UucvcE = new ResultValueOfRecordBaseInfoV1UucvcE();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion

        #endregion


        #region Business Partners

        /// <summary>
        /// Vyhľadá obchodného partnera podľa štandardne definovaných vyhľadávacích kritérií.
        /// </summary>
        /// <param name="businessPartnerFindArg">Parametre pre vyhľadanie.</param>
        public override ZalvonoException BusinessPartner_Find(BusinessPartnerFindArg businessPartnerFindArg, ref OBERONServiceGen2.ResultValueOfBusinessPartnersFindDataWqcPyoq7 urf_ResultValueOfBusinessPartnersFindDataWqcPyoq7)
        {
            // Reports success without searching; the find argument is not read and the ref result
            // keeps the caller's value.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            OBERONServiceGen2.ResultValueOfBusinessPartnersFindDataWqcPyoq7 lc_BusinessPartnersFindData = new OBERONServiceGen2.ResultValueOfBusinessPartnersFindDataWqcPyoq7();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Nacita zoznam obchodných partnerov.
        /// </summary>
        /// <returns>Zoznam podporovaných znakov obchodným partnerom.</returns>
        public override ZalvonoException BusinessPartners_List(BusinessPartnerListArg businessPartnerListArg, ref ResultValueOfBusinessPartnerListDataWqcPyoq7 urf_ResultValueOfBusinessPartnerListDataWqcPyoq7)
        {
            // Reports success without listing partners; the ref result is left as the caller
            // passed it.
            ZalvonoException ls_ZalvonoException = null;

            ls_ZalvonoException = ZalvonoException.GetDefault();

            ResultValueOfBusinessPartnerListDataWqcPyoq7 lc_ResultValueOfBusinessPartnerListDataWqcPyoq7 = new ResultValueOfBusinessPartnerListDataWqcPyoq7();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        /// <summary>
        /// Zistení limit vystavených dokladov pre obchodného partnera.
        /// </summary>
        /// <param name="businessPartnerCreditLimitArg">Parametre overenia.</param>
        public override ZalvonoException BusinessPartner_CreditLimitInfo(BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg, ref ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 urf_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7)
        {
            // Reports success without computing a credit limit, so no limit data reaches the
            // caller through the ref.
            ZalvonoException ls_ZalvonoException = ZalvonoException.GetDefault();
            OBERONServiceGen2.ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 lc_BusinessPartnerCreditLimitInfoData = new OBERONServiceGen2.ResultValueOfBusinessPartnerCreditLimitWqcPyoq7();

            try
            {
                ls_ZalvonoException.Result = true;   //Vsetko OK
            }
            catch (TimeoutException e)
            {
                ls_ZalvonoException = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
                return ls_ZalvonoException;
            }
            catch (Exception i)
            {
                ls_ZalvonoException = ZalvonoException.Get(i.Message);
            }

            return ls_ZalvonoException;
        }

        #endregion

        #endregion

        #endregion






        #region STATIC

        /// <summary>
        /// Metoda osobitneho spracovania certifikátovJednoduchý certifikát validátor, ktorý kontroluje meno vydavateľa certifikátu ako jediný 
        /// Implementácia overovania povereného certifikátu... 
        /// na kontrolu celého písania je pravidelným výrazom matching ...
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            //If the certificate is a valid, signed certificate, return true.
            return error == System.Net.Security.SslPolicyErrors.None;
        } // ValidateRemoteCertificate(...)


        /// <summary>
        /// Certificate validator that accepts a certificate only when its chain builds and its
        /// issuer name equals the configured one. Rejection is signalled by throwing, not by a
        /// return value, so callers treat a normal return as acceptance.
        /// </summary>
        public class MyX509CertificateValidator : X509CertificateValidator
        {
            /// <summary>
            /// Issuer distinguished name compared against each certificate's IssuerName.Name; fixed
            /// at construction and never changed.
            /// </summary>
            string allowedIssuerName;

            public MyX509CertificateValidator(string allowedIssuerName)
            {
                // A null issuer is rejected at once, so Validate never compares against null.
                if (allowedIssuerName == null)
                {
                    throw new ArgumentNullException("allowedIssuerName");
                }
                this.allowedIssuerName = allowedIssuerName;
            }

            /// <summary>
            /// Throws on a null certificate, an untrusted chain or a different issuer, and returns
            /// normally otherwise.
            /// </summary>
            public override void Validate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
            {
                // Check that there is a certificate.
                if (certificate == null)
                {
                    throw new ArgumentNullException("certificate");
                }

                // Check that the certificate chains to a trusted root and is valid.
                using (System.Security.Cryptography.X509Certificates.X509Chain lc_Chain = new System.Security.Cryptography.X509Certificates.X509Chain())
                {
                    // Build uses the chain's default policy. Any chain problem makes it return
                    // false, and the validator then throws before the issuer is checked.
                    if (!lc_Chain.Build(certificate))
                    {
                        throw new SecurityTokenValidationException("Certificate chain is not trusted");
                    }
                }

                // Check that the certificate issuer matches the configured issuer.
                if (allowedIssuerName != certificate.IssuerName.Name)
                {
                    // The comparison is an exact, case-sensitive string match on the formatted
                    // name, so spacing and order matter. An issuer formatted as "CN=A, O=B" does
                    // not match a configured "CN=A,O=B".
                    throw new SecurityTokenValidationException("Certificate was not issued by a trusted issuer");
                }
            }
        }
        #endregion




        #region IDisposable Support

        /// <summary>
        /// Runs the cleanup once. It clears the initialized flag and the address, so gated calls
        /// report not-initialized afterwards, and then closes the held client.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                prp_IsInitialize = false;
                prp_IPAddress = null;

                // Errors from closing the client are swallowed, so disposal runs through to the
                // end and marks itself done.
                try
                {
                    if (this.prp_WebServiceClientBase != null)
                    {
                        this.prp_WebServiceClientBase.Close();
                        // Set to null only after Close returns; if Close throws, the reference
                        // stays set.
                        this.prp_WebServiceClientBase = null;
                    }
                }
                catch (Exception e)
                {
                    // všetko spracované
                }

                // Set after the try, so even a failed Close counts as disposed and is not tried
                // again.
                disposedValue = true;
            }
        }

        #endregion

    }

    #endregion
}
