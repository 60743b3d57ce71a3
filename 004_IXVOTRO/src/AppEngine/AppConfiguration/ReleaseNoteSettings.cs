/*
 * Holds the release-note screen's settings in memory and moves them to and from Xamarin.Essentials
 * Preferences under keys prefixed "ReleaseNote.". RecreateListsWithCorrectLanguage rebuilds the
 * three picker lists from the current localized resources and then calls Load, so the lists and
 * the persisted values are refreshed together. Load reads each value with a fallback default. When
 * the stored movement-type JSON yields nothing, Load fills the movement type list from the
 * engine's runtime data. Save writes most values back, while the serialized note and the stock-out
 * mode each have their own save method, and failures inside these methods are passed to the
 * engine's TrackError instead of being thrown.
 */
using IXVOTRO.Models.PickerItem;
using Solletia.OBERON.Shared.Stock;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using static IXVOTRO.AppEngine.AppConfiguration.ReleaseNoteSettings;

namespace IXVOTRO.AppEngine.AppConfiguration
{
    public class ReleaseNoteSettings
    {
        private const string SECTION_NAME = "ReleaseNote";
        private const string CONST_ClassName = "ReleaseNoteSettings";

        /// <summary>
        /// Used for error reporting and, in Load, for runtime data and the engine's UserSettings,
        /// so it must be set before Load runs.
        /// </summary>
        private AppEngine _AppEngine;

        /// <summary>
        /// Null until RecreateListsWithCorrectLanguage runs. Each item's Key is a resource name and
        /// its Name is the localized text, so only Keys are compared with the stored *_Key values.
        /// </summary>
        public List<PickerItem> ReleaseNotesPeriod_List;

        public List<PickerItem> ReleaseNotesSortBy_List;

        public List<PickerItem> ReleaseNotesSortOrder_List;

        /// <summary>
        /// Kept as strings so they compare directly with ReleaseNotesLimit, which is also stored as
        /// a string; Load's default "100" is one of these entries.
        /// </summary>
        public string[] ReleaseNotesLimit_Array = new string[] { "50", "100", "200", "500" };

        /// <summary>
        /// Only stores the engine; the picker lists stay null and no preferences are read until
        /// RecreateListsWithCorrectLanguage or Load is called.
        /// </summary>
        public ReleaseNoteSettings(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Constructor: {exception.Message}.");
            }
        }

        /// <summary>
        /// Raw JSON array text of movement type names exactly as stored; Load turns it into
        /// ReleaseNoteMovementType_List, and Save writes this string, not the list.
        /// </summary>
        public string ReleaseNotesMovementDocument_Type { get; set; }

        private List<string> prp_ReleaseNoteMovementType_List;

        public List<string> ReleaseNoteMovementType_List
        {
            get
            {
                return prp_ReleaseNoteMovementType_List;
            }
            set
            {
                prp_ReleaseNoteMovementType_List = value;
            }
        }

        public string ReleaseNotesLimit { get; set; }

        /// <summary>
        /// Holds a Key from ReleaseNotesPeriod_List rather than its displayed Name, so the stored
        /// choice stays valid after a language change.
        /// </summary>
        public string ReleaseNotesPeriod_Key { get; set; }

        public string ReleaseNotesSortBy_Key { get; set; }

        public string ReleaseNotesSortOrder_Key { get; set; }

        public string MovementTypeName_Selected { get; set; }

        public string ForeignCurrency_LastTimeSelected { get; set; }

        /// <summary>
        /// Persisted as its int value under ReleaseNote.SelectedPriceType; zero is not a member,
        /// which is why Load maps a stored 0 back to With_VAT.
        /// </summary>
        public enum enm_ReleaseNoteItem_VATType
        {
            With_VAT = 1,
            Without_VAT = 2,
        }

        public enm_ReleaseNoteItem_VATType SelectedPriceType { get; set; }

        /// <summary>
        /// Persisted only by Save_ReleaseNoteSerialized; Save does not write it.
        /// </summary>
        public string ReleaseNote_Serialized { get; set; }

        /// <summary>
        /// Persisted only by Save_ReleaseNoteStockOutMode; Save does not write it.
        /// </summary>
        public bool ReleaseNote_StockOutMode { get; set; }

