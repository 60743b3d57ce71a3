/*
 * Lists the variants of the stock card already stored in the shared StockCardInventory_Selected
 * and reports which variant the user picks. StockCardInventory_Selected reads from and writes to
 * that shared runtime value, and the header model and the variant list are rebuilt from it on
 * every read. The constructor creates the commands first and then builds StockCardInventoryModel
 * once from the shared selection. The shared card therefore has to be set before this view model
 * is created, which the card picker's selection handler does. Picking a variant closes the page
 * and broadcasts StockCardInventoryVariantPickedMessage with the variant's Name. The variant
 * itself is not stored anywhere.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Stock.StockCards;
using IXVOTRO.Models.Inventory.StockCardInventoryVariantPickerPage;
using IXVOTRO.Models.Inventory.InventoryPage;
using IXVOTRO.Messages.Inventory;
using StockCardInventory_Variant = Solletia.OBERON.Stock.StockCards.StockCardInventory_Variant;

namespace IXVOTRO.UI.InventoryViewModels
{
    public class StockCardInventoryVariantPickerViewModel : BaseViewModel {
        #region Коллекции объектов событий

        ICommand prp_BackCommand;
        public ICommand BackCommand {
            get { return prp_BackCommand; }
            private set {
                // A change notification is raised only when the new command differs by
                // object.Equals.
                if (object.Equals(prp_BackCommand, value))
                    return;

                prp_BackCommand = value;
                OnPropertyChanged("BackCommand");
            }
        }


        ICommand prp_StockCardInventoryVariantSelectedCommand;
        public ICommand StockCardInventoryVariantSelectedCommand {
            get { return prp_StockCardInventoryVariantSelectedCommand; }
            set {
                if (object.Equals(prp_StockCardInventoryVariantSelectedCommand, value))
                    return;

                prp_StockCardInventoryVariantSelectedCommand = value;
                OnPropertyChanged("StockCardInventoryVariantSelectedCommand");
            }
        }
        #endregion

        #region Инициализация

        public StockCardInventoryVariantPickerViewModel() {
            try {
                InitializeCommands();
                Initialize_Properties();
            }
            catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }
        #endregion


        #region Модели отображения

        /// <summary>
        /// Each read returns a new header model. It copies Name, Number (into
        /// NumberWithCashregisterCode) and IDNum from the shared selected card, so it reflects that
        /// card at the moment of binding.
        /// </summary>
        public StockCardModel StockCardModel {
            get {
                return new StockCardModel() {
                    Name = StockCardInventory_Selected.Name,
                    NumberWithCashregisterCode = StockCardInventory_Selected.Number,
                    IDNum = StockCardInventory_Selected.IDNum,
                };
            }
        }

        public ObservableCollection<VariantModel> StockCardInventoryVariantModels {
            get {
                ObservableCollection<VariantModel> output = new ObservableCollection<VariantModel>();
                // Rebuilt from the selected card's Variants on every read, so any change to the
                // shared card appears when the view rereads this property.
                foreach (StockCardInventory_Variant lt_StockCardInventory_Variant in StockCardInventory_Selected.Variants) {
                    VariantModel lt_StockCardInventoryVariantPickerModel = new VariantModel();
                    lt_StockCardInventoryVariantPickerModel.From_StockCardInventoryVariant(lt_StockCardInventory_Variant);
                    output.Add(lt_StockCardInventoryVariantPickerModel);
                }
                return output;
            }
        }

        /// <summary>
        /// There is no backing field. The getter and setter go straight to the shared runtime
        /// selection, so the card pickers and this view model see the same value.
        /// </summary>
        public StockCardInventory StockCardInventory_Selected {
            get { return _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected; }
            set {
                if (object.Equals(StockCardInventory_Selected, value))
                    return;

                _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected = value;
                OnPropertyChanged("StockCardInventory_Selected");
                // StockCardModel and StockCardInventoryVariantModels are both derived from the
                // selected card, so their notifications are raised as well, and bindings reread
                // them after the card changes.
                OnPropertyChanged("StockCardModel");
                OnPropertyChanged("StockCardInventoryVariantModels");
            }
        }

        StockCardInventoryModel prp_StockCardInventoryModel;
        public StockCardInventoryModel StockCardInventoryModel {
            get { return prp_StockCardInventoryModel; }
            set {
                if (object.Equals(prp_StockCardInventoryModel, value))
                    return;

                prp_StockCardInventoryModel = value;
                // ItemImage is computed from this model, so it is notified together with the
                // model.
                OnPropertyChanged("ItemImage");
                OnPropertyChanged("StockCardInventoryModel");
            }
        }

        public ImageSource ItemImage {
            get {
                // The embedded placeholder image is the default, and it is replaced only when the
                // model carries a non-null Image.
                ImageSource output = ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");

                if (StockCardInventoryModel.Image != null)
                    output = StockCardInventoryModel.Image;

                return output;
            }
        }

        public bool IsAmountEvidenceEnabled {
            get {
                // Reads the signed-in user's stock privilege each time, so the value follows the
                // current configuration rather than a cached copy.
                return _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Privileges.Stock.StockCard_Inventory_ShowAmountEvidence;
            }
        }
        #endregion

        #region Actions
        private void InitializeCommands() {
            try {
                BackCommand = new Command(async () => { await Application.Current.MainPage.Navigation.PopAsync(); });
                // The generic command receives the list's SelectionChangedEventArgs and forwards
                // them to StockCardInventoryVariantSelected.
                StockCardInventoryVariantSelectedCommand = new Xamarin.Forms.Command<SelectionChangedEventArgs>(async (args) => { await StockCardInventoryVariantSelected(args); });
                
            }
            catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        private void Initialize_Properties() {
            try {
                // The backing field is assigned directly and not through the setter, so no change
                // notifications fire while the constructor is running. The model is filled once
                // from the shared selection and does not follow later changes to it.
                prp_StockCardInventoryModel = new StockCardInventoryModel();
                prp_StockCardInventoryModel.From_StockCardInventory(_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected);
            }
            catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Initialize_Properties: {1}.", getClassName(), ex.Message));
            }
        }

        private async Task StockCardInventoryVariantSelected(SelectionChangedEventArgs args) {
            try {
                // Clearing the selection also raises the command with an empty CurrentSelection;
                // the handler then returns and nothing is sent.
                if (args.CurrentSelection == null || (args.CurrentSelection.Count == 0))
                    return;
                

                VariantModel lt_StockCardInventoryVariantPickerModel = new VariantModel();
                // Only the first selected item is used. An item that is not a VariantModel makes
                // this cast throw, and the catch below logs the exception.
                lt_StockCardInventoryVariantPickerModel = (VariantModel)args.CurrentSelection[0];
                // Variants are matched by IDNum against the shared card's list and not against the
                // displayed models, which are new instances on every read. If nothing matches, the
                // page stays open and no message is sent.
                foreach (StockCardInventory_Variant lt_StockCardInventory_Variant in _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.Variants) {
                    if (lt_StockCardInventory_Variant.IDNum == lt_StockCardInventoryVariantPickerModel.IDNum) {
                        Device.BeginInvokeOnMainThread(async () => { await Application.Current.MainPage.Navigation.PopAsync(); });
                        // Only the variant's Name travels in the message. The pop above is queued
                        // to the main thread and not awaited, so this send does not wait for
                        // navigation to finish.
                        WeakReferenceMessenger.Default.Send(new StockCardInventoryVariantPickedMessage(lt_StockCardInventory_Variant.Name));
                        
                        await Task.Delay(0);
                        return;
                    }
                }
            }
            catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - StockCardInventoryVariantSelected: {1}.", getClassName(), ex.Message));
            }
        }
        #endregion
    }
}
