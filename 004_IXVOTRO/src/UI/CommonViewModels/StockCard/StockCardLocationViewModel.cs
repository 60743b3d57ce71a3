/*
 * Backs a page that edits the list of storage locations of the app-wide selected stock card. The
 * constructor copies that card into a display model and splits its comma-separated Location string
 * into LocationList. New entries come from the Location text field through AddLocationCommand or,
 * on Android, from hardware scanner messages, which arrive only while the page is registered
 * between OnAppearing and OnDisappearing. SaveLocationCommand joins the list back into one
 * comma-separated string, submits it through StockCard_Update and writes it back to the selected
 * card. It then broadcasts a location-changed message and navigates back; errors along the way are
 * logged through TrackError rather than thrown.
 */
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

using IXVOTRO.AppEngine;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Models.Common.StockCard.Location;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.StockCards;

namespace IXVOTRO.UI.CommonViewModels.StockCard
{
    public class StockCardLocationViewModel : BaseViewModel, IDisposable, IRecipient<HardwareScannerCodeScannedMessage>
    {
        #region Context
        /// <summary>
        /// Scanner messages from the default WeakReferenceMessenger land here, and the scanned text
        /// is passed on as a location candidate.
        /// </summary>
        void IRecipient<HardwareScannerCodeScannedMessage>.Receive(HardwareScannerCodeScannedMessage Barcode) => z_BarcodeScanned(Barcode.Value);
        #endregion

        #region Members
        #region Commands
        private ICommand _BackCommand;
        private ICommand _AddLocationCommand;
        private ICommand _SaveLocationCommand;
        #endregion Commands

        private Boolean disposedValue;
        /// <summary>
        /// Display copy of the selected stock card; ItemImage reads its Image, so LoadProperties
        /// sets it in the constructor before any binding reads the image.
        /// </summary>
        private StockCardLocationModel _StockCardLocationModel = null;
        /// <summary>
        /// Working list of locations; edits stay here until a save joins them into the card's
        /// Location string.
        /// </summary>
        private ObservableCollection<String> _LocationList;
	    /// <summary>
	    /// Text the user types as the next location; it is cleared after a successful add.
	    /// </summary>
	    private string prp_Location;
        #endregion Members

        #region Commands
        public ICommand BackCommand
        {
            get => _BackCommand;
            private set {
                if (Object.Equals(_BackCommand, value) == true) return;
                _BackCommand = value;
                base.OnPropertyChanged("BackCommand");
            }
        }

        public ICommand AddLocationCommand
        {
            get => _AddLocationCommand;
            private set {
                if (Object.Equals(_AddLocationCommand, value) == true) return;
                _AddLocationCommand = value;
                base.OnPropertyChanged("AddLocationCommand");
            }
        }

        public ICommand SaveLocationCommand
        {
            get => _SaveLocationCommand;
            private set {
                if (Object.Equals(_SaveLocationCommand, value) == true) return;
                _SaveLocationCommand = value;
                base.OnPropertyChanged("SaveLocationCommand");
            }
        }


        #endregion Commands

        #region Constructors
        public StockCardLocationViewModel() : base () 
        {
            try {
                InitializeCommands();
                LoadProperties();
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()}: Constructor {ex.Message}.");                
            }
        }
        #endregion Constructors
      
        #region Properties
        public StockCardLocationModel StockCardLocationModel
        {
            get => _StockCardLocationModel;
            set
            {
                if (Object.Equals(_StockCardLocationModel, value) == true)
                    return;
                _StockCardLocationModel = value;
                // ItemImage is computed from this model, so its binding is refreshed whenever the
                // model is replaced.
                base.OnPropertyChanged("ItemImage");
                base.OnPropertyChanged("StockCardLocationModel");
            }
        }

        public ObservableCollection<String> LocationList
        {
            get => _LocationList;
            set
            {
                if (Object.Equals(_LocationList, value) == true)
                    return;
                _LocationList = value;
                base.OnPropertyChanged("LocationList");
            }
        }

        public String Location
        {
            get => prp_Location;
            set
            {
                // The comparison is ordinal, so a change only in letter case still counts as a new
                // value and raises the notification.
                if (String.Equals(prp_Location, value, StringComparison.Ordinal) == true)
                    return;
                prp_Location = value;
                OnPropertyChanged("Location");
            }
        }

        public ImageSource ItemImage
        {
            get
            {
                // Falls back to an embedded placeholder image when the card model carries no image
                // of its own.
                ImageSource tmpIS = ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");
                if (this.StockCardLocationModel.Image != null)
                    tmpIS = this.StockCardLocationModel.Image;
                return tmpIS;
            }
        }
        #endregion Properties

        #region Methods
        private void LoadProperties()
        {
            try {
                this.StockCardLocationModel = new StockCardLocationModel();
                // The source is the card selected elsewhere in the app, not a constructor
                // argument, so this view model always edits that shared selection.
                this.StockCardLocationModel.FromStockCard(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected);

                // A card with no stored location starts with an empty list, so later Add calls
                // have a collection to work on.
                if (String.IsNullOrEmpty(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected?.Location) == true) {
                    if (LocationList == null) LocationList = new ObservableCollection<String>();
                }
                else {
                    // Stored locations are one comma-separated string; for example "A1,,B2" splits
                    // into A1, an empty entry and B2, and the empty entry is skipped below,
                    // leaving two items.
                    var tmp = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected?.Location?.Split(',')?.ToList();
                    foreach(var item in tmp) {
                        if (LocationList == null) LocationList = new ObservableCollection<String>();
                        if (String.IsNullOrEmpty(item) == false)
                            LocationList.Add(item);                        
                    }
                }
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - LoadProperties: {ex.Message}.");
            }
        }

