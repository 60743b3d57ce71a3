using System;
using System.Diagnostics;
using System.Linq;
using IXVOTRO.Messages.IxvotroPopup;
using IXVOTRO.Models.Common.Popup;
using Xamarin.Forms;
using CommunityToolkit.Mvvm.Messaging;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using System.Threading.Tasks;

namespace IXVOTRO.UI.CommonViewModels.Popup
{
    /// <summary>
    /// IxvotroPopupViewModel 
    /// Provides a logic for IxvotroPopupProduct
    /// </summary>
    public class IxvotroPopupViewModel : INotifyPropertyChanged
    {
        //!< --------------- COMMANDS ----------------- //
        #region COMMANDS

        ICommand _closePopupCommand;
        /// <summary>
        /// Defines the command to close the popup.
        /// </summary>
        public ICommand ClosePopupCommand
        {
            get
            {
                return _closePopupCommand;
            }
            set
            {
                // Skips assignment and notification when the same command instance is set again,
                // so bindings are not refreshed for nothing.
                if (object.Equals(_closePopupCommand, value))
                {
                    return;
                }
                _closePopupCommand = value;
                OnPropertyChanged("ClosePopupCommand");
            }
        }

        ICommand _leftButtonCommand;
        /// <summary>
        /// Defines the command for the left button.
        /// </summary>
        public ICommand LeftButtonCommand
        {
            get
            {
                return _leftButtonCommand;
            }
            set
            {
                if (object.Equals(_leftButtonCommand, value))
                {
                    return;
                }
                _leftButtonCommand = value;
                OnPropertyChanged("LeftButtonCommand");
            }
        }

        ICommand _rightButtonCommand;
        /// <summary>
        /// Defines the command for the right button.
        /// </summary>
        public ICommand RightButtonCommand
        {
            get
            {
                return _rightButtonCommand;
            }
            set
            {
                if (object.Equals(_rightButtonCommand, value))
                {
                    return;
                }
                _rightButtonCommand = value;
                OnPropertyChanged("RightButtonCommand");
            }
        }
        #endregion COMMANDS

        //!< ------------ PROPERTIES ----------------- //
        #region PROPERTIES

        AppEngine.AppEngine _appEngine;
        /// <summary>
        /// Defines AppEngine
        /// </summary>
        protected AppEngine.AppEngine _AppEngine
        {
            get
            {
                return _appEngine;
            }
            set
            {
                if (object.Equals(_appEngine, value))
                {
                    return;
                }
                _appEngine = value;
                OnPropertyChanged("_AppEngine");
            }
        }

        /// <summary>
        /// Defines the Title of the PopupPage.
        /// </summary>
        public string Title
        {
            get
            {
                return model.Title;
            }
        }

        /// <summary>
        /// Defines the description of the PopupPage.
        /// </summary>
        public string Description
        {
            get
            {
                return model.Description;
            }
        }

        /// <summary>
        /// Defines the color of the popup.
        /// </summary>
        public Color PopupColor
        {
            get
            {
                // Each message kind maps to a fixed colour; any kind not listed here falls through
                // to white.
                switch (model.Type)
                {
                    case PopupType.INFO:
                        return Color.FromHex("#5B5B5B");
                    case PopupType.SUCCESS:
                        return Color.FromHex("#519A25");
                    case PopupType.ERROR:
                        return Color.FromHex("#BE4646");
                }
                return Color.White;
            }
        }

        /// <summary>
        /// Defines the visibility of the default close button of the popup.
        /// </summary>
        public bool IsClosePopupVisible
        {
            get
            {
                return model.IsDefaultCloseButtoneEnabled;
            }
        }

        /// <summary>
        /// Defines the visibility of the left button.
        /// </summary>
        public bool IsLeftButtonVisible
        {
            get
            {
                // A button is shown only when it has a message to send, so a title alone never
                // makes it visible.
                return model.LeftMessage != null;
            }
        }

        /// <summary>
        /// Defines the visibility of the right button.
        /// </summary>
        public bool IsRightButtonVisible
        {
            get
            {
                return model.RightMessage != null;
            }
        }

        /// <summary>
        /// Defines the title of the left button.
        /// </summary>
        public string LeftButtonTitle
        {
            get
            {
                // Null or empty titles both come back as an empty string, so the label never binds
                // to null.
                if (!string.IsNullOrEmpty(model.LeftButtonTitle))
                {
                    return model.LeftButtonTitle;
                }
                return "";
            }
        }