        public bool ReleaseNote_IncrementalMode { get; set; }

        public bool ReleaseNote_ExtendedItemLayout { get; set; }

        public bool ReleaseNote_FastStockOutMode { get; set; }

        /// <summary>
        /// Call after the UI language changes, since each Name is read from AppResources at the
        /// moment the list is built. It ends with Load, so any in-memory values not yet saved are
        /// replaced by the stored ones.
        /// </summary>
        public void RecreateListsWithCorrectLanguage()
        {
            try
            {
                ReleaseNotesPeriod_List = new List<PickerItem>()
                {
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Period_1",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Period_1
                    },
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Period_10",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Period_10
                    },
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Period_Month",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Period_Month
                    },
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Period_365",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Period_365
                    },
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Period_All",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Period_All
                    },
                };

                ReleaseNotesSortBy_List = new List<PickerItem>()
                {
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Sort_Date",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Sort_Date
                    },
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Sort_Number",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Sort_Number
                    },
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Sort_Price",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Sort_Price
                    },
                    new PickerItem()
                    {
                        Key = "lbl_ReleaseNote_Sort_BusinessPartner",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_Sort_BusinessPartner
                    },
                };

                ReleaseNotesSortOrder_List = new List<PickerItem>()
                {
                    new PickerItem()
                    {
                        Key = "lbl_Settings_Ascending",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_Settings_Ascending
                    },
                    new PickerItem()
                    {
                        Key = "lbl_Settings_Descending",
                        Name = IXVOTRO.Resources.Language.AppResources.lbl_Settings_Descending
                    },
                };

                Load();
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"RecreateListsWithCorrectLanguage: {exception.Message}.");
            }
        }

        public void Load()
        {
            try
            {
                ReleaseNotesMovementDocument_Type = Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNotesMovementDocument_Type", "");
                try
                {
                    ReleaseNoteMovementType_List = new List<string>();
                    // A null or empty result falls through to the seeding below. If
                    // deserialization throws, the inner catch logs it and the remaining
                    // preferences are still loaded.
                    ReleaseNoteMovementType_List = JsonConvert.DeserializeObject<List<string>>(ReleaseNotesMovementDocument_Type);

                    // Without runtime data no seeding happens, so the list keeps whatever
                    // deserialization produced, which may be null.
                    if (_AppEngine.RunTimeData != null)
                    {
                        if ((ReleaseNoteMovementType_List == null) ||
                            (ReleaseNoteMovementType_List.Count == 0))
                        {
                            if (ReleaseNoteMovementType_List == null)
                            {
                                ReleaseNoteMovementType_List = new List<string>();
                            }

                            // The null-conditional and ?? turn a null MovementDocument_Type_List
                            // into an empty sequence; ReleaseNoteFeatures itself is dereferenced
                            // without a check.
                            foreach (MovementDocument_Type movement in _AppEngine.RunTimeData?.ReleaseNoteFeatures.MovementDocument_Type_List ?? Enumerable.Empty<MovementDocument_Type>())
                            {
                                // Names are appended through
                                // _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings
                                // rather than this, so they land on whichever instance the
                                // engine's UserSettings holds.
                                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNoteMovementType_List.Add(movement.Name);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Load: {exception.Message}.");
                }

                // Each string default matches an entry of the matching picker list or limit array,
                // e.g. "lbl_ReleaseNote_Period_Month" is a Key in ReleaseNotesPeriod_List, so a
                // first run selects an existing item.
                ReleaseNotesLimit =             Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNotesLimit",             "100");
                ReleaseNotesPeriod_Key =        Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNotesPeriod_Key",        "lbl_ReleaseNote_Period_Month");
                ReleaseNotesSortBy_Key =        Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNotesSortBy_Key",        "lbl_ReleaseNote_Sort_Number");
                ReleaseNotesSortOrder_Key =     Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNotesSortOrder_Key",     "lbl_Settings_Descending");
                MovementTypeName_Selected =     Xamarin.Essentials.Preferences.Get("ReleaseNote.MovementTypeName_Selected",     "V-Tuzemsko");
                ForeignCurrency_LastTimeSelected =     Xamarin.Essentials.Preferences.Get("ReleaseNote.ForeignCurrency_LastTimeSelected", "EUR");
                // The int is cast without a range check. With nothing stored, 1 gives With_VAT; a
                // stored 2 gives Without_VAT; a stored 7 stays 7.
                SelectedPriceType =             (enm_ReleaseNoteItem_VATType)Xamarin.Essentials.Preferences.Get("ReleaseNote.SelectedPriceType", 1);

                // A stored 0 would leave an enum value with no member, so it is replaced by
                // With_VAT.
                if (SelectedPriceType == 0)
                {
                    SelectedPriceType = enm_ReleaseNoteItem_VATType.With_VAT;
                }
                ReleaseNote_Serialized =        Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNote_Serialized",        string.Empty);

                ReleaseNote_StockOutMode =      Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNote_StockOutMode",      false);

                ReleaseNote_IncrementalMode =   Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNote_IncrementalMode",   false);

                ReleaseNote_ExtendedItemLayout = Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNote_ExtendedItemLayout", false);

                // Unlike the other mode flags, this one defaults to true when nothing is stored.
                ReleaseNote_FastStockOutMode = Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNote_FastStockOutMode", true);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Load: {exception.Message}.");
            }
        }

        /// <summary>
        /// Writes the raw movement-type JSON first and, when it is non-empty, re-derives
        /// ReleaseNoteMovementType_List from it, so the list matches what was stored. A malformed
        /// string is logged by the inner catch and the remaining values are still written.
        /// </summary>
        public void Save()
        {
            try
            {
                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNotesMovementDocument_Type", ReleaseNotesMovementDocument_Type);
                try
                {
                    if (!string.IsNullOrEmpty(ReleaseNotesMovementDocument_Type))
                    {
                        if (ReleaseNoteMovementType_List == null)
                        {
                            ReleaseNoteMovementType_List = new List<string>();
                        }
                        ReleaseNoteMovementType_List = JsonConvert.DeserializeObject<List<string>>(ReleaseNotesMovementDocument_Type);
                    }
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Save: {exception.Message}.");
                }

                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNotesLimit",             ReleaseNotesLimit);
                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNotesPeriod_Key",        ReleaseNotesPeriod_Key);
                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNotesSortBy_Key",        ReleaseNotesSortBy_Key);
                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNotesSortOrder_Key",     ReleaseNotesSortOrder_Key);
                Xamarin.Essentials.Preferences.Set("ReleaseNote.MovementTypeName_Selected",     MovementTypeName_Selected);

                Xamarin.Essentials.Preferences.Set("ReleaseNote.ForeignCurrency_LastTimeSelected", ForeignCurrency_LastTimeSelected);

                // Stored as int and read back through the cast in Load.
                Xamarin.Essentials.Preferences.Set("ReleaseNote.SelectedPriceType", (int)SelectedPriceType);

                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNote_IncrementalMode", ReleaseNote_IncrementalMode);

                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNote_ExtendedItemLayout", ReleaseNote_ExtendedItemLayout);

                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNote_FastStockOutMode", ReleaseNote_FastStockOutMode);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Save: {exception.Message}.");
            }
        }

        /// <summary>
        /// Lets the serialized note be stored on its own without rewriting every other release-note
        /// setting.
        /// </summary>
        public void Save_ReleaseNoteSerialized()
        {
            try
            {
                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNote_Serialized", ReleaseNote_Serialized);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Save_ReleaseNoteSerialized: {exception.Message}.");
            }
        }

        /// <summary>
        /// Sets the property and the preference together so that the property and
        /// IsStockOutModeEnabled report the same value.
        /// </summary>
        public void Save_ReleaseNoteStockOutMode(bool u_Value)
        {
            try
            {
                ReleaseNote_StockOutMode = u_Value;
                Xamarin.Essentials.Preferences.Set("ReleaseNote.ReleaseNote_StockOutMode", u_Value);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Save_ReleaseNoteStockOutMode: {exception.Message}.");
            }
        }

        /// <summary>
        /// Reads the preference directly instead of the property, so it returns the last persisted
        /// value (false if never saved); this method has no try/catch.
        /// </summary>
        public bool IsStockOutModeEnabled()
        {
            return Xamarin.Essentials.Preferences.Get("ReleaseNote.ReleaseNote_StockOutMode", false);
        }
    }
}
