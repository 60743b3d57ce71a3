/*
 * Backs the release note filter settings screen. It exposes the user's stored choices for movement
 * document type, result limit, period, sort field and sort order, and writes each change straight
 * into the shared release note settings, saving them at once. The constructor builds the
 * navigation commands first and then seeds the limit, period and sort selections from the saved
 * settings. The two page-opening methods share the base IsRunning flag, so only one of these
 * navigations runs at a time. Every failure is logged through TrackError, and none is passed on to
 * the caller.
 */
using IXVOTRO.Models.PickerItem;
using Solletia.OBERON.Shared.Stock;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static IXVOTRO.AppEngine.AppNavigation;

namespace IXVOTRO.UI.ReleaseNoteViewModels
{
    /// <summary>
    /// Works as a thin layer over
    /// _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings: option lists are read
    /// from it and each selection is written back to it.
    /// </summary>
    public class ReleaseNoteFilterSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Runs the base GoBack. The setter is private, so only InitializeCommands assigns it.
        /// </summary>
        public ICommand BackCommand
        {
            get => prp_BackCommand;
            private set
            {
                if (object.Equals(prp_BackCommand, value))
                {
                    return;
                }
                prp_BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }
        private ICommand prp_BackCommand;
        public ICommand OpenSearchSettingsPage
        {
            get => prp_OpenSearchSettingsPage;
            private set
            {
                if (object.Equals(prp_OpenSearchSettingsPage, value))
                {
                    return;
                }
                prp_OpenSearchSettingsPage = value;
                OnPropertyChanged(nameof(OpenSearchSettingsPage));
            }
        }
        private ICommand prp_OpenSearchSettingsPage;
        public ICommand OpenReleaseNoteMovementTypePickerPage
        {
            get => prp_OpenReleaseNoteMovementTypePickerPage;
            private set
            {
                if (object.Equals(prp_OpenReleaseNoteMovementTypePickerPage, value))
                {
                    return;
                }
                prp_OpenReleaseNoteMovementTypePickerPage = value;
                OnPropertyChanged(nameof(OpenReleaseNoteMovementTypePickerPage));
            }
        }
        private ICommand prp_OpenReleaseNoteMovementTypePickerPage;
        /// <summary>
        /// Commands are created before the properties are loaded. An exception from either step is
        /// logged and swallowed, so the view model is still created, possibly with empty
        /// selections.
        /// </summary>
        public ReleaseNoteFilterSettingsViewModel()
        {
            try
            {
                InitializeCommands();

                z_LoadProperties();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        #region Property

        /// <summary>
        /// The selected movement document type is not loaded at construction. It only changes when
        /// something assigns this property.
        /// </summary>
        public MovementDocument_Type ReleaseNotesMovementDocument_Type
        {
            get => prp_ReleaseNotesMovementDocument_Type;
            set
            {
                // object.Equals skips the notification and the save when the same value is
                // assigned again.
                if (object.Equals(prp_ReleaseNotesMovementDocument_Type, value))
                {
                    return;
                }
                else
                {
                    // The field and the notification are updated before the save. If the save
                    // fails, the screen still shows the new value while the stored settings keep
                    // the old one.
                    prp_ReleaseNotesMovementDocument_Type = value;
                    OnPropertyChanged(nameof(ReleaseNotesMovementDocument_Type));

                    try
                    {
                        // Only the Name is stored. A null value makes value.Name throw, which the
                        // catch below logs after the field has already been set to null.
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesMovementDocument_Type = value.Name;
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
                    }
                    catch (Exception e)
                    {
                        _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: ReleaseNotesMovementDocument_Type save {1}.", getClassName(), e.Message));
                    }
                }
            }
        }
        private MovementDocument_Type prp_ReleaseNotesMovementDocument_Type;
        /// <summary>
        /// Read from the settings on every get, so the picker always shows the current list rather
        /// than a copy taken at construction.
        /// </summary>
        public string[] ReleaseNotesLimit_Array { get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesLimit_Array; }
        public string ReleaseNotesLimit_Selected
        {
            get => prp_ReleaseNotesLimit_Selected;
            set
            {
                // Plain string comparison, so choosing the already selected limit does not trigger
                // a save.
                if (prp_ReleaseNotesLimit_Selected == value)
                {
                    return;
                }
                else
                {
                    prp_ReleaseNotesLimit_Selected = value;
                    OnPropertyChanged(nameof(ReleaseNotesLimit_Selected));
                    try
                    {
                        // The limit is stored as the exact string chosen from
                        // ReleaseNotesLimit_Array.
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesLimit = value;
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
                    }
                    catch (Exception e)
                    {
                        _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: ReleaseNotesLimit_Selected save {1}.", getClassName(), e.Message));
                    }
                }
            }
        }
        private string prp_ReleaseNotesLimit_Selected;
        /// <summary>
        /// Options for the period picker. Only the selected item's Key is persisted, and
        /// z_LoadProperties finds the item again by that key.
        /// </summary>
        public System.Collections.Generic.List<PickerItem> ReleaseNotesPeriod_Array { get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesPeriod_List; }
        public PickerItem ReleaseNotesPeriod_Selected
        {
            get => prp_ReleaseNotesPeriod_Selected;
            set
            {
                // The item is compared with ==, so assigning the current selection again returns
                // early without saving.
                if (prp_ReleaseNotesPeriod_Selected == value)
                {
                    return;
                }
                else
                {
                    prp_ReleaseNotesPeriod_Selected = value;
                    OnPropertyChanged(nameof(ReleaseNotesPeriod_Selected));
                    try
                    {
                        // A null selection makes value.Key throw. The exception is logged by the
                        // catch, and the field stays null.
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesPeriod_Key = value.Key;
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
                    }
                    catch (Exception e)
                    {
                        _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: ReleaseNotesPeriod_Selected save {1}.", getClassName(), e.Message));
                    }
                }
            }
        }
        private PickerItem prp_ReleaseNotesPeriod_Selected;
        public System.Collections.Generic.List<PickerItem> ReleaseNotesSortBy_Array { get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesSortBy_List; }
        /// <summary>
        /// Same pattern as the period picker, applied to ReleaseNotesSortBy_Key.
        /// </summary>
        public PickerItem ReleaseNotesSortBy_Selected
        {
            get => prp_ReleaseNotesSortBy_Selected;
            set
            {
                if (prp_ReleaseNotesSortBy_Selected == value)
                {
                    return;
                }
                else
                {
                    prp_ReleaseNotesSortBy_Selected = value;
                    OnPropertyChanged(nameof(ReleaseNotesSortBy_Selected));
                    try
                    {
                        // Save runs after every single change, so each picker selection is stored
                        // on its own.
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesSortBy_Key = value.Key;
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
                    }
                    catch (Exception e)
                    {
                        _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: ReleaseNotesSortBy_Selected save {1}.", getClassName(), e.Message));
                    }

                }
            }
        }
        private PickerItem prp_ReleaseNotesSortBy_Selected;
        public System.Collections.Generic.List<PickerItem> ReleaseNotesSortOrder_Array { get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesSortOrder_List; }
        /// <summary>
        /// Same pattern as the period picker, applied to ReleaseNotesSortOrder_Key.
        /// </summary>
        public PickerItem ReleaseNotesSortOrder_Selected
        {
            get => prp_ReleaseNotesSortOrder_Selected;
            set
            {
                if (prp_ReleaseNotesSortOrder_Selected == value)
                {
                    return;
                }
                else
                {

                    prp_ReleaseNotesSortOrder_Selected = value;
                    OnPropertyChanged(nameof(ReleaseNotesSortOrder_Selected));
                    try
                    {
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesSortOrder_Key = value.Key;
                        _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
                    }
                    catch (Exception e)
                    {
                        _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: ReleaseNotesSortOrder_Selected save {1}.", getClassName(), e.Message));
                    }
                }
            }
        }
        private PickerItem prp_ReleaseNotesSortOrder_Selected;

        #endregion

        #region Methods

        /// <summary>
        /// The try only covers creating the commands, not running them. The page-opening methods
        /// handle their own errors when a command executes.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                // Command runs each async lambda without awaiting it, so the tap returns at once
                // while navigation continues in the background.
                BackCommand = new Command(async () => { await GoBack(); });
                OpenSearchSettingsPage = new Command(async () => { await OpenPageSearchSettingsAsync(); });
                OpenReleaseNoteMovementTypePickerPage = new Command(async () => { await OpenPageMovementTypePickerAsync(); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Assigns the backing fields directly rather than the properties. This avoids re-saving
        /// the loaded values and avoids raising change notifications during construction; the view
        /// reads these values when it binds.
        /// </summary>
        private void z_LoadProperties()
        {
            try
            {
                // FirstOrDefault leaves the selection null when no item's Key matches the stored
                // key. For example, if the stored sort key is not in ReleaseNotesSortBy_Array, the
                // sort picker starts with nothing selected.
                prp_ReleaseNotesSortBy_Selected = ReleaseNotesSortBy_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesSortBy_Key);
                prp_ReleaseNotesSortOrder_Selected = ReleaseNotesSortOrder_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesSortOrder_Key);
                prp_ReleaseNotesPeriod_Selected = ReleaseNotesPeriod_Array.FirstOrDefault(PicketItem => PicketItem.Key == _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesPeriod_Key);
                // The limit is copied as stored, without checking that it is one of the
                // ReleaseNotesLimit_Array entries.
                prp_ReleaseNotesLimit_Selected = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesLimit;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_LoadProperties: {1}.", getClassName(), ex.Message));
            }
        }

        private async Task OpenPageSearchSettingsAsync()
        {
            // Guards against repeated taps. If the user taps twice quickly, the second call finds
            // IsRunning true while the first navigation is still awaited, and returns.
            if (IsRunning)
            {
                return;
            }
            try
            {
                // Set inside the try, so the finally block always clears it, including when GoPage
                // throws.
                IsRunning = true;
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.SearchSettings, true);
            }
            catch(Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - OpenPageSearchSettingsAsync: {1}.", getClassName(), e.Message));
            }
            finally
            {
                // Resetting the flag here keeps a failed navigation from blocking every later tap
                // on either button.
                IsRunning = false;
            }
        }

        /// <summary>
        /// Uses the same IsRunning guard as OpenPageSearchSettingsAsync, so the two buttons block
        /// each other while a navigation is in progress.
        /// </summary>
        private async Task OpenPageMovementTypePickerAsync()
        {
            if (IsRunning)
            {
                return;
            }
            try
            {
                IsRunning = true;
                // Opens the movement type picker page. Any choice made there reaches this screen
                // only if something assigns ReleaseNotesMovementDocument_Type.
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReleaseNoteMovementTypePicker, true);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - OpenPageSearchSettingsAsync: {1}.", getClassName(), e.Message));
            }
            finally
            {
                // Cleared after the awaited navigation finishes, whether it succeeded or failed.
                IsRunning = false;
            }
        }

        #endregion
    }
}
