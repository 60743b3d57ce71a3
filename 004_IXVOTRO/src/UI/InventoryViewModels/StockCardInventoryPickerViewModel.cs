/*
 * Shows the stock card inventories held in the shared runtime data as a pickable list, and records
 * the card the user picks. Each read of StockCardInventoryModels turns the shared
 * StockCardsInventory list into fresh picker models. When the user selects one, the handler finds
 * the card with the same IDNum and stores it in StockCardInventory_Selected. It then closes the
 * page and broadcasts StockCardInventoryPickedMessage. The message carries null, so a receiver has
 * to read the choice from the shared StockCardInventory_Selected, which is always assigned before
 * the send. Failures are logged through TrackError and not rethrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Stock.StockCards;
using IXVOTRO.Models.Inventory.StockCardInventoryPickerPage;
using IXVOTRO.Messages.Inventory;

namespace IXVOTRO.UI.InventoryViewModels {
    public class StockCardInventoryPickerViewModel : BaseViewModel {
        #region Коллекции объектов событий

        ICommand prp_BackCommand;
        public ICommand BackCommand {
            get { return prp_BackCommand; }
            private set {
                // A change notification is raised only when the new command differs by
                // object.Equals, so assigning the same instance again does not make bindings
                // refresh.
                if (object.Equals(prp_BackCommand, value))
                    return;

                prp_BackCommand = value;
                OnPropertyChanged("BackCommand");
            }
        }


        ICommand prp_StockCardInventorySelectedCommand;
        public ICommand StockCardInventorySelectedCommand {
            get { return prp_StockCardInventorySelectedCommand; }
            set {
                if (object.Equals(prp_StockCardInventorySelectedCommand, value))
                    return;

                prp_StockCardInventorySelectedCommand = value;
                OnPropertyChanged("StockCardInventorySelectedCommand");
            }
        }
        #endregion

        #region Инициализация

        public StockCardInventoryPickerViewModel() {
            try {
                InitializeCommands();
            }
            catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }
        #endregion


        #region Модели отображения

        /// <summary>
        /// Every read builds a new collection of new models from the shared list, so the view
        /// receives new item instances each time it binds. For that reason the selection handler
        /// matches by IDNum and not by reference.
        /// </summary>
        public ObservableCollection<StockCardInventoryPickerModel> StockCardInventoryModels {
            get {
                ObservableCollection<StockCardInventoryPickerModel>   output = new ObservableCollection<StockCardInventoryPickerModel>();

                foreach (StockCardInventory lt_StockCardInventory in _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardsInventory) {
                    StockCardInventoryPickerModel lt_StockCardInventoryPickerModel = new StockCardInventoryPickerModel();
                    lt_StockCardInventoryPickerModel.From_StockCardInventory(lt_StockCardInventory);
                    output.Add(lt_StockCardInventoryPickerModel);
                }
                return output;
            }
        }

        public string StockCard_Count {
            // Wraps the shared inventory count in brackets, so a list of 12 cards gives "[12]".
            get { return string.Format("[{0}]", _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardsInventory.Count.ToString()); }
        }
        #endregion

        #region Actions
        private void InitializeCommands() {
            try {
                BackCommand = new Command(async () => { await Application.Current.MainPage.Navigation.PopAsync(); });
                // The generic command receives the list's SelectionChangedEventArgs and forwards
                // them to StockCardInventorySelected.
                StockCardInventorySelectedCommand = new Xamarin.Forms.Command<SelectionChangedEventArgs>(async (args) => { await StockCardInventorySelected(args); });
                
            }
            catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }
        private async Task StockCardInventorySelected(SelectionChangedEventArgs args) {
            try {
                // Clearing the selection also raises the command, leaving CurrentSelection empty;
                // in that case the handler returns without touching the stored selection.
                if (args.CurrentSelection == null || (args.CurrentSelection.Count == 0))
                    return;
                

                StockCardInventoryPickerModel lt_StockCardModel = new StockCardInventoryPickerModel();
                // Only the first selected item is used. An item of any other type makes this cast
                // throw, and the catch below logs the exception.
                lt_StockCardModel = (StockCardInventoryPickerModel)args.CurrentSelection[0];
                foreach (StockCardInventory lt_StockCardInventory in _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardsInventory) {
                    // If no card has the selected IDNum, the loop ends without storing anything,
                    // and the page stays open.
                    if (lt_StockCardInventory.IDNum == lt_StockCardModel.IDNum) {
                        _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected = lt_StockCardInventory;

                        // The pop is queued to the main thread and not awaited, so the message on
                        // the next line is sent without waiting for navigation to finish.
                        Device.BeginInvokeOnMainThread(async () => { await Application.Current.MainPage.Navigation.PopAsync(); });
                        WeakReferenceMessenger.Default.Send(new StockCardInventoryPickedMessage(null));
                        
                        await Task.Delay(0);
                        return;
                    }
                }
            }
            catch (Exception ex ) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Selected: {1}.", getClassName(), ex.Message));
            }
        }
        #endregion
    }
}
