using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using IXVOTRO.AppEngine;
using IXVOTRO.Resources.Language;
using Solletia.Basic.Exceptions;
using Xamarin.Forms;

namespace IXVOTRO.UI.NavigationViewModels
{
    /// <summary>
    /// Class <c>LoginViewModel</c> 
    /// is used for create LoginPage and implement login page content.
    /// Definition of all perpetrator, variable and command
    /// </summary>
	public class LoginViewModel : BaseViewModel
    {
        //Commands
        private ICommand prp_OpenPageSettingCommand;
        public ICommand OpenPageSettingCommand
        {
            get => prp_OpenPageSettingCommand;
            private set
            {
                if (Equals(prp_OpenPageSettingCommand, value))
                    return;
                prp_OpenPageSettingCommand = value;
                OnPropertyChanged(nameof(OpenPageSettingCommand));
            }
        }
        private ICommand prp_QRCodeCommand;
        public ICommand QRCodeCommand
        {
            get => prp_QRCodeCommand;
            private set
            {
                if (Equals(prp_QRCodeCommand, value))
                    return;
                prp_QRCodeCommand = value;
                OnPropertyChanged(nameof(QRCodeCommand));
            }
        }
        public ICommand NumberCommand
        {
            get => new Command<string>((x) => NumberClicked(x));
        }
        private ICommand prp_LoginCommand;
        public ICommand LoginCommand
        {
            get => prp_LoginCommand;
            private set
            {
                if (Equals(prp_LoginCommand, value))
                    return;
                prp_LoginCommand = value;
                OnPropertyChanged(nameof(LoginCommand));
            }
        }
        private ICommand prp_LogoTouchCommand;
        public ICommand LogoTouchCommand
        {
            get => prp_LogoTouchCommand;
            private set
            {
                if (Equals(prp_LogoTouchCommand, value))
                    return;
                prp_LogoTouchCommand = value;
                OnPropertyChanged(nameof(LogoTouchCommand));
            }
        }

        /// <summary>
        /// Construktor retrieve LoginViewModel.
        /// </summary>
        public LoginViewModel()
        {
            try
            {
                //Initialize all commands
                Initialize_Commands();
                // Starting from an empty string lets NumberClicked append and DisplayedPIN
                // enumerate without meeting null.
                PIN = "";
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,$"{getClassName()} - Constructor: {ex.Message}.");
            }
        }

        //PIN
        private string prp_PIN;
        public string PIN
        {
            get => prp_PIN;
            set
            {
                if (prp_PIN == value)
                    return;
                prp_PIN = value;
                //Refresh conditions
                OnPropertyChanged(nameof(NumberCommand));
                OnPropertyChanged(nameof(PIN));
                OnPropertyChanged(nameof(DisplayedPIN));
            }
        }
        /// <summary>
        /// Builds one asterisk per PIN character with two spaces between them and none after the
        /// last, e.g. "12" becomes "*  *".
        /// </summary>
        public string DisplayedPIN
        {
            get
            {
                string iDisplayed = "";
                int i = 0;
                foreach (char item in PIN)
                {
                    iDisplayed += "*";
                    if (i != PIN.Length - 1)
                        iDisplayed += "  ";
                    i++;
                }
                return iDisplayed;
            }
        }

