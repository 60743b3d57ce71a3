/*
 * Drives the release-note settings page, a menu of page links and three switches whose states live
 * in the user's release-note settings. The constructor first loads the three flags from settings,
 * then builds the menu so each switch starts from its loaded value, and then creates the commands.
 * Pressing a page item navigates to the page number held in its ValueInt. Toggling a switch item
 * sends its new state, chosen by item ID, to the matching flag property, which writes the value to
 * settings and saves them whenever it changes.
 */
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Resources.Language;
using CommunityToolkit.Mvvm.Messaging;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using PopupPages = Rg.Plugins.Popup.Pages;

namespace IXVOTRO.UI.ReleaseNoteViewModels
{    
    public class ReleaseNotesSettingsViewModel : BaseViewModel
    {
        #region " --- PROPERTIES --- "

        private ICommand _BackCommand;
        public ICommand BackCommand { get => _BackCommand; private set { if (Equals(this._BackCommand, value)) { return; } this._BackCommand = value; OnPropertyChanged(); } }

        private ICommand _MenuItemPressedCommand;
        public ICommand MenuItemPressedCommand { get => _MenuItemPressedCommand; private set { if (Equals(this._MenuItemPressedCommand, value)) { return; } this._MenuItemPressedCommand = value; OnPropertyChanged(); } }
        
        private ICommand _SwitchToggleCommand;
        public ICommand SwitchToggleCommand { get => _SwitchToggleCommand; private set { if (Equals(this._SwitchToggleCommand, value)) { return; } this._SwitchToggleCommand = value; OnPropertyChanged(); } }

        private List<Helpers.MenuItem.MenuItem> _MenuItems;
        public List<Helpers.MenuItem.MenuItem> MenuItems { get => _MenuItems; set { if (Equals(this._MenuItems, value)) { return; } this._MenuItems = value; OnPropertyChanged(); } }

