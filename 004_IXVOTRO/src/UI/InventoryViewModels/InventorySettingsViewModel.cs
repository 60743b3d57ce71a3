/*
 * Backs the inventory settings screen. It exposes two persisted switches, incremental mode and
 * send-after-scan, plus a list of menu items that the view binds to. Each change to either switch
 * is written to the user's inventory settings and saved at once. Send-after-scan depends on
 * incremental mode: turning incremental mode off also turns send-after-scan off, and the menu is
 * rebuilt with that switch disabled. Switch toggles arrive through SwitchToggleCommand and are
 * routed by item ID, while page items go through MenuItemPressedCommand to navigation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Solletia.OBERON.Basic;
using Xamarin.Forms;
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Helpers.MenuItem;
using MenuItem = IXVOTRO.Helpers.MenuItem;


namespace IXVOTRO.UI.InventoryViewModels
{
    public class InventorySettingsViewModel : BaseViewModel
    {
        #region === PROPERTIES ===

        #region > COMMANDS <

        private ICommand _BackCommand;
        public ICommand BackCommand
        {
            get { return _BackCommand; }
            private set
            {
                // Command setters skip equal values so the view is not notified needlessly; they
                // are private and are assigned once, by InitializeCommands.
                if (Equals(_BackCommand, value)) return;
                _BackCommand = value;
                OnPropertyChanged("BackCommand");
            }
        }

        private ICommand _MenuItemPressedCommand;
        public ICommand MenuItemPressedCommand
        {
            get { return _MenuItemPressedCommand; }
            private set
            {
                if (Equals(_MenuItemPressedCommand, value)) return;
                _MenuItemPressedCommand = value;
                OnPropertyChanged("MenuItemPressedCommand");
            }

        }

        private ICommand _SwitchToggleCommand;
        public ICommand SwitchToggleCommand
        {
            get { return _SwitchToggleCommand; }
            private set
            {
                if (Equals(_SwitchToggleCommand, value)) return;
                _SwitchToggleCommand = value;
                OnPropertyChanged("SwitchToggleCommand");
            }
        }
        #endregion

        #region > PROPERTIES <

        private bool _IncrementMode_Enabled = false;
        public bool IncrementMode_Enabled
        {
            get { return _IncrementMode_Enabled; }
            set
            {
                // Comparing first stops a repeated value from saving the settings and rebuilding
                // the menu a second time.
                if (_IncrementMode_Enabled == value) return;
                // The field is set before the try block, so if saving throws, the new value stays
                // in memory but no change notification is raised.
                _IncrementMode_Enabled = value;

                try
                {
                    // Send-after-scan is only kept while incremental mode is on, and its own
                    // setter saves that change before incremental mode is saved. Example: with
                    // both on, switching incremental mode off stores false for send-after-scan
                    // first, then false for incremental mode.
                    if (!value)
                    {
                        if (Autosend_Enabled)
                            Autosend_Enabled = false;
                    }

                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.IncrementMode_Enabled = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Save();

                    OnPropertyChanged("IncrementMode_Enabled");
                    // Rebuilding refreshes the send-after-scan item, whose checked and enabled
                    // states are copied from these properties only when the list is built.
                    CreateSettingsMenu();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - IncrementMode_Enabled: Property {ex.Message}.");
                }
            }
        }

        private bool _Autosend_Enabled = false;
        public bool Autosend_Enabled
        {
            get { return _Autosend_Enabled; }
            set
            {
                // Unlike IncrementMode_Enabled, this setter does not rebuild the menu, so the
                // send-after-scan item keeps the checked value it was built with until the next
                // rebuild.
                if (_Autosend_Enabled == value) return;
                _Autosend_Enabled = value;

                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Save();

                    OnPropertyChanged("Autosend_Enabled");
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Autosend_Enabled: Property {ex.Message}.");
                }
            }
        }

        private List<MenuItem.MenuItem> _MenuItems = null;
        public List<MenuItem.MenuItem> MenuItems
        {
            get { return _MenuItems; }
            set
            {
                // Equals here compares list references, so only a new list instance raises the
                // notification; CreateSettingsMenu relies on this by assigning a fresh list each
                // time.
                if (Equals(_MenuItems, value)) return;
                _MenuItems = value;
                OnPropertyChanged("MenuItems");
            }
        }
        #endregion

        #endregion


        #region === CONSTRUCTOR ===

        public InventorySettingsViewModel()
        {
            try
            {
                // Commands are created before the properties load so that they exist when the view
                // binds. Loading goes through the setters, which may already rebuild the menu. The
                // final CreateSettingsMenu call still ensures a list exists when both settings are
                // false and neither setter ran past its equality check.
                InitializeCommands();

                z_LoadProperties();
                CreateSettingsMenu();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()}: Constructor {ex.Message}.");
            }
        }

        #endregion


        #region === METHODS ===

        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => { await GoBack(); });
                // Both handlers receive the tapped MenuItem as the command parameter.
                MenuItemPressedCommand = new Command<MenuItem.MenuItem>(async q => { await MenuItemLongPress(q); });
                SwitchToggleCommand = new Command<MenuItem.MenuItem>(async q => { await SwitchToggled(q); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }

        private void z_LoadProperties()
        {
            try
            {
                // Values pass through the public setters, so a stored true is written back and
                // saved again, and for incremental mode it also builds the menu. Send-after-scan
                // is loaded after incremental mode and is taken as stored.
                IncrementMode_Enabled = _AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.IncrementMode_Enabled;
                Autosend_Enabled = _AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_LoadProperties: {ex.Message}.");
            }
        }

        private void CreateSettingsMenu()
        {
            try
            {
                // The old list is emptied before the new one is assigned, so anything still
                // holding the previous instance sees it as empty.
                if (MenuItems != null) MenuItems.Clear();
                MenuItems = new List<MenuItem.MenuItem>();

                MenuItem.MenuItem _MenuItem;

                // For page items, ValueInt is cast to enm_IXVOTRO_PageNumbers by MenuItemLongPress
                // to choose the target page.
                _MenuItem = new MenuItem.MenuItem() { MenuItemType = MenuItemType.Page, Caption = IXVOTRO.Resources.Language.AppResources.lbl_SearchSettings, ImageGlyph = "b", FontFamily = "IxvotroFont", ValueInt = 52, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                MenuItems.Add(_MenuItem);

                _MenuItem = new MenuItem.MenuItem() { MenuItemType = MenuItemType.Page, Caption = IXVOTRO.Resources.Language.AppResources.lbl_Stock, ImageGlyph = "s", FontFamily = "IxvotroFont", ValueInt = 53, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                MenuItems.Add(_MenuItem);

                // IDs 3 and 4 are the keys SwitchToggled uses to tell the two switches apart, so
                // changing them here means changing them there too.
                _MenuItem = new MenuItem.MenuItem() { ID = 3, MenuItemType = MenuItemType.Switch, Caption = IXVOTRO.Resources.Language.AppResources.lbl_Inventory_IncrementalMode, ImageGlyph = "M", FontFamily = "IxvotroFont", ValueInt = 11, ValueText = string.Empty, SwitchCheckedBool = IncrementMode_Enabled, SwitchEnabledBool = true };
                MenuItems.Add(_MenuItem);

                // This switch is enabled only while incremental mode is on, which matches the rule
                // kept in the IncrementMode_Enabled setter.
                _MenuItem = new MenuItem.MenuItem() { ID = 4, MenuItemType = MenuItemType.Switch, Caption = IXVOTRO.Resources.Language.AppResources.lbl_Inventory_SendAfterScan, ImageGlyph = "C", FontFamily = "IxvotroFont", ValueInt = 11, ValueText = string.Empty, SwitchCheckedBool = Autosend_Enabled, SwitchEnabledBool = IncrementMode_Enabled };
                MenuItems.Add(_MenuItem);

                _MenuItem = new MenuItem.MenuItem() { MenuItemType = MenuItemType.Page, Caption = IXVOTRO.Resources.Language.AppResources.lbl_BluetoothScanner, ImageGlyph = "A", FontFamily = "IxvotroFont", ValueInt = 15, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                MenuItems.Add(_MenuItem);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - CreateSettingsMenu: {ex.Message}.");
            }
        }

        /// <summary>
        /// Copies a toggled switch's checked state into the matching setting, chosen by item ID;
        /// items with any other ID change nothing.
        /// </summary>
        public async Task SwitchToggled(MenuItem.MenuItem u_MenuItem)
        {
            try
            {
                // Runs on a worker thread; the setters and their OnPropertyChanged calls run on
                // the UI thread, before the busy flag is cleared.
                await Task.Run(async () =>
                {
                    try
                    {
                        // IsRunning stays raised for the whole operation; the early return on a
                        // null item still passes through finally, which clears it.
                        IsRunning = true;
                        if (u_MenuItem == null) return;

                        await Device.InvokeOnMainThreadAsync(() =>
                        {
                            if (u_MenuItem.ID == 3)
                            {
                                IncrementMode_Enabled = u_MenuItem.SwitchCheckedBool;
                            }
                            else if (u_MenuItem.ID == 4)
                            {
                                Autosend_Enabled = u_MenuItem.SwitchCheckedBool;
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - SwitchToggled: {ex.Message}.");
                    }
                    finally
                    {
                        IsRunning = false;
                    }

                    await Task.Delay(0);
                });

            }
            catch (Exception ex)
            {
                // This outer catch covers failures in starting or awaiting the worker task itself;
                // errors inside the task are logged by the inner catch.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - SwitchToggled: {ex.Message}.");
            }
        }

        /// <summary>
        /// Bound to MenuItemPressedCommand. For items whose ID is 0, 1 or 2, it navigates to the
        /// page held in ValueInt and ignores every other ID.
        /// </summary>
        public async Task MenuItemLongPress(MenuItem.MenuItem u_MenuItem)
        {
            try
            {
                await Task.Run(async () =>
                {
                    try
                    {
                        IsRunning = true;
                        if (u_MenuItem == null) return;

                        switch (u_MenuItem.ID)
                        {
                            case 0:
                            case 1:
                            case 2:
                                // Waits CONST_BUSYINDICATOR_WAITINGTIME while IsRunning is still
                                // true, and only then starts navigation.
                                await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);
                                // BeginInvokeOnMainThread queues the navigation and returns at
                                // once, so finally clears IsRunning without waiting for GoPage to
                                // complete.
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await _AppEngine.IXVOTRONavigation.GoPage((enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, false);
                                });
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - MenuItemLongPress: {ex.Message}.");
                    }
                    finally
                    {
                        IsRunning = false;
                    }

                    await Task.Delay(0);
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - MenuItemLongPress: {ex.Message}.");
            }
        }
        #endregion
    }
}
