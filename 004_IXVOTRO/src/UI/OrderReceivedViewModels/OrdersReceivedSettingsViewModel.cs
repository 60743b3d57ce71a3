/*
 * Presents the order-received settings screen as a list of rows and keeps five on/off options in
 * step with the stored user settings. The constructor loads those options from
 * OrderReceivedSettings into the properties, builds the rows from them, and then creates the
 * commands the view binds to. Pressing a page row opens another page through IXVOTRONavigation.
 * Toggling a switch row copies the row's checked value into the matching property, whose setter
 * writes it to OrderReceivedSettings and saves it. The constructor, each method and each option
 * setter catch their exceptions and report them through _AppEngine.TrackError instead of throwing.
 */
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Helpers.MenuItem;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;
using IXVOTRO.Resources.Language;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.OrderReceivedViewModels
{
    public class OrdersReceivedSettingsViewModel : BaseViewModel
    {
        #region Commands

        ICommand _BackCommand;
        /// <summary>
        /// The view binds to these commands. The private setter leaves InitializeCommands as the
        /// only place that assigns them, and the equality check skips the change notice when the
        /// same command is set again.
        /// </summary>
        public ICommand BackCommand
        {
            get => _BackCommand;
            private set { if (Equals(_BackCommand, value)) return; _BackCommand = value; OnPropertyChanged(); }
        }


        ICommand _MenuItemPressedCommand;
        public ICommand MenuItemPressedCommand
        {
            get => _MenuItemPressedCommand;
            private set { if (Equals(_MenuItemPressedCommand, value)) return; _MenuItemPressedCommand = value; OnPropertyChanged(); }
        }


        ICommand _SwitchToggleCommand;
        public ICommand SwitchToggleCommand
        {
            get => _SwitchToggleCommand;
            private set { if (Equals(_SwitchToggleCommand, value)) return; _SwitchToggleCommand = value; OnPropertyChanged(); }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// The call order matters: the properties must hold the stored values before the rows copy
        /// them, and the commands are created last.
        /// </summary>
        public OrdersReceivedSettingsViewModel()
        {
            try
            {
                // This must run before Create_Menu, because each switch row copies its checked
                // state from these properties when it is built. A setting loaded as true goes
                // through the setter, which writes it back and saves it. A false setting matches
                // the field's initial value, so the setter returns early.
                z_LoadProperties();
                Create_Menu();
                // The commands are created after the menu, so a bound row can't fire a command
                // before MenuItems exists; until this line runs, every command property is null.
                InitializeCommands();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }
        #endregion

        #region Properties

        List<MenuItem> _MenuItems;
        /// <summary>
        /// Create_Menu replaces this list as a whole. List&lt;T&gt; raises no notice when rows are
        /// added, so only assigning a new list reaches the view through OnPropertyChanged.
        /// </summary>
        public List<MenuItem> MenuItems
        {
            get => _MenuItems;
            set { if (Equals(_MenuItems, value)) return; _MenuItems = value; OnPropertyChanged(); }
        }


        bool _IncrementMode_Enabled;
        public bool IncrementMode_Enabled
        {
            get => _IncrementMode_Enabled;
            set
            {
                // Returning on an unchanged value avoids a needless Save, for example when a
                // switch reports the state it already had.
                if (_IncrementMode_Enabled == value) return;
                // The field is set before the try. If writing or saving throws, the property keeps
                // the new value, no change notice is raised, and the error is only logged.
                _IncrementMode_Enabled = value;
                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_IncrementalMode = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                    OnPropertyChanged(nameof(IncrementMode_Enabled));
                }
                catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - IncrementMode_Enabled: Property {1}.", getClassName(), ex.Message)); }
            }
        }

        bool _DocumentItemSort_Enabled;
        public bool DocumentItemSort_Enabled
        {
            get => _DocumentItemSort_Enabled;
            set
            {
                // This works the same way as IncrementMode_Enabled: an early return on no change,
                // then the field is stored, the setting written, Save called and the view
                // notified.
                if (_DocumentItemSort_Enabled == value) return;
                _DocumentItemSort_Enabled = value;
                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_SortItems = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                    OnPropertyChanged(nameof(DocumentItemSort_Enabled));
                }
                catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - DocumentItemSort_Enabled: Property {1}.", getClassName(), ex.Message)); }
            }
        }

        bool _ExtendedItemLayout;
        public bool ExtendedItemLayout
        {
            get => _ExtendedItemLayout;
            set
            {
                if (_ExtendedItemLayout == value) return;
                _ExtendedItemLayout = value;
                try
                {
                    // Each option setter writes only its own member of OrderReceivedSettings but
                    // calls Save on the whole settings object, so every change is saved at once.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_ExtendedItemLayout = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                    OnPropertyChanged(nameof(ExtendedItemLayout));
                }
                catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - ExtendedItemLayout: Property {1}.", getClassName(), ex.Message)); }
            }
        }

        bool _ShowVerifiedItems;
        public bool ShowVerifiedItems
        {
            get => _ShowVerifiedItems;
            set
            {
                if (_ShowVerifiedItems == value) return;
                _ShowVerifiedItems = value;
                try
                {
                    // This setter is reached from SwitchToggled when the row with ID 6 changes,
                    // and from z_LoadProperties during construction.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_ShowVerifiedItems = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                    OnPropertyChanged(nameof(ShowVerifiedItems));
                }
                catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - ShowVerifiedItems: Property {1}.", getClassName(), ex.Message)); }
            }
        }

        bool _FastVerifyMode;
        public bool FastVerifyMode
        {
            get => _FastVerifyMode;
            set
            {
                if (_FastVerifyMode == value) return;
                _FastVerifyMode = value;
                try
                {
                    // This setter is fed by the row with ID 7, the last row built in Create_Menu.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_FastVerifyMode = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
                    OnPropertyChanged(nameof(FastVerifyMode));
                }
                catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - FastVerifyMode: Property {1}.", getClassName(), ex.Message)); }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the fixed list of rows for the screen. Page rows (MenuItemType.Page) carry a page
        /// number in ValueInt that MenuItemPressed casts to AppNavigation.enm_IXVOTRO_PageNumbers.
        /// Switch rows carry an ID that SwitchToggled maps to one of the properties above.
        /// </summary>
        void Create_Menu()
        {
            // If building any row throws, the rows added so far stay in MenuItems and the rest are
            // skipped.
            try
            {
                // The old list is emptied before a fresh one is assigned; the new reference makes
                // the setter raise a change notice.
                if (MenuItems != null) MenuItems.Clear();
                MenuItems = new List<MenuItem>();

                // For page rows, ValueInt is the target that MenuItemPressed casts and hands to
                // GoPage, and ID picks the branch in its switch.
                var m_MenuItem = new MenuItem
                {
                    ID = 0,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_SearchSettings,
                    ImageGlyph = "b",
                    FontFamily = "IxvotroFont",
                    ValueInt = 52,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };
                MenuItems.Add(m_MenuItem);

                m_MenuItem = new MenuItem
                {
                    ID = 1,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_ReleaseNote_FilterSettings,
                    ImageGlyph = "I",
                    FontFamily = "IxvotroFont",
                    ValueInt = 555,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };
                MenuItems.Add(m_MenuItem);

                m_MenuItem = new MenuItem
                {
                    ID = 2,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_Stock,
                    ImageGlyph = "s",
                    FontFamily = "IxvotroFont",
                    ValueInt = 53,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };
                MenuItems.Add(m_MenuItem);

                // This row shares ID 2 with the row above. MenuItemPressed sends both through the
                // same branch, and each still reaches its own page because the target comes from
                // ValueInt, not from ID.
                m_MenuItem = new MenuItem
                {
                    ID = 2,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_Common_Branch,
                    ImageGlyph = "S",
                    FontFamily = "IxvotroFont",
                    ValueInt = 56,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false
                };
                MenuItems.Add(m_MenuItem);

                // Switch rows use IDs 3 to 7, which SwitchToggled maps to the five properties.
                // SwitchCheckedBool is a copy of the property's value at build time, so later
                // property changes don't update the row.
                m_MenuItem = new MenuItem
                {
                    ID = 3,
                    MenuItemType = MenuItemType.Switch,
                    Caption = AppResources.lbl_Inventory_IncrementalMode,
                    ImageGlyph = "M",
                    FontFamily = "IxvotroFont",
                    ValueInt = 11,
                    ValueText = string.Empty,
                    SwitchCheckedBool = IncrementMode_Enabled,
                    SwitchEnabledBool = true
                };
                MenuItems.Add(m_MenuItem);

                m_MenuItem = new MenuItem
                {
                    ID = 4,
                    MenuItemType = MenuItemType.Switch,
                    Caption = AppResources.lbl_Settings_DocumentItemSort,
                    ImageGlyph = "E",
                    FontFamily = "IxvotroFont",
                    ValueInt = 11,
                    ValueText = string.Empty,
                    SwitchCheckedBool = DocumentItemSort_Enabled,
                    SwitchEnabledBool = true
                };
                MenuItems.Add(m_MenuItem);

                m_MenuItem = new MenuItem
                {
                    ID = 5,
                    MenuItemType = MenuItemType.Switch,
                    Caption = AppResources.lbl_Settings_ExtendedItemLayout,
                    ImageGlyph = "R",
                    FontFamily = "IxvotroFont",
                    ValueInt = 12,
                    ValueText = string.Empty,
                    SwitchCheckedBool = ExtendedItemLayout,
                    SwitchEnabledBool = true
                };
                MenuItems.Add(m_MenuItem);

                m_MenuItem = new MenuItem
                {
                    ID = 6,
                    MenuItemType = MenuItemType.Switch,
                    Caption = AppResources.lbl_OrderReceived_ShowVerifiedItems,
                    ImageGlyph = "H",
                    FontFamily = "IxvotroFont",
                    ValueInt = 13,
                    ValueText = string.Empty,
                    SwitchCheckedBool = ShowVerifiedItems,
                    SwitchEnabledBool = true
                };
                MenuItems.Add(m_MenuItem);

                // This row has the same glyph and ValueInt as the row above; only its ID, caption
                // and checked state tell them apart.
                m_MenuItem = new MenuItem
                {
                    ID = 7,
                    MenuItemType = MenuItemType.Switch,
                    Caption = AppResources.lbl_OrderReceived_FastVerifyMode,
                    ImageGlyph = "H",
                    FontFamily = "IxvotroFont",
                    ValueInt = 13,
                    ValueText = string.Empty,
                    SwitchCheckedBool = FastVerifyMode,
                    SwitchEnabledBool = true
                };
                MenuItems.Add(m_MenuItem);
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Create_Menu: {1}.", getClassName(), ex.Message)); }

        }

        void InitializeCommands()
        {
            try
            {
                // Each lambda awaits its handler, and each handler catches its own exceptions, so
                // a failing command is logged instead of escaping the fire-and-forget call.
                BackCommand = new Command(async () => await GoBack());
                // Command<MenuItem> passes the bound row as the parameter. A null parameter
                // reaches the handler, which returns early.
                MenuItemPressedCommand = new Command<MenuItem>(async (q) => await MenuItemPressed(q));
                SwitchToggleCommand = new Command<MenuItem>(async (q) => await SwitchToggled(q));
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message)); }

        }

        void z_LoadProperties()
        {
            try
            {
                // These setters run here for the first time, so the values read back are written
                // and saved again only where they differ from false.
                IncrementMode_Enabled = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_IncrementalMode;
                DocumentItemSort_Enabled = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_SortItems;
                ExtendedItemLayout = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_ExtendedItemLayout;
                ShowVerifiedItems = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_ShowVerifiedItems;
                FastVerifyMode = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_FastVerifyMode;
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - z_LoadProperties: {1}.", getClassName(), ex.Message)); }
        }
        #endregion

        #region Events
        public async Task SwitchToggled(MenuItem u_MenuItem)
        {
            // IsRunning is set before the try, and the finally clears it on every path, including
            // the early return for null.
            IsRunning = true;
            try
            {
                // A null row changes nothing, but IsRunning still switches on and off.
                if (u_MenuItem == null) return;

                // For example, toggling the row with ID 3 to true sets IncrementMode_Enabled to
                // true. Its setter sees false differ from true, stores the value, writes
                // OrderReceived_IncrementalMode, saves and notifies the view. A row with ID 0, 1
                // or 2 matches none of these checks and changes nothing.
                if (u_MenuItem.ID == 3) IncrementMode_Enabled = u_MenuItem.SwitchCheckedBool;
                if (u_MenuItem.ID == 4) DocumentItemSort_Enabled = u_MenuItem.SwitchCheckedBool;
                if (u_MenuItem.ID == 5) ExtendedItemLayout = u_MenuItem.SwitchCheckedBool;
                if (u_MenuItem.ID == 6) ShowVerifiedItems = u_MenuItem.SwitchCheckedBool;
                if (u_MenuItem.ID == 7) FastVerifyMode = u_MenuItem.SwitchCheckedBool;

                // Delay(0) gives the method an await so it stays asynchronous in form. The setters
                // above have already finished synchronously by this point.
                await Task.Delay(0);
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - SwitchToggled: {1}.", getClassName(), ex.Message)); }
            finally { IsRunning = false; }
        }


        public async Task MenuItemPressed(MenuItem u_MenuItem)
        {
            try
            {
                // IsRunning is set inside the try here, and the finally clears it again after
                // navigation finishes or fails.
                IsRunning = true;

                if (u_MenuItem == null) return;

                // Only IDs 0, 1 and 2 navigate; pressing a switch row with ID 3 to 7 falls through
                // the switch and does nothing.
                switch (u_MenuItem.ID)
                {
                    case 0:
                        // The row's ValueInt is cast straight to enm_IXVOTRO_PageNumbers without a
                        // range check, so the page number stored on the row is the only thing that
                        // decides the target.
                        await _AppEngine.IXVOTRONavigation.GoPage((enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, false);
                        break;

                    case 1:
                        await _AppEngine.IXVOTRONavigation.GoPage((enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, false);
                        break;

                    case 2:
                        // Both rows built with ID 2 land in this case; each passes its own
                        // ValueInt.
                        await _AppEngine.IXVOTRONavigation.GoPage((enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, false);
                        break;

                }
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - MenuItemPressed: {1}.", getClassName(), ex.Message)); }
            finally { IsRunning = false; }
        }
        #endregion


    }
}