        private bool _IncrementMode_Enabled = false;
        /// <summary>
        /// The setter writes ReleaseNote_IncrementalMode and saves on each real change, while an
        /// equal value returns before settings are touched. The field is updated before the try,
        /// and OnPropertyChanged runs only after Save returns, so a throwing save leaves the field
        /// changed with no notification raised.
        /// </summary>
        public bool IncrementMode_Enabled { get => _IncrementMode_Enabled; set { if (_IncrementMode_Enabled == value) { return; } _IncrementMode_Enabled = value; try { _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_IncrementalMode = value; _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save(); OnPropertyChanged(); } catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - IncrementMode_Enabled: Property {1}.", getClassName(), ex.Message)); } } }

        private bool _ExtendedItemLayout = false;
        /// <summary>
        /// Follows the same pattern as IncrementMode_Enabled, stored in
        /// ReleaseNote_ExtendedItemLayout.
        /// </summary>
        public bool ExtendedItemLayout { get => _ExtendedItemLayout; set { if (_ExtendedItemLayout == value) { return; } _ExtendedItemLayout = value; try { _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_ExtendedItemLayout = value; _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save(); OnPropertyChanged(); } catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - ExtendedItemLayout: Property {1}.", getClassName(), ex.Message)); } } }

        private bool _FastStockOutMode = false;
        /// <summary>
        /// Follows the same pattern as IncrementMode_Enabled, stored in
        /// ReleaseNote_FastStockOutMode.
        /// </summary>
        public bool FastStockOutMode { get => _FastStockOutMode; set { if (_FastStockOutMode == value) { return; } _FastStockOutMode = value; try { _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_FastStockOutMode = value; _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save(); OnPropertyChanged(); } catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - FastStockOutMode: Property {1}.", getClassName(), ex.Message)); } } }
        #endregion



        #region " --- INTIALIZATION --- "
        /// <summary>
        /// z_LoadProperties has to run before Create_Menu, because the switch items copy the flag
        /// values when they are built. In the opposite order every switch would start unchecked.
        /// </summary>
        public ReleaseNotesSettingsViewModel() : base()
        {
            try
            {
                z_LoadProperties();
                Create_Menu();
                InitializeCommands();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Replaces MenuItems with a new list instance, so the setter's reference comparison
        /// differs and PropertyChanged is raised for bound views.
        /// </summary>
        private void Create_Menu()
        {
            try
            {
                // The previous list is emptied before it is replaced, so anything still holding
                // that old instance sees it cleared.
                if (MenuItems != null)
                    MenuItems.Clear();

                MenuItems = new List<Helpers.MenuItem.MenuItem>();

                Helpers.MenuItem.MenuItem _MenuItem;

                // Page items carry their target page in ValueInt, which MenuItemPressed casts back
                // to enm_IXVOTRO_PageNumbers.
                _MenuItem = new Helpers.MenuItem.MenuItem
                {
                    ID = 0,
                    MenuItemType = Helpers.MenuItem.MenuItemType.Page,
                    Caption = AppResources.lbl_SearchSettings,
                    ImageGlyph = "b",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)enm_IXVOTRO_PageNumbers.SearchSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };
                MenuItems.Add(_MenuItem);

                _MenuItem = new Helpers.MenuItem.MenuItem
                {
                    ID = 1,
                    MenuItemType = Helpers.MenuItem.MenuItemType.Page,
                    Caption = AppResources.lbl_ReleaseNote_FilterSettings,
                    ImageGlyph = "I",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)enm_IXVOTRO_PageNumbers.ReleaseNoteFilterSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };
                MenuItems.Add(_MenuItem);
                
                _MenuItem = new Helpers.MenuItem.MenuItem
                {
                    ID = 2,
                    MenuItemType = Helpers.MenuItem.MenuItemType.Page,
                    Caption = AppResources.lbl_Stock,
                    ImageGlyph = "s",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)enm_IXVOTRO_PageNumbers.StockSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };
                MenuItems.Add(_MenuItem);

                _MenuItem = new Helpers.MenuItem.MenuItem
                {
                    ID = 2,
                    MenuItemType = Helpers.MenuItem.MenuItemType.Page,
                    Caption = AppResources.lbl_Common_Branch,
                    ImageGlyph = "S",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)enm_IXVOTRO_PageNumbers.BranchSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };
                MenuItems.Add(_MenuItem);

                // Switch items start from the flag z_LoadProperties already loaded. Their IDs 3, 4
                // and 5 are what SwitchToggled uses to pick the property, so changing an ID here
                // must be matched there.
                _MenuItem = new Helpers.MenuItem.MenuItem
                {
                    ID = 3,
                    MenuItemType = Helpers.MenuItem.MenuItemType.Switch,
                    Caption = AppResources.lbl_Inventory_IncrementalMode,
                    ImageGlyph = "M",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)enm_IXVOTRO_PageNumbers.Settings_Application,
                    ValueText = string.Empty,
                    SwitchCheckedBool = IncrementMode_Enabled,
                    SwitchEnabledBool = true
                };
                MenuItems.Add(_MenuItem);

                _MenuItem = new Helpers.MenuItem.MenuItem
                {
                    ID = 4,
                    MenuItemType = Helpers.MenuItem.MenuItemType.Switch,
                    Caption = AppResources.lbl_Settings_ExtendedItemLayout,
                    ImageGlyph = "R",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)enm_IXVOTRO_PageNumbers.ReleaseNoteSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = ExtendedItemLayout,
                    SwitchEnabledBool = true
                };
                MenuItems.Add(_MenuItem);


                _MenuItem = new Helpers.MenuItem.MenuItem
                {
                    ID = 5,
                    MenuItemType = Helpers.MenuItem.MenuItemType.Switch,
                    Caption = AppResources.lbl_ReleaseNote_FastStockOutMode,
                    ImageGlyph = "H",
                    FontFamily = "IxvotroFont",
                    ValueInt = (int)enm_IXVOTRO_PageNumbers.ReleaseNoteSettings,
                    ValueText = string.Empty,
                    SwitchCheckedBool = FastStockOutMode,
                    SwitchEnabledBool = true
                };
                MenuItems.Add(_MenuItem);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Create_Menu: {1}.", getClassName(), ex.Message));
            }
        }

        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => { await GoBack(); });
                // Both commands receive the tapped MenuItem as their parameter. Nothing awaits the
                // command's async lambda, so errors are handled inside the called methods.
                MenuItemPressedCommand = new Command<Helpers.MenuItem.MenuItem>(async (q) => { await MenuItemPressed(q); });
                SwitchToggleCommand = new Command<Helpers.MenuItem.MenuItem>(async (q) => { await SwitchToggled(q); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        private void z_LoadProperties()
        {
            try
            {
                // Assigning through the setters rather than the fields means a stored true value
                // is written back and the settings are saved again. A stored false equals the
                // field default and returns early without saving.
                IncrementMode_Enabled = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_IncrementalMode;
                ExtendedItemLayout = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_ExtendedItemLayout;
                FastStockOutMode = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_FastStockOutMode; 
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - z_LoadProperties: {1}.", getClassName(), ex.Message));
            }
        }

        #endregion



        #region " --- EVENTS --- "

        /// <summary>
        /// Maps the switch item's ID to a flag: 3 is incremental mode, 4 is extended item layout
        /// and 5 is fast stock-out mode, and any other ID changes nothing. For example, turning
        /// item 5 on sets FastStockOutMode to true, which writes and saves
        /// ReleaseNote_FastStockOutMode.
        /// </summary>
        public async Task SwitchToggled(Helpers.MenuItem.MenuItem u_MenuItem)
        {
            try
            {
                // The body runs on a worker thread; the property setters, with OnPropertyChanged and
                // the settings save, run on the UI thread.
                await Task.Run(async () =>
                {
                    try
                    {
                        // IsRunning is set before the null check so the finally below resets it
                        // even on the early return.
                        IsRunning = true;

                        if (u_MenuItem == null) { return; }

                        await Device.InvokeOnMainThreadAsync(() =>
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
                                FastStockOutMode = u_MenuItem.SwitchCheckedBool;
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        // Errors inside the worker are tracked here, so the outer catch sees only
                        // failures that escape this lambda.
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
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - SwitchToggled: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Only IDs 0 to 2 navigate. Switch items fall through the switch here and are handled by
        /// SwitchToggleCommand instead. The target page comes from ValueInt, not from the ID.
        /// </summary>
        public async Task MenuItemPressed(Helpers.MenuItem.MenuItem u_MenuItem)
        {
            try
            {
                // Set before the null check, and the finally clears it on every exit path,
                // including the early return.
                IsRunning = true;
                if (u_MenuItem == null) { return; }

                switch (u_MenuItem.ID)
                {
                    case 0:
                    case 1:
                    case 2:
                        // Every page item calls GoPage with false as its second argument.
                        await _AppEngine.IXVOTRONavigation.GoPage((IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, false);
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
