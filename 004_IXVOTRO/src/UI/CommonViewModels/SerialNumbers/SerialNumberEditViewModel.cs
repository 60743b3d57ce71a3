/*
 * Edits one serial or production number entry, with its amount and optional production and
 * warranty dates, for the stock card and movement type held in the app engine's run-time data. The
 * constructor copies the selected serial number, if there is one, into bindable properties. Date
 * pickers write into the *Selected properties, and the OK commands copy those values into the
 * nullable dates that the view displays and that saving reads. While registered between
 * OnAppearing and OnDisappearing, hardware scanner messages append scanned text to the number.
 * Saving validates the entry, pops the page and then broadcasts a SerialNumberEditMessage that
 * carries a newly built SerialNumber.
 */
using IXVOTRO.Messages.Common.SerialNumbers;
using IXVOTRO.Messages.HardwareScanner;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.SerialNumbers;
using Xamarin.Forms;
using IXVOTRO.Resources.Language;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.StockCards;

namespace IXVOTRO.UI.CommonViewModels.SerialNumbers
{
    /// <summary>
    /// Acts as a recipient of hardware scanner messages through the messenger, and as IDisposable
    /// so that it can be unregistered from that messenger.
    /// </summary>
    public class SerialNumberEditViewModel : BaseViewModel, IDisposable, IRecipient<HardwareScannerCodeScannedMessage>
    {
        private ICommand BackCommand_Prop;
        private ICommand SaveItemCommand_Prop;
        private ICommand DeleteDateProductionCommand_Prop;
        private ICommand DeleteDateWarrantyCommand_Prop;
        private ICommand DateProductionOKCommand_Prop;
        private ICommand DateWarrantyOKCommand_Prop;
        private bool disposedValue;
        /// <summary>
        /// Decides whether the warranty date is read from and written to DateWarrantedOut
        /// (Expenditure) or DateWarrantedIn (every other movement type), and which warranty picker
        /// title is shown.
        /// </summary>
        private MovementDocument_Type.enm_MovementTypes MovementType;
        /// <summary>
        /// Copied from the selected stock card, or set to None when no card is selected; here it
        /// only chooses the number title.
        /// </summary>
        private Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode StockCard_SerialNumbers_Mode;

        /// <summary>
        /// Explicit interface member that the messenger calls for each scanned code, but only while
        /// this instance is registered.
        /// </summary>
        void IRecipient<HardwareScannerCodeScannedMessage>.Receive(HardwareScannerCodeScannedMessage Barcode)
        {
            z_BarcodeScanned(Barcode.Value);
        }
 
        /// <summary>
        /// Each command property raises a change notification only when a different instance is
        /// assigned; InitializeCommands assigns all six once, during construction.
        /// </summary>
        public ICommand BackCommand
        {
            get { return BackCommand_Prop; }

            private set
            {
                if (BackCommand_Prop != value)
                {
                    BackCommand_Prop = value;
                    OnPropertyChanged("BackCommand");
                }
            }
        }

        public ICommand SaveItemCommand
        {
            get { return SaveItemCommand_Prop; }

            private set
            {
                if (SaveItemCommand_Prop != value)
                {
                    SaveItemCommand_Prop = value;
                    OnPropertyChanged("SaveItemCommand");
                }
            }
        }

        public ICommand DeleteDateProductionCommand
        {
            get { return DeleteDateProductionCommand_Prop; }

            private set
            {
                if (DeleteDateProductionCommand_Prop != value)
                {
                    DeleteDateProductionCommand_Prop = value;
                    OnPropertyChanged("DeleteDateProductionCommand");
                }
            }
        }

        public ICommand DeleteDateWarrantyCommand
        {
            get { return DeleteDateWarrantyCommand_Prop; }

            private set
            {
                if (DeleteDateWarrantyCommand_Prop != value)
                {
                    DeleteDateWarrantyCommand_Prop = value;
                    OnPropertyChanged("DeleteDateWarrantyCommand");
                }
            }
        }

        public ICommand DateProductionOKCommand
        {
            get { return DateProductionOKCommand_Prop; }

            private set
            {
                if (DateProductionOKCommand_Prop != value)
                {
                    DateProductionOKCommand_Prop = value;
                    OnPropertyChanged("DateProductionOKCommand");
                }
            }
        }

        public ICommand DateWarrantyOKCommand
        {
            get { return DateWarrantyOKCommand_Prop; }

            private set
            {
                if (DateWarrantyOKCommand_Prop != value)
                {
                    DateWarrantyOKCommand_Prop = value;
                    OnPropertyChanged("DateWarrantyOKCommand");
                }
            }
        }

