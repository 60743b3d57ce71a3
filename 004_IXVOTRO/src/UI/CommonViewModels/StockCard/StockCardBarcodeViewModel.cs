/*
 * Lets the user edit the barcode list of the currently selected stock card and save the whole list
 * back. Codes can be typed into Barcode or arrive from the hardware scanner, and both paths go
 * through z_AddBarcode, which rejects duplicates. The constructor builds the commands and then
 * copies the selected card's barcodes from _AppEngine.RunTimeData into BarcodeList. Scanner
 * messages arrive only between OnAppearing and OnDisappearing, which register and unregister this
 * instance with WeakReferenceMessenger. Saving sends a new StockCard carrying the list and writes
 * the list back to the selected card only after the update succeeds; it then broadcasts
 * StockCardBarcodeChangedMessage and navigates back.
 */
using IXVOTRO.Messages.Common.StockCard.Barcode;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Models.Common.StockCard.Barcode;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Devices.Barcode;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using CommunityToolkit.Mvvm.Messaging;

namespace IXVOTRO.UI.CommonViewModels.StockCard {
    public class StockCardBarcodeViewModel : BaseViewModel, IDisposable , IRecipient<DecodedBarcodeMessage> {

        private ICommand _BackCommand;
        private ICommand _AddBarcodeCommand;
        private ICommand _SaveBarcodeCommand;

        /// <summary>
        /// WeakReferenceMessenger calls this for each DecodedBarcodeMessage while the instance is
        /// registered. It passes the message's Value to z_BarcodeScanned, which does the platform
        /// and empty checks.
        /// </summary>
        void IRecipient<DecodedBarcodeMessage>.Receive( DecodedBarcodeMessage Barcode ) { z_BarcodeScanned( Barcode.Value ); }

        public ICommand BackCommand {
            get { return _BackCommand; }
            private set {
                if ( Equals( _BackCommand, value ) ) { return; }
                _BackCommand = value;
                OnPropertyChanged( nameof( BackCommand ) );
            }
        }

        public ICommand AddBarcodeCommand {
            get { return _AddBarcodeCommand; }
            private set {
                if ( Equals( _AddBarcodeCommand, value ) ) { return; }
                _AddBarcodeCommand = value;
                OnPropertyChanged( nameof( AddBarcodeCommand ) );
            }
        }

        public ICommand SaveBarcodeCommand {
            get { return _SaveBarcodeCommand; }
            private set {
                if ( Equals( _SaveBarcodeCommand, value ) ) { return; }
                _SaveBarcodeCommand = value;
                OnPropertyChanged( nameof( SaveBarcodeCommand ) );
            }
        }

        private bool disposedValue;
        /// <summary>
        /// Only sets disposedValue, so a second call does nothing more; no other state is released
        /// here.
        /// </summary>
        protected virtual void Dispose( bool disposing ) {
            if ( !disposedValue ) {
                disposedValue = true;
            }
        }

        public void Dispose() {
            // Do not change this code. Put cleanup code in 'Dispose( bool disposing )' method
            Dispose( disposing: true );
            GC.SuppressFinalize( this );
        }

        // ctor()
        // ----------------------------
        public StockCardBarcodeViewModel() {
            try {

                // Commands are created before the model and list are loaded. An exception from
                // either step is logged and does not fail construction, so the view model can be
                // left partly set up.
                InitializeCommands();
                LoadProperties();

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() }: Constructor { ex.Message }." );
            }
        }

        #region SectionProperties

        private StockCardBarcodeModel _StockCardBarcodeModel;
        private ObservableCollection<string> _BarcodeList;
        private string _barcode;

        public StockCardBarcodeModel StockCardBarcodeModel {
            get { return _StockCardBarcodeModel; }
            set {
                if ( Equals( _StockCardBarcodeModel, value ) ) { return; }
                _StockCardBarcodeModel = value;
                // ItemImage is computed from this model, so its change is raised as well and a
                // bound image refreshes when the model is replaced.
                OnPropertyChanged( nameof( ItemImage ) );
                OnPropertyChanged( nameof( StockCardBarcodeModel ) );
            }
        }

        public ObservableCollection<string> BarcodeList {
            get { return _BarcodeList; }
            set {
                if ( Equals( _BarcodeList, value ) ) { return; }
                _BarcodeList = value;
                OnPropertyChanged( nameof( BarcodeList ) );
            }
        }

        public string Barcode {
            get { return _barcode; }
            set {
                // The comparison is ordinal, so "abc" and "ABC" count as different and a change of
                // case alone still raises PropertyChanged.
                if ( string.Equals( _barcode, value, StringComparison.Ordinal ) ) { return; }
                _barcode = value;
                OnPropertyChanged( nameof( Barcode ) );
            }
        }

        public ImageSource ItemImage {
            get {
                // Starts from the embedded placeholder picture and switches to the model's Image
                // when one is set.
                ImageSource PriceList = ImageSource.FromResource( "IXVOTRO.Resources.Images.placeholder.jpg", (System.Reflection.Assembly)null );
                if ( StockCardBarcodeModel.Image != null ) { PriceList = StockCardBarcodeModel.Image; }
                return PriceList;
            }
        }

        #endregion

        #region SectionMethods

