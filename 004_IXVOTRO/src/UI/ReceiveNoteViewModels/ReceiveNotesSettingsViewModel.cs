/*
 * Drives the receive-note settings page, which has a menu of navigation rows and three on/off
 * switches backed by the receive-note user settings. The constructor first loads the three switch
 * values from the settings through their property setters. It then builds the menu, so each switch
 * row starts with the loaded state. Tapping a row runs MenuItemPressed, which navigates to the
 * page number stored in the row's ValueInt. Toggling a switch runs SwitchToggled, which copies the
 * row's state into the matching property by row ID. Each of those properties saves the settings as
 * soon as its value changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public class ReceiveNotesSettingsViewModel : BaseViewModel
    {
        #region Constructor

        public ReceiveNotesSettingsViewModel()
        {
            try
            {
                InitializeCommands();
                z_LoadProperties();

                // Must follow z_LoadProperties, because the switch rows copy
                // IncrementMode_Enabled, ExtendedItemLayout and FastStockInMode when they are
                // created and would otherwise all start unchecked.
                Create_Menu();
            }
            catch (Exception ex)
            {
                // Each called method logs its own exceptions, so a failure in one does not stop
                // the next from running.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        #endregion

        //========================================================================================================================================
        #region Commands

        ICommand _BackCommand;
        public ICommand BackCommand
        {
            get { return _BackCommand; }
            private set
            {
                if (Equals(_BackCommand, value))
                    return;
                _BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        ICommand _MenuItemPressedCommand;
        public ICommand MenuItemPressedCommand
        {
            get { return _MenuItemPressedCommand; }
            private set
            {
                if (Equals(_MenuItemPressedCommand, value))
                    return;
                _MenuItemPressedCommand = value;
                OnPropertyChanged(nameof(MenuItemPressedCommand));
            }
        }

        ICommand _SwitchToggleCommand;
        public ICommand SwitchToggleCommand
        {
            get { return _SwitchToggleCommand; }
            private set
            {
                if (Equals(_SwitchToggleCommand, value))
                    return;
                _SwitchToggleCommand = value;
                OnPropertyChanged(nameof(SwitchToggleCommand));
            }
        }

        #endregion

        //========================================================================================================================================
        #region Properties

        List<IXVOTRO.Helpers.MenuItem.MenuItem> _MenuItems;
        /// <summary>
        /// A plain List raises no collection events; the view learns of a change only when a new
        /// list is assigned here.
        /// </summary>
        public List<IXVOTRO.Helpers.MenuItem.MenuItem> MenuItems
        {
            get { return _MenuItems; }
            set
            {
                if (Equals(_MenuItems, value))
                    return;
                _MenuItems = value;
                OnPropertyChanged(nameof(MenuItems));
            }
        }

        bool _IncrementMode_Enabled = false;
        /// <summary>
        /// The equality check stops an unchanged value from saving again. The backing field changes
        /// before the save, so if saving throws, the new value is kept but PropertyChanged is not
        /// raised.
        /// </summary>
        public bool IncrementMode_Enabled
        {
            get { return _IncrementMode_Enabled; }
            set
            {
                if (_IncrementMode_Enabled == value)
                    return;
                _IncrementMode_Enabled = value;

                try
                {
                    // During z_LoadProperties, a saved true differs from the false default, so it
                    // is written back and saved once; a saved false returns early at the equality
                    // check without saving.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_IncrementalMode = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();

                    OnPropertyChanged();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - IncrementMode_Enabled: Property {1}.", getClassName(), ex.Message));
                }
            }
        }

        bool _ExtendedItemLayout = false;
        /// <summary>
        /// Follows the same rules as IncrementMode_Enabled, persisted to
        /// ReceiveNote_ExtendedItemLayout.
        /// </summary>
        public bool ExtendedItemLayout
        {
            get { return _ExtendedItemLayout; }
            set
            {
                if (_ExtendedItemLayout == value)
                    return;
                _ExtendedItemLayout = value;

                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_ExtendedItemLayout = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();

                    OnPropertyChanged();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - ExtendedItemLayout: Property {1}.", getClassName(), ex.Message));
                }
            }
        }

        bool _FastStockInMode = false;
        /// <summary>
        /// Follows the same rules as IncrementMode_Enabled, persisted to
        /// ReceiveNote_FastStockInMode.
        /// </summary>
        public bool FastStockInMode
        {
            get { return _FastStockInMode; }
            set
            {
                if (_FastStockInMode == value)
                    return;
                _FastStockInMode = value;

                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_FastStockInMode = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();

                    OnPropertyChanged();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - FastStockInMode: Property {1}.", getClassName(), ex.Message));
                }
            }
        }

        void Create_Menu()
        {
            try
            {
                // Empties the previous list before a new one replaces it, so any holder of the old
                // reference sees it empty.
                if (MenuItems != null)
                {
                    MenuItems.Clear();
                }

                // Assigning the new list raises PropertyChanged before any rows exist; the rows
                // are added to that same instance afterwards.
                MenuItems = new List<IXVOTRO.Helpers.MenuItem.MenuItem>();

                // Page rows carry the target page number in ValueInt, and MenuItemPressed casts it
                // back to enm_IXVOTRO_PageNumbers.
                IXVOTRO.Helpers.MenuItem.MenuItem lv_MenuSearchSettings = new IXVOTRO.Helpers.MenuItem.MenuItem
                {
                    ID = 0,
                    MenuItemType = IXVOTRO.Helpers.MenuItem.MenuItemType.Page,
                    Caption = IXVOTRO.Resources.Language.AppResources.lbl_SearchSettings,
                    ImageGlyph = "b",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.SearchSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };

                MenuItems.Add(lv_MenuSearchSettings);

                IXVOTRO.Helpers.MenuItem.MenuItem lv_MenuReleaseNoteFilter = new IXVOTRO.Helpers.MenuItem.MenuItem
                {
                    ID = 1,
                    MenuItemType = IXVOTRO.Helpers.MenuItem.MenuItemType.Page,
                    Caption = IXVOTRO.Resources.Language.AppResources.lbl_ReleaseNote_FilterSettings,
                    ImageGlyph = "I",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.ReceiveNoteFilterSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };

                MenuItems.Add(lv_MenuReleaseNoteFilter);

                IXVOTRO.Helpers.MenuItem.MenuItem lv_MenuStock = new IXVOTRO.Helpers.MenuItem.MenuItem
                {
                    ID = 2,
                    MenuItemType = IXVOTRO.Helpers.MenuItem.MenuItemType.Page,
                    Caption = IXVOTRO.Resources.Language.AppResources.lbl_Stock,
                    ImageGlyph = "s",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.StockSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };

                MenuItems.Add(lv_MenuStock); 

                // This row shares ID 2 with the stock row, so MenuItemPressed treats both as
                // navigation rows and each opens the page in its own ValueInt.
                IXVOTRO.Helpers.MenuItem.MenuItem lv_MenuBranchFilter = new IXVOTRO.Helpers.MenuItem.MenuItem
                {
                    ID = 2,
                    MenuItemType = IXVOTRO.Helpers.MenuItem.MenuItemType.Page,
                    Caption = IXVOTRO.Resources.Language.AppResources.lbl_Common_Branch,
                    ImageGlyph = "S",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.BranchSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };

                MenuItems.Add(lv_MenuBranchFilter);

                // Switch rows use IDs 3 to 5, which SwitchToggled maps to the three properties;
                // neither handler reads ValueInt on these rows.
                IXVOTRO.Helpers.MenuItem.MenuItem lv_MenuIncrementMode = new IXVOTRO.Helpers.MenuItem.MenuItem
                {
                    ID = 3,
                    MenuItemType = IXVOTRO.Helpers.MenuItem.MenuItemType.Switch,
                    Caption = IXVOTRO.Resources.Language.AppResources.lbl_Inventory_IncrementalMode,
                    ImageGlyph = "M",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.InventorySettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = IncrementMode_Enabled,
                    SwitchEnabledBool = true,
                };

                MenuItems.Add(lv_MenuIncrementMode);

                IXVOTRO.Helpers.MenuItem.MenuItem lv_MenuItemLayout = new IXVOTRO.Helpers.MenuItem.MenuItem
                {
                    ID = 4,
                    MenuItemType = IXVOTRO.Helpers.MenuItem.MenuItemType.Switch,
                    Caption = IXVOTRO.Resources.Language.AppResources.lbl_Settings_ExtendedItemLayout,
                    ImageGlyph = "R",
                    FontFamily = "IxvotroFont",
                    ValueInt = 12,
                    ValueText = string.Empty,
                    SwitchCheckedBool = ExtendedItemLayout,
                    SwitchEnabledBool = true,
                };

                MenuItems.Add(lv_MenuItemLayout);

                IXVOTRO.Helpers.MenuItem.MenuItem lv_MenuFastStockIn = new IXVOTRO.Helpers.MenuItem.MenuItem
                {
                    ID = 5,
                    MenuItemType = IXVOTRO.Helpers.MenuItem.MenuItemType.Switch,
                    Caption = IXVOTRO.Resources.Language.AppResources.lbl_ReceiveNote_FastStockInMode,
                    ImageGlyph = "H",
                    FontFamily = "IxvotroFont",
                    ValueInt = 12,
                    ValueText = string.Empty,
                    SwitchCheckedBool = FastStockInMode,
                    SwitchEnabledBool = true,
                };

                MenuItems.Add(lv_MenuFastStockIn);

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Create_Menu: {1}.", getClassName(), ex.Message));
            }
        }

        void InitializeCommands()
        {
            try
            {
                BackCommand = new Xamarin.Forms.Command(async () =>
                {
                    await GoBack();
                });

                // The lambdas await the handlers, and each handler wraps its work in its own try,
                // so errors there are logged by the handler.
                MenuItemPressedCommand = new Xamarin.Forms.Command<IXVOTRO.Helpers.MenuItem.MenuItem>(async (q) =>
                {
                    await MenuItemPressed(q);
                });

                SwitchToggleCommand = new Xamarin.Forms.Command<IXVOTRO.Helpers.MenuItem.MenuItem>(async (q) =>
                {
                    await SwitchToggled(q);
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        void z_LoadProperties()
        {
            try
            {
                // Going through the setters rather than the fields means each saved true is
                // written back and saved once at construction.
                IncrementMode_Enabled = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_IncrementalMode;
                ExtendedItemLayout = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_ExtendedItemLayout;
                FastStockInMode = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_FastStockInMode;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - z_LoadProperties: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Maps the row ID to a property: 3 sets IncrementMode_Enabled, 4 sets ExtendedItemLayout
        /// and 5 sets FastStockInMode, and any other ID changes nothing. For example, switching the
        /// fast stock-in row on gives ID 5 with SwitchCheckedBool true, so FastStockInMode becomes
        /// true and the settings are saved.
        /// </summary>
        public async Task SwitchToggled(IXVOTRO.Helpers.MenuItem.MenuItem u_MenuItem)
        {
            try
            {
                // The body runs on a worker thread; the setters, which save settings, and their
                // PropertyChanged run on the UI thread. IsRunning is raised off the UI thread.
                await Task.Run(async () =>
                {
                    try
                    {
                        // Set before the null check, so even a null row raises the busy flag
                        // briefly.
                        IsRunning = true;

                        // Returning from the inner lambda still runs the finally, which clears
                        // IsRunning.
                        if (u_MenuItem == null) return;

                        // Awaited, so IsRunning stays true until the setter and its save have
                        // finished on the UI thread.
                        await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
                        {
                            if (u_MenuItem.ID == 3)
                            {
                                IncrementMode_Enabled = u_MenuItem.SwitchCheckedBool;
                            }

                            if (u_MenuItem.ID == 4)
                            {
                                ExtendedItemLayout = u_MenuItem.SwitchCheckedBool;
                            }

                            if (u_MenuItem.ID == 5)
                            {
                                FastStockInMode = u_MenuItem.SwitchCheckedBool;
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - SwitchToggled: {1}.", getClassName(), ex.Message));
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
                // Catches only what escapes Task.Run itself; errors inside the body are logged by
                // the inner catch.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - SwitchToggled: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Rows with ID 0, 1 or 2 navigate; the switch rows with IDs 3 to 5 match no case and only
        /// turn IsRunning on and off.
        /// </summary>
        public async Task MenuItemPressed(IXVOTRO.Helpers.MenuItem.MenuItem u_MenuItem)
        {
            try
            {
                IsRunning = true;

                // Returning here still runs the finally, so IsRunning is reset.
                if (u_MenuItem == null) return;

                switch (u_MenuItem.ID)
                {
                    case 0:
                    case 1:
                    case 2:
                        // Holds IsRunning true for CONST_BUSYINDICATOR_WAITINGTIME before
                        // navigation starts.
                        await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                        // BeginInvokeOnMainThread only queues the navigation, so this method and
                        // its finally finish without waiting for GoPage, and an exception from
                        // GoPage is not caught by this try.
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                        {
                            await _AppEngine.IXVOTRONavigation.GoPage((IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, false);
                        });

                        break;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - MenuItemPressed: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        #endregion
    }  
}