        public SerialNumberEditViewModel () : base ()
        {
         // A new entry starts with an empty number and an amount of 1.
         _SerialNumber = string.Empty;
         _Amount = 1;
            try
            {
                // The commands are created before the run-time data is read, so they are already
                // bound even if a later step throws and is caught below.
                InitializeCommands();

                MovementType = _AppEngine.RunTimeData.SerialNumberFeatures.MovementType;
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                {
                    StockCard_SerialNumbers_Mode = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.SerialNumbersMode;
                }
                else
                {
                    StockCard_SerialNumbers_Mode = Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode.None;
                }

                // With no selected serial number this is a new entry: both pickers start at the
                // current time, and the nullable dates stay null, so no date text and no delete
                // buttons are shown.
                if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected is null)
                {
                    DateProductionSelected = DateTime.Now;
                    DateWarrantySelected = DateTime.Now;
                }
                else
                {
                    SerialNumber = _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.Number;
                    Amount = _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.Amount;
                    // In a stored SerialNumber, DateTime.MinValue marks a missing date; here it is
                    // shown as null, and the picker starts at the current time instead.
                    if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.DateProduction == DateTime.MinValue)
                    {
                        DateProductionSelected = DateTime.Now;
                        DateProduction = null;
                    }
                    else
                    {
                        DateProduction = _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.DateProduction;
                    }
                    // Only the warranty field that matches the movement type is loaded, so the
                    // same screen edits the outgoing warranty for Expenditure and the incoming
                    // warranty otherwise.
                    if(MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
                    {
                        if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.DateWarrantedOut == DateTime.MinValue)
                        {
                            DateWarrantySelected = DateTime.Now;
                            DateWarrantedOut = null;
                        }
                        else
                        {
                            DateWarranty = _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.DateWarrantedOut;

                        }
                    }
                    else
                    {
                        if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.DateWarrantedIn == DateTime.MinValue)
                        {
                            DateWarrantySelected = DateTime.Now;
                            DateWarrantedIn = null;

                        }
                        else
                        {
                            DateWarranty = _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.DateWarrantedIn;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the view model still exists with
                // whatever values were set before the failure.
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - SerialNumberEditViewModel Constructor: {1}.", this.getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Validates the fields, builds a fresh SerialNumber from them, closes the page and then
        /// hands the object to listeners through the messenger. An alert stops the save early and
        /// keeps the page open. IsRunning is reset in finally, on every exit path.
        /// </summary>
        private async Task SaveSerialNumber()
        {
            try
            {
                IsRunning = true;

                // A null or empty number stops the save and shows an alert asking for the number.
                if (string.IsNullOrEmpty(SerialNumber))
                {
                    await Application.Current.MainPage.DisplayAlert("IXVOTRO", "Je potrebné zadať sériové alebo výrobné číslo.", "OK");
                    return;
                }

                if (string.IsNullOrEmpty(Amount.ToString()))
                {
                    await Application.Current.MainPage.DisplayAlert("IXVOTRO", "Je potrebné zadať množstvo.", "OK");
                    return;
                }
                
                // A new object is sent rather than the selected one being modified; whatever
                // receives SerialNumberEditMessage decides how to apply it.
                SerialNumber oSerialNumber = new SerialNumber() { Number = SerialNumber, Amount = Amount };
                // A cleared production date is stored as DateTime.MinValue, the same marker the
                // constructor turns back into null.
                oSerialNumber.DateProduction = DateProduction ?? DateTime.MinValue;

                // The warranty date goes into the field that matches the movement type. When it is
                // null or MinValue, neither field is assigned here.
                if (MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
                {
                    if (DateWarranty != null && DateWarranty != DateTime.MinValue)
                        oSerialNumber.DateWarrantedOut = (DateTime)DateWarranty;
                }
                else
                {
                    if (DateWarranty != null && DateWarranty != DateTime.MinValue)
                        oSerialNumber.DateWarrantedIn = (DateTime)DateWarranty;
                }

                //Check SerialNumberMode!!!
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.SerialNumbersMode == Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber
                    && oSerialNumber.Amount > 1)
                {
                    // Reached when the selected stock card is in ProductionNumber mode and the
                    // amount exceeds 1, for example 2. The page stays open and no message is sent.
                    // This check reads the mode from the selected card directly, not from the
                    // field cached in the constructor.
                    await Application.Current.MainPage.DisplayAlert("IXVOTRO", "Výrobné číslo môže byť len jedno.", "OK");
                    return;
                }

                // The page is popped before the message is sent. If PopAsync throws, the catch
                // below logs the error and no message goes out.
                await Application.Current.MainPage.Navigation.PopAsync();
                WeakReferenceMessenger.Default.Send(new SerialNumberEditMessage(oSerialNumber));
                oSerialNumber = null;
                
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - SaveSerialNumber: {1}.", this.getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// The ordinal comparison suppresses the notification when the text has not changed.
        /// </summary>
        private string _SerialNumber;
        public string SerialNumber
        {
            get { return _SerialNumber; }

            set
            {
                if (string.Equals(_SerialNumber, value, StringComparison.Ordinal))
                    return;
                _SerialNumber = value;
                OnPropertyChanged("SerialNumber");
            }
        }

        
        /// <summary>
        /// Holds the entered quantity. It starts at 1, and saving accepts values above 1 except in
        /// ProductionNumber mode.
        /// </summary>
        private Decimal _Amount;
        public Decimal Amount
        {
            get { return _Amount; }

            set
            {
                if (decimal.Equals(_Amount, value))
                    return;

                _Amount = value;
                OnPropertyChanged("Amount");
            }
        }

        /// <summary>
        /// Changing this date also raises notifications for DateProductionShow and
        /// ShowDateProductionDelete, because both are computed from it and have no setters of their
        /// own.
        /// </summary>
        private DateTime? _DateProduction;
        public DateTime? DateProduction
        {
            get { return _DateProduction; }

            set
            {
                if (Nullable.Equals(_DateProduction, value))
                    return;

                _DateProduction = value;
                OnPropertyChanged("DateProductionShow");
                OnPropertyChanged("ShowDateProductionDelete");
                OnPropertyChanged("DateProduction");
                OnPropertyChanged(DateProductionShow);
            }
        }

        /// <summary>
        /// Holds the picker's working value. It is kept apart from DateProduction, so a date picked
        /// in the picker has no effect until DateProductionOKCommand copies it across.
        /// </summary>
        private DateTime DateProductionSelected_Prop;
        public DateTime DateProductionSelected
        {
            get { return DateProductionSelected_Prop; }

            set
            {
                if (DateProductionSelected_Prop.Equals(value))
                    return;

                DateProductionSelected_Prop = value;
                OnPropertyChanged("DateProductionSelected");
            }
        }

        /// <summary>
        /// Returns an empty string when no production date is set; otherwise returns the date in
        /// the current culture's short date format.
        /// </summary>
        public string DateProductionShow
        {
            get
            {
                if (DateProduction == null)
                    return "";
                else
                    return ((DateTime)DateProduction).ToShortDateString();
            }
        }
        /// <summary>
        /// Holds the warranty date being edited. Like DateProduction, it also notifies its computed
        /// display property and the property that controls its delete button.
        /// </summary>
        private DateTime? _DateWarranty;
        public DateTime? DateWarranty
        {
            get { return _DateWarranty; }

            set
            {
                if (Nullable.Equals(_DateWarranty,value))
                    return;

                _DateWarranty = value;
                OnPropertyChanged("DateWarrantyShow");
                OnPropertyChanged("ShowDateWarrantyDelete");
                OnPropertyChanged("DateWarranty");
            }
        }
        /// <summary>
        /// Holds the warranty picker's working value; it has no effect until DateWarrantyOKCommand
        /// copies it into DateWarranty.
        /// </summary>
        private DateTime DateWarrantySelected_Prop;
        public DateTime DateWarrantySelected
        {
            get { return DateWarrantySelected_Prop; }

            set
            {
                if (DateWarrantySelected_Prop.Equals(value))
                    return;

                DateWarrantySelected_Prop = value;
                OnPropertyChanged("DateWarrantySelected");
            }
        }
        /// <summary>
        /// Returns an empty string for DateTime.MinValue and null when no date is set;
        /// ShowDateWarrantyDelete treats both as empty.
        /// </summary>
        public string DateWarrantyShow
        {
            get
            {
                if (DateWarranty == DateTime.MinValue)
                    return "";
                else
                    return DateWarranty?.ToShortDateString();
            }
        }

        /// <summary>
        /// The constructor sets these two properties only to null when the stored date is missing.
        /// Saving reads DateWarranty, not these.
        /// </summary>
        private DateTime? _DateWarrantedIn;
        public DateTime? DateWarrantedIn
        {
            get { return _DateWarrantedIn; }

            set
            {
                if (Nullable.Equals(_DateWarrantedIn, value))
                    return;

                _DateWarrantedIn = value;
                OnPropertyChanged("DateWarrantedIn");
            }
        }

        private DateTime? _DateWarrantedOut;
        public DateTime? DateWarrantedOut
        {
            get { return _DateWarrantedOut; }

            set
            {
                if (Nullable.Equals(_DateWarrantedOut, value))
                    return;

                _DateWarrantedOut = value;
                OnPropertyChanged("DateWarrantedOut");
            }
        }

        /// <summary>
        /// True only when a production date is shown, so the delete button shows only when there is
        /// something to clear.
        /// </summary>
        public bool ShowDateProductionDelete
        {
            get
            {
                if (string.IsNullOrEmpty(DateProductionShow))
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// True only when warranty date text is shown, following the same rule as the production
        /// date delete button.
        /// </summary>
        public bool ShowDateWarrantyDelete
        {
            get
            {
                if (string.IsNullOrEmpty(DateWarrantyShow))
                    return false;
                else
                    return true;
            }
        }

  
        /// <summary>
        /// Chooses the entry label from the stock card mode cached in the constructor, so a card
        /// with no selection falls back to the serial number label.
        /// </summary>
        public string SerialNumbers_Title
        {
            get
            {
                if (StockCard_SerialNumbers_Mode == Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber)
                    return AppResources.lbl_ProductionNumber;
                else
                    return AppResources.lbl_SerialNumber;
            }
        }
        /// <summary>
        /// Chooses the warranty picker label from the movement type, matching the field that saving
        /// writes.
        /// </summary>
        public string WarrantyDatePicker_Title
        {
            get
            {
                if (MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
                    return AppResources.lbl_DateWarrantyOut;
                else
                    return AppResources.lbl_DateWarrantyIn;
            }
        }

     
        /// <summary>
        /// Each Command wraps an async lambda, and the Command does not wait for it to finish, so
        /// each target method catches and logs its own exceptions. BackCommand only pops the page
        /// and sends nothing, so any edits are discarded.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () =>
                {

                    await Application.Current.MainPage.Navigation.PopAsync();
                });

                SaveItemCommand = new Command(async () => await SaveSerialNumber());
                DeleteDateProductionCommand = new Command(async () => await DeleteDateProduction());
                DeleteDateWarrantyCommand = new Command(async () => await DeleteDateWarranty());
                DateProductionOKCommand = new Command(async () => await DateProductionOK());
                DateWarrantyOKCommand = new Command(async () => await DateWarrantyOK());
                
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", this.getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Setting the date to null clears the shown text and hides the delete button through the
        /// setter's notifications. Task.Delay(0) completes immediately.
        /// </summary>
        private async Task DeleteDateProduction()
        {
            try
            {
                DateProduction = null;
                await Task.Delay(0);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - DeleteDateProduction: {1}.", this.getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Works the same way as DeleteDateProduction, but for the warranty date; saving then
        /// leaves both warranty fields unassigned.
        /// </summary>
        private async Task DeleteDateWarranty()
        {
            try
            {
                DateWarranty = null;
                await Task.Delay(0);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - DeleteDateWarranty: {1}.", this.getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Commits the picked production date. A picker value of DateTime.MinValue, the default for
        /// DateTime, is replaced with the current time, so a confirmed date is never the
        /// missing-date marker.
        /// </summary>
        private async Task DateProductionOK()
        {
            try
            {
                var d = DateProductionSelected;
                if (DateProductionSelected == DateTime.MinValue)
                    DateProduction = DateTime.Now;
                else
                    DateProduction = DateProductionSelected;
                await Task.Delay(0);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - DateProductionOK: {1}.", this.getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Commits the picked warranty date, replacing DateTime.MinValue with the current time in
        /// the same way as DateProductionOK.
        /// </summary>
        private async Task DateWarrantyOK()
        {
            try
            {
                var d = DateWarrantySelected;
                if (DateWarrantySelected == DateTime.MinValue)
                    DateWarranty = DateTime.Now;
                else
                    DateWarranty = DateWarrantySelected;
                await Task.Delay(0);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - DateWarrantyOK: {1}.", this.getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Handles scanned codes only on Android and ignores empty ones. Each scan is appended, not
        /// assigned: scanning "AB" and then "12" gives "AB12". Clearing the field is left to the
        /// user.
        /// </summary>
        private void z_BarcodeScanned(string u_barcode)
        {

            Solletia.Basic.Exceptions.ZalvonoException oZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                if (Device.RuntimePlatform == Device.Android && !string.IsNullOrEmpty(u_barcode))
                {

                    SerialNumber += u_barcode;
                }
            }
            catch (Exception ex)
            {
              
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_BarcodeScanned: {1}.", this.getClassName(), ex.Message));

            }
        }

        /// <summary>
        /// RegisterAll subscribes this instance to every message type it implements IRecipient for,
        /// here scanner codes. It must be balanced by OnDisappearing, so that scans are not
        /// appended while another page is showing.
        /// </summary>
        internal void OnAppearing()
        {
            WeakReferenceMessenger.Default.RegisterAll(this);
        }
        /// <summary>
        /// Stops scanner delivery when the page leaves the screen; OnAppearing registers it again
        /// if the page returns.
        /// </summary>
        internal void OnDisappearing()
        {
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }
        /// <summary>
        /// Standard dispose pattern: disposedValue makes any call after the first do nothing, and
        /// disposing unregisters the instance from the messenger.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakReferenceMessenger.Default.UnregisterAll(this);
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }
    }
}
