/*
 * Keeps the search preferences: the preferred search key, held as an enum Description string, and
 * whether weight codes are enabled. FindMethod is recomputed from that string through the Solletia
 * enum helper on each Load and Save, not when PreferredSearchKey is set. Errors are passed to the
 * engine's TrackError.
 */
using Solletia.Basic.CodeDom;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IXVOTRO.AppEngine.AppConfiguration
{
    public class SearchSettings
    {
        private const string SECTION_NAME = "Search";
        private const string CONST_ClassName = "SearchSettings";

        private AppEngine _AppEngine;

        public SearchSettings(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"SearchSettings - Constructor: {exception.Message}.");
            }
        }

        /// <summary>
        /// The preference stores the Description text, not the numeric value; StockCard_IDNum
        /// carries no Description attribute.
        /// </summary>
        public enum enm_FindMethod
        {
            [Description("Automaticky")]
            Automatic = 80,
            StockCard_IDNum = 0,
            [Description("Číslo")]
            StockCard_Number = 1,
            [Description("EAN")]
            StockCard_Barcode = 2,
            [Description("Kód položky")]
            StockCard_ItemCode = 3,
            [Description("Názov")]
            StockCard_Name = 4,
        }

        public enm_FindMethod FindMethod { get; set; }

        public bool WeightCode_Enabled { get; set; }

        /// <summary>
        /// Built anew from the enum descriptions on every read; after logging a failure it returns
        /// null, so callers must handle null.
        /// </summary>
        public List<string> PreferredSearchKey_List
        {
            get
            {
                try
                {
                    return Solletia.Basic.CodeDom.Enum.EnumGetItems<string, enm_FindMethod>(Solletia.Basic.CodeDom.Enum.EnumItemTypes.AttributeDescription, true);
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                        $"PreferredSearchKey_List: {exception.Message}.");

                    return null;
                }
            }
        }

        private string prp_PreferredSearchKey;

        /// <summary>
        /// Setting this does not change FindMethod; Save both stores the key and re-derives
        /// FindMethod from it.
        /// </summary>
        public string PreferredSearchKey
        {
            get
            {
                return prp_PreferredSearchKey;
            }
            set
            {
                prp_PreferredSearchKey = value;
            }
        }

        public void Load()
        {
            try
            {
                // The default "Automaticky" is the same text as the Description on Automatic, so
                // an unset preference is looked up as that member's description.
                prp_PreferredSearchKey = Xamarin.Essentials.Preferences.Get("Search.PreferredSearchKey", "Automaticky");
                FindMethod = (enm_FindMethod)Solletia.Basic.CodeDom.Enum.GetValueByDescription(typeof(enm_FindMethod), prp_PreferredSearchKey);

                // Weight codes are on unless a false value has been stored.
                WeightCode_Enabled = Xamarin.Essentials.Preferences.Get("Search.WeightCode", true);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Load: {exception.Message}.");
            }
        }

        public void Save()
        {
            try
            {
                Xamarin.Essentials.Preferences.Set("Search.PreferredSearchKey", prp_PreferredSearchKey);

                FindMethod = (enm_FindMethod)Solletia.Basic.CodeDom.Enum.GetValueByDescription(typeof(enm_FindMethod), prp_PreferredSearchKey);

                Xamarin.Essentials.Preferences.Set("Search.WeightCode", WeightCode_Enabled);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Save: {exception.Message}.");
            }
        }
    }
}