        public string CompanyName
        {
            get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.CompanyName;
        }
        /// <summary>
        /// The 'z_LoginTask' function is used as the action that is executed asynchronously 
        /// when the login event is initiated.
        /// </summary>
        async Task z_LoginTask()
        {
            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();

                //Kontrola či nie je PIN null alebo prázdny
                if (string.IsNullOrWhiteSpace(PIN))
                {
                    ShowErrorPopup(ZalvonoException.Get(AppResources.msg_Login_PIN_Required, 0, ZalvonoException.enm_ExceptionTypes.InvalidParameter));
                    return;
                }

                //Aplication is Running true (disable other commands)
                IsRunning = true;
                myEx = await _AppEngine.Connect();
                //Connect is not success
                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                    //Aplication running false (enable other commands)
                    IsRunning = false;
                    return;
                }
                
                
                //Pokus o prihlásenie ak nie je úspešný a PIN je nesprávny
                myEx = _AppEngine.Login(PIN);
                if (!myEx.Result)
                {
                    // The server's wrong-PIN text is matched by exact ordinal comparison to swap
                    // in the localized message; any other wording falls through to the generic
                    // popup.
                    if (myEx.Message == "Nesprávny osobný prístupový kód (PIN).")
                    {
                        ShowErrorPopup(ZalvonoException.Get(AppResources.msg_WaiterLogin_WrongPIN, 0, ZalvonoException.enm_ExceptionTypes.InvalidParameter));
                        // These two returns leave IsRunning true; the caller's finally block is
                        // what resets it.
                        return;
                    }
                    ShowErrorPopup(myEx);
                    return;
                }
                // The loading screen is opened only after connect and login succeed, so failures
                // before this stay on the login page.
                await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.LoadingScreen, false);

                //Load data from OBERON
                myEx = _AppEngine.AppDataLoad(true, true);
                if (!myEx.Result)
                {
                    // A failed data load closes the loading screen through the engine event, which
                    // also unsubscribes the loading view model.
                    _AppEngine.OnAplicationLoading(new AppEngine.AppEngine.cls_AplicationLoadingEventArgs(AppEngine.AppEngine.cls_AplicationLoadingEventArgs.enm_AplicationLoading.CloseLoadingPage));
                    // Error number 9210 is treated as a timeout and shown with its own localized
                    // message.
                    if (myEx.ErrNumber is 9210)//Timeout
                    {
                        ShowErrorPopup(ZalvonoException.Get(AppResources.msg_LoadDataCommon_ErrorTimeout));
                    }
                    else
                    {
                        ShowErrorPopup(myEx);
                    }
                    //Aplication running false (enable other commands)
                    IsRunning = false;
                    return;
                }
                // The PIN is cleared only after a full successful load; on failure it stays filled
                // so the user can retry.
                PIN = string.Empty;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,$"{getClassName()} - z_LoginTask: {ex.Message}.");
                IsRunning = false;
            }
        }

        /// <summary>
        /// The 'NumberClicked' function is used when a number of the PIN is entered.
        /// </summary>
        /// <param name="u_Number">Entered number</param>
        private void NumberClicked(string u_Number)
        {
            try
            {
                //If PIN is null, the set empty value to the variable
                if (PIN == null)
                    PIN = string.Empty;

                //Clear entered PIN
                if (u_Number == "C")
                {
                    PIN = string.Empty;
                    return;
                }

                //If varibale is filled with 4 characters, enough numbers are entered and no further numbers can be entered
                if (PIN.Length >= 4)
                    return;

                PIN += u_Number;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - NumberClicked: {ex.Message}.");
            }
        }

        /// <summary>
        /// The 'Initialize_Commands' function is used when it starts the initialization of various commands.
        /// </summary>
        private void Initialize_Commands()
        {
            try
            {
                OpenPageSettingCommand = new Command(async () => await OpenPageSettingsAsync());
                LoginCommand = new Command(async () => await LoginAsync());
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }

        private async Task OpenPageSettingsAsync()
        {
            // Settings cannot open while a login runs; finally resets the flag even if navigation
            // throws.
            if (IsRunning)
                return;
            try
            {
                IsRunning = true;
                await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.Settings_Application, true);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OpenSettingsAsync: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// The 'LoginAsync' function is used as the command that is executed asynchronously 
        /// when the login event is initiated.
        /// </summary>
        private async Task LoginAsync()
        {
            // IsRunning blocks a second login while one is in progress; it is set again just
            // before z_LoginTask, which also sets it.
            if (IsRunning)
                return;
            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();

                //Kontrola či nie je PIN null alebo prízdny
                if (string.IsNullOrWhiteSpace(PIN))
                {
                    ShowErrorPopup(ZalvonoException.Get(AppResources.msg_Login_PIN_Required, 0, ZalvonoException.enm_ExceptionTypes.InvalidParameter));
                    return;
                }

                try
                {
                    // A close event is raised before login so a loading screen left over from an
                    // earlier attempt is removed; any failure is only written to the console so
                    // login still proceeds.
                    _AppEngine.OnAplicationLoading(new AppEngine.AppEngine.cls_AplicationLoadingEventArgs(AppEngine.AppEngine.cls_AplicationLoadingEventArgs.enm_AplicationLoading.CloseLoadingPage));
                }
                catch (Exception sErr) { Console.WriteLine(sErr.Message); }
                
                //Aplication is Running true (disable other commands)
                IsRunning = true;
                //Login using 'z_LoginTask' function
                await z_LoginTask();
                
                //Control if login was success
                if (_AppEngine.IsAppDataLoad && _AppEngine.IsLogin)
                {
                    //Test if licence is allow using the software
                    myEx = _AppEngine.LicenceTest();
                    // A licence failure sends the user back to the login page before the popup is
                    // shown, so the popup appears over the login page.
                    if (!myEx.Result)
                    {
                        await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.LoginPage, true);
                        ShowErrorPopup(myEx);
                        return;
                    }
                    // A warning still allows entry; its text is shown and navigation to the main
                    // page continues.
                    if (myEx.IsWarning)
                        ShowInfoPopup(myEx.Message);
                    //`Navigate to main page for user.
                    await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.MainPage, false);
                }
                else
                {
                    //Device vibration
                    _AppEngine.ThisDevice.Vibrate();
                    // On any failed login the device vibrates and the login page is shown, then
                    // the loading screen is closed again in case it was opened.
                    await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.LoginPage, true);
                    try { _AppEngine.OnAplicationLoading(new AppEngine.AppEngine.cls_AplicationLoadingEventArgs(AppEngine.AppEngine.cls_AplicationLoadingEventArgs.enm_AplicationLoading.CloseLoadingPage)); }
                    catch (Exception sErr) { Console.WriteLine(sErr.Message); }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,$"{getClassName()} - InitializeCommands - LoginCommand: {ex.Message}.");
            }
            finally
            {
                // Aplication is Running false (enable other commands)
                IsRunning = false;
            }
        }
        
    }
}
