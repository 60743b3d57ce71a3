/*
 * Holds the selected stock and branch and persists the stock name, its credit-limit flag and the
 * branch name under "Stock." keys. The constructor creates empty Stock and Branch objects so Load
 * can fill their members in place. Errors are logged with the tag "StockFeatures" taken from
 * CONST_ClassName.
 */
using Solletia.OBERON.Shared.Common.Company;
using Solletia.OBERON.Shared.Stock;
using System;

namespace IXVOTRO.AppEngine.AppConfiguration
{
    public class StockSettings
    {
        private const string SECTION_NAME = "Stock";
        private const string CONST_ClassName = "StockFeatures";

        private AppEngine _AppEngine;

        private Stock prp_Stock;
        private Branch prp_Branch;

        public StockSettings(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;

                prp_Stock = new Stock();
                prp_Branch = new Branch();
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Constructor: {exception.Message}.");
            }
        }

        /// <summary>
        /// Replacing this with null makes Load and Save throw on member access, which they catch
        /// and log.
        /// </summary>
        public Stock Stock
        {
            get
            {
                return prp_Stock;
            }
            set
            {
                prp_Stock = value;
            }
        }

        public Branch Branch
        {
            get
            {
                return prp_Branch;
            }
            set
            {
                prp_Branch = value;
            }
        }

        public void Load()
        {
            try
            {
                // Load changes the existing objects instead of creating new ones, so any code
                // holding a reference to Stock or Branch sees the loaded values.
                Stock.Name =    Xamarin.Essentials.Preferences.Get("Stock.Name", "Hlavný sklad");
                Stock.CreditLimitCalculate = Xamarin.Essentials.Preferences.Get("Stock.CreditLimitCalculate", false);

                Branch.BranchName = Xamarin.Essentials.Preferences.Get("Stock.BranchName", "*** Všetky prevádzky ***");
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
                Xamarin.Essentials.Preferences.Set("Stock.Name", Stock.Name);
                Xamarin.Essentials.Preferences.Set("Stock.CreditLimitCalculate", Stock.CreditLimitCalculate);

                // A null or empty branch name is not written, so the previously stored name, or
                // the default, comes back on the next Load.
                if (!string.IsNullOrEmpty(Branch.BranchName))
                {
                    Xamarin.Essentials.Preferences.Set("Stock.BranchName", Branch.BranchName);
                }
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 1, $"{CONST_ClassName} - " +
                    $"Save: {exception.Message}.");
            }
        }
    }
}
