/*
 * Backs the stock selection page: it lists the stocks held in run-time data and persists the
 * chosen one to UserSettings.StockSettings. On construction it matches the saved stock by Name
 * against that list. It selects the matching entry, or the first entry when none matches. The
 * choice goes through the SelectedStock setter, so it is saved right away.
 */
using IXVOTRO.AppEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.SettingsViewModels
{
    public class StockSettingsViewModel : BaseViewModel
    {
        #region .............................. COMMANDS ..............................
        private ICommand _BackCommand;
        public ICommand BackCommand
        {
            get { return _BackCommand; }
            private set
            {
                if (Equals(_BackCommand, value))
                    return;
                _BackCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region ############################ PUBLIC   PROPERTIES ############################

        #region .............................. CONSTRUCTORS ..............................
        public StockSettingsViewModel()
        {
            try
            {
                InitializeCommands();
                z_LoadProperties();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }
        #endregion

        #region .............................. PROPERTIES ..............................
        /// <summary>
        /// Read from run-time data on every access; if that read throws, the error is logged and an
        /// empty list is returned.
        /// </summary>
        public List<Solletia.OBERON.Shared.Stock.Stock> Stock_List
        {
            get
            {
                try
                {
                    return _AppEngine.RunTimeData.StockFeatures.Stock_List;
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: Property {2}.", getClassName(), nameof(Stock_List), ex.Message));
                    return new List<Solletia.OBERON.Shared.Stock.Stock>();
                }
            }
        }
        private Solletia.OBERON.Shared.Stock.Stock _SelectedStock;
        /// <summary>
        /// Stores the chosen stock object in StockSettings and saves at once, with no try block, so
        /// an exception from Save reaches the caller.
        /// </summary>
        public Solletia.OBERON.Shared.Stock.Stock SelectedStock
        {
            get => _SelectedStock;
            set
            {
                if (Equals(_SelectedStock, value))
                    return;
                _SelectedStock = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Save();
                OnPropertyChanged();
            }
        }
        #endregion

        #endregion

        #region ############################ PRIVATE  METHODS ############################

        #region .............................. INITIALIZE METHODS ..............................
        private void InitializeCommands()
        {
            try
            {
                this.BackCommand = new Command(async () => { await this.GoBack(); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(InitializeCommands), ex.Message));
            }
        }
        #endregion

        #region .............................. GENERAL ..............................
        private void z_LoadProperties()
        {
            try
            {
                if (Stock_List!=null)
                {
                    // Matching is by Name only. With the list [A, B, C] and a saved stock named B,
                    // FirstOrDefault finds B and IndexOf gives 1. With a saved name D it yields
                    // null, and IndexOf returns -1 as long as the list holds no null entry.
                    int index = Stock_List.IndexOf(Stock_List.Where(Stock => Stock.Name == _AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock.Name).FirstOrDefault());
                    // An empty list takes the else path, where Stock_List[0] throws; the catch
                    // below logs it and SelectedStock stays null.
                    if (index >= 0)
                        SelectedStock = Stock_List[index];
                    else
                        SelectedStock = Stock_List[0];
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(z_LoadProperties), ex.Message));
            }           
        }
        #endregion

        #endregion
    }
}
