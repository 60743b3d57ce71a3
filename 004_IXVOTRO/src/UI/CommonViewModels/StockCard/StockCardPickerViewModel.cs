/*
 * Backs a page that lists stock cards for the user to choose one. The constructor copies the given
 * models into StockCardModel_List, whose count is shown as a bracketed string. When the list's
 * selection changes, the chosen model's IDNum is used to load the full stock card from the cache
 * into the app-wide selected card. The page is then popped and a StockCardPickedMessage is
 * broadcast, while the chosen card itself is left in StockCard_Selected.
 */
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

using IXVOTRO.AppEngine;
using IXVOTRO.Messages.StockCardPickerPage;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Stock.StockCards;
using IXVOTRO.Models.Common;
using Solletia.Basic.Exceptions;

namespace IXVOTRO.UI.CommonViewModels.StockCard
{
    public class StockCardPickerViewModel : BaseViewModel, IDisposable
    {
        #region Members
        #region Commands
        private ICommand _BackCommand;
        private ICommand _StockCardSelectedCommand;
        #endregion Commands

        private Boolean disposedValue;

        private ObservableCollection<StockCardModel> _StockCardModel_List;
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

        public ICommand StockCardSelectedCommand
        {
            get =>_StockCardSelectedCommand;
            private set {
                if (Object.Equals(_StockCardSelectedCommand, value) == true) return;
                _StockCardSelectedCommand = value;
                base.OnPropertyChanged("StockCardSelectedCommand");
            }
        }

        #endregion Commands

        #region Constructors
        /// <summary>
        /// A null argument yields an empty list; items are copied into a new collection, so later
        /// changes to the caller's collection are not seen here.
        /// </summary>
        public StockCardPickerViewModel(ObservableCollection<StockCardModel> u_StockCardModels)
        {
            try {
                InitializeCommands();

                this.StockCardModel_List = new ObservableCollection<StockCardModel>();
                foreach(var item in u_StockCardModels ?? Enumerable.Empty<StockCardModel>()) {
                    _StockCardModel_List.Add(item);
                }

            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()}: Constructor {ex.Message}.");
            }
        }
        #endregion Constructors

        #region Properties
        public ObservableCollection<StockCardModel> StockCardModel_List 
        {
            get => _StockCardModel_List;
            set
            {
                if (Object.Equals(_StockCardModel_List, value) == true) return;
                _StockCardModel_List = value;
                // StockCard_Count is derived from the list, so it is notified whenever the
                // collection instance is replaced.
                base.OnPropertyChanged(nameof(StockCard_Count));
                base.OnPropertyChanged("StockCardModel_List");
            }
        }

        /// <summary>
        /// Formats the item count in brackets, for example "[3]" for three cards.
        /// </summary>
        public String StockCard_Count => $"[{this.StockCardModel_List.Count.ToString()}]";
        #endregion Properties

        #region Methods

        private void InitializeCommands()
        {
            try {
                this.BackCommand = new Command(async () => await Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync());
                // The command parameter is the SelectionChangedEventArgs of the bound collection
                // view.
                this.StockCardSelectedCommand = new Command<SelectionChangedEventArgs>(async (SelectionChangedEventArgs) => await StockCardSelected(SelectionChangedEventArgs));
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }

        public async Task StockCardSelected(SelectionChangedEventArgs u_SelectionChangedArgs)
        {
            // IsRunning blocks a second selection while the first is still loading and navigating;
            // it is cleared in finally, also when the selection turns out to be empty.
            if (this.IsRunning == true) return;

            try {
                this.IsRunning = true;

                if ((u_SelectionChangedArgs.CurrentSelection == null) || (u_SelectionChangedArgs.CurrentSelection.Count == 0))
                    return;

                StockCardModel tmpStockCardModel = null;

                // Only the first selected item is used.
                tmpStockCardModel = (StockCardModel)u_SelectionChangedArgs.CurrentSelection[0];

                // A stock card is created with the app configuration and filled from the cache by
                // IDNum through the ref parameter.
                var tmpStockCard = new Solletia.OBERON.Stock.StockCards.StockCard(this._AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                _AppEngine.RunTimeData.StockCardsFeatures.GetStockCard_FromCache(tmpStockCardModel.IDNum, ref tmpStockCard);

                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = tmpStockCard;

                // The page is popped before the message is sent; the message itself carries null,
                // and the chosen card is left in StockCard_Selected.
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync();
                WeakReferenceMessenger.Default.Send(new StockCardPickedMessage(null));                
            } catch(Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - StockCardSelected: {ex.Message}.");
            } finally {
                this.IsRunning = false;
            }
        }
        #endregion Methods

        #region Dispose
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                // The list is cleared and dropped only on explicit disposal; after the flag is
                // set, further calls do nothing.
                if (disposing == true) {
                    if (this.StockCardModel_List != null) {
                        this.StockCardModel_List.Clear();
                        _StockCardModel_List = null;
                    }
                }
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Dispose
    }
}
