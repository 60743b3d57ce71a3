/*
 * Backs a price-check settings screen with a fixed list of four menu entries, each of which opens
 * another page. It also provides bindable commands for going back, choosing an entry and toggling
 * a switch. The constructor creates the commands and then fills MenuItems, and any exception there
 * goes to _AppEngine.TrackError instead of escaping. Choosing an entry casts its ValueInt back to
 * a page number and passes it to the app navigation. IsRunning stays true around that work and is
 * reset in finally blocks.
 */
using IXVOTRO.AppEngine;
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Resources.Language;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;

namespace IXVOTRO.UI.PricesCheckViewModels
{
    class PricesCheckSettingsViewModel : BaseViewModel
    {
        public PricesCheckSettingsViewModel()
        {
            // Both steps share one try, so if creating the commands throws, the menu is not built
            // and MenuItems stays null.
            try
            {
                InitializeCommands();
                CreateSettingsMenu();   // Vytvorenie menu
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - PricesCheckSettingsViewModel: Constructor {ex.Message}."); }
        }

        // Zoznam polozek v menu nastavenia
        public List<MenuItem> MenuItems
        {
            get => this._menuItems;
            set
            {
                // For a List this Equals compares references, so assigning the same instance again
                // raises no PropertyChanged. Changes made inside the list raise none either.
                if (Equals(_menuItems, value)) return;
                _menuItems = value;
                OnPropertyChanged("MenuItems");
            }
        }
        private List<MenuItem> _menuItems;
        // Command pre tlacidlo spät
        public ICommand BackCommand
        {
            get => this._backCommand;
            private set
            {
                if (Equals(_backCommand, value)) return;
                _backCommand = value;
                OnPropertyChanged("BackCommand");
            }
        }
        private ICommand _backCommand;
        // Command pre zvolenie polozky z menu
        public ICommand MenuItemPressedCommand
        {
            get => this._menuItemPressedCommand;
            private set
            {
                if (Equals(_menuItemPressedCommand, value)) return;
                _menuItemPressedCommand = value;
                OnPropertyChanged("MenuItemPressedCommand");
            }
        }
        private ICommand _menuItemPressedCommand;
        // Command pre zmenu hodnoty v switchi
        public ICommand SwitchToggleCommand
        {
            get => this._switchToggleCommand;
            private set
            {
                if (Equals(_switchToggleCommand, value)) return;
                _switchToggleCommand = value;
                OnPropertyChanged("SwitchToggleCommand");
            }
        }
        private ICommand _switchToggleCommand;

        // Inicializácia Command
        private void InitializeCommands()
        {
            // Each command wraps an async lambda that the Command does not await, so executing a
            // command returns before the task finishes.
            BackCommand = new Command(async () => await GoBack());
            // Command<MenuItem> hands its parameter to the handler as a MenuItem, which may be
            // null.
            MenuItemPressedCommand = new Command<MenuItem>(async q => await MenuItemLongPress(q));
            SwitchToggleCommand = new Command<MenuItem>(async q => await SwitchToggled(q));
        }

        // Vytvorenie zoznamu položiek v menu nastavenia (pridanie novej položky v menu)
        private void CreateSettingsMenu()
        {
            try
            {
                // The old list is emptied before it is replaced, so anything still holding the
                // previous instance sees no entries.
                if (MenuItems != null)
                    MenuItems.Clear();
                // PropertyChanged fires here while the new list is still empty, and the Add calls
                // below raise no further notification.
                MenuItems = new List<MenuItem>();
                // Each entry stores its target page as ValueInt, the value MenuItemLongPress casts
                // back and navigates to. The entries keep the order in which they are added here.
                MenuItem oMenuItem = new MenuItem() { MenuItemType = MenuItemType.Page, Caption = "Vyhľadávanie", ImageGlyph = "b", FontFamily = "IxvotroFont", ValueInt = (int)enm_IXVOTRO_PageNumbers.SearchSettings, ValueText = string.Empty, SwitchCheckedBool = false };
                MenuItems.Add(oMenuItem);
                oMenuItem = new MenuItem() { MenuItemType = MenuItemType.Page, Caption = "Sklad", ImageGlyph = "s", FontFamily = "IxvotroFont", ValueInt = (int)enm_IXVOTRO_PageNumbers.StockSettings, ValueText = string.Empty, SwitchCheckedBool = false };
                MenuItems.Add(oMenuItem);
                oMenuItem = new MenuItem() { MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_PriceCheck_PreferredPrice, ImageGlyph = "M", FontFamily = "IxvotroFont", ValueInt = (int)enm_IXVOTRO_PageNumbers.PriceCheckPreferredPricePicker, ValueText = string.Empty, SwitchCheckedBool = false };
                MenuItems.Add(oMenuItem);
                oMenuItem = new MenuItem() { MenuItemType = MenuItemType.Page, Caption = "Bluetooth skener", ImageGlyph = "q", FontFamily = "IxvotroFont", ValueInt = (int)enm_IXVOTRO_PageNumbers.Settings_BluetoothDeviceList, ValueText = string.Empty, SwitchCheckedBool = false };
                MenuItems.Add(oMenuItem);
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - CreateSettingsMenu: {ex.Message}."); }
        }

        // Event Command na zaskrtnutie checkbox
        public async Task SwitchToggled(MenuItem u_MenuItem)
        {
            try
            {
                // The body runs on a thread-pool thread. The inner catch logs its own errors, and
                // the outer catch covers anything the awaited Task.Run rethrows.
                await Task.Run(async () =>
                {
                    try
                    {
                        IsRunning = true;
                        // Returning here still runs the finally block, so IsRunning is reset for a
                        // null argument too. Apart from IsRunning, nothing reads or changes the
                        // item.
                        if (u_MenuItem == null)
                            return;
                    }
                    catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - SwitchToggled: {ex.Message}."); }
                    finally
                    {
                        IsRunning = false;
                    }
                    // Task.Delay(0) returns an already completed task, so this await does not
                    // pause.
                    await Task.Delay(0);
                });
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - SwitchToggled: {ex.Message}."); }
        }

        // Zvolenie polozky v menu Nastavenia
        public async Task MenuItemLongPress(MenuItem u_MenuItem)
        {
            try
            {
                // This is set before the null check so that the finally block below resets it on
                // every path, including the early return and any exception.
                IsRunning = true;
                if (u_MenuItem == null)
                    return;
                // Only IDs 0 through 3 lead to navigation, and any other ID falls through the
                // switch and returns. CreateSettingsMenu sets no ID, so each entry keeps whatever
                // ID MenuItem gives it.
                switch (u_MenuItem.ID)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        // The cast assumes ValueInt holds an enm_IXVOTRO_PageNumbers value, as every
                        // entry built in CreateSettingsMenu does. The second argument is passed as
                        // false for every entry.
                        await _AppEngine.IXVOTRONavigation.GoPage((enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, false);
                        break;  // Prechod na dalsiu stranku
                }
                return;
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - MenuItemLongPress: {ex.Message}."); }
            finally
            {
                // This runs after the navigation await completes or fails, so IsRunning stays true
                // for the whole navigation.
                IsRunning = false;
            }
        }

    }
}
