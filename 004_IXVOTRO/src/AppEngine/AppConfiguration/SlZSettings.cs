/*
 * Holds the user's settings for three screens (received orders, price checks and receive notes).
 * Each value is kept in a public property and copied to and from Xamarin.Essentials.Preferences
 * under string keys that start with the section's prefix. Each class gets the app engine in its
 * constructor and uses it to log errors through TrackError, and in the list-based classes also to
 * read RunTimeData when a saved selection is empty. Load fills the properties from Preferences,
 * using a default per key; Save writes most of them back, and a few values are written only by
 * their own Save_ methods. RecreateListsWithCorrectLanguage rebuilds the localized picker lists
 * and then calls Load, so it also reloads every stored value. Every void method catches its own
 * exceptions and logs them, tagged with the class name and method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Solletia.CrashAnalytics;
using Solletia.Basic.CodeDom;
using Newtonsoft.Json;
using System.Diagnostics;
using Solletia.OBERON.Stock.OrderReceived;

using IXVOTRO.Models.PickerItem;
using IXVOTRO.Resources.Language;

namespace IXVOTRO.AppEngine.AppConfiguration
{
    /// <summary>
    /// Settings for the received-orders list: which order states are selected, list limit, period,
    /// sort field and direction, last currency, VAT price type, and the verification flags.
    /// </summary>
    public class OrderReceivedSettings
    {
        #region CONSTANTS
        /// <summary>
        /// The Preferences keys below are written as literals with this same "OrderReceived."
        /// prefix rather than built from this constant. Changing the constant therefore does not
        /// move or rename any stored setting.
        /// </summary>
        const string SECTION_NAME = "OrderReceived";
        /// <summary>
        /// Prefixes every logged error message, so a failure in Load is reported as
        /// "OrderReceivedSettings - Load: &lt;exception message&gt;.".
        /// </summary>
        const string CONST_ClassName = "OrderReceivedSettings";
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Set once in the constructor. It is used for TrackError, and in Load for RunTimeData and
        /// the UserSettings path.
        /// </summary>
        AppEngine _AppEngine;
        #endregion

        #region Helper properties
        #endregion

        #region Constructors
        public OrderReceivedSettings(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Constructor: {1}.", CONST_ClassName, Err.Message));
            }
        }
        #endregion

        #region ORDERS RECEIVED Settings

        /// <summary>
        /// JSON array of selected order-state names, exactly as kept in Preferences. Load and Save
        /// parse it into OrderStateSelected_List; for example, ["A","B"] gives a two-item list.
        /// </summary>
        public string OrdersReceivedStateList_Serialized { get; set; }
        /// <summary>
        /// Choices for OrdersReceivedLimit, held as strings because the limit itself is stored as a
        /// string. The Load default "100" is one of them.
        /// </summary>
        public string[] OrdersReceivedLimit_Array = { "50", "100", "200", "500" };

        /// <summary>
        /// Filled only by RecreateListsWithCorrectLanguage. Each PickerItem pairs a stable Key,
        /// which is what the *_Key properties store, with a display Name read from AppResources in
        /// the current language.
        /// </summary>
        public List<PickerItem> OrdersReceivedPeriod_List;
        public List<PickerItem> OrdersReceivedSortBy_List;
        public List<PickerItem> OrdersReceivedSortOrder_List;

        /// <summary>
        /// Parsed form of OrdersReceivedStateList_Serialized. It stays null when the stored text
        /// yields nothing and RunTimeData is not available.
        /// </summary>
        private List<string> prp_OrderStateSelected_List = null;
        public List<string> OrderStateSelected_List
        {
            get { return prp_OrderStateSelected_List; }
            set { prp_OrderStateSelected_List = value; }
        }
        public string OrdersReceivedLimit { get; set; }
        /// <summary>
        /// These hold a PickerItem Key from the matching list, never its localized Name. A saved
        /// choice therefore still matches an item after the lists are rebuilt in another language.
        /// </summary>
        public string OrdersReceivedPeriod_Key { get; set; }
        public string OrdersReceivedSortBy_Key { get; set; }
        public string OrdersReceivedSortOrder_Key { get; set; }
        public string ForeignCurrency_LastTimeSelected { get; set; }
        /// <summary>
        /// Persisted as its int value, so the enum numbering is part of the stored format.
        /// </summary>
        public enm_OrderReceivedItem_VATType SelectedPriceType { get; set; }

        // Nastavenia pre Overovanie
        public bool OrderReceived_VerifyMode { get; set; }
        /// <summary>
        /// Save writes these five flags back. OrderReceived_VerifyMode above is not written by Save
        /// and is stored only through Save_OrderReceivedVerifyMode.
        /// </summary>
        public bool OrderReceived_IncrementalMode { get; set; }
        public bool OrderReceived_SortItems { get; set; }
        public bool OrderReceived_ExtendedItemLayout { get; set; }
        public bool OrderReceived_ShowVerifiedItems { get; set; }
        /// <summary>
        /// Defaults to true when nothing is stored; every other flag in this class defaults to
        /// false.
        /// </summary>
        public bool OrderReceived_FastVerifyMode { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Builds the period, sort-by and sort-order lists afresh so their Names come from
        /// AppResources in the current language, while their Keys stay the same. It then calls
        /// Load, which overwrites every property with its stored value, so changes made in memory
        /// but not yet saved are lost. If anything before Load throws, Load is skipped and the
        /// error is logged.
        /// </summary>
        public void RecreateListsWithCorrectLanguage()
        {
            try
            {
                OrdersReceivedPeriod_List = new List<PickerItem>()
               {
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_1", Name = AppResources.lbl_ReleaseNote_Period_1 },
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_10", Name = AppResources.lbl_ReleaseNote_Period_10 },
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_Month", Name = AppResources.lbl_ReleaseNote_Period_Month },
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_365", Name = AppResources.lbl_ReleaseNote_Period_365 },
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_All", Name = AppResources.lbl_ReleaseNote_Period_All }
               };

                OrdersReceivedSortBy_List = new List<PickerItem>()
               {

                   new PickerItem() { Key = "lbl_ReleaseNote_Sort_Date", Name = AppResources.lbl_ReleaseNote_Sort_Date },
                   new PickerItem() { Key = "lbl_ReleaseNote_Sort_Number", Name = AppResources.lbl_ReleaseNote_Sort_Number },
                   new PickerItem() { Key = "lbl_ReleaseNote_Sort_Price", Name = AppResources.lbl_ReleaseNote_Sort_Price },
                   new PickerItem() { Key = "lbl_ReleaseNote_Sort_BusinessPartner", Name = AppResources.lbl_ReleaseNote_Sort_BusinessPartner }
               };

                OrdersReceivedSortOrder_List = new List<PickerItem>()
               {
                   new PickerItem() { Key = "lbl_Settings_Ascending", Name = AppResources.lbl_Settings_Ascending },
                   new PickerItem() { Key = "lbl_Settings_Descending", Name = AppResources.lbl_Settings_Descending }
               };

                Load();
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - RecreateListsWithCorrectLanguage: {1}.", CONST_ClassName, Err.Message));
            }
        }
        /// <summary>
        /// Reads every setting from Preferences; the second argument of each Get is the value used
        /// when the key has never been stored. The state list is parsed inside its own try block,
        /// so malformed JSON is logged and the scalar settings below still load. An exception after
        /// that point stops the remaining assignments and leaves those properties at their previous
        /// values.
        /// </summary>
        public void Load()
        {
            try
            {
                OrdersReceivedStateList_Serialized = Xamarin.Essentials.Preferences.Get("OrderReceived.OrdersReceivedStateList_Serialized", "");

                try
                {
                    OrderStateSelected_List = new List<string>();
                    // Replaces the list created on the line above. The result can be null or
                    // empty, and the block below handles both.
                    OrderStateSelected_List = JsonConvert.DeserializeObject<List<string>>(OrdersReceivedStateList_Serialized);

                    // Without RunTimeData the parsed result is kept as it is, even when it is
                    // null.
                    if (_AppEngine.RunTimeData != null)
                    {
                        // An absent or empty saved selection falls back to every state known at
                        // runtime. For example, with runtime states A, B and C and stored text
                        // "[]", the list becomes A, B, C.
                        if (OrderStateSelected_List == null || OrderStateSelected_List.Count == 0)
                        {
                            if (OrderStateSelected_List == null)
                            {
                                OrderStateSelected_List = new List<string>();
                            }

                            // The ?? below turns a null state list into an empty loop. A null
                            // OrderReceivedFeatures instead throws, and the inner catch logs it.
                            IEnumerable<OrderReceivedState> OrderReceivedState_List = _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedState_List;
                            foreach (OrderReceivedState nState in OrderReceivedState_List ?? Enumerable.Empty<OrderReceivedState>())
                            {
                                _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderStateSelected_List.Add(nState.Name);
                            }
                        }
                    }
                }
                catch (Exception Err)
                {
                    this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Load: {1}.", CONST_ClassName, Err.Message));
                }

                // Each default key is one of the Keys built in RecreateListsWithCorrectLanguage,
                // so a first run selects an existing picker item.
                OrdersReceivedLimit = Xamarin.Essentials.Preferences.Get("OrderReceived.OrdersReceivedLimit", "100");
                OrdersReceivedPeriod_Key = Xamarin.Essentials.Preferences.Get("OrderReceived.OrdersReceivedPeriod_Key", "lbl_ReleaseNote_Period_Month");
                OrdersReceivedSortBy_Key = Xamarin.Essentials.Preferences.Get("OrderReceived.OrdersReceivedSortBy_Key", "lbl_ReleaseNote_Sort_Number");
                OrdersReceivedSortOrder_Key = Xamarin.Essentials.Preferences.Get("OrderReceived.OrdersReceivedSortOrder_Key", "lbl_Settings_Descending");
                ForeignCurrency_LastTimeSelected = Xamarin.Essentials.Preferences.Get("OrderReceived.ForeignCurrency_LastTimeSelected", "EUR");
                // The stored int is cast without a range check, so any integer comes back typed as
                // the enum: 1 gives With_VAT and 2 gives Without_VAT.
                SelectedPriceType = (enm_OrderReceivedItem_VATType)Xamarin.Essentials.Preferences.Get("OrderReceived.SelectedPriceType", (int)enm_OrderReceivedItem_VATType.With_VAT);
                // 0 names no enum member, so it is replaced by With_VAT. Other numbers outside the
                // enum, such as 7, pass through unchanged.
                if (SelectedPriceType == 0)
                {
                    SelectedPriceType = enm_OrderReceivedItem_VATType.With_VAT;
                }

                OrderReceived_VerifyMode = Xamarin.Essentials.Preferences.Get("OrderReceived.OrderReceived_VerifyMode", false);
                OrderReceived_IncrementalMode = Xamarin.Essentials.Preferences.Get("OrderReceived.OrderReceived_IncrementalMode", false);
                OrderReceived_SortItems = Xamarin.Essentials.Preferences.Get("OrderReceived.OrderReceived_SortItems", false);
                OrderReceived_ExtendedItemLayout = Xamarin.Essentials.Preferences.Get("OrderReceived.OrderReceived_ExtendedItemLayout", false);
                OrderReceived_ShowVerifiedItems = Xamarin.Essentials.Preferences.Get("OrderReceived.OrderReceived_ShowVerifiedItems", false);
                OrderReceived_FastVerifyMode = Xamarin.Essentials.Preferences.Get("OrderReceived.OrderReceived_FastVerifyMode", true);            
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Load: {1}.", CONST_ClassName, Err.Message));
            }
        }
        /// <summary>
        /// Writes the settings back to Preferences and re-parses the serialized state text, so
        /// OrderStateSelected_List matches what was just stored. OrderReceived_VerifyMode is not
        /// written here.
        /// </summary>
        public void Save()
        {
            try
            {
                // The raw text is stored before it is parsed, so it is kept even if the parse
                // below fails.
                Xamarin.Essentials.Preferences.Set("OrderReceived.OrdersReceivedStateList_Serialized", OrdersReceivedStateList_Serialized);

                try
                {
                    // A null or empty string leaves OrderStateSelected_List as it was. Text such
                    // as ["A"] replaces it with a new one-item list.
                    if (!string.IsNullOrEmpty(OrdersReceivedStateList_Serialized))
                    {
                        if (OrderStateSelected_List == null)
                        {
                            OrderStateSelected_List = new List<string>();
                        }
                        OrderStateSelected_List = JsonConvert.DeserializeObject<List<string>>(OrdersReceivedStateList_Serialized);
                    }
                }
                catch (Exception Err)
                {
                    // A parse error is logged here, and the remaining settings are still written.
                    this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Save: {1}.", CONST_ClassName, Err.Message));
                }


                Xamarin.Essentials.Preferences.Set("OrderReceived.OrdersReceivedLimit", OrdersReceivedLimit);
                Xamarin.Essentials.Preferences.Set("OrderReceived.OrdersReceivedPeriod_Key", OrdersReceivedPeriod_Key);
                Xamarin.Essentials.Preferences.Set("OrderReceived.OrdersReceivedSortBy_Key", OrdersReceivedSortBy_Key);
                Xamarin.Essentials.Preferences.Set("OrderReceived.OrdersReceivedSortOrder_Key", OrdersReceivedSortOrder_Key);
                Xamarin.Essentials.Preferences.Set("OrderReceived.ForeignCurrency_LastTimeSelected", ForeignCurrency_LastTimeSelected);
                // Written as an int, the same form Load reads back. Renumbering the enum would
                // change what existing stored values mean.
                Xamarin.Essentials.Preferences.Set("OrderReceived.SelectedPriceType", (int)SelectedPriceType);

                Xamarin.Essentials.Preferences.Set("OrderReceived.OrderReceived_IncrementalMode", OrderReceived_IncrementalMode);
                Xamarin.Essentials.Preferences.Set("OrderReceived.OrderReceived_SortItems", OrderReceived_SortItems);
                Xamarin.Essentials.Preferences.Set("OrderReceived.OrderReceived_ExtendedItemLayout", OrderReceived_ExtendedItemLayout);
                Xamarin.Essentials.Preferences.Set("OrderReceived.OrderReceived_ShowVerifiedItems", OrderReceived_ShowVerifiedItems);
                Xamarin.Essentials.Preferences.Set("OrderReceived.OrderReceived_FastVerifyMode", OrderReceived_FastVerifyMode);
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Save: {1}.", CONST_ClassName, Err.Message));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Updates the in-memory flag and stores it at once, without waiting for Save, which does
        /// not write this flag.
        /// </summary>
        public void Save_OrderReceivedVerifyMode(bool u_Value)
        {
            try
            {
                OrderReceived_VerifyMode = u_Value;

                Xamarin.Essentials.Preferences.Set("OrderReceived.OrderReceived_VerifyMode", u_Value);
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Save_OrderReceivedVerifyMode: {1}.", CONST_ClassName, Err.Message));
            }
        }

        /// <summary>
        /// Reads Preferences directly instead of the property. It returns the last value written
        /// there, or false if none has been written. Unlike the other methods here, it has no
        /// try/catch.
        /// </summary>
        public bool IsVerifyModeEnabled()
        {
            return Xamarin.Essentials.Preferences.Get("OrderReceived.OrderReceived_VerifyMode", false);
        }
        #endregion

        #region Enums
        /// <summary>
        /// Members start at 1, so the int 0 names no member; Load maps a stored 0 to With_VAT.
        /// </summary>
        public enum enm_OrderReceivedItem_VATType
        {
            With_VAT = 1, Without_VAT = 2
        }
        #endregion
    }

    /// <summary>
    /// Keeps the preferred price for price checks. It is stored in Preferences as the Description
    /// text of an enm_PriceCheckPreferredPrice member and turned back into the enum by Load and
    /// Save.
    /// </summary>
    public class PriceCheckSettings
    {
        #region CONSTANTS
        /// <summary>
        /// As in the class above, the stored key is a literal with the same "PriceCheck." prefix
        /// and is not built from this constant.
        /// </summary>
        const string SECTION_NAME = "PriceCheck";
        const string CONST_ClassName = "PriceCheckSettings";
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Used only for TrackError in this class.
        /// </summary>
        AppEngine _AppEngine;
        #endregion

        #region Constructors
        public PriceCheckSettings(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - PriceCheckSettings - Constructor: {1}.", CONST_ClassName, Err.Message));
            }
        }
        #endregion

        #region Enums
        /// <summary>
        /// The Description texts are what PreferredPriceKey stores and what GetValueByDescription
        /// matches. Editing one means a key stored under the old text no longer matches that
        /// member.
        /// </summary>
        public enum enm_PriceCheckPreferredPrice
        {
            [Description("Automaticky najvyššiu cenu")] Automatic = 0, [Description("Cena 1")] Price1 = 1, [Description("Cena 2")] Price2 = 2, [Description("Cena 3")] Price3 = 3, [Description("Cena 4")] Price4 = 4, [Description("Pravidlo rozšírenej cenotvorby")] ExtendedSalePrice = 5
        }
        #endregion

        #region Properties
        /// <summary>
        /// Derived from PreferredPriceKey by Load and Save. Only the key is written to Preferences,
        /// so setting this property alone is not persisted.
        /// </summary>
        public enm_PriceCheckPreferredPrice PreferredPrice { get; set; }

        /// <summary>
        /// Built anew on each get from the enum's Description attributes through the Solletia enum
        /// helper. If that fails, the error is logged and null is returned, so callers must handle
        /// null.
        /// </summary>
        public List<string> PreferredPrice_List
        {
            get
            {
                try
                {
                    return Solletia.Basic.CodeDom.Enum.EnumGetItems<string, enm_PriceCheckPreferredPrice>(Solletia.Basic.CodeDom.Enum.EnumItemTypes.AttributeDescription, true);
                }
                catch (Exception Err)
                {
                    this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - PreferredPrice_List: {1}.", CONST_ClassName, Err.Message));

                    return null;
                }
            }
        }

        /// <summary>
        /// Holds the Description text of an enm_PriceCheckPreferredPrice member, not its number.
        /// </summary>
        private string prp_PreferredPriceKey;
        public string PreferredPriceKey
        {
            get { return prp_PreferredPriceKey; }
            set { prp_PreferredPriceKey = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the key, defaulting to the Description text of Automatic, and converts it to the
        /// enum. If the conversion throws, the key is already loaded but PreferredPrice keeps its
        /// previous value.
        /// </summary>
        public void Load()
        {
            try
            {
                prp_PreferredPriceKey = Xamarin.Essentials.Preferences.Get("PriceCheck.PreferredPriceKey", "Automaticky najvyššiu cenu");

                PreferredPrice = (enm_PriceCheckPreferredPrice)Solletia.Basic.CodeDom.Enum.GetValueByDescription(typeof(enm_PriceCheckPreferredPrice), prp_PreferredPriceKey);
            }
            catch(Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Load: {1}.", CONST_ClassName, Err.Message));
            }
        }
        public void Save()
        {
            try
            {
                // Storing the key first and then deriving PreferredPrice from it keeps the two in
                // step after a new key has been assigned.
                Xamarin.Essentials.Preferences.Set("PriceCheck.PreferredPriceKey", prp_PreferredPriceKey);

                PreferredPrice = (enm_PriceCheckPreferredPrice)Solletia.Basic.CodeDom.Enum.GetValueByDescription(typeof(enm_PriceCheckPreferredPrice), prp_PreferredPriceKey);
            }
            catch(Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Save: {1}.", CONST_ClassName, Err.Message));
            }
        }
        #endregion
    }

    /// <summary>
    /// Settings for the receive-notes list, built the same way as OrderReceivedSettings. Movement
    /// type names are kept as a JSON list that falls back to the runtime list, the picker lists are
    /// rebuilt per language, and the stock-in flags are partly saved through their own methods.
    /// </summary>
    public class ReceiveNoteSettings
    {
        #region CONSTANTS
        /// <summary>
        /// The stored keys use the literal prefix "ReceiveNote." and are not built from this
        /// constant.
        /// </summary>
        const string SECTION_NAME = "ReceiveNote";
        const string CONST_ClassName = "ReceiveNoteSettings";
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Used for TrackError and, in Load, for RunTimeData and the UserSettings path.
        /// </summary>
        AppEngine _AppEngine;
        #endregion

        #region Helper properties
        #endregion

        #region Constructors
        public ReceiveNoteSettings(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Constructor: {1}.", CONST_ClassName, Err.Message));
            }
        }
        #endregion

        #region Prijemka Settings

        /// <summary>
        /// JSON array of movement type names as kept in Preferences. Load and Save parse it into
        /// ReceiveNoteMovementType_List.
        /// </summary>
        public string ReceiveNotesMovementDocument_Type { get; set; }
        public string[] ReceiveNotesLimit_Array = { "50", "100", "200", "500" };

        /// <summary>
        /// Same Keys and layout as the order lists: the *_Key properties store the stable Keys, and
        /// the Names come from AppResources.
        /// </summary>
        public List<PickerItem> ReceiveNotesPeriod_List;
        public List<PickerItem> ReceiveNotesSortBy_List;
        public List<PickerItem> ReceiveNotesSortOrder_List;

        /// <summary>
        /// Stays null when the stored text yields nothing and RunTimeData is not available.
        /// </summary>
        private List<string> prp_ReceiveNoteMovementType_List = null;
        public List<string> ReceiveNoteMovementType_List
        {
            get { return prp_ReceiveNoteMovementType_List; }
            set { prp_ReceiveNoteMovementType_List = value; }
        }

        public string ReceiveNotesLimit { get; set; }
        public string ReceiveNotesPeriod_Key { get; set; }
        public string ReceiveNotesSortBy_Key { get; set; }
        public string ReceiveNotesSortOrder_Key { get; set; }
        public string MovementTypeName_LastTimeSelected { get; set; }
        public string ForeignCurrency_LastTimeSelected { get; set; }
        /// <summary>
        /// Persisted as its int value; a stored 0 is read back as With_VAT.
        /// </summary>
        public enm_ReceiveNoteItem_VATType SelectedPriceType { get; set; }

        /// <summary>
        /// Loaded by Load but written only by Save_ReceiveNoteSerialized, never by Save.
        /// </summary>
        public string ReceiveNote_Serialized { get; set; }
        /// <summary>
        /// Written only through Save_ReceiveNoteStockInMode; Save does not store it.
        /// </summary>
        public bool ReceiveNote_StockInMode { get; set; }
        public bool ReceiveNote_IncrementalMode { get; set; }
        public bool ReceiveNote_ExtendedItemLayout { get; set; }
        /// <summary>
        /// Defaults to true when nothing is stored; the other flags default to false.
        /// </summary>
        public bool ReceiveNote_FastStockInMode { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the three picker lists with Names from AppResources in the current language,
        /// then calls Load. Load overwrites every property from Preferences, so unsaved in-memory
        /// changes are lost.
        /// </summary>
        public void RecreateListsWithCorrectLanguage()
        {
            try
            {
                ReceiveNotesPeriod_List = new List<PickerItem>()
               {
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_1", Name = AppResources.lbl_ReleaseNote_Period_1 },
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_10", Name = AppResources.lbl_ReleaseNote_Period_10 },
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_Month", Name = AppResources.lbl_ReleaseNote_Period_Month },
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_365", Name = AppResources.lbl_ReleaseNote_Period_365 },
                   new PickerItem() { Key = "lbl_ReleaseNote_Period_All", Name = AppResources.lbl_ReleaseNote_Period_All }
               };

                ReceiveNotesSortBy_List = new List<PickerItem>()
               {

                   new PickerItem() { Key = "lbl_ReleaseNote_Sort_Date", Name = AppResources.lbl_ReleaseNote_Sort_Date },
                   new PickerItem() { Key = "lbl_ReleaseNote_Sort_Number", Name = AppResources.lbl_ReleaseNote_Sort_Number },
                   new PickerItem() { Key = "lbl_ReleaseNote_Sort_Price", Name = AppResources.lbl_ReleaseNote_Sort_Price },
                   new PickerItem() { Key = "lbl_ReleaseNote_Sort_BusinessPartner", Name = AppResources.lbl_ReleaseNote_Sort_BusinessPartner }
               };

                ReceiveNotesSortOrder_List = new List<PickerItem>()
               {
                   new PickerItem() { Key = "lbl_Settings_Ascending", Name = AppResources.lbl_Settings_Ascending },
                   new PickerItem() { Key = "lbl_Settings_Descending", Name = AppResources.lbl_Settings_Descending }
               };

                Load();
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - RecreateListsWithCorrectLanguage: {1}.", CONST_ClassName, Err.Message));
            }
        }
        /// <summary>
        /// Follows the same steps as the order Load. The fallback movement types come from
        /// RunTimeData.ReceiveNoteFeatures, and this version also reads the serialized note text
        /// and the stock-in flags.
        /// </summary>
        public void Load()
        {
            try
            {
                ReceiveNotesMovementDocument_Type = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNotesMovementDocument_Type", "");

                try
                {
                    ReceiveNoteMovementType_List = new List<string>();
                    ReceiveNoteMovementType_List = JsonConvert.DeserializeObject<List<string>>(ReceiveNotesMovementDocument_Type);

                    if (_AppEngine.RunTimeData != null)
                    {
                        // Stored text that yields null or "[]", with runtime movement types X and
                        // Y, gives a list of X and Y. A stored ["X"] is kept as it is.
                        if (ReceiveNoteMovementType_List == null || ReceiveNoteMovementType_List.Count == 0)
                        {
                            if (ReceiveNoteMovementType_List == null)
                            {
                                ReceiveNoteMovementType_List = new List<string>();
                            }

                            // The ?? below skips a null list. A null ReceiveNoteFeatures throws
                            // and is logged by the inner catch, after which the scalar settings
                            // still load.
                            IEnumerable<Solletia.OBERON.Shared.Stock.MovementDocument_Type> MovementDocument_Type_Arr = _AppEngine.RunTimeData.ReceiveNoteFeatures.MovementDocument_Type_List;

                            foreach (Solletia.OBERON.Shared.Stock.MovementDocument_Type nItem in MovementDocument_Type_Arr ?? Enumerable.Empty<Solletia.OBERON.Shared.Stock.MovementDocument_Type>())
                            {
                                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNoteMovementType_List.Add(nItem.Name);
                            }
                        }
                    }
                }
                catch (Exception Err)
                {
                    this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Load: {1}.", CONST_ClassName, Err.Message));
                }

                ReceiveNotesLimit = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNotesLimit", "100");
                ReceiveNotesPeriod_Key = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNotesPeriod_Key", "lbl_ReleaseNote_Period_Month");
                ReceiveNotesSortBy_Key = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNotesSortBy_Key", "lbl_ReleaseNote_Sort_Number");
                ReceiveNotesSortOrder_Key = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNotesSortOrder_Key", "lbl_Settings_Descending");
                MovementTypeName_LastTimeSelected = Xamarin.Essentials.Preferences.Get("ReceiveNote.MovementTypeName_LastTimeSelected", "P-Tuzemsko");
                ForeignCurrency_LastTimeSelected = Xamarin.Essentials.Preferences.Get("ReceiveNote.ForeignCurrency_LastTimeSelected", "EUR");
                // The stored int is cast without a range check; 0 is then replaced with With_VAT,
                // and other numbers are kept.
                SelectedPriceType = (enm_ReceiveNoteItem_VATType)Xamarin.Essentials.Preferences.Get("ReceiveNote.SelectedPriceType", (int)enm_ReceiveNoteItem_VATType.With_VAT);
                if (SelectedPriceType == 0)
                {
                    SelectedPriceType = enm_ReceiveNoteItem_VATType.With_VAT;
                }

                ////Nastavenia pre Prijemky
                ReceiveNote_Serialized = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNote_Serialized", string.Empty);
                ReceiveNote_StockInMode = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNote_StockInMode", false);
                ReceiveNote_IncrementalMode = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNote_IncrementalMode", false);
                ReceiveNote_ExtendedItemLayout = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNote_ExtendedItemLayout", false);
                ReceiveNote_FastStockInMode = Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNote_FastStockInMode", true);
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Load: {1}.", CONST_ClassName, Err.Message));
            }
        }
        /// <summary>
        /// Writes the settings back and re-parses the movement type JSON. ReceiveNote_StockInMode
        /// and ReceiveNote_Serialized are left to their own save methods.
        /// </summary>
        public void Save()
        {
            try
            {
                // Stored before parsing, so the raw text is kept even if the parse below fails.
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNotesMovementDocument_Type", ReceiveNotesMovementDocument_Type);

                try
                {
                    // Null or empty text leaves ReceiveNoteMovementType_List unchanged.
                    if (!string.IsNullOrEmpty(ReceiveNotesMovementDocument_Type))
                    {
                        if (ReceiveNoteMovementType_List == null)
                        {
                            ReceiveNoteMovementType_List = new List<string>();
                        }
                        ReceiveNoteMovementType_List = JsonConvert.DeserializeObject<List<string>>(ReceiveNotesMovementDocument_Type);
                    }
                }
                catch (Exception Err)
                {
                    this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Save: {1}.", CONST_ClassName, Err.Message));
                }


                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNotesLimit", ReceiveNotesLimit);
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNotesPeriod_Key", ReceiveNotesPeriod_Key);
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNotesSortBy_Key", ReceiveNotesSortBy_Key);
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNotesSortOrder_Key", ReceiveNotesSortOrder_Key);
                Xamarin.Essentials.Preferences.Set("ReceiveNote.MovementTypeName_LastTimeSelected", MovementTypeName_LastTimeSelected);
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ForeignCurrency_LastTimeSelected", ForeignCurrency_LastTimeSelected);
                Xamarin.Essentials.Preferences.Set("ReceiveNote.SelectedPriceType", (int)SelectedPriceType);

                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNote_IncrementalMode", ReceiveNote_IncrementalMode);
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNote_ExtendedItemLayout", ReceiveNote_ExtendedItemLayout);
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNote_FastStockInMode", ReceiveNote_FastStockInMode);
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Save: {1}.", CONST_ClassName, Err.Message));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Stores only the current ReceiveNote_Serialized value, so the property must be set before
        /// this call.
        /// </summary>
        public void Save_ReceiveNoteSerialized()
        {
            try
            {
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNote_Serialized", ReceiveNote_Serialized);
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Save_ReceiveNoteSerialized: {1}.", CONST_ClassName, Err.Message));
            }
        }
        /// <summary>
        /// Updates the in-memory flag and stores it at once; Save does not write this flag.
        /// </summary>
        public void Save_ReceiveNoteStockInMode(bool u_Value)
        {
            try
            {
                ReceiveNote_StockInMode = u_Value;

                Xamarin.Essentials.Preferences.Set("ReceiveNote.ReceiveNote_StockInMode", u_Value);
            }
            catch (Exception Err)
            {
                this._AppEngine.TrackError(Err, TraceEventType.Error, 1, string.Format("{0} - Save_ReceiveNoteStockInMode: {1}.", CONST_ClassName, Err.Message));
            }
        }

        /// <summary>
        /// Reads Preferences directly, returning false if nothing has been stored, and has no
        /// try/catch of its own.
        /// </summary>
        public bool IsStockInModeEnabled()
        {
            return Xamarin.Essentials.Preferences.Get("ReceiveNote.ReceiveNote_StockInMode", false);
        }

        #endregion

        #region Enums
        /// <summary>
        /// Starts at 1 like the order enum. The int values are what Preferences holds, so
        /// renumbering changes what stored values mean.
        /// </summary>
        public enum enm_ReceiveNoteItem_VATType
        {
            With_VAT = 1, Without_VAT = 2
        }
        #endregion
    }
}
