/*
 * Drives the main menu screen. The constructor creates three ICommand properties, builds a
 * five-entry menu list and starts a background stock-settings check. That check may show an alert
 * and open the stock settings page. A press on a menu entry goes through MenuItemPress, which maps
 * the entry's ID to a single navigation call. Logout takes two steps: LogoutUserAsync shows a
 * yes/no popup whose yes answer carries LOGOUT_POPUP_MESSAGE, and the messenger hands that back to
 * Receive, which navigates back and logs out. IsRunning, a shared busy flag, makes the press,
 * logout and settings handlers ignore input while one of them is in progress.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Messages.IxvotroPopup;
using IXVOTRO.Resources.Language;
using Solletia.Basic.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using static IXVOTRO.AppEngine.AppNavigation;
using ImageSource = Xamarin.Forms.ImageSource;
using Browser = Xamarin.Essentials.Browser;
using Command = Xamarin.Forms.Command;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;

namespace IXVOTRO.UI.NavigationViewModels
{
    public partial class MainMenuViewModel : BaseViewModel, IDisposable
        , IRecipient<PopupMessage>
    {
        /// <summary>
        /// Address opened by OpenIxvotroHelpInBrowserAsync in the platform browser.
        /// </summary>
        const string c_URL = "https://vendor.example/mobile-solutions/ixvotro/";
        /// <summary>
        /// Value carried by the logout popup's yes message. z_PopupMessageShow compares incoming
        /// values against this same constant, so both sides must keep using it; the no button sends
        /// a null value, which never matches.
        /// </summary>
        private const string LOGOUT_POPUP_MESSAGE = "LogoutMessageMainViewModel";

        private ICommand _LogoutCommand;
        private ICommand _OpenPageSettingCommand;
        private ICommand _OpenIxvotroHelpInBrowser;
        private List<MenuItem> _MenuItems;
        private bool disposedValue;

        /// <summary>
        /// Called by WeakReferenceMessenger for each PopupMessage while this instance is
        /// registered. All filtering of the message happens in z_PopupMessageShow.
        /// </summary>
        void IRecipient<PopupMessage>.Receive(PopupMessage msg)
        {
            z_PopupMessageShow(msg);
        }

        public ICommand LogoutCommand
        {
            get { return _LogoutCommand; }
            // The setter skips equal values, so bindings are notified only on a real change.
            // Initialize_Commands is the only code here that sets it.
            private set { if (Equals(_LogoutCommand, value)) return; _LogoutCommand = value; OnPropertyChanged(); }
        }

        public ICommand OpenPageSettingCommand
        {
            get { return _OpenPageSettingCommand; }
            private set { if (Equals(_OpenPageSettingCommand, value)) return; _OpenPageSettingCommand = value; OnPropertyChanged(); }
        }

        public ICommand OpenIxvotroHelpInBrowser
        {
            get { return _OpenIxvotroHelpInBrowser; }
            private set { if (Equals(_OpenIxvotroHelpInBrowser, value)) return; _OpenIxvotroHelpInBrowser = value; OnPropertyChanged(); }
        }

        public ImageSource BackgroundImage
        {
            // A new ImageSource is built from the embedded resource on every read. The name must
            // match the embedded resource path in the assembly.
            get { return ImageSource.FromResource("IXVOTRO.Resources.Images.mainbackground.jpg"); }
        }

        public ImageSource OberonLogoImage
        {
            get { return ImageSource.FromResource("IXVOTRO.Resources.Images.logooberontransparentwhite.png"); }
        }

        public List<MenuItem> MenuItems
        {
            get { return _MenuItems; }
            // Assigning a different list instance raises PropertyChanged. Adding to or clearing
            // the current list does not.
            set { if (Equals(_MenuItems, value)) return; _MenuItems = value; OnPropertyChanged(); }
        }

        #region Constructors

        public MainMenuViewModel()
        {
            try
            {
                // Each helper catches and logs its own errors, so a failure in one does not stop
                // the next. The outer catch only sees what escapes them.
                Initialize_Commands();

                Create_Menu();
                // The stock check runs on a thread-pool thread and is not awaited, so the
                // constructor returns before the check finishes. Its exceptions never reach the
                // catch below, which is why ValidateStock logs them itself.
                Task.Run(async () =>
                {
                    await ValidateStock();
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - MainMenuViewModel Constructor: {1}.", getClassName(), ex.Message));
            }
        }

        #endregion

        #region Other methods

        /// <summary>
        /// Builds a fresh list so the setter raises PropertyChanged and the bound view reloads. ID
        /// must match a MenuItemsList case in MenuItemPress, or the press does nothing. ImageGlyph
        /// is a character drawn with IxvotroFont.
        /// </summary>
        private void Create_Menu()
        {
            try
            {
                if (MenuItems != null)
                    MenuItems.Clear();

                MenuItems = new List<MenuItem>();

                // Every entry is a Page item with ValueInt 0, empty ValueText and both switch
                // flags false. Only ID, caption and glyph differ between the five entries.
                MenuItem myMenuItem = new MenuItem { ID = (int)MenuItemsList.Inventory, MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_Inventory, ImageGlyph = "M", FontFamily = "IxvotroFont", ValueInt = 0, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                MenuItems.Add(myMenuItem);

                myMenuItem = new MenuItem { ID = (int)MenuItemsList.PriceCheck, MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_PriceCheck, ImageGlyph = "u", FontFamily = "IxvotroFont", ValueInt = 0, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                MenuItems.Add(myMenuItem);

                myMenuItem = new MenuItem { ID = (int)MenuItemsList.OrdersReceived, MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_OrdersReceived, ImageGlyph = "n", FontFamily = "IxvotroFont", ValueInt = 0, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                MenuItems.Add(myMenuItem);

                myMenuItem = new MenuItem { ID = (int)MenuItemsList.ReleaseNotes, MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_ReleaseNotes, ImageGlyph = "v", FontFamily = "IxvotroFont", ValueInt = 0, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                MenuItems.Add(myMenuItem);

                myMenuItem = new MenuItem { ID = (int)MenuItemsList.ReceiveNotes, MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_ReceiveNotes, ImageGlyph = "p", FontFamily = "IxvotroFont", ValueInt = 0, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                MenuItems.Add(myMenuItem);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Create_Menu: {1}.", getClassName(), ex.Message));
            }
        }

        private async Task ValidateStock()
        {
            // Holds the default result until StockSettingsValidation returns its own.
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                myEx = _AppEngine.RunTimeData.StockFeatures.StockSettingsValidation();

                // A false Result means the stock settings failed validation, and its Message is
                // shown to the user.
                if (!myEx.Result)
                {
                    // The alert is queued to the main thread because this method runs from
                    // Task.Run. BeginInvokeOnMainThread returns at once, so navigation to the
                    // stock settings page starts without waiting for the user to close the alert.
                    Device.BeginInvokeOnMainThread(async () => { await Application.Current.MainPage.DisplayAlert("IXVOTRO", myEx.Message, "OK"); });
                    await OpenPageStockSettingsAsync();
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - ValidateStock: {1}.", getClassName(), ex.Message));
            }
        }

        private void Initialize_Commands()
        {
            try
            {
                // Command takes an Action, so each lambda is async void. For that reason each
                // wrapped method catches and logs its own exceptions.
                LogoutCommand = new Command(async () => await LogoutUserAsync());
                OpenPageSettingCommand = new Command(async () => await OpenPageUserSettingsAsync());
                OpenIxvotroHelpInBrowser = new Command(async () => await OpenIxvotroHelpInBrowserAsync());
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        private async Task OpenPageOrdersReceivedAsync()
        {
            try
            {
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.OrdersReceived);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenPageOrdersReceivedAsync: {1}.", getClassName(), ex.Message));
            }
        }

        internal void OnAppearing()
        {
            // Receive is called only while this registration is active. Registering the same
            // instance twice for PopupMessage throws, so each call needs a matching OnDisappearing
            // or Dispose.
            WeakReferenceMessenger.Default.Register<PopupMessage>(this);
        }

        internal void OnDisappearing()
        {
            // Removes every registration of this instance, for all message types and channels.
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }

        /// <summary>
        /// Declared async void because the synchronous Receive calls it. Every exception is caught
        /// here, since none could reach a caller.
        /// </summary>
        private async void z_PopupMessageShow(PopupMessage u_Msg)
        {
            try
            {
                // Only the logout value acts. Any other value is ignored, including the null sent
                // by the popup's no button.
                if (u_Msg.Value == LOGOUT_POPUP_MESSAGE)
                {
                    // GoBack is awaited so the navigation back completes before Logout runs.
                    await _AppEngine.IXVOTRONavigation.GoBack(false);
                    _AppEngine.Logout(false);
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - z_PopupMessageShow: {1}.", getClassName(), ex.Message));
            }
        }
        #endregion

        #region Async methods

        /// <summary>
        /// RelayCommand generates a MenuItemPressCommand property that takes a MenuItem, and the
        /// menu view can bind to it.
        /// </summary>
        [RelayCommand]
        public async Task MenuItemPress(MenuItem u_MenuItem)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            // The busy check comes before the try, so a press during another action returns
            // without touching IsRunning. Once inside the try, finally clears the flag on every
            // path, including the early return on a null item.
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                if (u_MenuItem is null)
                    return;

                // Maps the entry ID to one page. An ID with no matching case falls to default and
                // does nothing, for example an entry created with an ID outside these five.
                switch (u_MenuItem.ID)
                {
                    case (int)MenuItemsList.Inventory:
                        await OpenPageInventoryAsync();
                        break;
                    case (int)MenuItemsList.PriceCheck:
                        await OpenPagePriceCheckAsync();
                        break;
                    case (int)MenuItemsList.OrdersReceived:
                        await OpenPageOrdersReceivedAsync();
                        break;
                    case (int)MenuItemsList.ReleaseNotes:
                        await OpenPageReleaseNotesAsync();
                        break;
                    case (int)MenuItemsList.ReceiveNotes:
                        await OpenPageReceiveNotesAsync();
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the command that invoked the method
                // never sees it.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - MenuItemPress: {1}.", getClassName(), ex.Message));
                return;
            }
            finally { IsRunning = false; }
        }

        private async Task LogoutUserAsync()
        {
            if (IsRunning) { return; }

            // The popup is shown from a thread-pool thread. IsRunning is cleared as soon as
            // ShowTwoButtonPopup returns, not when the user answers; the answer arrives later
            // through Receive.
            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;
                    
                    ShowTwoButtonPopup(AppResources.msg_LogoutValidation, AppResources.msgBox_Yes, AppResources.msgBox_No, new PopupMessage(LOGOUT_POPUP_MESSAGE), new PopupMessage(null), true);

                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - LogoutUserAsync: {1}.", getClassName(), ex.Message));
                }
                finally { IsRunning = false; }

                await Task.Delay(0);
            });
        }

        private async Task OpenPageUserSettingsAsync()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;
                // IsRunning stays true for the whole navigation, so menu presses and logout are
                // ignored until it completes.
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.Settings_User);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenPageUserSettingsAsync: {1}.", getClassName(), ex.Message));
            }
            finally { IsRunning = false; }
        }

        /// <summary>
        /// The menu targets do not check IsRunning themselves, because MenuItemPress guards them
        /// and holds the flag while they run.
        /// </summary>
        private async Task OpenPageInventoryAsync()
        {
            try
            {
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.Inventory);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenPageInventoryAsync: {1}.", getClassName(), ex.Message));
            }
        }

        private async Task OpenPageReleaseNotesAsync()
        {
            try
            {
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReleaseNotes);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenPageReleaseNotesAsync: {1}.", getClassName(), ex.Message));
            }
        }

        private async Task OpenPageReceiveNotesAsync()
        {
            try
            {
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReceiveNotes);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenPageReceiveNotesAsync: {1}.", getClassName(), ex.Message));
            }
        }

        private async Task OpenPagePriceCheckAsync()
        {
            try
            {
                // The price check entry opens the PricesCheckMain page.
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.PricesCheckMain);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenSettingsAsync: {1}.", getClassName(), ex.Message));
            }
        }

        async Task OpenIxvotroHelpInBrowserAsync()
        {
            // Only reads IsRunning and never sets it. This call is skipped while another action
            // runs, but it does not block the other actions.
            if (IsRunning) { return; }

            try
            {
                // SystemPreferred opens an in-app browser where the platform offers one. The
                // toolbar and control colors are preferences the platform may ignore.
                await Browser.OpenAsync(c_URL, new BrowserLaunchOptions
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show,
                    PreferredToolbarColor = Color.AliceBlue,
                    PreferredControlColor = Color.Violet
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenIxvotroHelpInBrowserAsync: {1}.", getClassName(), ex.Message));
            }
        }

        private async Task OpenPageStockSettingsAsync()
        {
            try
            {
                // ValidateStock is the only caller here, and it calls this only when stock
                // validation fails.
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockSettings);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OpenPageStockSettingsAsync: {1}.", getClassName(), ex.Message));
            }
        }

        #endregion

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes every Dispose call after the first do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Performs the same unregistering as OnDisappearing, so messages stop even if
                    // the page never reported disappearing.
                    WeakReferenceMessenger.Default.UnregisterAll(this);
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this instance.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
