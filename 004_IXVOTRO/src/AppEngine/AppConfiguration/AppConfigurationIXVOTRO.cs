/*
 * Holds the app's runtime configuration and fills it from web service data. The constructor stores
 * the engine and then calls Clear, which builds the shared library configuration, the data object
 * wrapped around it, and the user and web service settings objects. Load and Save pass through to
 * the two settings objects. FromWsCompanySettings and FromWsUserPrivileges copy server values into
 * the shared configuration. Every failure is caught and reported through the engine's TrackError,
 * so no method here throws to its caller. The same file also holds CompanyInfo, a plain copy of
 * server company data, and InventorySettings, which keeps two flags in device preferences.
 */
using IXVOTRO.Helpers.Language;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared;
using OBERONServiceGen2;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.AppEngine.AppConfiguration
{
    /// <summary>
    /// Konfigurácna trieda ASTONU.
    /// </summary>
    public class AppConfigurationIXVOTRO : IDisposable
    {
        #region "Constructors and destructors"
        /// <summary>
        /// The engine is stored before Clear runs because Clear's error handler logs through it. If
        /// Clear fails partway, the fields it did not reach stay null.
        /// </summary>
        public AppConfigurationIXVOTRO(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
                Clear();                
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - AppConfigurationIXVOTRO - Constructor: {1}.", CONST_ClassName, z_Ex.Message));
            }
        }
        #endregion

        #region "Private constants"
        private const string CONST_ClassName = "AppConfigurationIXVOTRO";
        #endregion

        #region " Private references "
        /// <summary>
        /// Passed to the settings objects when they are built, and used by the catch blocks to
        /// report errors.
        /// </summary>
        private AppEngine _AppEngine;
        #endregion

        #region " Public properties "
        /// <summary>
        /// Vráti konfiguráciu pre prácu s OBERON-om
        /// </summary>
        public Solletia.OBERON.ApplicationEnvironment.AppConfiguration _AppConfiguration
        {
            // Returns the same instance that ObjectsOBERON was built over. It is null after
            // Dispose.
            get { return prp_AppConfiguration; }
        }
        /// <summary>
        /// Vráti referenciu na OBERON-ový dátový objekt.
        /// </summary>
        public ObjectsOBERON ObjectsOBERON
        {
            get { return prp_ObjectsOBERON; }
        }
        /// <summary>
        /// Vráti špecifické údaje web-ovej služby
        /// </summary>
        public WebServiceSettings WebServiceSettings
        {
            get { return prp_WebServiceSettings; }
            // A replaced settings object is what later Load and Save calls act on.
            set { prp_WebServiceSettings = value; }
        }
        /// <summary>
        /// Vráti konfiguráciu aplikácie
        /// </summary>
        public UserSettings UserSettings
        {
            get { return prp_UserSettings; }
            set { prp_UserSettings = value; }
        }
        /// <summary>
        /// Vráti alebo nastaví, zoznam podporovaných jazykov v aplikácii IXVOTRO.
        /// </summary>
        public ObservableCollection<IXVOTRO.Helpers.Language.Language> SupportLanguages
        {
            get
            {
                try
                {
                    // Built on the first read only. Every later read returns the same collection,
                    // so items added or removed by a caller stay for the life of this object.
                    // Slovak comes first and English second.
                    if (prp_SupportLanguages == null)
                    {
                        prp_SupportLanguages = new ObservableCollection<IXVOTRO.Helpers.Language.Language>
                        {
                            new IXVOTRO.Helpers.Language.Language("Slovenský", "sk", "flag_slovakia.png"),
                            new IXVOTRO.Helpers.Language.Language("English", "en", "flag_usa.png"),
                        };
                    }
                    return prp_SupportLanguages;
                }
                catch (Exception z_Ex)
                {
                    _AppEngine.TrackError(z_Ex, TraceEventType.Error, 3, string.Format("{0} - Languages: {1}.", CONST_ClassName, z_Ex.Message));
                    // Returns whatever the field holds, which is null if building the list failed.
                    return prp_SupportLanguages;
                }
            }
        }

        #endregion

        #region "Private functions"

        /// <summary>
        /// Replaces all four fields with fresh objects, so any earlier values are dropped.
        /// </summary>
        private void Clear() {
            try
            {
                this.prp_AppConfiguration = new Solletia.OBERON.ApplicationEnvironment.AppConfiguration();
                // Must come after the line above, because the data object is built over the
                // configuration just created and both then share it.
                this.prp_ObjectsOBERON = new ObjectsOBERON(prp_AppConfiguration);
                prp_UserSettings = new UserSettings(_AppEngine);
                prp_WebServiceSettings = new WebServiceSettings(_AppEngine);
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - Clear - Constructor: {1}.", CONST_ClassName, z_Ex.Message));
            }
        }
        #endregion


        #region " Public functions - "

        /// <summary>
        /// Načíta konfiguráciu ASTONU
        /// </summary>
        public void Load()
        {
            try
            {
                // Each settings object loads inside its own try, so a failure in user settings
                // does not stop the web service settings from loading.
                try
                {
                    prp_UserSettings.Load();
                }
                catch (Exception z_Ex)
                {
                    _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - UserSettings - Load: {1}.", CONST_ClassName, z_Ex.Message));
                }

                try
                {
                    prp_WebServiceSettings.Load();
                }
                catch (Exception z_Ex)
                {
                    _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - prp_WebServiceSettings - Load: {1}.", CONST_ClassName, z_Ex.Message));
                }
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - Load: {1}.", CONST_ClassName, z_Ex.Message));

            }
        }
        /// <summary>
        /// Uloží konfiguráciu ASTONU
        /// </summary>
        public void Save()
        {
            // Both saves share one try, so if the user settings save throws, the web service
            // settings save is skipped.
            try
            {
                prp_UserSettings.Save();
                prp_WebServiceSettings.Save();
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 3, string.Format("{0} - Save: {1}.", CONST_ClassName, z_Ex.Message));               
            }
        }
        /// <summary>
        /// Copies currency, rounding, VAT and stock options from the server into the shared
        /// configuration and then saves. An exception on any line skips the assignments after it
        /// and the Save call, and is only logged.
        /// </summary>
        public void FromWsCompanySettings(CompanySettings u_Ws_CompanySettings)
        {
            try
            {
                _AppConfiguration.Common.CurrencyCode = u_Ws_CompanySettings.Currency;
                // Convert.ToSByte accepts only -128 to 127. For example, a rounding value of 2
                // gives 2 decimal places, but 200 throws OverflowException and ends the method at
                // this line.
                _AppConfiguration.Common.Document_DecimalPlace_Price_WithoutVAT_Unit = Convert.ToSByte(u_Ws_CompanySettings.Rounding.PriceUnitWithoutVAT);
                _AppConfiguration.Common.Document_DecimalPlace_Price_WithVAT_Unit = Convert.ToSByte(u_Ws_CompanySettings.Rounding.PriceUnitWithVAT);
                _AppConfiguration.Common.VATRatesInfo.RateStandard = u_Ws_CompanySettings.VATRateStandard;
                _AppConfiguration.Common.VATRatesInfo.RateReduced1 = u_Ws_CompanySettings.VATRateReduced1;
                _AppConfiguration.Common.VATRatesInfo.RateReduced2 = u_Ws_CompanySettings.VATRateReduced2;
                _AppConfiguration.Common.VATRatesInfo.RateReduced3 = u_Ws_CompanySettings.VATRateReduced3;
                // The cast maps by numeric value, and the enum does not check the range.
                _AppConfiguration.Common.VATRatesInfo.VatType = (VATRatesInfo.enm_VAT_Type)u_Ws_CompanySettings.VATPayerType;
                _AppConfiguration.Stock.StockCard_Variant_InputRequired = u_Ws_CompanySettings.Stock.StockCard_Variant_InputRequired;
                _AppConfiguration.Stock.Firm_StockCardDifferentVATRate = u_Ws_CompanySettings.Stock.StockCardDifferentVATRate;
                // Save runs only after every assignment above has succeeded.
                Save();
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 3, string.Format("{0} - FromWsCompanySettings: {1}.", CONST_ClassName, z_Ex.Message));
            }
        }

        /// <summary>
        /// Copies three stock privileges from the result's data and does not save them. If data or
        /// Stock is null, the exception is logged and no flags are copied.
        /// </summary>
        public void FromWsUserPrivileges(ResultValueOfPrivilegesInfoV1UucvcE u_Ws_PrivilegesInfo)
        {
            try
            {
                _AppConfiguration.UserInfo.Privileges.Stock.StockCard_PricesSupply_Visible = u_Ws_PrivilegesInfo.data.Stock.StockCard_PricesSupply_Visible;
                _AppConfiguration.UserInfo.Privileges.Stock.StockCard_Inventory_ShowAmountEvidence = u_Ws_PrivilegesInfo.data.Stock.StockCard_Inventory_ShowAmountEvidence;
                _AppConfiguration.UserInfo.Privileges.Stock.StockCard_Amount_Negative_Enabled = u_Ws_PrivilegesInfo.data.Stock.StockCard_Amount_Negative_Enabled;
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 3, string.Format("{0} - FromWsUserPrivileges: {1}.", CONST_ClassName, z_Ex.Message));
            }
        }
        #endregion

        #region " IDisposable "

        /// <summary>
        /// The disposedValue flag makes repeated calls do nothing. Passing false skips releasing
        /// anything and only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        if (prp_AppConfiguration != null)
                        {
                            prp_AppConfiguration.Dispose();
                            // After this, _AppConfiguration returns null. The ObjectsOBERON field
                            // still holds the disposed object.
                            prp_AppConfiguration = null;
                        }
                        if (ObjectsOBERON != null)
                        {
                            ObjectsOBERON.Dispose();
                        }
                    }
                    catch (Exception e) 
                    {
                        // Errors here go to the console instead of TrackError. disposedValue is
                        // still set below, so a later call will not retry.
                        System.Console.WriteLine(e.Message);
                    }
                }               

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }
        #endregion

        #region " Private properties "

        private Solletia.OBERON.ApplicationEnvironment.AppConfiguration prp_AppConfiguration;
        private ObjectsOBERON prp_ObjectsOBERON;
        private WebServiceSettings prp_WebServiceSettings;
        private UserSettings prp_UserSettings;
        private ObservableCollection<IXVOTRO.Helpers.Language.Language> prp_SupportLanguages;
        private bool disposedValue;
        #endregion
    }

    /// <summary>
    /// Plain holder for company details that From_Ws_Company fills from the server.
    /// </summary>
    public class CompanyInfo
    {

        #region "Private constants"
        private const string CONST_ClassName = "CompanyInfo";
        #endregion

        #region " Public properties "
        public string CompanyDBGUID { get; set; }
        public string Name { get; set; }        
        public string Address_Street { get; set; }        
        public string Address_PostalCode { get; set; }        
        public string Address_City { get; set; }
        public string Address_Country { get; set; }
        public string IdentificationNumber { get; set; }
        public string IdentificationNumber_VAT { get; set; }
        public string IdentificationNumber_TAX { get; set; }
        public string PhoneNumber { get; set; }
        public string Contact_Person { get; set; }
        public string WebPage { get; set; }
        public string Email { get; set; }
        public string Branch_Name { get; set; }
        public string GPS_Coordinates { get; set; }
        public ImageSource LogoImage { get; set; }
        #endregion

        #region " Public - functions - "

        public void From_Ws_Company(AppEngine u_AppEngine, OBERONServiceGen2.CompanyInfo u_Ws_CompanyInfo)
        {
            try
            {
                CompanyDBGUID = u_Ws_CompanyInfo.DBGuid;
                Name = u_Ws_CompanyInfo.Name;                
                Branch_Name = u_Ws_CompanyInfo.BranchName;
                IdentificationNumber = u_Ws_CompanyInfo.IdentificationNumber;
                IdentificationNumber_VAT = u_Ws_CompanyInfo.IdentificationNumber_VAT;
                IdentificationNumber_TAX = u_Ws_CompanyInfo.IdentificationNumber_TAX;
                // If Address is null this line throws, and the fields set above stay filled. The
                // fields below keep their old values, and the failure is only logged.
                Address_Street = u_Ws_CompanyInfo.Address.Street;
                Address_PostalCode = u_Ws_CompanyInfo.Address.PostalCode;
                Address_City = u_Ws_CompanyInfo.Address.City;
                Address_Country = u_Ws_CompanyInfo.Address.Country;
                WebPage = u_Ws_CompanyInfo.WebPage;
                PhoneNumber = u_Ws_CompanyInfo.PhoneNumber;
                Contact_Person = u_Ws_CompanyInfo.ContactPerson;
                Email=  u_Ws_CompanyInfo.Email;
                GPS_Coordinates = u_Ws_CompanyInfo.GPS_Coordinates;
                try
                {
                    // The logo always comes from one embedded resource, whatever the server sent.
                    // FromStream keeps the lambda and opens the stream only when the image loads,
                    // so a missing resource does not throw here.
                    LogoImage = ImageSource.FromStream(() => { return GetType().Assembly.GetManifestResourceStream("IXVOTRO.Resources.DemoData.eMenu_Default_CompanyInfo.png"); });

                }
                catch (Exception z_Ex)
                {
                    u_AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - ConvertLogoImage error: {1}.", CONST_ClassName, z_Ex.Message));
                }
            }
            catch (Exception z_Ex)
            {
                u_AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - FromCompany error: {1}.", CONST_ClassName, z_Ex.Message));
            }
        }
        #endregion

    }

    /// <summary>
    /// Objekt obsahuje nastavenia inventúry.
    /// </summary>
    public class InventorySettings
    {
        #region " Private constants "
        /// <summary>
        /// Preference keys are built as SECTION_NAME plus "." plus the property name, for example
        /// "Inventory.Autosend_Enabled". Load and Save must build the same keys.
        /// </summary>
        private const string SECTION_NAME = "Inventory";
        private const string CONST_ClassName = "InventorySettings";
        #endregion

        #region " Constructors and destructors "     
        /// <summary>
        /// Only stores the engine, so both flags stay false until Load runs.
        /// </summary>
        public InventorySettings(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - Constructor: {1}.", CONST_ClassName, z_Ex.Message));
            }
        }
        #endregion

        #region " Private references "
        private AppEngine _AppEngine;
        #endregion

        #region " Public properties "
        public bool IncrementMode_Enabled{ get; set; }
        public bool Autosend_Enabled{ get; set; }
        #endregion

        #region " Public functions "

        /// <summary>
        /// Načíta konfiguráciu ASTONU
        /// </summary>
        public void Load()
        {
            try
            {
                // Gives false when the key has never been saved.
                Autosend_Enabled = Xamarin.Essentials.Preferences.Get(SECTION_NAME + "." + "Autosend_Enabled", false);
                IncrementMode_Enabled = Xamarin.Essentials.Preferences.Get(SECTION_NAME + "." + "IncrementMode_Enabled", false);
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - Load: {1}.", CONST_ClassName, z_Ex.Message));

            }
        }
        /// <summary>
        /// Uloží konfiguráciu ASTONU
        /// </summary>
        public void Save()
        {
            try
            {
                Xamarin.Essentials.Preferences.Set(SECTION_NAME + "." + "Autosend_Enabled", Autosend_Enabled);
                Xamarin.Essentials.Preferences.Set(SECTION_NAME + "." + "IncrementMode_Enabled", IncrementMode_Enabled);
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - Save: {1}.", CONST_ClassName, z_Ex.Message));
            }
        }
        #endregion


    }
}
