/*
 * Backs a settings screen for received-order filters: four picker properties (limit, period, sort
 * field, sort order) mirror values held in the shared user settings reached through _AppEngine.
 * The constructor creates the commands, then fills the private backing fields straight from the
 * stored values, so loading raises no change notifications and triggers no save. After that, each
 * setter that receives a different value updates the matching setting and calls Save at once,
 * logging any failure instead of throwing. The two page-opening commands skip their work while the
 * inherited IsRunning flag is set, and they set that flag themselves while navigating.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Solletia.OBERON.Basic;
using System.Linq;
using IXVOTRO.Models.PickerItem;
using System.Collections.Generic;

namespace IXVOTRO.UI.OrderReceivedViewModels
{
    public class OrderReceivedFilterSettingsViewModel : BaseViewModel
    {
        #region "Properties"

        #region "Commands"

        public ICommand BackCommand { get; private set; }
        public ICommand OpenSearchSettingsPage { get; private set; }
        public ICommand OpenOrderStatePickerPage { get; private set; }

        #endregion "Commands"

        #region "Pickers"

        /// <summary>
        /// Reads through to the settings object on every get and keeps no copy here, so the picker
        /// shows whatever list the settings hold when the binding reads it.
        /// </summary>
        public string[] OrdersReceivedLimit_Array
        {
            get
            {
                return _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedLimit_Array;
            }
        }
        /// <summary>
        /// z_LoadProperties writes this field directly, so the stored value is shown without going
        /// through the setter's save.
        /// </summary>
        private string prp_OrdersReceivedLimit_Selected;
        public string OrdersReceivedLimit_Selected
        {
            get
            {
                return prp_OrdersReceivedLimit_Selected;
            }
            set
            {
                // Stops a binding that writes back the current value from raising a notification
                // or saving again.
                if (prp_OrdersReceivedLimit_Selected == value)
                    return;

                // The field and notification are updated before saving, so the screen shows the
                // new choice even if the save below fails.
                prp_OrdersReceivedLimit_Selected = value;
                OnPropertyChanged("OrdersReceivedLimit_Selected");

                try
                {
                    // The limit is stored as the selected string itself, while the other three
                    // pickers store only the Key of the chosen PickerItem.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedLimit = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                }
                catch (Exception ex)
                {
                    // A failed save is logged and swallowed, so the field can hold a value that
                    // was never persisted.
                    _AppEngine.TrackError(
                        ex,
                        System.Diagnostics.TraceEventType.Error,
                        3,
                        $"{getClassName()}: OrdersReceivedLimit_Selected save {ex.Message}.");
                }
            }
        }

        public List<PickerItem> OrdersReceivedPeriod_Array
        {
            get
            {
                return _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedPeriod_List;
            }
        }
        private PickerItem prp_OrdersReceivedPeriod_Selected;
        public PickerItem OrdersReceivedPeriod_Selected
        {
            get
            {
                return prp_OrdersReceivedPeriod_Selected;
            }
            set
            {
                if (prp_OrdersReceivedPeriod_Selected == value)
                    return;

                prp_OrdersReceivedPeriod_Selected = value;
                OnPropertyChanged("OrdersReceivedPeriod_Selected");

                try
                {
                    // If value is null, reading Key throws and the catch below logs it; the field
                    // is then already null and the stored key is left unchanged.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedPeriod_Key = value.Key;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(
                        ex,
                        System.Diagnostics.TraceEventType.Error,
                        3,
                        $"{getClassName()}: OrdersReceivedPeriod_Selected save {ex.Message}.");
                }
            }
        }

        public List<PickerItem> OrdersReceivedSortBy_Array
        {
            get
            {
                return _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedSortBy_List;
            }
        }
        private PickerItem prp_OrdersReceivedSortBy_Selected;
        public PickerItem OrdersReceivedSortBy_Selected
        {
            get
            {
                return prp_OrdersReceivedSortBy_Selected;
            }
            set
            {
                if (prp_OrdersReceivedSortBy_Selected == value)
                    return;

                prp_OrdersReceivedSortBy_Selected = value;
                OnPropertyChanged("OrdersReceivedSortBy_Selected");

                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedSortBy_Key = value.Key;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(
                        ex,
                        System.Diagnostics.TraceEventType.Error,
                        3,
                        $"{getClassName()}: OrdersReceivedSortBy_Selected save {ex.Message}.");
                }
            }
        }

        public List<PickerItem> OrdersReceivedSortOrder_Array
        {
            get
            {
                return _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedSortOrder_List;
            }
        }
        private PickerItem prp_OrdersReceivedSortOrder_Selected;
        public PickerItem OrdersReceivedSortOrder_Selected
        {
            get
            {
                return prp_OrdersReceivedSortOrder_Selected;
            }
            set
            {
                if (prp_OrdersReceivedSortOrder_Selected == value)
                    return;

                prp_OrdersReceivedSortOrder_Selected = value;
                OnPropertyChanged("OrdersReceivedSortOrder_Selected");

                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedSortOrder_Key = value.Key;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(
                        ex,
                        System.Diagnostics.TraceEventType.Error,
                        3,
                        $"{getClassName()}: OrdersReceivedSortOrder_Selected save {ex.Message}.");
                }
            }
        }

        #endregion "Pickers"

        #endregion "Properties"

        /// <summary>
        /// Any exception escaping the two steps is logged and the object is still created, possibly
        /// with unset selections.
        /// </summary>
        public OrderReceivedFilterSettingsViewModel()
        {
            try
            {
                // Commands are created before loading, and InitializeCommands catches its own
                // errors, so a failure while loading cannot leave the commands null.
                InitializeCommands();

                // inicializovat property hodnoty podle Preferences
                z_LoadProperties();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(
                    ex,
                    System.Diagnostics.TraceEventType.Error,
                    3,
                    $"{getClassName()}: Constructor {ex.Message}.");
            }
        }

        #region "Methods"

        private void InitializeCommands()
        {
            try
            {
                // Command runs each async lambda without awaiting it. The two Open methods catch
                // their own exceptions, so those do not escape the lambda.
                BackCommand = new Command(async () => await GoBack());
                OpenSearchSettingsPage = new Command(async () => await OpenPageSearchSettingsAsync());
                OpenOrderStatePickerPage = new Command(async () => await OpenOrderStatePickerPageAsync());
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(
                    ex,
                    System.Diagnostics.TraceEventType.Error,
                    3,
                    $"{getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }

        /// <summary>
        /// Writes the backing fields rather than the properties, so construction raises no
        /// PropertyChanged and calls no Save. FirstOrDefault gives null when no item's Key equals
        /// the stored key, and the picker then shows no selection. Steps run in order, so an
        /// exception in one leaves the later fields at their defaults.
        /// </summary>
        private void z_LoadProperties()
        {
            try
            {
                // Example: if the stored sort key matches the Key of the second item in
                // OrdersReceivedSortBy_List, that same item object becomes the selection, which
                // lets the picker highlight it.
                prp_OrdersReceivedSortBy_Selected = OrdersReceivedSortBy_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedSortBy_Key);

                prp_OrdersReceivedSortOrder_Selected = OrdersReceivedSortOrder_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedSortOrder_Key);

                prp_OrdersReceivedPeriod_Selected = OrdersReceivedPeriod_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedPeriod_Key);

                // The stored limit is copied as is and is not checked against
                // OrdersReceivedLimit_Array.
                prp_OrdersReceivedLimit_Selected = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedLimit;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(
                    ex,
                    System.Diagnostics.TraceEventType.Error,
                    3,
                    $"{getClassName()} - z_LoadProperties: {ex.Message}.");
            }
        }

        /// <summary>
        /// Returns at once while IsRunning is set, so a second tap during navigation does not push
        /// the page again.
        /// </summary>
        private async Task OpenOrderStatePickerPageAsync()
        {
            if (IsRunning)
                return;

            try
            {
                // IsRunning is set inside the try so the finally clears it even when GoPage
                // throws, and a failed navigation does not block later taps.
                IsRunning = true;
                await _AppEngine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.OrderReceivedStatePicker, true);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(
                    ex,
                    System.Diagnostics.TraceEventType.Error,
                    3,
                    $"{getClassName()} - OpenOrderStatePickerPageAsync: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Same guard pattern as OpenOrderStatePickerPageAsync, but navigating to the search
        /// settings page.
        /// </summary>
        private async Task OpenPageSearchSettingsAsync()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;
                await _AppEngine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.SearchSettings, true);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(
                    ex,
                    System.Diagnostics.TraceEventType.Error,
                    3,
                    $"{getClassName()} - OpenPageSearchSettingsAsync: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        #endregion "Methods"
    }
}
