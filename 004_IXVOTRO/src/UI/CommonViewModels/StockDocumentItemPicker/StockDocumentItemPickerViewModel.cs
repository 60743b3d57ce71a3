/*
 * Presents a list of stock document items from which the user picks one. The constructor converts
 * each StockDocumentItem into a StockDocumentItemPickerModel, using its StockCard and ItemValues.
 * A selection pops the page and broadcasts a StockCardPickedMessage with the chosen model's GUID
 * to any recipient registered with WeakReferenceMessenger. StockDocumentItem_Count mirrors the
 * list size for display, and Dispose clears and drops the list.
 */
using IXVOTRO.Messages.StockCardPickerPage;
using IXVOTRO.Models.Common.StockDocumentItemPicker;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Stock.StockDocumentItems;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonViewModels.StockDocumentItemPicker {

    public class StockDocumentItemPickerViewModel : BaseViewModel, IDisposable {

        #region SectionDisposing

        private bool disposedValue;
        protected virtual void Dispose( bool disposing ) {
            if ( !disposedValue ) {
                if ( disposing ) {
                    // The collection is cleared before the reference is dropped, so bound views
                    // get a reset notification first, and the setter then raises PropertyChanged
                    // for the null list.
                    if ( StockDocumentItemPickerModel_List is not null ) { StockDocumentItemPickerModel_List.Clear(); StockDocumentItemPickerModel_List = null; }
                }
                disposedValue = true;
            }
        }
        public void Dispose() {
            // Do not change this code. Put cleanup code in 'Dispose( bool disposing )' method
            Dispose( disposing: true );
            GC.SuppressFinalize( this );
        }

        #endregion

        // ctor()
        // ----------------------------
        public StockDocumentItemPickerViewModel( List<StockDocumentItem> u_StockDocumentItems ) {
            try {

                InitializeCommands();
                StockDocumentItemPickerModel_List = new ObservableCollection<StockDocumentItemPickerModel>();
                // A null argument is treated as an empty sequence, which gives an empty list and a
                // count of "[0]".
                foreach ( var item in u_StockDocumentItems ?? Enumerable.Empty<StockDocumentItem>() ) {
                    StockDocumentItemPickerModel prv_StockDocumentItemPickerModel = new StockDocumentItemPickerModel();
                    prv_StockDocumentItemPickerModel.From_StockDocumentItem( item.StockCard, item.ItemValues );
                    StockDocumentItemPickerModel_List.Add( prv_StockDocumentItemPickerModel );
                }

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() }: Constructor { ex.Message }." );
            }
        }

        #region SectionProperties

        private ICommand _BackCommand;
        private ICommand _StockDocumentItemSelectedCommand;
        private ObservableCollection<StockDocumentItemPickerModel> prp_StockDocumentItemPickerModel_List;

        public ICommand BackCommand {
            get { return _BackCommand; }
            private set {
                if ( Equals( _BackCommand, value ) ) { return; }
                _BackCommand = value;
                OnPropertyChanged( nameof( BackCommand ) );
            }
        }

        public ICommand StockDocumentItemSelectedCommand {
            get { return _StockDocumentItemSelectedCommand; }
            private set {
                if ( Equals( _StockDocumentItemSelectedCommand, value ) ) { return; }
                _StockDocumentItemSelectedCommand = value;
                OnPropertyChanged( nameof( StockDocumentItemSelectedCommand ) );
            }
        }

        public ObservableCollection<StockDocumentItemPickerModel> StockDocumentItemPickerModel_List {
            get { return prp_StockDocumentItemPickerModel_List; }
            set {
                if ( Equals( StockDocumentItemPickerModel_List, value ) ) { return; }
                prp_StockDocumentItemPickerModel_List = value;
                // StockDocumentItem_Count is derived from this list, so its change is raised when
                // the list is replaced. Adding or removing items in the existing collection does
                // not raise it.
                OnPropertyChanged( nameof( StockDocumentItem_Count ) );
                OnPropertyChanged( nameof( StockDocumentItemPickerModel_List ) );
            }
        }

        public string StockDocumentItem_Count {
            // Formats the item count in brackets, so three items give "[3]".
            get { return string.Format( "[{0}]", StockDocumentItemPickerModel_List.Count.ToString() ); }
        }

        #endregion

        #region SectionMethods

        private void InitializeCommands() {
            try {

                // Pops the navigation stack of Application.Current.MainPage directly rather than
                // calling GoBack.
                BackCommand = new Command( async () => { await Application.Current.MainPage.Navigation.PopAsync(); } );
                // This is a typed command, so its parameter must be the SelectionChangedEventArgs
                // passed by the bound selection event.
                StockDocumentItemSelectedCommand = new Command<SelectionChangedEventArgs>( async ( SelectionChangedEventArgs ) => { await StockDocumentItemSelected( SelectionChangedEventArgs ); } );

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - InitializeCommands: { ex.Message }." );
            }
        }

        public async Task StockDocumentItemSelected( SelectionChangedEventArgs u_SelectionChangedArgs ) {

            // While IsRunning is set, a new selection is ignored until the previous one has been
            // handled.
            if ( IsRunning ) { return; }

            await Task.Run( async () => {
                try {

                    IsRunning = true;

                    // An empty selection, such as the one raised when the selection is cleared,
                    // ends the handler without navigating.
                    if ( u_SelectionChangedArgs.CurrentSelection == null || u_SelectionChangedArgs.CurrentSelection.Count <= 0 ) { return; }
                    StockDocumentItemPickerModel prv_StockDocumentItemPickerModel = null;

                    // Only the first selected element is used. It must be a
                    // StockDocumentItemPickerModel, otherwise the cast throws and the exception is
                    // logged.
                    prv_StockDocumentItemPickerModel = (StockDocumentItemPickerModel)u_SelectionChangedArgs.CurrentSelection.ElementAt( 0 );

                    // The body runs on a thread-pool thread through Task.Run, so the page pop is
                    // queued onto the main thread. The message below is sent without waiting for
                    // that pop, so recipients may handle it before the pop finishes.
                    Device.BeginInvokeOnMainThread( async () => await Application.Current.MainPage.Navigation.PopAsync() );

                    WeakReferenceMessenger.Default.Send( new StockCardPickedMessage( prv_StockDocumentItemPickerModel.GUID ) );
                    return;

                } catch ( Exception ex ) {
                    _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - StockDocumentItemSelected: { ex.Message }." );
                } finally { IsRunning = false; }

                await Task.Delay( 0 );

            } );
        }

        #endregion

    }
}
