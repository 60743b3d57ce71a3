/*
 * Backs the filter settings page for the receive note list. It exposes picker sources and current
 * selections for the movement document type, result limit, period, sort field and sort order. The
 * option lists are read live from the user's receive note settings. The constructor restores the
 * stored sort field, sort order, period and limit by writing straight to the backing fields, so
 * loading neither raises notifications nor saves. Each selection setter notifies the view, then
 * writes the chosen name, key or value back to the settings and saves them immediately. Two
 * commands open other pages, guarded by the shared IsRunning busy flag.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Models.PickerItem;
using IXVOTRO.Resources.Language;
using Solletia.OBERON.Shared.Stock;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public class ReceiveNoteFilterSettingsViewModel : BaseViewModel
    {

        #region Commands

        public ICommand BackCommand
        {
            get => prp_BackCommand;
            private set
            {
                if (Equals(prp_BackCommand, value))
                {
                    return;
                }
                prp_BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }
        private ICommand prp_BackCommand;
        
        /// <summary>
        /// Bound to OpenPageSearchSettingsAsync by InitializeCommands; the setter is private and
        /// raises a change only for a different command object.
        /// </summary>
        public ICommand OpenSearchSettingsPage
        {
            get => prp_OpenSearchSettingsPage;
            private set
            {
                if (Equals(prp_OpenSearchSettingsPage, value))
                {
                    return;
                }
                prp_OpenSearchSettingsPage = value;
                OnPropertyChanged(nameof(OpenSearchSettingsPage));
            }
        }
        private ICommand prp_OpenSearchSettingsPage;

        /// <summary>
        /// Bound to OpenPageMovementTypePickerAsync, which opens the picker page for the movement
        /// document type.
        /// </summary>
        public ICommand OpenReceiveNoteMovementTypePickerPage
        {
            get => prp_OpenReceiveNoteMovementTypePickerPage;
            private set
            {
                if (Equals(prp_OpenReceiveNoteMovementTypePickerPage, value))
                {
                    return;
                }
                prp_OpenReceiveNoteMovementTypePickerPage = value;
                OnPropertyChanged(nameof(OpenReceiveNoteMovementTypePickerPage));
            }
        }
        private ICommand prp_OpenReceiveNoteMovementTypePickerPage;

        /// <summary>
        /// Commands are created before the stored selections are loaded; a failure in either step
        /// is logged and construction still completes.
        /// </summary>
        public ReceiveNoteFilterSettingsViewModel()
        {
            try
            {
                InitializeCommands();
                z_LoadProperties();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: Constructor {e.Message}.");
            }
        }

        #endregion

        #region Properties

        public MovementDocument_Type ReceiveNotesMovementDocument_Type
        {
            get => prp_ReceiveNotesMovementDocument_Type;
            set
            {
                // object.Equals is used, so assigning an equal value skips the notification and
                // the save.
                if (Equals(prp_ReceiveNotesMovementDocument_Type, value))
                {
                    return;
                }
                // The field is updated and the view notified before the save, so a failed save
                // leaves the page showing the new value while the stored settings keep the old
                // one.
                prp_ReceiveNotesMovementDocument_Type = value;
                OnPropertyChanged(nameof(ReceiveNotesMovementDocument_Type));

                //Ulozenie do App Settings
                try
                {
                    // Only the type's Name is stored; assigning null makes this line throw, which
                    // is caught and logged after the field has already been set.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesMovementDocument_Type = value.Name;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: ReceiveNotesMovementDocument_Type save {e.Message}.");
                }

            }
        }
        /// <summary>
        /// z_LoadProperties does not fill this field, so it keeps its default until something
        /// assigns the property.
        /// </summary>
        private MovementDocument_Type prp_ReceiveNotesMovementDocument_Type;

        public string[] ReceiveNotesLimit_Array
        {
            // Returned straight from the settings on every read, with no copy kept in the view
            // model.
            get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesLimit_Array;
        }

        public string ReceiveNotesLimit_Selected
        {
            get => prp_ReceiveNotesLimit_Selected;
            set
            {
                // String equality here is ordinal, so only an exact change triggers the
                // notification and the save.
                if (prp_ReceiveNotesLimit_Selected == value)
                {
                    return;
                }
                prp_ReceiveNotesLimit_Selected = value;
                OnPropertyChanged(nameof(ReceiveNotesLimit_Selected));

                //Ulozenie do App Settings
                try
                {              
                    // The limit is stored as the raw selected string, with no parsing or range
                    // check here.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesLimit = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: ReceiveNotesLimit_Selected save {e.Message}.");
                }
            }
        }
        private string prp_ReceiveNotesLimit_Selected;

        public List<PickerItem> ReceiveNotesPeriod_Array
        {
            get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesPeriod_List;
        }

        public PickerItem ReceiveNotesPeriod_Selected
        {
            get => prp_ReceiveNotesPeriod_Selected;
            set
            {
                // Compared with PickerItem's == operator; a change is saved, while the same
                // selection is ignored.
                if (prp_ReceiveNotesPeriod_Selected == value)
                {
                    return;
                }
                prp_ReceiveNotesPeriod_Selected = value;
                OnPropertyChanged(nameof(ReceiveNotesPeriod_Selected));

                //Ulozenie do App Settings
                try
                {
                    // Only the item's Key is persisted; z_LoadProperties later finds the item
                    // again by matching this key against the list.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesPeriod_Key = value.Key;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: ReceiveNotesPeriod_Selected save {e.Message}.");
                }
            }
        }
        private PickerItem prp_ReceiveNotesPeriod_Selected;

        public List<PickerItem> ReceiveNotesSortBy_Array
        {
            get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesSortBy_List;
        }

        public PickerItem ReceiveNotesSortBy_Selected
        {
            get => prp_ReceiveNotesSortBy_Selected;
            set
            {
                if (prp_ReceiveNotesSortBy_Selected == value)
                {
                    return;
                }
                prp_ReceiveNotesSortBy_Selected = value;
                OnPropertyChanged(nameof(ReceiveNotesSortBy_Selected));

                //Ulozenie do App Settings
                try
                {
                    // As with the period, only the key is saved, and a null selection throws here;
                    // the exception is caught and logged.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesSortBy_Key = value.Key;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: ReceiveNotesSortBy_Selected save {e.Message}.");
                }

            }

        }
        private PickerItem prp_ReceiveNotesSortBy_Selected;

        public List<PickerItem> ReceiveNotesSortOrder_Array
        {
            get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesSortOrder_List;
        }

        public PickerItem ReceiveNotesSortOrder_Selected
        {
            get => prp_ReceiveNotesSortOrder_Selected;

            set
            {
                if (prp_ReceiveNotesSortOrder_Selected == value)
                {
                    return;
                }
                prp_ReceiveNotesSortOrder_Selected = value;
                OnPropertyChanged(nameof(ReceiveNotesSortOrder_Selected));

                //Ulozenie do App Settings
                try
                {
                    // The sort order key is saved the same way as the sort field key, so the two
                    // are restored independently.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesSortOrder_Key = value.Key;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: ReceiveNotesSortOrder_Selected save {e.Message}.");
                }
            }
        }
        private PickerItem prp_ReceiveNotesSortOrder_Selected;

        #endregion
     
        #region Private methods

        private void InitializeCommands()
        {
            try
            {               
                // All three commands start async navigation work; the two page openers share the
                // IsRunning guard.
                BackCommand = new Command(async () => await GoBack());
                OpenSearchSettingsPage = new Command(async () => await OpenPageSearchSettingsAsync());
                OpenReceiveNoteMovementTypePickerPage = new Command(async () => await OpenPageMovementTypePickerAsync());
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {e.Message}.");
            }
        }

        private void z_LoadProperties()
        {
            try
            {
                // FirstOrDefault returns the first item whose key matches the stored key. A stored
                // key absent from the list yields null, so the picker starts with no selection.
                // Writing the backing field skips the setter, so loading neither notifies the view
                // nor saves.
                prp_ReceiveNotesSortBy_Selected = ReceiveNotesSortBy_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesSortBy_Key);
                prp_ReceiveNotesSortOrder_Selected = ReceiveNotesSortOrder_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesSortOrder_Key);
                prp_ReceiveNotesPeriod_Selected = ReceiveNotesPeriod_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesPeriod_Key);
                // The limit is copied as stored, without checking that it appears in
                // ReceiveNotesLimit_Array.
                prp_ReceiveNotesLimit_Selected = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesLimit;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - z_LoadProperties: {e.Message}.");
            }
        }

        private async Task OpenPageSearchSettingsAsync()
        {
            // A tap while IsRunning is set returns at once, so a second tap cannot start another
            // navigation until the flag is cleared.
            if (IsRunning)
            {
                return;
            }

            // The wait runs on a worker thread so the busy indicator can show for
            // CONST_BUSYINDICATOR_WAITINGTIME before the page changes.
            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;
                    await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                    // Navigation is queued onto the main thread. BeginInvokeOnMainThread returns
                    // without waiting, so the finally block clears IsRunning while the page may
                    // still be opening.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.SearchSettings, true);
                    });
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - OpenPageSearchSettingsAsync: {e.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }

        /// <summary>
        /// Follows the same busy-flag, delay and main-thread sequence as
        /// OpenPageSearchSettingsAsync, but opens the movement type picker page.
        /// </summary>
        private async Task OpenPageMovementTypePickerAsync()
        {
            if (IsRunning)
            {
                return;
            }

            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;
                    await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The true argument is passed exactly as in the search settings
                        // navigation, so both pages are opened the same way.
                        await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.ReceiveNoteMovementTypePicker, true);
                    });
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - OpenPageSearchSettingsAsync: {e.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }

        #endregion
    }
}