        private void LoadProperties() {
            try {

                StockCardBarcodeModel = new StockCardBarcodeModel();
                StockCardBarcodeModel.FromStockCard( _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected );

                // With zero barcodes an empty list is created, so later adds have a target. With
                // one or more, each code is appended in array order. If no card is selected, the
                // null-conditional makes both comparisons false, neither branch runs and
                // BarcodeList is left unchanged.
                if ( _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected?.BarCodes.Length == 0 ) {                    
                    if ( BarcodeList is null ) { BarcodeList = new ObservableCollection<string>(); }                    
                } else if ( _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected?.BarCodes.Length > 0 ) {
                    for ( int i = 0; i < _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.BarCodes.Length; i++ ) {
                        if ( BarcodeList is null ) { BarcodeList = new ObservableCollection<string>(); }
                        BarcodeList.Add( _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.BarCodes[ i ] );
                    }
                }
            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - LoadProperties: { ex.Message }." );
            }
        }

        private void InitializeCommands() {
            try {

                BackCommand = new Command( async () => await GoBack() );
                AddBarcodeCommand = new Command( () => AddBarcode() );
                // The ZalvonoException returned by z_SaveStockCard is discarded here; failures
                // reach the user through the error popup raised inside it.
                SaveBarcodeCommand = new Command( async () => await z_SaveStockCard() );

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - InitializeCommands: { ex.Message }." );
            }
        }

        private void AddBarcode() {
            try {
                // Only null or empty text is ignored; text made only of whitespace is passed on
                // unchanged.
                if ( string.IsNullOrEmpty( Barcode ) ) { return; }                
                z_AddBarcode( Barcode );
            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - AddBarcode: { ex.Message }." );
            }
        }

        private void z_AddBarcode( string u_Barcode ) {
            try {
                if ( string.IsNullOrEmpty( u_Barcode ) ) { return; }
                // Contains uses case-sensitive string equality. With the list ["123"], adding
                // "123" shows the toast and leaves Barcode as typed, while "124" is appended and
                // Barcode is cleared. Scanned codes also end up here, so a successful scan clears
                // the typed text too.
                if ( BarcodeList.Contains( u_Barcode ) ) {
                    ShowInfoToastPopup( $"Čiarový kód '{ u_Barcode }' už v zozname existuje." );
                    return;
                }
                BarcodeList.Add( u_Barcode );
                Barcode = string.Empty;
            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - z_AddBarcode: { ex.Message }." );
            }
        }

        /// <summary>
        /// Returns the result of z_UpdateStockCard. On failure it shows the error and stays on the
        /// page, with no change message and no navigation. On success the message is sent before
        /// GoBack is awaited, so listeners hear of the change before the page is left.
        /// </summary>
        private async Task<ZalvonoException> z_SaveStockCard() {

            ZalvonoException myEx = ZalvonoException.GetDefault();
            try {

                myEx = z_UpdateStockCard();
                if ( !myEx.Result ) { ShowErrorPopup( myEx ); return myEx; }
                WeakReferenceMessenger.Default.Send( new StockCardBarcodeChangedMessage( true ) );
                await GoBack();
                myEx.Result = true;

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - z_SaveStockCard: { ex.Message }." );
            }
            return myEx;
        }

        private ZalvonoException z_UpdateStockCard() {

            ZalvonoException myEx = ZalvonoException.GetDefault();
            try {

                // IsRunning stays true for the whole update and is reset in finally, which also
                // covers the early return when no card is selected.
                IsRunning = true;
                if ( _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected is null ) { myEx = ZalvonoException.Get( "Chyba pri odoslaní čiarových kódov skladovej karty. Objekt skladovej karty je prázdny." ); return myEx; }

                // The update object carries only the identifiers, the names and the full barcode
                // array. StockName is taken from the current stock in StockFeatures rather than
                // from the card.
                Solletia.OBERON.Stock.StockCards.StockCard prv_StockcardEdit = new Solletia.OBERON.Stock.StockCards.StockCard() {
                    IDNum = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.IDNum,
                    StockIDNum = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.StockIDNum,
                    StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                    Name = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Name,
                    BarCodes = BarcodeList.ToArray(),
                };

                myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Update( prv_StockcardEdit );
                if ( !myEx.Result ) { return myEx; }
                // The in-memory selected card changes only after StockCard_Update reports success.
                // After a failed save it keeps its previous barcodes, and LoadProperties reloads
                // those on the next visit.
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.BarCodes = BarcodeList.ToArray();
                myEx.Result = true;

                return myEx;
            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - z_UpdateStockCard: { ex.Message }." );
                // Any exception becomes a failed ZalvonoException with the exception text
                // appended, which z_SaveStockCard then shows in its error popup.
                myEx = ZalvonoException.Get( $"Chyba pri odoslaní čiarových kódov skladovej karty. '{ ex.Message }'" );
            } finally {
                IsRunning = false;
            }
            return myEx;
        }

        private void z_BarcodeScanned(Barcode u_barcode) {
            try {

                // Scans are accepted only on Android; on other platforms the message is ignored.
                // Empty codes are dropped before the duplicate check.
                if ( Device.RuntimePlatform != Device.Android) { return; }
                if ( string.IsNullOrEmpty( u_barcode.BarCode ) ) { return; }

                z_AddBarcode( u_barcode.BarCode );
                
            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - z_BarcodeScanned: { ex.Message }." );
            }
        }

        /// <summary>
        /// RegisterAll subscribes this instance for every IRecipient interface the class
        /// implements, here DecodedBarcodeMessage. It pairs with OnDisappearing, so the page stops
        /// taking scans once it is hidden.
        /// </summary>
        internal void OnAppearing() { WeakReferenceMessenger.Default.RegisterAll( this ); }

        internal void OnDisappearing() { WeakReferenceMessenger.Default.UnregisterAll( this ); }

        #endregion
    }
}