        private void InitializeCommands()
        {
            try {
                // Back and save run asynchronously; the Command wrapper returns before they
                // finish.
                this.BackCommand = new Command(async () => await GoBack());

                this.AddLocationCommand = new Command(() => AddLocation());

                this.SaveLocationCommand = new Command(async () => await z_SaveStockCard());
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }

        private void AddLocation()
        {
            try {                
                // Nothing is added while the text field is empty.
                if (String.IsNullOrEmpty(this.Location) == true) return;

                this.z_AddLocation(this.Location);
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - AddLocation: {ex.Message}.");
            }
        }

        private void z_AddLocation(String u_Location)
        {
            try {
                if (String.IsNullOrEmpty(u_Location) == true) return;

                // Contains uses ordinary case-sensitive string equality, so "A1" blocks another
                // "A1" but not "a1"; on a duplicate the typed text is kept and an info popup is
                // shown.
                if (LocationList.Contains(u_Location) == true) {
                    this.ShowInfoPopup($"Umiestnenie '{u_Location}' už v zozname existuje.");
                    return;
                }

                LocationList.Add(u_Location);
                // Clearing the field readies it for the next entry; because scans also pass
                // through this method, a successful scan clears any typed text too.
                this.Location = string.Empty;
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - z_AddLocation: {ex.Message}.");
            }
        }

        /// <summary>
        /// Runs the update first, and only on success notifies listeners and leaves the page; on
        /// failure the error popup is shown and the page stays open so the user can retry.
        /// </summary>
        private async Task<ZalvonoException> z_SaveStockCard()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try {
                myEx = this.z_UpdateStockCard();

                if (myEx.Result == false) {
                    ShowErrorPopup(myEx);
                    return myEx;
                }
                // Listeners are told before navigation starts, while the selected card already
                // holds the new location.
                WeakReferenceMessenger.Default.Send(new IXVOTRO.Messages.Common.StockCard.Location.StockCardLocationChangedMessage(true));
                await GoBack();

                myEx.Result = true;
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - z_SaveStockCard: {ex.Message}.");
            }
            return myEx;
        }

        /// <summary>
        /// Returns a failed ZalvonoException with code 1 when no card is selected or the update
        /// throws; otherwise it returns the result of StockCard_Update.
        /// </summary>
        private ZalvonoException z_UpdateStockCard()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try {
                
                // IsRunning stays raised for the whole update and is reset in finally, so every
                // return path, including the early ones, clears it.
                this.IsRunning = true;

                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected == null) {
                    myEx = ZalvonoException.Get("Chyba pri odoslaní umiestnenia skladovej karty. Objekt skladovej karty je prázdny.", 1);
                    return myEx;
                }

                String tmpLocation = string.Empty;

                // Each non-empty entry is followed by a comma; for [A1, B2] this gives "A1,B2,",
                // and the last comma is cut below to give "A1,B2". An empty list gives an empty
                // string, which clears the stored location.
                foreach (var item in LocationList ?? Enumerable.Empty<String>()) {
                    if (String.IsNullOrEmpty(item) == false) {
                        tmpLocation += item;
                        tmpLocation += ",";
                    }
                }

                if (String.IsNullOrEmpty(tmpLocation) == false)
                    tmpLocation = tmpLocation.Substring(0, tmpLocation.Length - 1);

                // The update object carries only the identifiers, names and the new location; the
                // stock name comes from the current stock, not from the selected card.
                Solletia.OBERON.Stock.StockCards.StockCard u_StockCard = new Solletia.OBERON.Stock.StockCards.StockCard() {
                    IDNum = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.IDNum,
                    StockIDNum = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.StockIDNum,
                    StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                    Name = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Name,
                    Location = tmpLocation
                };

                myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Update(u_StockCard);
                if (myEx.Result == false) {
                    return myEx;
                }

                // The shared selection is changed only after the update reports success, so a
                // failed save leaves it as it was.
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Location = tmpLocation;                
                
                myEx.Result = true;
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - z_UpdateStockCard: {ex.Message}.");
                myEx = ZalvonoException.Get($"Chyba pri odoslaní umiestnenia skladovej karty. '{ex.Message}'", 1);
            } finally {
                this.IsRunning = false;
            }
            return myEx;
        }

        private void z_BarcodeScanned(String u_barcode)
        {
            try {
                // Scans are accepted only on Android; on other platforms the message is ignored.
                if (Xamarin.Forms.Device.RuntimePlatform != "Android") return;
                if (String.IsNullOrEmpty(u_barcode) == true) return;

                this.z_AddLocation(u_barcode);
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - z_BarcodeScanned: {ex.Message}.");
            }
        }

        #region SetUps
        internal void OnAppearing()
        {
            // RegisterAll subscribes this instance for every IRecipient interface it implements,
            // here the scanner message; pairing it with OnDisappearing keeps scans from reaching a
            // page that is not shown.
            WeakReferenceMessenger.Default.RegisterAll(this);
        }

        internal void OnDisappearing()
        {
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }
        #endregion SetUps

        #region Dispose
        /// <summary>
        /// Only marks the instance as disposed and releases nothing; messenger registration is
        /// handled by OnDisappearing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Dispose
        #endregion Methods
    }
}
