/*
 * Builds and runs the application settings menu: a collection of MenuItem entries bound by the
 * view, plus commands that react to presses and switch toggles. The constructor first reads the
 * stored demo-mode flag, then creates the commands, subscribes to language-change messages and
 * builds the menu. Create_Menu reads DemoMode, so Load_Controls has to run before it. A press is
 * dispatched on the item's ID. Page and Select items navigate by casting ValueInt to a page
 * number, ID 3 writes the demo flag, which the DemoMode setter saves to user settings, and ID 6
 * exits the app through a platform service. A language change rebuilds the menu on the main
 * thread, and Dispose removes that subscription.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Helpers.MenuItem;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;
using IXVOTRO.Interfaces.ExitApplication;
using IXVOTRO.Messages.LanguageChange;
using IXVOTRO.Resources.Language;

using CommunityToolkit.Mvvm.Messaging;

using Xamarin.Forms;

namespace IXVOTRO.UI.SettingsViewModels
{
    /// <summary>
    /// Klasse Applicationsettings bietet Funktionalität für die Einstellungen der Applikation
    /// </summary>
    internal class ApplicationSettingsViewModel : BaseViewModel, IDisposable
    {
        #region Private Properties

        private ICommand _BackCommand;
        private ICommand _OpenWebServiceSettingsCommand;
        private ICommand _OpenLoggingSettingsCommand;
        private ICommand _OpenBluetoothDeviceCommand;
        private ICommand _OpenSettingsDemoCommand;
        private ICommand _OpenAboutCommand;
        private ICommand _MenuItemPressedCommand;
        private ICommand _SwitchToggleCommand;
        private ICommand _OpenUserSettingsCommand;
        /// <summary>
        /// Mirrors the stored user setting. Load_Controls fills the field directly, bypassing the
        /// setter, so startup neither raises a notification nor saves the value back.
        /// </summary>
        private bool _DemoMode;
        /// <summary>
        /// Holds the entries Create_Menu builds. The same instance is cleared and refilled on each
        /// rebuild rather than replaced.
        /// </summary>
        private ObservableCollection<MenuItem> _MenuItems;
        #endregion
        #region Public Properties

        /// <summary>
        /// Each command property follows the same pattern: only this class assigns it, and the
        /// Equals check skips the notification when the same reference is set again.
        /// </summary>
        public ICommand BackCommand
        {
            get => _BackCommand;
            private set
            {
                if (Equals(_BackCommand, value))
                    return;
                _BackCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand OpenWebServiceSettingsCommand
        {
            get => _OpenWebServiceSettingsCommand;
            private set
            {
                if (Equals(_OpenWebServiceSettingsCommand, value))
                    return;
                _OpenWebServiceSettingsCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand OpenLoggingSettingsCommand
        {
            get => _OpenLoggingSettingsCommand;
            private set
            {
                if (Equals(_OpenLoggingSettingsCommand, value))
                    return;
                _OpenLoggingSettingsCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand OpenBluetoothDeviceCommand
        {
            get => _OpenBluetoothDeviceCommand;
            private set
            {
                if (Equals(_OpenBluetoothDeviceCommand, value))
                    return;
                _OpenBluetoothDeviceCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand OpenSettingsDemoCommand
        {
            get => _OpenSettingsDemoCommand;
            private set
            {
                if (Equals(_OpenSettingsDemoCommand, value))
                    return;
                _OpenSettingsDemoCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand OpenAboutCommand
        {
            get => _OpenAboutCommand;
            private set
            {
                if (Equals(_OpenAboutCommand, value))
                    return;
                _OpenAboutCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand MenuItemPressedCommand
        {
            get => _MenuItemPressedCommand;
            private set
            {
                if (Equals(_MenuItemPressedCommand, value))
                    return;
                _MenuItemPressedCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand SwitchToggleCommand
        {
            get => _SwitchToggleCommand;
            private set
            {
                if (Equals(_SwitchToggleCommand, value))
                    return;
                _SwitchToggleCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand OpenUserSettingsCommand
        {
            get => _OpenUserSettingsCommand;
            private set
            {
                if (Equals(_OpenUserSettingsCommand, value))
                    return;
                _OpenUserSettingsCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Order matters here. Load_Controls sets _DemoMode before Create_Menu copies DemoMode into
        /// the switch item's checked state. MenuItems must exist before Create_Menu, whose Add
        /// calls need a non-null collection.
        /// </summary>
        public ApplicationSettingsViewModel()
        {
            try
            {
                Load_Controls();
                InitializeCommands();
                RegisterMessages();
                MenuItems = new ObservableCollection<MenuItem>();
                Create_Menu();
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so construction still succeeds. The steps after
                // the failing one do not run, which leaves the view model only partly set up.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - MainSettingsViewModel: Constructor {ex.Message}.");
            }
        }
        #endregion

        #region Public Properties

        public bool DemoMode
        {
            get => _DemoMode;
            // An equal value returns early, so nothing is saved when the switch reports the state
            // it already has. For example, switching from off to on sets _DemoMode to true, raises
            // the notification, writes true to UserSettings.DemoMode and calls Save.
            set
            {
                if (_DemoMode == value)
                    return;
                _DemoMode = value;
                OnPropertyChanged();
                try
                {
                    // The save comes after the notification. If it fails, only the log records it,
                    // and _DemoMode keeps the new value even though the stored setting may still
                    // be the old one.
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.DemoMode = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.Save();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - DemoMode: Property {ex.Message}.");
                }
            }
        }

        public ObservableCollection<MenuItem> MenuItems
        {
            get => _MenuItems;
            // Notifies only when a different collection instance is assigned. Create_Menu refills
            // the existing instance, so the view sees per-item collection changes instead.
            set
            {
                if (Equals(_MenuItems, value))
                    return;
                _MenuItems = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        private void InitializeCommands()
        {
            BackCommand = new Command(async () => await GoBack());
            // The methods behind these commands catch and log their own errors, and they return
            // early when the item parameter is null.
            MenuItemPressedCommand = new Command<MenuItem>(async (MenuItem q) => await MenuItemPress(q));
            SwitchToggleCommand = new Command<MenuItem>(async (MenuItem q) => await SwitchToggled(q));
        }

        /// <summary>
        /// Loads the controls.
        /// </summary>
        private void Load_Controls()
        {
            try
            {
                // Assigns the field, not the property, so construction triggers no change
                // notification and no save.
                _DemoMode = _AppEngine.AppConfigurationIXVOTRO.UserSettings.DemoMode;
            }
            catch (Exception ex) { _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Load_Controls: DemoMode {ex.Message}."); }
        }

        /// <summary>
        /// Erstellt das Menu
        /// </summary>
        public void Create_Menu()
        {
            try
            {
                // Clearing keeps the instance the view is bound to, so a language change rebuilds
                // the entries in place instead of swapping the collection.
                if (MenuItems != null)
                {
                    MenuItems.Clear();
                }

                // ID selects the case in MenuItemPress, so a new or renumbered entry needs a
                // matching case there. For Page and Select items, ValueInt is cast to enm_IXVOTRO_PageNumbers
                // and must be a member of that enum.
                MenuItem eintrag = new MenuItem()
                {
                    ID = 1,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_WebService,
                    ImageGlyph = "G",
                    FontFamily = "ZalvonoCommonFont",
                    ValueInt = 11,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false,
                    SwitchEnabledBool = false
                };

                MenuItems.Add(eintrag);

                // This is a Select item: it shows the current language and, pressed, opens the
                // language page (ValueInt) as the Page items do.
                eintrag = new MenuItem()
                {
                    ID = 2,
                    MenuItemType = MenuItemType.Select,
                    Caption = AppResources.lbl_Language,
                    ImageGlyph = "L",
                    FontFamily = "ZalvonoCommonFont",
                    ValueInt = 14,
                    ValueText = _AppEngine.AppConfigurationIXVOTRO.UserSettings.Language_UI.Name,
                    SwitchCheckedBool = false,
                    SwitchEnabledBool = false
                };

                MenuItems.Add(eintrag);

                // ID 3 is the demo mode switch that SwitchToggled and MenuItemPress handle.
                eintrag = new MenuItem()
                {
                    ID = 3,
                    MenuItemType = MenuItemType.Switch,
                    Caption = AppResources.lbl_Settings_DemoMode,
                    ImageGlyph = "D",
                    FontFamily = "ZalvonoCommonFont",
                    ValueInt = 11,
                    ValueText = string.Empty,
                    SwitchCheckedBool = DemoMode,
                    SwitchEnabledBool = true
                };

                MenuItems.Add(eintrag);

                // This entry takes its glyph from a different font family. ValueInt 15 is the page
                // number MenuItemPress passes to GoPage.
                eintrag = new MenuItem()
                {
                    ID = 4,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_BluetoothScanner,
                    ImageGlyph = "A",
                    FontFamily = "IxvotroFont",
                    ValueInt = 15,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false,
                    SwitchEnabledBool = false
                };

                MenuItems.Add(eintrag);

                // ID 7 opens the logging page (file logging, send log) as the other Page items do.
                eintrag = new MenuItem()
                {
                    ID = 7,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_Debug,
                    ImageGlyph = "0",
                    FontFamily = "ZalvonoCommonFont",
                    ValueInt = 12,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false,
                    SwitchEnabledBool = false
                };

                // Entries appear in the order they are added, so the logging entry (ID 7) shows
                // before About (ID 5). IDs only identify entries; they do not sort them.
                MenuItems.Add(eintrag);

                eintrag = new MenuItem()
                {
                    ID = 5,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_AboutApp,
                    ImageGlyph = "I",
                    FontFamily = "ZalvonoCommonFont",
                    ValueInt = 13,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false,
                    SwitchEnabledBool = false
                };

                MenuItems.Add(eintrag);

                // Type None keeps this entry out of the navigation branch. MenuItemPress handles
                // ID 6 by exiting the app and never reads its ValueInt.
                eintrag = new MenuItem()
                {
                    ID = 6,
                    MenuItemType = MenuItemType.None,
                    Caption = AppResources.lbl_Settings_ExitApp,
                    ImageGlyph = "E",
                    FontFamily = "ZalvonoCommonFont",
                    ValueInt = 11,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false,
                    SwitchEnabledBool = false
                };

                MenuItems.Add(eintrag);

            }
            catch (Exception ex)
            {
                // A failure partway through leaves the entries added before it in the collection.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Create_Menu: {ex.Message}.");
            }
        }

        /// <summary>
        /// Registers the messages.
        /// </summary>
        private void RegisterMessages()
        {
            try
            {
                // The handler ignores the message content and only rebuilds the menu. A messenger
                // handler runs on the sender's thread, so the rebuild is marshalled to the main
                // thread because it changes the bound collection and re-reads captions and the
                // current language name.
                WeakReferenceMessenger.Default.Register<LanguageChangeMessage>(this, (sender, LanguageChangeMessage) =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Create_Menu();
                    });

                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - RegisterMessages: {ex.Message}.");
            }
        }

        /// <summary>
        /// Turns the specified u toggel item.
        /// </summary>
        /// <param name="u_MenuItem">The u toggel item.</param>
        public async Task SwitchToggled(MenuItem u_MenuItem)
        {
            try
            {
                // The body runs on a thread-pool thread, so IsRunning is set off the main thread;
                // DemoMode, with its change notification, is set on the main thread.
                await Task.Run(async () =>
                {
                    try
                    {
                        // IsRunning is set before the null check, so the finally block also resets
                        // it when the item is null.
                        IsRunning = true;

                        if (u_MenuItem is null)
                        {
                            return;
                        }

                        // Only ID 3 reacts to a toggle. Toggling any other item just sets and
                        // clears IsRunning.
                        switch (u_MenuItem.ID)
                        {
                            case 3:

                                #region [Toogle - Demo Mode]

                                // Awaiting the main-thread call keeps IsRunning true until
                                // DemoMode has been set and saved.
                                await Device.InvokeOnMainThreadAsync(() => DemoMode = u_MenuItem.SwitchCheckedBool);
                             
                                #endregion

                                break;
                        }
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
                // The inner catch already logs errors from the body. This outer catch only sees
                // exceptions that Task.Run itself surfaces.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - SwitchToggled: {ex.Message}.");
            }
        }

        /// <summary>
        /// Menu Item was pressed
        /// </summary>
        /// <param name="u_MenuItem"></param>
        public async Task MenuItemPress(MenuItem u_MenuItem)
        {
            try
            {
                await Task.Run(async () =>
                {
                    try
                    {
                        // As in SwitchToggled, setting IsRunning before the null check lets the
                        // finally block reset it in every case.
                        IsRunning = true;

                        if (u_MenuItem is null)
                        {
                            return;
                        }

                        // The IDs here must match those assigned in Create_Menu. An ID with no
                        // case falls through without any action.
                        switch (u_MenuItem.ID)
                        {
                            case 1:
                            case 2:
                            case 4:
                            case 5:
                            case 7:
                                #region [Normale Eigenschaften anzeigen]
                                // The wait runs while IsRunning is already true, and navigation
                                // starts only after it ends.
                                await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);
                                // BeginInvokeOnMainThread queues the work and returns at once. The
                                // finally block therefore clears IsRunning right after queuing,
                                // possibly before navigation completes, and exceptions thrown
                                // inside GoPage do not reach this try.
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    // Only Select and Page types navigate. An entry in this ID
                                    // group with type Switch or None would do nothing.
                                    switch (u_MenuItem.MenuItemType)
                                    {
                                        case MenuItemType.Select:
                                        case MenuItemType.Page:
                                            // ValueInt becomes the target page. For example,
                                            // pressing the ID 4 entry calls GoPage with
                                            // (enm_IXVOTRO_PageNumbers)15.
                                            await _AppEngine.IXVOTRONavigation.GoPage((enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, false);
                                            break;
                                    }
                                });
                                #endregion

                                break;

                            case 3:

                                #region [Toogle - Demo Mode]

                                // Unlike in SwitchToggled, this assignment happens on the worker
                                // thread. The setter's change notification and save run there too.
                                DemoMode = u_MenuItem.SwitchCheckedBool;
                              
                                #endregion

                                break;
                            case 6:
                                // DependencyService resolves the platform implementation. If none
                                // is registered, Get returns null, and the resulting exception is
                                // caught and logged below.
                                Xamarin.Forms.DependencyService.Get<IExitApplication>().ExitApp();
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
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - MenuItemPress: {ex.Message}.");
            }
        }


        /// <summary>
        /// Opens the logging settings.
        /// </summary>
        public async Task OpenLoggingSettings()
        {
            // Opens the logging page directly with the same pattern as MenuItemPress: a busy
            // delay, then navigation queued on the main thread without awaiting it.
            try
            {
                await Task.Run(async () =>
                {
                    try
                    {
                        IsRunning = true;

                        await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.Settings_Logs, false);
                        });
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - GoBack: {ex.Message}.");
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
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OpenLoggingSettings: {ex.Message}.");
            }
        }

        #endregion


        #region IDisposable Support
        /// <summary>
        /// Guards Dispose so that second and later calls do nothing.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // UnregisterAll removes every registration this recipient holds, here the
                        // LanguageChangeMessage handler, so no menu rebuild runs after disposal.
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                }
                catch (Exception)
                {
                }


                disposedValue = true;
            }
        }

        // Dieser Code wird hinzugefügt, um das verwerfbare Muster richtig zu implementieren.
        public void Dispose()
        {
            // Ändern Sie diesen Code nicht. Ordnen Sie den Bereinigungscode in Dispose(bool disposing) weiter oben ein.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
