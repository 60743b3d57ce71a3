/*
 * View model for a page that collects serial numbers for one movement line and checks them against
 * the line's quantity. The constructor turns the given items into `SerialNumberModels`, keeps the
 * list of numbers that are free to choose, and reads the target quantity from the stock card in
 * `StockCardSelected`. Scanner messages, edit-page messages and commands add, change or remove
 * entries. Whether an entry is added or changed depends on `SerialNumber_Selected` in the shared
 * runtime data, which the edit command sets and the scan and new commands clear. Saving converts
 * the models back to items, navigates back and broadcasts them in a message.
 */
using IXVOTRO.Models.Common.SerialNumbers;
using IXVOTRO.UI.CommonPages.SerialNumbers;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.SerialNumbers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonViewModels.SerialNumbers
{
    /// <summary>
    /// Receives two message types through WeakReferenceMessenger: codes from the hardware scanner
    /// and serial numbers returned by the edit page. `OnAppearing`, `OnDisappearing` and `Dispose`
    /// handle the registration.
    /// </summary>
    public class ProductionNumbersViewModel : BaseViewModel, IDisposable,
        IRecipient<IXVOTRO.Messages.HardwareScanner.HardwareScannerCodeScannedMessage>,
        IRecipient<IXVOTRO.Messages.Common.SerialNumbers.SerialNumberEditMessage>
    {
        #region IRecipient_Implementation
        void IRecipient<IXVOTRO.Messages.HardwareScanner.HardwareScannerCodeScannedMessage>.Receive(IXVOTRO.Messages.HardwareScanner.HardwareScannerCodeScannedMessage Barcode)
        {
            // Only the scanned text is passed on; how it is handled depends on the movement type
            // and the platform.
            z_BarcodeScanned(Barcode.Value);
        }
        void IRecipient<IXVOTRO.Messages.Common.SerialNumbers.SerialNumberEditMessage>.Receive(IXVOTRO.Messages.Common.SerialNumbers.SerialNumberEditMessage SerialNumber)
        {
            // Edit-page results go through the same add-or-update logic as scans, then the whole
            // list is sorted again.
            z_AddSerialNumberMessage(SerialNumber.Value);
        }
        #endregion
        private ICommand _BackCommand;
        public ICommand BackCommand
        {
            get
            {
                return _BackCommand;
            }
            private set
            {
                // The command properties raise PropertyChanged only when the instance really
                // changes. They are set once, from `InitializeCommands`.
                if (Equals(_BackCommand, value))
                {
                    return;
                }
                _BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
                return;
            }
        }
        private ICommand _SaveSerialNumbersCommand;
        public ICommand SaveSerialNumbersCommand
        {
            get { return _SaveSerialNumbersCommand; }
            private set
            {
                if (Equals(_SaveSerialNumbersCommand, value))
                { return; }
                _SaveSerialNumbersCommand = value;
                OnPropertyChanged(nameof(SaveSerialNumbersCommand));
            }
        }
        private ICommand _DeleteItemCommand;
        public ICommand DeleteItemCommand
        {
            get { return _DeleteItemCommand; }
            private set
            {
                if (Equals(_DeleteItemCommand, value))
                { return; }
                _DeleteItemCommand = value;
                OnPropertyChanged(nameof(DeleteItemCommand));
            }
        }
        private ICommand _EditItemCommand;
        public ICommand EditItemCommand
        {
            get { return _EditItemCommand; }
            private set
            {
                if (Equals(_EditItemCommand, value))
                { return; }
                _EditItemCommand = value;
                OnPropertyChanged(nameof(EditItemCommand));
            }
        }
        private ICommand _NewSerialNumberCommand;
        public ICommand NewSerialNumberCommand
        {
            get { return _NewSerialNumberCommand; }
            private set
            {
                if (Equals(_NewSerialNumberCommand, value))
                { return; }
                _NewSerialNumberCommand = value;
                OnPropertyChanged(nameof(NewSerialNumberCommand));
            }
        }
        //Ak máme pomocný pohyb typu 1(Výdaj = v tomto prípade náhrada produktu při výrobě) tak načítame vzorové dáta VČ-kov z OBERONu.
        private IXVOTRO.UI.CommonPages.SerialNumbers.SerialNumberAvailableListPage tmp_SerialNumberAvailableListPage;
        /// <summary>
        /// Serial numbers that can be picked for an Expenditure movement. Scans are matched against
        /// it, and it is passed to the selection page. It is never null after the constructor runs.
        /// </summary>
        private List<SerialNumber> SerialNumberAvailableList;
        /// <summary>
        /// Makes `Dispose(bool)` run its cleanup only once, however often it is called.
        /// </summary>
        private Boolean disposedValue;

        /// <summary>
        /// Quantity of the movement line as passed in. The same value also goes to
        /// `LoadProperties`.
        /// </summary>
        private decimal AmountDocumentItem;
        //Ak pomocný pohyb je Výdajom tak zobrazíme voľné VČ-čka.
        private MovementDocument_Type.enm_MovementTypes MovementType;
        /// <summary>
        /// Builds the view model for one movement line. Commands are created first, so they exist
        /// even if a later step throws. Any exception is logged and swallowed, so the object can
        /// end up partly built.
        /// </summary>
        public ProductionNumbersViewModel(List<SerialNumber> u_SerialNumberAvailableList,
                                List<SerialNumberItem> u_SerialNumberItemList,
                                MovementDocument_Type.enm_MovementTypes u_MovementType,
                                decimal u_Amount)
        {
            try
            {
                InitializeCommands();
                MovementType = u_MovementType;

                // A null list becomes an empty one, so later lookups by index and the selection
                // page never get null.
                if (u_SerialNumberAvailableList is null)
                {
                    SerialNumberAvailableList = new List<SerialNumber>();
                }
                else
                {
                    SerialNumberAvailableList = u_SerialNumberAvailableList;
                }
                AmountDocumentItem = u_Amount;

                // `SerialNumberModels` is still null at this point in construction, so a new
                // collection is created here. The `Clear` check only matters if it already held
                // items.
                if (SerialNumberModels is null)
                {
                    SerialNumberModels = new ObservableCollection<SerialNumberModel>();
                }

                if (SerialNumberModels.Count != 0)
                {
                    SerialNumberModels.Clear();
                }
                // A null item list gives an empty start. Each item is copied into a new model in
                // the order given, with no sorting.
                foreach (var tmp_SerialNumberItem in u_SerialNumberItemList ?? Enumerable.Empty<SerialNumberItem>())
                {
                    var tmp_SerialNumberModel = new SerialNumberModel();
                    tmp_SerialNumberModel.From_SerialNumber(tmp_SerialNumberItem);
                    SerialNumberModels.Add(tmp_SerialNumberModel);
                }
                // Must run after the collection is filled, so that the comparisons against the
                // stock card's amount see the loaded entries.
                LoadProperties(u_Amount);
            }
            catch (Exception ex)
            {
                // The error is only logged; nothing is shown to the user.
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - ProductionNumbersViewModel Constructor: {ex.Message}.");
            }
        }
        private ObservableCollection<SerialNumberModel> prp_SerialNumberModels;
        public ObservableCollection<SerialNumberModel> SerialNumberModels
        {
            get { return prp_SerialNumberModels; }
            set
            {
                // Setting a new collection instance raises PropertyChanged for every derived
                // property that reads it. Changes inside the same collection are announced through
                // `Properties_update` instead.
                if (Equals(SerialNumberModels, value))
                { return; }
                prp_SerialNumberModels = value;
                OnPropertyChanged(nameof(SerialNumber_Count));
                OnPropertyChanged(nameof(SerialNumbersAmount));
                OnPropertyChanged(nameof(SerialNumberAmount));
                OnPropertyChanged(nameof(SerialNumbersAmountEqual));
                OnPropertyChanged(nameof(SerialNumbersNeedToAdd));
                OnPropertyChanged(nameof(SerialNumberModels));
            }
        }

        public string SerialNumber_Count
        {
            get
            {
                // Adds the entry count in brackets after the localized label, for example "[3]"
                // when there are three models.
                return $"{IXVOTRO.Resources.Language.AppResources.lbl_ProductionNumbers} [{SerialNumberModels.Count.ToString()}]"; ;
            }
        }

        public string SerialNumberAmount
        {
            get
            {
                try
                {
                    // The text form of `SerialNumbersAmount`, so the sum is shown with the default
                    // formatting of decimal.
                    return $"{SerialNumbersAmount.ToString()}";
                }
                catch (Exception)
                {
                }
                return $"{SerialNumbersAmount.ToString()}";
            }
        }

        public string Amount
        {
            get
            {
                // The quantity the serial numbers must add up to, taken from the stock card model
                // built in `LoadProperties`.
                return $"{StockCardModel.Amount}";
            }
        }

        private StockCardSerialNumberModel _StockCardModel;
        public StockCardSerialNumberModel StockCardModel
        {
            get { return _StockCardModel; }
            set
            {
                // Replacing the stock card model changes the target quantity, so both the status
                // color and the remaining count are announced again.
                if (Equals(_StockCardModel, value))
                { return; }
                _StockCardModel = value;
                OnPropertyChanged(nameof(Amount));
                OnPropertyChanged(nameof(SerialNumbersAmountEqual));
                OnPropertyChanged(nameof(SerialNumbersNeedToAdd));
                OnPropertyChanged(nameof(StockCardModel));
            }
        }

        public Color SerialNumbersAmountEqual
        {
            //Ak sa množstvo sériových čísiel rovná celkovému množstvu pohybu tak zelená farba inak červená.
            get
            {
                // Compares the summed amounts with the stock card's amount. For example, a target
                // of 5 with entries of 2 and 3 makes 5 and gives the first color; entries of 2 and
                // 2 make 4 and give the second.
                if (SerialNumbersAmount == StockCardModel.Amount)
                {
                    return Color.FromHex("519A25");
                }
                else
                {
                    return Color.FromHex("BE4646");
                }
            }
        }

        public decimal SerialNumbersAmount
        {
            get
            {
                // The sum starts at 0, so an empty or null collection gives 0.
                decimal tmp_SerialNumbersAmount = 0;
                try
                {
                    // Adds up every entry's Amount, not the number of entries, so one entry with
                    // amount 3 counts as 3.
                    foreach (var SerialNumberModel in SerialNumberModels ?? Enumerable.Empty<SerialNumberModel>())
                    {
                        tmp_SerialNumbersAmount += SerialNumberModel.Amount;
                    }
                    return tmp_SerialNumbersAmount;
                }
                catch (Exception)
                {
                }
                return tmp_SerialNumbersAmount;
            }
        }
        public decimal SerialNumbersNeedToAdd
        {
            get
            {
                // Starts at 1, and stays 1 if the subtraction throws, for example when
                // `StockCardModel` is null. So a failed load still reports something to add.
                decimal tmp_SerialNumbersNeedToAdd = 1;
                try
                {
                    // Target minus what is already entered. For example, 5 minus 3 gives 2. The
                    // result is 0 when the two match and negative when too much is entered.
                    tmp_SerialNumbersNeedToAdd = StockCardModel.Amount - SerialNumbersAmount;
                }
                catch (Exception)
                {
                }
                return tmp_SerialNumbersNeedToAdd;
            }
        }

        public Boolean ShowAvailableSerialNumbers
        {
            get
            {
                try
                {
                    // The list of free serial numbers is shown only for Expenditure movements.
                    // Every other movement type hides it.
                    if (this.MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                }
                return false;
            }
        }


        #region "Commands"
        private void InitializeCommands()
        {
            try
            {
                // Back just pops the current page off the main navigation stack, without saving.
                BackCommand = new Command(async () => { await Application.Current.MainPage.Navigation.PopAsync(); });
                // The Delete and Edit commands get the tapped model as their command parameter.
                DeleteItemCommand = new Command<SerialNumberModel>(async (SerialNumberModel SerialNumberModel) => { await SerialNumberDelete(SerialNumberModel); });
                EditItemCommand = new Command<SerialNumberModel>(async (SerialNumberModel SerialNumberModel) => { await SerialNumberEdit(SerialNumberModel); });
                NewSerialNumberCommand = new Command(async () => { await SerialNumberNew(); });
                SaveSerialNumbersCommand = new Command(async () => { await SaveSerialNumbers(); });
            }
            catch (Exception ex)
            {
                // If wiring fails, the remaining commands stay null and the error is logged.
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }
        /// <summary>
        /// Converts the models to items. If conversion fails, shows the error and stays on the
        /// page. If it succeeds, navigates back and then broadcasts the list.
        /// </summary>
        private async Task SaveSerialNumbers()
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();
            try
            {
                List<SerialNumberItem> tmp_SerialNumberList = new List<SerialNumberItem>();
                // The conversion fills `tmp_SerialNumberList` through the ref argument and returns
                // a result object. Its `Result` flag decides whether the save goes on.
                tmp_Result = _AppEngine.RunTimeData.SerialNumberFeatures.ConvertModelsToSerialNumberItem(SerialNumberModels.ToList(), ref tmp_SerialNumberList);
                if (!tmp_Result.Result)
                {
                    ShowErrorPopup(tmp_Result);
                    return;
                }
                // Navigation back is awaited before the message is sent. Listeners therefore get
                // the saved list once this page has been left.
                await _AppEngine.IXVOTRONavigation.GoBack(true);
                // The saved list goes out as a `SaveSerialNumberItemMessage` on the default
                // WeakReferenceMessenger.
                WeakReferenceMessenger.Default.Send(new IXVOTRO.Messages.Common.SerialNumbers.SaveSerialNumberItemMessage(tmp_SerialNumberList));
                return;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 1, $"{getClassName()} - SaveSerialNumbers error: {ex.Message}.");
                return;
            }
        }
        /// <summary>
        /// An async void handler for a scan. Only Android scans are accepted. Communicate movements
        /// add the scanned code with amount 1. Expenditure movements take the details of a matching
        /// free number, or ask the user before adding an unknown code. Other movement types ignore
        /// the scan.
        /// </summary>
        private async void z_BarcodeScanned(string u_barcode)
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();
            try
            {
                //Ak je to windows tak vychádzame pri sériovych číslach z toho že sa používajú držadlá kde skener číta iba do poľa v ktorom aplikácia počúva keďže aplikácia ma viac políčok pre čítanie tak toto nevieme spraviť.
                if (Device.RuntimePlatform != Device.Android)
                {
                    return;
                }
                if (string.IsNullOrEmpty(u_barcode))
                {
                    return;
                }
                // Clearing the selection makes `z_AddSerialNumber` take its add path. Without
                // this, a scan made after editing would overwrite the entry that was being edited.
                if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected is not null)
                {
                    _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected = null;
                }

                if (this.MovementType == MovementDocument_Type.enm_MovementTypes.Communicate)
                {
                    SerialNumber tmp_SerialNumber = new SerialNumber()
                    {
                        Number = u_barcode,
                        Amount = 1
                    };
                    tmp_Result = z_AddSerialNumber(tmp_SerialNumber);
                    if (!tmp_Result.Result)
                    {
                        // Duplicates and other add failures show as a short toast, not as a
                        // blocking popup.
                        ShowInfoToastPopup(tmp_Result.Message);
                        return;
                    }
                }
                else if (this.MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
                {
                    SerialNumber tmp_SerialNumber = null;
                    // Looks for the code in the free list, ignoring case. With no match,
                    // `FirstOrDefault` gives null and `IndexOf` returns -1.
                    var indexM = this.SerialNumberAvailableList.IndexOf(this.SerialNumberAvailableList.Where(SerialNumber => SerialNumber.Number.ToLower() == u_barcode.ToLower()).FirstOrDefault());
                    if (indexM >= 0)
                    {
                        // A new object copies the amount and dates from the free number, so the
                        // entry keeps that number's amount rather than 1.
                        tmp_SerialNumber = new SerialNumber()
                        {
                            Amount = this.SerialNumberAvailableList[indexM].Amount,
                            Number = this.SerialNumberAvailableList[indexM].Number,
                            DateProduction = this.SerialNumberAvailableList[indexM].DateProduction,
                            DateWarrantedIn = this.SerialNumberAvailableList[indexM].DateWarrantedIn,
                            DateWarrantedOut = this.SerialNumberAvailableList[indexM].DateWarrantedOut
                        };
                    }
                    else
                    {
                        // The dialog has to run on the UI thread. The `TaskCompletionSource` lets
                        // this handler wait for the answer from another thread.
                        var tmp_Tcs = new TaskCompletionSource<bool>();
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            try
                            {
                                var IsSure = await Application.Current.MainPage.DisplayAlert("IXVOTRO", $"Výrobné číslo '{u_barcode}' nie je v evidencii (nebolo zaevidované). Pokračovať ?", IXVOTRO.Resources.Language.AppResources.lbl_YES, IXVOTRO.Resources.Language.AppResources.lbl_NO);
                                tmp_Tcs.SetResult(IsSure);
                            }
                            finally
                            {
                                // If `DisplayAlert` throws, this still completes the task with
                                // false, so the awaiting code does not hang. After a normal
                                // `SetResult`, `TrySetResult` does nothing.
                                tmp_Tcs.TrySetResult(false);
                            }
                        });
                        //Čakať na odpoveď dialógu
                        if (await tmp_Tcs.Task)
                        {
                            // A confirmed unknown code is added with amount 1 and no dates.
                            tmp_SerialNumber = new SerialNumber()
                            {
                                Amount = 1,
                                Number = u_barcode
                            };
                        }
                    }
                    // Stays null when the user answers No. Nothing is added then.
                    if (tmp_SerialNumber is null)
                    {
                        return;
                    }

                    tmp_Result = z_AddSerialNumber(tmp_SerialNumber);
                    if (!tmp_Result.Result)
                    {
                        ShowInfoToastPopup(tmp_Result.Message);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_BarcodeScanned: {ex.Message}.");
            }
        }
        /// <summary>
        /// Pridať nové výrobné číslo z emesseningerom ak nie je na zozname nové tak pridáme ak čislo už na zozname je tak uložíme zmeny.
        /// </summary>
        /// <param name="u_SerialNumber"></param>
        private void z_AddSerialNumberMessage(SerialNumber u_SerialNumber)
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();
            try
            {
                // Adds or updates the entry first. On failure, the reason is shown and the list is
                // not sorted again.
                tmp_Result = z_AddSerialNumber(u_SerialNumber);
                if (!tmp_Result.Result)
                {
                    ShowInfoToastPopup(tmp_Result.Message);
                    return;
                }
                // The update path can change an entry's number. So the list is sorted by number
                // and put back into the same collection instance, which keeps bound views attached
                // to it.
                var tmp_SerialNumberModels = new List<SerialNumberModel>(SerialNumberModels.OrderBy(SerialNumberModel => SerialNumberModel.SerialNumber)).ToList();
                SerialNumberModels.Clear();
                foreach (var tmp_SerialNumberModel in tmp_SerialNumberModels)
                {
                    SerialNumberModels.Add(tmp_SerialNumberModel);
                }
            }
            catch (Exception ex)
            {

                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_AddSerialNumberMessage: {ex.Message}.");
            }
        }
        /// <summary>
        /// Pridať nové výrobné číslo ak nie je na zozname nové tak pridáme ak čislo už na zozname je tak uložíme zmeny.
        /// </summary>
        /// <param name="u_SerialNumber"></param>
        /// <returns></returns>
        private ZalvonoException z_AddSerialNumber(SerialNumber u_SerialNumber)
        {

            ZalvonoException tmp_Result = ZalvonoException.GetDefault();
            try
            {
                // A null input is reported as a failed result, not thrown.
                if (u_SerialNumber is null)
                {
                    return ZalvonoException.Get($"Chyba pri vytvorení nového sériového čísla. Objekt sériového čísla je prázdny.", 1, ZalvonoException.enm_ExceptionTypes._NONE);
                }
                if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected is null)
                {
                    SerialNumberModel tmp_SerialNumberModel = new SerialNumberModel()
                    {
                        SerialNumber = u_SerialNumber.Number,
                        Amount = u_SerialNumber.Amount,
                        Date_Production = u_SerialNumber.DateProduction,
                        Date_Warranted_In = u_SerialNumber.DateWarrantedIn,
                        Date_Warranted_Out = u_SerialNumber.DateWarrantedOut,
                    };
                    var index = -1;
                    // Duplicates are checked ignoring case. For example, "ab12" is rejected when
                    // "AB12" is already listed.
                    if ((index = this.SerialNumberModels.IndexOf(this.SerialNumberModels.Where(SerialNumberModel => SerialNumberModel.SerialNumber.ToLower() == tmp_SerialNumberModel.SerialNumber.ToLower()).FirstOrDefault())) >= 0)
                    {
                        return ZalvonoException.Get($"Výrobné číslo '{u_SerialNumber.Number}' už v zozname existuje.", 1, ZalvonoException.enm_ExceptionTypes._NONE);
                    }
                    else
                    {
                        // Inserts before the first entry whose number is greater, which keeps an
                        // ascending order. For example, adding "A2" to ["A1", "A3"] inserts it at
                        // index 1. Setting the local variable to null marks that the insert has
                        // been done.
                        for (int i = 0; i < SerialNumberModels.Count; i++)
                        {
                            if (SerialNumberModels[i].SerialNumber.CompareTo(tmp_SerialNumberModel.SerialNumber) > 0)
                            {
                                SerialNumberModels.Insert(i, tmp_SerialNumberModel);
                                tmp_SerialNumberModel = null;
                                break;
                            }
                        }
                        // If no greater entry exists, or the list is empty, the new entry goes at
                        // the end.
                        if (tmp_SerialNumberModel is not null)
                        {
                            SerialNumberModels.Add(tmp_SerialNumberModel);
                        }
                    }
                }
                else
                {
                    // The update path finds the entry by the selected number's old value, ignoring
                    // case. No duplicate check is made against the new number.
                    var iIndex = SerialNumberModels.IndexOf(SerialNumberModels.Where(SerialNumberModel => SerialNumberModel.SerialNumber.ToLower() == _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.Number.ToLower()).FirstOrDefault());
                    // If the selected number is no longer in the list, nothing changes, yet the
                    // method still reports success.
                    if (iIndex >= 0)
                    {
                        SerialNumberModels[iIndex].Amount = u_SerialNumber.Amount;
                        SerialNumberModels[iIndex].SerialNumber = u_SerialNumber.Number;
                        SerialNumberModels[iIndex].Date_Production = u_SerialNumber.DateProduction;
                        SerialNumberModels[iIndex].Date_Warranted_In = u_SerialNumber.DateWarrantedIn;
                        SerialNumberModels[iIndex].Date_Warranted_Out = u_SerialNumber.DateWarrantedOut;
                    }
                }
                // Raises PropertyChanged for the count label, the amount text and the status color
                // after the change.
                Properties_update();
                tmp_Result.Result = true;
                return tmp_Result;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_AddSerialNumber: {ex.Message}.");
                // Exceptions become a failed result holding the exception message, so callers can
                // show it.
                tmp_Result = ZalvonoException.Get($"Chyba pri vytvorení nového sériového čísla. " + ex.Message, 1, ZalvonoException.enm_ExceptionTypes._NONE);
            }
            return tmp_Result;
        }
        /// <summary>
        /// Vymazať výrobné číslo zo zoznamu.
        /// </summary>
        /// <param name="u_SerialNumber"></param>
        /// <returns></returns>
        private ZalvonoException z_DeleteSerialNumber(string u_SerialNumber)
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();
            try
            {
                var iIndex = SerialNumberModels.IndexOf(SerialNumberModels.Where(SerialNumberModel => SerialNumberModel.SerialNumber.ToLower() == u_SerialNumber.ToLower()).FirstOrDefault());
                if (iIndex >= 0)
                {
                    SerialNumberModels.RemoveAt(iIndex);
                }
                Properties_update();
                tmp_Result.Result = true;
                return tmp_Result;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_DeleteSerialNumber: {ex.Message}.");
                tmp_Result = ZalvonoException.Get($"Chyba pri vymazaní sériového čísla. " + ex.Message, 1, ZalvonoException.enm_ExceptionTypes._NONE);
            }
            return tmp_Result;
        }
        private void LoadProperties(decimal u_Amount)
        {
            try
            {
                StockCardModel = new StockCardSerialNumberModel();
                // The target quantity depends on the stock card that is currently selected in the
                // runtime data, together with the given amount. The `StockCardModel` setter
                // announces the change.
                StockCardModel.FromStockCard(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected, u_Amount);

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - LoadProperties: {ex.Message}.");
            }
        }
        /// <summary>
        /// Asks for confirmation and then deletes the tapped entry. `IsRunning` blocks repeated
        /// taps while the dialog is open. The finally block resets it on every path, including the
        /// early return for a null model.
        /// </summary>
        private async Task SerialNumberDelete(SerialNumberModel u_SerialNumberModel)
        {
            if (IsRunning)
            { return; }
            try
            {
                ZalvonoException tmp_Result = ZalvonoException.GetDefault();
                IsRunning = true;
                if (u_SerialNumberModel is null)
                {
                    return;
                }

                //Vytvorenie TaskCompletionSource
                var tmp_Tcs = new TaskCompletionSource<bool>();

                // Volanie hlavného vlákna
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        // Zobrazenie dialógu na hlavnom vlákne
                        var IsSure = await Application.Current.MainPage.DisplayAlert("IXVOTRO",
                                                                                           $"Vymazať sériové číslo '" + u_SerialNumberModel.SerialNumber + $"' ?",
                                                                                           IXVOTRO.Resources.Language.AppResources.lbl_YES,
                                                                                           IXVOTRO.Resources.Language.AppResources.lbl_NO);

                        tmp_Tcs.SetResult(IsSure);
                    }
                    finally
                    {
                        tmp_Tcs.TrySetResult(false);
                    }
                });

                // Čakať na výsledok z hlavného vlákna
                if (await tmp_Tcs.Task)
                {
                    tmp_Result = z_DeleteSerialNumber(u_SerialNumberModel.SerialNumber);
                    if (!tmp_Result.Result)
                    {
                        ShowErrorPopup(tmp_Result);
                        return;
                    }
                }
                // `Task.Delay(0)` finishes at once. It adds no real wait.
                await Task.Delay(0);
                return;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - SerialNumberDelete: {ex.Message}.");
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }
        /// <summary>
        /// Stores the tapped entry as `SerialNumber_Selected` and opens the edit page. The result
        /// comes back as a `SerialNumberEditMessage`, and `z_AddSerialNumber` then handles it as an
        /// update because the selection is still set.
        /// </summary>
        private async Task SerialNumberEdit(SerialNumberModel u_SerialNumberModel)
        {
            if (IsRunning)
            { return; }
            try
            {
                IsRunning = true;
                if (u_SerialNumberModel is null)
                {
                    return;
                }
                _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected = _AppEngine.RunTimeData.SerialNumberFeatures.ConvertToSerialNumberFromModel(u_SerialNumberModel);
                await _AppEngine.IXVOTRONavigation.GoPage(IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.SerialNumberEditPage, true);
                return;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - SerialNumberEdit: {ex.Message}.");
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }
        /// <summary>
        /// Starts a new entry. The selection is cleared first, so whatever comes back is added, not
        /// used to overwrite an entry. Communicate movements open the edit page; Expenditure
        /// movements open the page of free numbers.
        /// </summary>
        private async Task SerialNumberNew()
        {
            if (IsRunning)
            { return; }
            try
            {
                IsRunning = true;
                if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected is not null)
                {
                    _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected = null;
                }

                if (this.MovementType == MovementDocument_Type.enm_MovementTypes.Communicate)
                {
                    await _AppEngine.IXVOTRONavigation.GoPage(IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.SerialNumberEditPage, true);
                    return;
                }
                else if (this.MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
                {
                    // Any earlier selection page is disposed before a new one replaces it, so this
                    // field holds at most one page at a time.
                    if (tmp_SerialNumberAvailableListPage is not null)
                    {
                        tmp_SerialNumberAvailableListPage.Dispose();
                        tmp_SerialNumberAvailableListPage = null;
                    }
                    // The selection page gets the free list and the quantity still missing, for
                    // example 2 when the target is 5 and 3 is entered.
                    tmp_SerialNumberAvailableListPage = new SerialNumberAvailableListPage(SerialNumberAvailableList, SerialNumbersNeedToAdd);
                    await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_SerialNumberAvailableListPage, false);
                }
                return;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - SerialNumberNew: {ex.Message}.");
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }
        #endregion
        /// <summary>
        /// Announces only the properties shown after an add or delete: the amount text, the count
        /// label and the status color.
        /// </summary>
        private void Properties_update()
        {
            try
            {
                OnPropertyChanged(nameof(SerialNumberAmount));
                OnPropertyChanged(nameof(SerialNumber_Count));
                OnPropertyChanged(nameof(SerialNumbersAmountEqual));
            }
            catch (Exception)
            {
            }
        }

        #region "Destructor"
        /// <summary>
        /// Registers for both scanner messages and edit results each time the page appears.
        /// </summary>
        internal void OnAppearing()
        {
            WeakReferenceMessenger.Default.Register<IXVOTRO.Messages.HardwareScanner.HardwareScannerCodeScannedMessage>(this);
            WeakReferenceMessenger.Default.Register<IXVOTRO.Messages.Common.SerialNumbers.SerialNumberEditMessage>(this);
        }
        /// <summary>
        /// Only scanner messages stop when the page is hidden. Edit results stay registered, so an
        /// edit page shown on top can still send its result here.
        /// </summary>
        internal void OnDisappearing()
        {
            WeakReferenceMessenger.Default.Unregister<IXVOTRO.Messages.HardwareScanner.HardwareScannerCodeScannedMessage>(this);
        }
        /// <summary>
        /// Unregisters every message for this instance and disposes the selection page, only when
        /// called with disposing set to true. `disposedValue` is set in either case.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakReferenceMessenger.Default.UnregisterAll(this);

                    if (tmp_SerialNumberAvailableListPage is not null)
                    {
                        tmp_SerialNumberAvailableListPage.Dispose();
                        tmp_SerialNumberAvailableListPage = null;
                    }
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Nemeňte tento kód. Umiestnite kód na čistenie vo vyššie metóde "Dispose(Boolean disposing)".
            Dispose(disposing: true);
            // No finalizer work is needed once Dispose has run.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
