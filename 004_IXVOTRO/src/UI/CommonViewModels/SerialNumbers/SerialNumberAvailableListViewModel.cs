/*
 * Shows the serial or production numbers available for the selected stock card and hands one back
 * to the previous page. The constructor copies the entries with a positive amount into models and
 * fixes the numbering mode, which picks the labels and how a scan is counted. A tap through
 * ItemSelectedCommand or a hardware scan builds a SerialNumber, awaits the back navigation, and
 * only then sends it in a SerialNumberEditMessage. Scans arrive only between OnAppearing and
 * OnDisappearing or Dispose, which register and unregister this instance on the default
 * weak-reference messenger. NewSerialNumberCommand instead swaps this page for the serial number
 * edit page.
 */
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Messages.Common.SerialNumbers;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Models.Common.SerialNumbers;
using IXVOTRO.Resources.Language;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.SerialNumbers;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonViewModels.SerialNumbers
{
    public class SerialNumberAvailableListViewModel : BaseViewModel, IDisposable, IRecipient<HardwareScannerCodeScannedMessage>
    {
        /// <summary>
        /// Falls back to plain serial number mode when no stock card is selected; it decides the
        /// labels and whether a scanned production number gets one added to its amount.
        /// </summary>
        private Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode StockCard_SerialNumbers_Mode;

        #region IRecipient
        /// <summary>
        /// Called by the messenger only while this instance is registered, so scans made on other
        /// pages never reach this list.
        /// </summary>
        void IRecipient<HardwareScannerCodeScannedMessage>.Receive(HardwareScannerCodeScannedMessage Barcode)
        {
            z_BarcodeScanned(Barcode.Value);
        }
        #endregion

        #region ICommand

        private ICommand cmdBackCommand;
        public ICommand BackCommand
        {
            get => cmdBackCommand;
            private set
            {
                if (Equals(cmdBackCommand, value))
                {
                    return;
                }
                cmdBackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }
        private ICommand cmdItemSelectedCommand;
        public ICommand ItemSelectedCommand
        {
            get => cmdItemSelectedCommand;
            private set
            {
                if (Equals(cmdItemSelectedCommand, value))
                {
                    return;
                }
                cmdItemSelectedCommand = value;
                OnPropertyChanged(nameof(ItemSelectedCommand));
            }
        }

        private ICommand cmdNewSerialNumberCommand;
        public ICommand NewSerialNumberCommand
        {
            get => cmdNewSerialNumberCommand;
            private set
            {
                if (Equals(cmdNewSerialNumberCommand, value))
                {
                    return;
                }
                cmdNewSerialNumberCommand = value;
                OnPropertyChanged(nameof(NewSerialNumberCommand));
            }
        }

        #endregion

        /// <summary>
        /// Count still needed by the caller; it caps the amount returned for a tapped entry and
        /// becomes the amount of an unlisted scanned number. The default of 1 is replaced by the
        /// constructor.
        /// </summary>
        private decimal SerialNumbersNeedToAdd = 1;
        private bool disposedValue;

        /// <summary>
        /// Any exception here is logged and swallowed, so the instance can end up with its commands
        /// but a partly filled list. A null source list is treated as empty.
        /// </summary>
        public SerialNumberAvailableListViewModel(List<SerialNumber> u_SerialNumberList, decimal u_SerialNumbersNeedToAdd)
        {
            try
            {
                // Commands are created first so the buttons still work if a later step throws.
                InitializeCommands();
                SerialNumbersNeedToAdd = u_SerialNumbersNeedToAdd;
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected == null)
                {
                    StockCard_SerialNumbers_Mode = Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode.SerialNumber;
                }
                else
                {
                    StockCard_SerialNumbers_Mode = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.SerialNumbersMode;
                }
                // The backing field is always null in a new instance, so this assigns an empty
                // list, and the setter raises change notices for both the list and the count
                // label.
                if (SerialNumberModels == null)
                {
                    SerialNumberModels = new List<SerialNumberModel>();
                }

                foreach (SerialNumber LHS_Item in u_SerialNumberList ?? Enumerable.Empty<SerialNumber>())
                {
                    SerialNumberModel To_Add = new SerialNumberModel();
                    To_Add.From_SerialNumber(LHS_Item);
                    // Entries with an amount of zero or less are dropped; for example, amounts 2,
                    // 0 and -1 keep only the first entry.
                    if (To_Add.Amount > 0)
                    {
                        SerialNumberModels.Add(To_Add);
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                string.Format($"{getClassName()} - {nameof(SerialNumberEditViewModel)} Constructor: {ex.Message}."));
            }
        }

        private List<SerialNumberModel> prp_SerialNumberModels;
        /// <summary>
        /// The setter compares references only, so adding items to the current list raises no
        /// notification; assign a new list to refresh the view and the count label.
        /// </summary>
        public List<SerialNumberModel> SerialNumberModels
        {
            get => prp_SerialNumberModels;
            set
            {
                if (Equals(SerialNumberModels, value))
                {
                    return;
                }
                prp_SerialNumberModels = value;
                OnPropertyChanged(nameof(SerialNumber_Count));
                OnPropertyChanged(nameof(SerialNumberModels));
            }
        }

        /// <summary>
        /// Label plus the current count in brackets; for example, three entries in production
        /// number mode give the production numbers label followed by " [3]".
        /// </summary>
        public string SerialNumber_Count
        {
            get
            {
                if (StockCard_SerialNumbers_Mode == Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber)
                {
                    return $"{AppResources.lbl_ProductionNumbers} [{SerialNumberModels.Count}]";
                }
                return $"{AppResources.lbl_SerialNumbers} [{SerialNumberModels.Count}]";
            }
        }
        public string SerialNumbers_AvailableTitle
        {
            get
            {
                if (StockCard_SerialNumbers_Mode == Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber)
                {
                    return $"{AppResources.lbl_ProductionNumberAvailableList}";
                }
                return $"{AppResources.lbl_SerialNumberAvailableList}";
            }
        }
        private void InitializeCommands()
        {
            try
            {
                // Back only pops the page and sends no result.
                BackCommand = new Command(async () =>
                {
                    await Application.Current.MainPage.Navigation.PopAsync();
                });
                NewSerialNumberCommand = new Command(async () =>
                {
                    await SerialNumberNew();
                });
                // The tapped model arrives as the command parameter; a null parameter is ignored
                // by SerialNumberSelected.
                ItemSelectedCommand = new Command<SerialNumberModel>(async (SerialNumberModel) =>
                {
                    await SerialNumberSelected(SerialNumberModel);
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    string.Format($"{getClassName()} - {nameof(InitializeCommands)}: {ex.Message}."));
            }
        }
        private async Task SerialNumberNew()
        {
            // Drops a second tap while the first navigation is still running; the finally block
            // clears the flag even when navigation throws.
            if (IsRunning)
            {
                return;
            }
            try
            {
                IsRunning = true;
                // This list is popped before the edit page opens, so going back from the edit page
                // does not return here.
                await Application.Current.MainPage.Navigation.PopAsync();
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.SerialNumberEditPage, true);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    string.Format($"{getClassName()} - {nameof(SerialNumberNew)}: {ex.Message}."));
            }
            finally
            {
                IsRunning = false;
            }
        }
        /// <summary>
        /// Async void because the synchronous Receive calls it; every error is caught and logged
        /// here, since no caller could observe it. Only non-empty scans on Android are handled.
        /// </summary>
        private async void z_BarcodeScanned(string u_barcode)
        {
            if ((Device.RuntimePlatform == Device.Android) &&
                (!string.IsNullOrEmpty(u_barcode)))
            {
                try
                {
                    // Clears the globally selected serial number before a scan result is produced.
                    if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected != null)
                    {
                        _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected = null;
                    }
                    SerialNumber NewSerialNumber = null;

                    // Matches the number without regard to case; if nothing matches,
                    // FirstOrDefault gives null and IndexOf returns -1, which leads to the
                    // unlisted branch. When two entries share a number, the first one wins.
                    int ItemIndex = SerialNumberModels.IndexOf(SerialNumberModels.Where((SerialNumberModel) => SerialNumberModel.SerialNumber.ToLower() == u_barcode.ToLower()).FirstOrDefault());
                    if (ItemIndex >= 0)
                    {
                        // In production number mode a listed number comes back with its amount
                        // raised by one (listed 4 is sent as 5); in other modes the listed amount
                        // is returned unchanged.
                        if (StockCard_SerialNumbers_Mode == Solletia.OBERON.Stock.StockCards.StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber)
                        {
                            NewSerialNumber = new SerialNumber
                            {
                                Amount = SerialNumberModels[ItemIndex].Amount + 1,
                                Number = SerialNumberModels[ItemIndex].SerialNumber,
                                DateProduction = SerialNumberModels[ItemIndex].Date_Production,
                                DateWarrantedIn = SerialNumberModels[ItemIndex].Date_Warranted_In,
                                DateWarrantedOut = SerialNumberModels[ItemIndex].Date_Warranted_Out
                            };
                        }
                        else
                        {
                            NewSerialNumber = new SerialNumber
                            {
                                Amount = SerialNumberModels[ItemIndex].Amount,
                                Number = SerialNumberModels[ItemIndex].SerialNumber,
                                DateProduction = SerialNumberModels[ItemIndex].Date_Production,
                                DateWarrantedIn = SerialNumberModels[ItemIndex].Date_Warranted_In,
                                DateWarrantedOut = SerialNumberModels[ItemIndex].Date_Warranted_Out
                            };
                        }

                    }
                    else
                    {
                        // --> Nesnazi sa pouzit novo zavedeny cislo
                        TaskCompletionSource<bool> tmp_Tcs = new TaskCompletionSource<bool>();
                        // The alert has to run on the main thread; the completion source carries
                        // the answer back to this method, which awaits it.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            try
                            {
                                bool Confirmed = await Application.Current.MainPage.DisplayAlert("IXVOTRO",
                                    string.Format($"Sériové alebo výrobné číslo '{u_barcode}' nie je v evidencii (nebolo zaevidované). Pokračovať ?"),
                                    AppResources.lbl_YES, AppResources.lbl_NO);
                                tmp_Tcs.SetResult(Confirmed);
                            }
                            finally
                            {
                                // After SetResult this call does nothing; it completes the task
                                // with false only when the alert throws, so the await below cannot
                                // wait forever.
                                tmp_Tcs.TrySetResult(false);
                            }
                        });
                        // On a "no" answer NewSerialNumber stays null, and that null is still sent
                        // after the back navigation.
                        if (await tmp_Tcs.Task)
                        {
                            // --> Nie je v evidencii ,ale ide sa pouzit -> vracia sa zadane cislo
                            NewSerialNumber = new SerialNumber
                            {
                                Amount = SerialNumbersNeedToAdd,
                                Number = u_barcode
                            };
                            // A needed count of zero or less would give a non-positive amount, so
                            // it is raised to 1; 0 becomes 1, while 2.5 stays 2.5.
                            if (NewSerialNumber.Amount <= 0)
                            {
                                NewSerialNumber.Amount = 1;
                            }
                        }
                    }
                    // Back navigation is awaited before the message goes out, in every branch
                    // including the declined one.
                    await _AppEngine.IXVOTRONavigation.GoBack(true);
                    WeakReferenceMessenger.Default.Send(new SerialNumberEditMessage(NewSerialNumber));
                    NewSerialNumber = null;
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                        string.Format($"{getClassName()} - {nameof(z_BarcodeScanned)}: {ex.Message}."));
                }
            }
        }
        /// <summary>
        /// Copies the tapped model into a new SerialNumber, limits its amount to what is still
        /// needed, navigates back and then sends it to subscribers of SerialNumberEditMessage.
        /// </summary>
        private async Task SerialNumberSelected(SerialNumberModel u_SerialNumberModel)
        {
            ZalvonoException oException = ZalvonoException.GetDefault();

            try
            {
                if (u_SerialNumberModel == null)
                {
                    return;
                }
                SerialNumber mySerialNumber = new SerialNumber
                {
                    Number = u_SerialNumberModel.SerialNumber,
                    Amount = u_SerialNumberModel.Amount,
                    DateProduction = u_SerialNumberModel.Date_Production,
                    DateWarrantedIn = u_SerialNumberModel.Date_Warranted_In,
                    DateWarrantedOut = u_SerialNumberModel.Date_Warranted_Out
                };
                // The amount is only ever lowered: need 3 with amount 5 sends 3; need 0 with
                // amount 5 sends 1; need 5 with amount 2 sends 2 unchanged.
                if (SerialNumbersNeedToAdd < mySerialNumber.Amount)
                {
                    if (SerialNumbersNeedToAdd <= 0)
                    {
                        mySerialNumber.Amount = 1;
                    }
                    else
                    {
                        mySerialNumber.Amount = SerialNumbersNeedToAdd;
                    }
                }
                // Same order as for scans: the back navigation finishes before the message is
                // sent.
                await _AppEngine.IXVOTRONavigation.GoBack(true);
                WeakReferenceMessenger.Default.Send(new SerialNumberEditMessage(mySerialNumber));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1,
                    string.Format($"{getClassName()} - {nameof(SerialNumberSelected)} error: {ex.Message}."));
            }
        }
        internal void OnAppearing()
        {
            // Registers for every IRecipient interface this class implements, which here is only
            // the scanner message.
            WeakReferenceMessenger.Default.RegisterAll(this);
        }
        internal void OnDisappearing()
        {
            // Unregistering here stops scans made on the next page from also being handled by this
            // hidden list.
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }
        /// <summary>
        /// The disposedValue flag makes repeat calls do nothing; unregistering again after
        /// OnDisappearing removes nothing further.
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
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

    }
}