        /// <summary>
        ///  Defines the title of the right button.
        /// </summary>
        public string RightButonTitle
        {
            get
            {
                if (!string.IsNullOrEmpty(model.RightButtonTitle))
                {
                    return model.RightButtonTitle;
                }
                return "";
            }
        }

        #endregion
        #region VARIABLES
        readonly IxvotroPopupModel model;
        /// <summary>
        /// Starts true so the first close request, from a button, the close command or the timer,
        /// is the one that pops the page.
        /// </summary>
        private bool isPopupOpen = true;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="IxvotroPopupViewModel"/> class.
        /// </summary>
        /// <param name="Data">Data to be passed.</param>
        public IxvotroPopupViewModel(object Data)
        {
            try
            {
                // Resolved before the cast so the catch below can still report a failed cast
                // through it.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                model = (IxvotroPopupModel)Data;
                // Commands must exist before the popup can be closed by the timer started next.
                InitializeCommands();
                AutoClosePopup();
            }
            catch (Exception ex)
            {
                // If resolving the engine itself failed, the engine is still null here and this
                // call throws out of the constructor.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"PopupViewModel: Constructor {ex.Message}.");
            }
        }


        #region INotifyPropertyChanged
        /// <summary>
        /// Occurse when the property value changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when property chnged.
        /// </summary>
        /// <param name="propertyName">The name of the property which value has changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged

        #region METHODS
        /// <summary>
        /// Initializes the commands.
        /// </summary>
        void InitializeCommands()
        {
            try
            {
                ClosePopupCommand = new Command(async () =>
                {
                    await ClosePopup();
                });

                LeftButtonCommand = new Command(async () =>
                {
                    await LeftButtonClicked();
                });

                RightButtonCommand = new Command(async () =>
                {
                    await RightButtonClicked();
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"PopupViewModel: InitializeCommands {ex.Message}.");
            }
        }

        /// <summary>
        /// Invokes the command of the left button.
        /// </summary>
        /// <returns></returns>
        Task LeftButtonClicked()
        {
            try
            {
                if (model.LeftMessage != null)
                {
                    // Runs on the main thread so the popup is popped before the message goes out,
                    // letting receivers open new pages on a clean stack.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await ClosePopup();
                        WeakReferenceMessenger.Default.Send(model.LeftMessage);
                    });
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"PopupViewModel: LeftButtonClicked {ex.Message}.");
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Invokes the command of the right button.
        /// </summary>
        /// <returns></returns>
        Task RightButtonClicked()
        {
            try
            {
                if (model.RightMessage != null)
                {
                    // Same order as the left button: close first, then send the right message.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await ClosePopup();
                        WeakReferenceMessenger.Default.Send(model.RightMessage);
                    });
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"PopupViewModel: RightButtonClicked {ex.Message}.");
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Closes the Popup.
        /// </summary>
        /// <returns></returns>
        Task ClosePopup()
        {
            try
            {
                // Guards against double pops when the timer and a button both fire; the flag is
                // only read and written on the main thread.
                if (isPopupOpen)
                {
                    return Device.InvokeOnMainThreadAsync(async () =>
                    {
                        isPopupOpen = false;
                        // Removes only this popup's own page while it is on the popup stack, so a close after the
                        // page was dismissed elsewhere does nothing and a popup shown over it stays.
                        var lc_Page = PopupNavigation.Instance.PopupStack.FirstOrDefault(p => p.BindingContext == this);
                        if (lc_Page != null)
                        {
                            await PopupNavigation.Instance.RemovePageAsync(lc_Page, true);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"PopupViewModel: ClosePopup {ex.Message}.");
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Auto closes the popup if the auto close is set to true. 
        /// </summary>
        void AutoClosePopup()
        {
            try
            {
                if (model.IsAutoCloseEnabled)
                {
                    // The delay is awaited on the main thread without blocking it; when it ends,
                    // ClosePopup does nothing if a button already closed the popup.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(model.PopupTimeout);
                        await ClosePopup();
                    });
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"PopupViewModel: ClosePopup {ex.Message}.");
            }
        }
        #endregion METHODS
    }
}
