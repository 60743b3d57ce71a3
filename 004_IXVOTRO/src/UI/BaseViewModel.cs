/*
 * Shared base for view models. The constructor takes the global AppEngine from DependencyService.
 * If that lookup throws, the error is only written to debug output and _AppEngine stays null. The
 * setters here raise PropertyChanged only when the value actually changes. Each popup helper fills
 * an IxvotroPopupModel for its kind of message and hands it to z_ShowPopup. z_ShowPopup pushes an
 * IxvotroPopupPage on the main thread, so callers on any thread return before the popup appears.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using IXVOTRO.Messages.IxvotroPopup;
using IXVOTRO.Models.Common.Popup;
using IXVOTRO.UI.CommonPages.Popup;
using Rg.Plugins.Popup.Services;
using Solletia.Basic.Exceptions;
using Xamarin.Forms;

namespace IXVOTRO.UI
{
    /// <summary>
    /// Spoločný základ view modelov: AppEngine, príznak behu (IsRunning), DEMO režim, oznámenie
    /// zmien a zobrazenie správ cez IxvotroPopupPage.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        AppEngine.AppEngine _appEngine;
        private bool prp_IsRunning;

        public BaseViewModel()
        {
            try
            {
                // GlobalInstance makes every view model share one AppEngine instead of getting a
                // new instance each time.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>(DependencyFetchTarget.GlobalInstance);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(string.Format("{0} - BaseViewModel - Constructor: {1}.", getClassName(), ex.Message));
            }
        }

        public AppEngine.AppEngine _AppEngine
        {
            get { return _appEngine; }
            set
            {
                // Assigning the current value again raises no PropertyChanged.
                if (Equals(_appEngine, value))
                    return;
                _appEngine = value;
                OnPropertyChanged(nameof(_AppEngine));
            }
        }

        /// <summary>
        /// Beží akcia (prihlásenie, načítanie, navigácia); stránky podľa neho zobrazujú
        /// indikátor a príkazy sa neopakujú.
        /// </summary>
        public bool IsRunning
        {
            get { return prp_IsRunning; }
            set
            {
                if (prp_IsRunning == value)
                    return;
                prp_IsRunning = value;
                OnPropertyChanged(nameof(IsRunning));
            }
        }

        /// <summary>
        /// Aplikácia pracuje s DEMO webovou službou.
        /// </summary>
        public bool IsDemo
        {
            // This is false when the engine, its configuration or its user settings are missing.
            // This class raises no change notification for IsDemo.
            get { return _AppEngine?.AppConfigurationIXVOTRO?.UserSettings?.DemoMode ?? false; }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When called from a setter without an argument, CallerMemberName supplies the setter's
        /// property name. The handler is copied to a local first, so an unsubscribe between the
        /// null check and the call cannot null it. Exceptions thrown by subscribers are tracked and
        /// never reach the setter.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            try
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler == null)
                    return;
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
            catch (Exception ex)
            {
                _AppEngine?.TrackError(ex, TraceEventType.Error, 3, string.Format("BASE - OnPropertyChanged error: {0}.", ex.Message));
            }
        }
        #endregion

        protected string getClassName()
        {
            // GetType gives the derived type, so log lines name the concrete view model, for
            // example AboutViewModel rather than BaseViewModel.
            return GetType().UnderlyingSystemType.Name;
        }

        /// <summary>
        /// Návrat na predchádzajúcu stránku; view modely s neuloženými zmenami ho prepíšu.
        /// </summary>
        public virtual async Task GoBack()
        {
            await _AppEngine.IXVOTRONavigation.GoBack();
        }

        #region Popups
        public void ShowErrorPopup(ZalvonoException u_Exception)
        {
            // A null title falls back to "IXVOTRO" in the overload below.
            ShowErrorPopup(null, u_Exception);
        }

        public void ShowErrorPopup(string u_Title, ZalvonoException u_Exception)
        {
            // A null exception leaves Description null instead of throwing.
            z_ShowPopup(new IxvotroPopupModel
            {
                Type = PopupType.ERROR,
                Title = u_Title ?? "IXVOTRO",
                Description = u_Exception?.Message,
            });
        }

        public void ShowInfoPopup(string u_Message)
        {
            z_ShowPopup(new IxvotroPopupModel
            {
                Type = PopupType.INFO,
                Title = "IXVOTRO",
                Description = u_Message,
            });
        }

        /// <summary>
        /// Krátka správa o úspechu; zatvorí sa sama po u_Timeout ms (ak u_AutoClose).
        /// </summary>
        public void ShowSuccessToastPopup(string u_Message, bool u_AutoClose = true, int u_Timeout = 3000)
        {
            // The default of 3000 ms closes the toast after 3 seconds.
            z_ShowPopup(new IxvotroPopupModel
            {
                Type = PopupType.SUCCESS,
                Description = u_Message,
                IsAutoCloseEnabled = u_AutoClose,
                PopupTimeout = u_Timeout,
            });
        }

        public void ShowInfoToastPopup(string u_Message)
        {
            // PopupTimeout is not set here, so this toast closes after whatever default
            // IxvotroPopupModel carries.
            z_ShowPopup(new IxvotroPopupModel
            {
                Type = PopupType.INFO,
                Description = u_Message,
                IsAutoCloseEnabled = true,
            });
        }

        /// <summary>
        /// Otázka s dvoma tlačidlami; stlačené tlačidlo pošle svoju PopupMessage cez
        /// WeakReferenceMessenger. u_HideCloseButton skryje predvolené tlačidlo zatvorenia.
        /// </summary>
        public void ShowTwoButtonPopup(string u_Description, string u_LeftButtonTitle, string u_RightButtonTitle, PopupMessage u_LeftMessage, PopupMessage u_RightMessage, bool u_HideCloseButton = false)
        {
            // Neither button closes anything itself here. What happens next depends on who
            // receives LeftMessage or RightMessage.
            z_ShowPopup(new IxvotroPopupModel
            {
                Type = PopupType.INFO,
                Title = "IXVOTRO",
                Description = u_Description,
                LeftButtonTitle = u_LeftButtonTitle,
                RightButtonTitle = u_RightButtonTitle,
                LeftMessage = u_LeftMessage,
                RightMessage = u_RightMessage,
                IsDefaultCloseButtoneEnabled = !u_HideCloseButton,
            });
        }

        public Task DisplayAlert(string u_Title, string u_Message, string u_Cancel)
        {
            // This runs on the main thread on the current MainPage. The returned task completes
            // when the user dismisses the alert.
            return Device.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayAlert(u_Title, u_Message, u_Cancel));
        }

        private void z_ShowPopup(IxvotroPopupModel u_Model)
        {
            // This is fire-and-forget: callers get no task, and a failed push is only tracked
            // through AppEngine.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await PopupNavigation.Instance.PushAsync(new IxvotroPopupPage(u_Model));
                }
                catch (Exception ex)
                {
                    _AppEngine?.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - ShowPopup: {1}.", getClassName(), ex.Message));
                }
            });
        }
        #endregion
    }
}
