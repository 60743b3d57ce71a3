/*
 * Backs a color picker page: one stored Xamarin.Forms color drives read-only strings for its hex
 * form and for its red, green and blue channels as 0 to 255 integers. The setter of that color
 * raises change notifications for all of them, so bindings refresh together. The constructor
 * creates the back and save commands first and then runs the empty initializer, logging any
 * exception through the app engine instead of throwing. Back navigation is handed to the base view
 * model's GoBack, while the save command's handler only awaits a one-second delay.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonViewModels.ColorPicker
{
    public class ColorPickerViewModel : BaseViewModel, IDisposable
    {
        #region !<--- COMMANDS --->!
        #region !---> PUBLIC COMMANDS <---!
        #region PUBLIC COMMAND PROPERTIES

        ICommand _backCommand;
        /// <summary>
        /// Binded to the PageTopBar.
        /// Defines the back command "arrow back" button.
        /// On invokation perfoms the  GoBack()  method.       
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return _backCommand;
            }
            private set
            {
                // PropertyChanged is raised only when a different command instance is assigned, so
                // assigning the same command again does not refresh the view.
                if (object.Equals(_backCommand, value))
                {
                    return;
                }
                _backCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        ICommand _saveItemCommand;
        /// <summary>
        /// Defines the command for saving the item.
        /// </summary>
        public ICommand SaveItemCommand
        {
            get
            {
                return _saveItemCommand;
            }
            private set
            {
                if (object.Equals(_saveItemCommand, value))
                {
                    return;
                }
                _saveItemCommand = value;
                OnPropertyChanged(nameof(SaveItemCommand));
            }
        }
        #endregion  // PUBLIC COMMAND PROPERTIES
        #endregion //PUBLIC COMMANDS.

        #region !---> PRIVIATE COMMANDS <---!
        /// <summary>
        /// Initializes the command.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                // The try block covers only creating the commands; the async lambdas run later
                // when a button executes them, outside this handler.
                BackCommand = new Command(async () =>
                {
                    await GoBack();
                });

                SaveItemCommand = new Command(async () =>
                {
                    await SaveItem();
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - {nameof(InitializeCommands)}: {ex.Message}.");
            }
        }
        #endregion //PRIVIATE COMMANDS
        #endregion //COMMANDS

        #region !<--- PROPERITES --->!
        Xamarin.Forms.Color prp_SelectedWheelColor;
        /// <summary>
        /// Gets/Sets the SelectedWheelColor Property.
        /// </summary>
        public Xamarin.Forms.Color SelectedWheelColor
        {
            get => prp_SelectedWheelColor;
            set
            {
                // Xamarin.Forms Color equality compares the components, so assigning an equal
                // color raises no notifications at all.
                if (prp_SelectedWheelColor == value)
                {
                    return;
                }

                prp_SelectedWheelColor = value;
                // The channel strings and the hex string are computed from this color and have no
                // setters, so their change events must be raised here or bound entries would keep
                // showing old values.
                OnPropertyChanged("ColorEntryR");
                OnPropertyChanged("ColorEntryG");
                OnPropertyChanged("ColorEntryB");
                OnPropertyChanged(nameof(SelectedWheelColor));
                OnPropertyChanged(nameof(SelectedColorHex));
            }
        }

        public string SelectedColorHex => IXVOTRO.Helpers.ExtensionMethods.GetHexString(SelectedWheelColor);

        /// <summary>
        /// Channels are doubles from 0 to 1; multiplying by 255 and casting to int truncates, so R
        /// = 0.5 gives 127.5 and is shown as "127", while 1.0 gives "255".
        /// </summary>
        public string ColorEntryR => ((int)(SelectedWheelColor.R*255)).ToString();

        public string ColorEntryG => ((int)(SelectedWheelColor.G * 255)).ToString();

        public string ColorEntryB => ((int)(SelectedWheelColor.B * 255)).ToString();

        /// <summary>
        /// Nadpis stránky sa zobrazuje len na telefóne.
        /// </summary>
        public bool IsPhone => Device.Idiom == TargetIdiom.Phone;
        #endregion //PROPERTIES
        #region !<--- METHODS --->!
        #region !---> PRIVATE METHODS <---!
        /// <summary>
        /// Initializes the privite viarables of the viewmodel.
        /// </summary>
        private void z_Initialize()
        {
        }

        private async Task SaveItem()
        {
            await Task.Delay(1000);
        }
        #endregion  // PRIVATE METHODS.
        #endregion

        public ColorPickerViewModel()
        {
            try
            {
                // Commands are created before initialization so bound buttons have them as soon as
                // the view model exists; an exception in either step is logged and leaves the
                // object partly set up.
                InitializeCommands();

                z_Initialize();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()}: Constructor {ex.Message}.");
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only marks the instance as disposed, so a second call does nothing more.
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
