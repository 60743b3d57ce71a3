/*
 * Shows the details of the stock card that is selected in _AppEngine.RunTimeData when the view
 * model is created. The constructor creates the commands first and then fills a
 * StockCardDetailModel from that card. ItemImage turns the model's ImageData bytes into an image,
 * or falls back to the placeholder resource when there are none. Unit holds a text value that
 * accepts only non-null, changed assignments.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Models.Common.StockCard.StockCardDetail;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonViewModels.StockCard {

    /// <summary>
    /// STOCK_CARD___DETAIL___VIEW_MODEL
    /// </summary>
    public class StockCardDetailViewModel : BaseViewModel , IDisposable {

        #region SectionDisposing

        private bool disposedValue;
        /// <summary>
        /// Only sets disposedValue, so repeated calls do nothing more.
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
        /// <summary>
        /// CONSTRUCTOR ::: STOCK_CARDS___DETAIL___VIEW_MODEL
        /// </summary>
        public StockCardDetailViewModel() {
            try {

                // InitializeCommands runs before z_Initialize, so the IsEditable check inside it
                // sees the field's default value.
                InitializeCommands();
                z_Initialize();

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() }: Constructor { ex.Message }." );
            }
        }
        #endregion

        #region SectionProperties

        private ICommand _BackCommand;
        private ICommand _SaveItemCommand;
        private ICommand _ChangeColorCommand;
        private ICommand _AddDocumentCommand;
        private bool _b_IsEditable;
        private StockCardDetailModel _StockCardDetailModel;
        private string prp_Unit;

        public ICommand BackCommand {
            get { return _BackCommand; }
            private set {
                if ( Equals( _BackCommand, value ) ) { return; }
                _BackCommand = value;
                OnPropertyChanged( nameof( BackCommand ) );
            }
        }

        public ICommand SaveItemCommand {
            get { return _SaveItemCommand; }
            private set {
                if ( Equals( _SaveItemCommand, value ) ) { return; }
                _SaveItemCommand = value;
                OnPropertyChanged( nameof( SaveItemCommand ) );
            }
        }

        public ICommand ChangeColorCommand {
            get { return _ChangeColorCommand; }
            private set {
                if ( Equals( _ChangeColorCommand, value ) ) { return; }
                _ChangeColorCommand = value;
                OnPropertyChanged( nameof( ChangeColorCommand ) );
            }
        }

        public ICommand AddDocumentCommand {
            get { return _AddDocumentCommand; }
            private set {
                if ( Equals( _AddDocumentCommand, value ) ) { return; }
                _AddDocumentCommand = value;
                OnPropertyChanged( nameof( AddDocumentCommand ) );
            }
        }

        public bool IsEditable {
            get { return _b_IsEditable; }
            private set {
                if ( _b_IsEditable == value ) { return; }
                _b_IsEditable = value;
                OnPropertyChanged( nameof( IsEditable ) );
            }
        }

        public StockCardDetailModel StockCardDetailModel {
            get { return _StockCardDetailModel; }
            set {
                if ( Equals( _StockCardDetailModel, value ) ) { return; }
                _StockCardDetailModel = value;
                // ItemImage is derived from this model, so its change is raised too and a bound
                // image refreshes when the model is replaced.
                OnPropertyChanged( nameof( ItemImage ) );
                OnPropertyChanged( nameof( StockCardDetailModel ) );
            }
        }

        public ImageSource ItemImage {
            get {
                ImageSource PriceList = ImageSource.FromResource( "IXVOTRO.Resources.Images.placeholder.jpg", (System.Reflection.Assembly)null );
                if ( StockCardDetailModel.ImageData != null ) {
                    // Each time the stream factory is invoked it creates a new MemoryStream over
                    // the same byte array, so the image can be loaded again from the same bytes.
                    PriceList = ImageSource.FromStream( () => { return new MemoryStream( StockCardDetailModel.ImageData ); } );
                }
                return PriceList;
            }
        }

        public string Unit {
            get {
                return prp_Unit;
            }
            set {
                // Unchanged values are skipped with an ordinal comparison, and a null assignment
                // is ignored. Unit therefore starts as null, but once it has been given a value
                // this setter can never make it null again.
                if ( string.Equals( prp_Unit, value, StringComparison.Ordinal ) ) { return; }
                if ( value == null ) { return; }
                try {
                    prp_Unit = value;
                    OnPropertyChanged( nameof( Unit ) );
                } catch ( Exception ex ) {
                    Console.WriteLine( ex.Message );
                }
            }
        }

        #endregion

        #region SectionMethods

        private void InitializeCommands() {
            try {

                BackCommand = new Command( async () => await GoBack() );
                SaveItemCommand = new Command( async () => await SaveItem() );
                // IsEditable still holds its default false when the constructor calls this, so
                // ChangeColorCommand is set to null. The command that opens
                // StockCardDetailColorPicker is created only if IsEditable is true at this moment.
                ChangeColorCommand = IsEditable ? new Command( async () => await _AppEngine.IXVOTRONavigation.GoPage( AppNavigation.enm_IXVOTRO_PageNumbers.StockCardDetailColorPicker ) ) : null;

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - InitializeCommands: { ex.Message }." );
            }
        }

        private void z_Initialize() {
            try {

                StockCardDetailModel = new StockCardDetailModel();
                // The model reflects whichever card is selected at construction time. A later
                // change of selection is not picked up unless StockCardDetailModel is rebuilt.
                StockCardDetailModel.From_StockCard( _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected );

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - z_Initialize: { ex.Message }." );
            }
        }

        private async Task SaveItem() {
            await Task.Delay( 1000 );
        }

        #endregion

    }
}
