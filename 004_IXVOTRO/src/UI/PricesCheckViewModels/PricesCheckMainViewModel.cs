/*
 * Drives a price-check screen: the user enters or scans a code, the matching stock card is looked
 * up, and that card is shown with an option to mark or unmark it. Input arrives four ways: typed
 * text through SearchCommand, the device camera, a hardware scanner that raises Scanned, and
 * messenger barcode messages handled on Android. Each input ends in Search. Search selects a
 * single hit directly or pushes a picker page, and the picker answers later with a
 * StockCardPickedMessage. The selected card lives in shared runtime data rather than in this
 * object, so other pages that change it send messages here to make the view reload it. Navigation,
 * search and marking share the IsRunning flag, so only one of them starts at a time.
 */
using System;
using Solletia.Basic.Exceptions;
using System.Diagnostics;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Extensions;
using ZXing.Mobile;
using ZXing;
using System.Collections.Generic;
using IXVOTRO.Models.PriceCheck.PriceCheckPage;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Stock.StockCards;
using IXVOTRO.UI.CommonPages.StockCard;
using IXVOTRO.Messages.Common.StockCard.Location;
using System.Collections.ObjectModel;
using IXVOTRO.Messages.Common.StockCard.Barcode;
using IXVOTRO.Messages.StockCardPickerPage;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Helpers.Bluetooth;
using Plugin.BLE.Abstractions;
using IXVOTRO.Interfaces.Message;
using static IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses.StockCardsFeatures;
using System.Threading.Tasks;

namespace IXVOTRO.UI.PricesCheckViewModels
{
    /// <summary>
    /// Subscribes to messenger messages through the explicit Receive implementations below. The
    /// constructor registers them all at once, and Dispose releases them.
    /// </summary>
    public class PricesCheckMainViewModel : BaseViewModel,
        IDisposable,
        IRecipient<StockCardLocationChangedMessage>,
        IRecipient<StockCardBarcodeChangedMessage>,
        IRecipient<StockCardPickedMessage>,
        IRecipient<DecodedBarcodeMessage>
    {
        #region  Interface Implemenetations       
        /// <summary>
        /// Implementation of IRecipient<StockCardLocationChangedMessage>
        /// </summary>
        void IRecipient<StockCardLocationChangedMessage>.Receive(StockCardLocationChangedMessage msg)
        {
            // A location change on another page only touches the shared selected card, so the view
            // reloads that card through the same path used after picking.
            z_StockCardLocationChanged();
        }

        /// <summary>
        /// Implementation of IRecipient<StockCardBarcodeChangedMessage>
        /// </summary>
        void IRecipient<StockCardBarcodeChangedMessage>.Receive(StockCardBarcodeChangedMessage msg)
        {
            // Barcode edits are handled the same way as location edits: the card is reloaded from
            // shared runtime data.
            z_StockCardLocationChanged();
        }

        /// <summary>
        /// Implementation of IRecipient<StockCardPickedMessage>
        /// </summary>
        void IRecipient<StockCardPickedMessage>.Receive(StockCardPickedMessage StockCardPickedMessage)
        {
            // The picker page does not pass the card in the message; z_StockCardPicked reads it
            // from shared runtime data.
            z_StockCardPicked();
        }

        /// <summary>
        /// Implementation of IRecipient<DecodedBarcodeMessage>
        /// </summary>
        void IRecipient<DecodedBarcodeMessage>.Receive(DecodedBarcodeMessage DecodedBarcode)
        {
            // The whole message is passed on because its Value carries both the code text and its
            // barcode type.
            z_BarcodeScanned(DecodedBarcode);
        }
        #endregion

        #region Commands
        /// <summary>
        /// Backing fields for the commands. Every command is assigned once in InitializeCommands,
        /// so each setter raises PropertyChanged only on that first assignment.
        /// </summary>
        private ICommand prp_BackCommand;

        public ICommand BackCommand
        {
            get => prp_BackCommand;

            private set
            {
                if (Equals(prp_BackCommand, value))
                {
                    return;
                }

                prp_BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        private ICommand prp_OpenSettingsCommand;

        /// <summary>
        /// Unlike most commands here, this one and ScanWithCameraCommand have public setters, so a
        /// binding or caller can replace them.
        /// </summary>
        public ICommand OpenSettingsCommand
        {
            get => prp_OpenSettingsCommand;

            set
            {
                if (Equals(prp_OpenSettingsCommand, value))
                {
                    return;
                }

                prp_OpenSettingsCommand = value;
                OnPropertyChanged(nameof(OpenSettingsCommand));
            }
        }

        private ICommand prp_ScanWithCameraCommand;

        public ICommand ScanWithCameraCommand
        {
            get => prp_ScanWithCameraCommand;

            set
            {
                if (Equals(prp_ScanWithCameraCommand, value))
                {
                    return;
                }

                prp_ScanWithCameraCommand = value;
                OnPropertyChanged(nameof(ScanWithCameraCommand));
            }
        }

        private ICommand prp_SearchCommand;

        public ICommand SearchCommand
        {
            get => prp_SearchCommand;

            private set
            {
                if (Equals(prp_SearchCommand, value))
                {
                    return;
                }

                prp_SearchCommand = value;
                OnPropertyChanged(nameof(SearchCommand));
            }
        }

        private ICommand prp_OpenStockCardDetailCommand;

        public ICommand OpenStockCardDetailCommand
        {
            get => prp_OpenStockCardDetailCommand;

            private set
            {
                if (Equals(prp_OpenStockCardDetailCommand, value))
                {
                    return;
                }

                prp_OpenStockCardDetailCommand = value;
                OnPropertyChanged(nameof(OpenStockCardDetailCommand));
            }
        }

        private ICommand prp_OpenLocationEditCommand;

        public ICommand OpenLocationEditCommand
        {
            get => prp_OpenLocationEditCommand;

            private set
            {
                if (Equals(prp_OpenLocationEditCommand, value))
                {
                    return;
                }

                prp_OpenLocationEditCommand = value;
                OnPropertyChanged(nameof(OpenLocationEditCommand));
            }
        }

        private ICommand prp_OpenBarcodeEditCommand;

        public ICommand OpenBarcodeEditCommand
        {
            get => prp_OpenBarcodeEditCommand;

            private set
            {
                if (Equals(prp_OpenBarcodeEditCommand, value))
                {
                    return;
                }

                prp_OpenBarcodeEditCommand = value;
                OnPropertyChanged(nameof(OpenBarcodeEditCommand));
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Commands must exist before the view binds, so they are created first. Any failure is
        /// logged and the object is still constructed, possibly with some commands or the model
        /// left null.
        /// </summary>
        public PricesCheckMainViewModel()
        {
            try
            {
                InitializeCommands();
                Initialize_Properties();

                // RegisterAll subscribes every IRecipient interface this class implements, the
                // Android barcode message included.
                WeakReferenceMessenger.Default.RegisterAll(this);

                // The returned Task is not awaited, so the constructor returns while the Bluetooth
                // reconnect is still in progress and reports its outcome later through a toast.
                InitializeBT();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()}: Constructor {ex.Message}.");
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Reads and writes go straight to shared runtime state, so a card set by another page
        /// appears here without a copy. A change made elsewhere does not raise PropertyChanged,
        /// which is why the message handlers raise it by hand.
        /// </summary>
        public StockCard StockCard_Selected
        {
            get
            {
                return _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected;
            }
            set
            {
                // When a handler assigns the shared value back to itself, this check returns
                // early. The callers therefore raise the notification themselves.
                if (Equals(StockCard_Selected, value))
                {
                    return;
                }
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = value;
                OnPropertyChanged(nameof(StockCard_Selected));
            }
        }

        /// <summary>
        /// Created in Initialize_Properties and afterwards only filled in place by From_StockCard,
        /// so the bound instance normally stays the same.
        /// </summary>
        private StockCardModel prp_StockCardModel;

        public StockCardModel StockCardModel
        {
            get => prp_StockCardModel;

            set
            {
                if (Equals(prp_StockCardModel, value))
                {
                    return;
                }

                prp_StockCardModel = value;
                OnPropertyChanged(nameof(StockCardModel));
                // ItemImage is computed from StockCardModel.Image, so a new model also has to
                // refresh the image binding.
                OnPropertyChanged(nameof(ItemImage));
            }
        }

        /// <summary>
        /// Starts false, so no card panel shows until Search or a pick selects a card.
        /// </summary>
        private bool IsStockCardVisible_Field = false;

        public bool IsStockCardVisible
        {
            get => IsStockCardVisible_Field;

            set
            {
                if (IsStockCardVisible_Field == value)
                {
                    return;
                }

                IsStockCardVisible_Field = value;
                OnPropertyChanged(nameof(IsStockCardVisible));
            }
        }

        /// <summary>
        /// Scan handlers write the field directly so the setter's side effect of hiding the card is
        /// skipped. They then raise the notification themselves or leave it out.
        /// </summary>
        private string _SearchText;

        public string SearchText
        {
            get
            {
                return _SearchText;
            }
            set
            {

                if (_SearchText == value)
                    return;

                _SearchText = value;
                // Editing the text by hand hides the card shown for the previous search until a
                // new search finds one.
                IsStockCardVisible = false;
                OnPropertyChanged(nameof(IsStockCardVisible));
                OnPropertyChanged(nameof(SearchText));
            }
        }

        /// <summary>
        /// Computed on every read, not cached: it falls back to the embedded placeholder resource
        /// when the model has no image of its own.
        /// </summary>
        public ImageSource ItemImage
        {
            get
            {
                ImageSource tmp_Image = Xamarin.Forms.ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");
                if (StockCardModel.Image != null)
                    tmp_Image = StockCardModel.Image;
                return tmp_Image;
            }
        }

        private bool prp_isSelected;
        /// <summary>
        /// Bound to the mark toggle. Code that loads a card writes prp_isSelected directly, so
        /// showing a card's current state does not send a mark request.
        /// </summary>
        public bool isSelected
        {
            get => prp_isSelected;
            set
            {
                if (prp_isSelected == value)
                {
                    return;
                }

                prp_isSelected = value;
                OnPropertyChanged(nameof(isSelected));

                // The mark request is queued, not awaited, so the setter returns at once. If the
                // request fails, StockCardMark flips the field back afterwards.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await StockCardMark(value);
                });
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each command wraps an async method in an async lambda, so exceptions are handled inside
        /// those methods rather than by the Command.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => await GoBack());
                OpenSettingsCommand = new Command(async () => await OpenSettingsPage());
                ScanWithCameraCommand = new Command(async () => await ScanWithCamera());
                SearchCommand = new Command(async () => await Search());
                // The parameter passed by the binding is accepted but ignored. The detail page
                // works from the shared selected card.
                OpenStockCardDetailCommand = new Command(async (object async) => await OpenStockCardDetailAsync());
                OpenLocationEditCommand = new Command(async () => await OpenLocationPage());
                OpenBarcodeEditCommand = new Command(async () => await OpenBarcodePage());
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }

        /// <summary>
        /// Writes the field instead of the property, so no change notifications are raised while
        /// the constructor is still running.
        /// </summary>
        private void Initialize_Properties()
        {
            try
            {
                prp_StockCardModel = new StockCardModel();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Initialize_Properties: {ex.Message}.");
            }
        }

        /// <summary>
        /// Handles a decoded barcode from the messenger. Only Android reacts; on other platforms
        /// the message is ignored without any change.
        /// </summary>
        private void z_BarcodeScanned(DecodedBarcodeMessage u_decodedBarcode)
        {
            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    ZalvonoException myEx = ZalvonoException.GetDefault();

                    // An empty code is dropped before any state changes, so the previous search
                    // text and selected barcode stay as they were.
                    if (string.IsNullOrEmpty(u_decodedBarcode.Value.BarCode))
                        return;

                    // The field is set directly, so the card is not hidden here and no SearchText
                    // notification is raised. Search hides the card itself.
                    this._SearchText = u_decodedBarcode.Value.BarCode;

                    // The barcode type decides what is stored. A stock-card barcode is kept as the
                    // selected barcode, a weight code leaves the selected barcode unchanged, and
                    // any other type clears it.
                    if (u_decodedBarcode.Value.BarCodeType == Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeType.StockCard)
                    {
                        _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = u_decodedBarcode.Value;
                    }
                    else if (u_decodedBarcode.Value.BarCodeType == Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeType.WeightCode)
                    {
                        // For a weight code the search uses its cash-register code when one is
                        // present, otherwise the raw barcode text. For example, a code with
                        // CashRegisterCode "105" searches for "105".
                        if (!string.IsNullOrEmpty(u_decodedBarcode.Value.CashRegisterCode))
                            this._SearchText = u_decodedBarcode.Value.CashRegisterCode;
                    }
                    else
                    {
                        _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = null;
                    }

                    // The name raised here is "SearchText_Popup", not SearchText, so only bindings
                    // that use that name are refreshed.
                    OnPropertyChanged("SearchText_Popup");

                    // Not awaited. The search runs on the main thread, and its failures are caught
                    // inside Search.
                    Device.BeginInvokeOnMainThread(async () => await Search());
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - RegisterDecodedBarcodeMessage: {ex.Message}.");
            }
        }

        /// <summary>
        /// Runs after a pick, or after a location or barcode change. It reloads the shared selected
        /// card into this view on the main thread.
        /// </summary>
        private void z_StockCardPicked()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The self-assignment hits the Equals check in the setter and raises nothing,
                    // so the next line sends the notification.
                    StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected;
                    OnPropertyChanged(nameof(StockCard_Selected));
                    // A null selection, for example when the picker was left without a choice,
                    // keeps the card panel hidden.
                    IsStockCardVisible = StockCard_Selected == null ? false : true;
                    z_RefreshStockCardsProperties();
                });

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_StockCardPicked: {ex.Message}.");
            }
        }

        /// <summary>
        /// Restores the last paired Bluetooth scanner on a background thread. A device that is
        /// already connected is disconnected first, so the reconnect starts clean.
        /// </summary>
        private Task InitializeBT()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            return Task.Run(async () =>
            {
                try
                {
                    if (_AppEngine.BTEngine.BluetoothDevice != null && _AppEngine.BTEngine.BluetoothDevice.State == DeviceState.Connected)
                        await _AppEngine.BTEngine.BluetoothDevice.Disconnect();

                    // Android needs a saved device identifier and iOS a saved address. When that
                    // value is empty, nothing is connected and no toast is shown. Other platforms
                    // go straight to the connect call.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Identifier == string.Empty)
                            return;
                    }
                    else if (Device.RuntimePlatform == Device.iOS && _AppEngine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Address == string.Empty)
                    {
                        return;
                    }

                    // The result object carries success in Result and the reason in Message.
                    // Toasts are posted to the main thread because this code runs on a pool
                    // thread.
                    myEx = await _AppEngine.BTEngine.ConnectToPairedDevice();
                    if (!myEx.Result)
                        Device.BeginInvokeOnMainThread(() => DependencyService.Get<IMessage>().LongAlert($"Nepodarilo sa spojiť s posledne spárovaným BT zariadením. {myEx.Message}"));
                    else
                        Device.BeginInvokeOnMainThread(() => DependencyService.Get<IMessage>().LongAlert("Spojenie s posledne spárovaným BT zariadením bolo úspešne obnovené."));
                }
                catch (Exception ex)
                {
                    Device.BeginInvokeOnMainThread(() => DependencyService.Get<IMessage>().LongAlert($"Nepodarilo sa spojiť s posledne spárovaným BT zariadením. {ex.Message}"));
                }
            });
        }

        /// <summary>
        /// Copies the selected card into the bound model. Does nothing when no card is selected.
        /// </summary>
        void z_RefreshStockCardsProperties()
        {
            try
            {
                if (StockCard_Selected != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        StockCardModel.From_StockCard(StockCard_Selected);
                        // The field is written instead of the isSelected property so loading a
                        // card does not trigger a mark or unmark request. The notification is
                        // raised by hand.
                        prp_isSelected = StockCard_Selected.IsStockCardSelected;
                        OnPropertyChanged(nameof(isSelected));
                        OnPropertyChanged(nameof(StockCardModel));
                        OnPropertyChanged(nameof(ItemImage));
                    });
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_RefreshProperties: {ex.Message}.");
            }
        }

        /// <summary>
        /// Looks up cards for the current SearchText. A call made while another guarded operation
        /// is running returns at once, and the input is dropped.
        /// </summary>
        private async Task Search()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                // The old card is hidden before the lookup, so a search that finds nothing leaves
                // the panel empty instead of showing stale data.
                IsStockCardVisible = false;

                // The lookup runs on the thread pool and fills the shared StockCards list that the
                // branches below read. It is passed a one-element array holding the search text.
                ZalvonoException u_Result = await Task.Run(() => _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(new string[] { SearchText }));

                if (!u_Result.Result)
                {
                    ShowInfoToastPopup(u_Result.Message);
                }
                else
                {
                    // More than one hit hands the choice to a picker page. That page later sends a
                    // StockCardPickedMessage, which loads the chosen card here.
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards.Count > 1)
                    {
                        ObservableCollection<IXVOTRO.Models.Common.StockCard.StockCardPickerPage.StockCardModel> tmp_FoundItems = new ObservableCollection<IXVOTRO.Models.Common.StockCard.StockCardPickerPage.StockCardModel>();
                        // Converts the found cards into the picker's own model type, filling
                        // tmp_FoundItems through the ref argument.
                        u_Result = _AppEngine.RunTimeData.StockCardsFeatures.StockCardModels_StockCardPicker_PriceCheck(ref tmp_FoundItems);
                        if (!u_Result.Result)
                        {
                            ShowInfoToastPopup(u_Result.Message);
                            return;
                        }

                        // Create Page obj
                        StockCardPickerPage tmp_StockCardPickerPage = new StockCardPickerPage(tmp_FoundItems);

                        // The push is queued and not awaited, so the finally block clears
                        // IsRunning before the picker page has appeared.
                        Device.BeginInvokeOnMainThread(async () => await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_StockCardPickerPage, false));

                        await Task.Delay(0);
                    }
                    else if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards.Count == 1)
                    {
                        // Exactly one hit is selected directly. A successful lookup with zero hits
                        // falls through both branches and shows nothing.
                        StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards[0];
                        OnPropertyChanged(nameof(StockCard_Selected));
                        IsStockCardVisible = StockCard_Selected == null ? false : true;
                        z_RefreshStockCardsProperties();
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Search: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Sends a mark or unmark request for the selected card. When IsRunning is already set it
        /// returns without a request, and the toggle keeps its new state.
        /// </summary>
        private async Task StockCardMark(bool u_MarkMode)
        {
            if (IsRunning)
                return;
            // The work runs on a pool thread, and IsRunning is set and cleared inside it. The
            // outer await keeps the caller waiting until the request finishes.
            await Task.Run(() =>
            {
                try
                {
                    IsRunning = true;

                    ZalvonoException myEx = ZalvonoException.GetDefault();

                    // Mark for true and UnMark for false. The matching localized text is used for
                    // the success toast.
                    enm_StockCardsMarkMode tmp_enm_StockCardsMarkMode = enm_StockCardsMarkMode.Unknown;
                    string tmp_msg = string.Empty;

                    if (u_MarkMode)
                    {
                        tmp_enm_StockCardsMarkMode = enm_StockCardsMarkMode.Mark;
                        tmp_msg = IXVOTRO.Resources.Language.AppResources.lbl_PriceCheck_Marked;
                    }
                    else
                    {
                        tmp_enm_StockCardsMarkMode = enm_StockCardsMarkMode.UnMark;
                        tmp_msg = IXVOTRO.Resources.Language.AppResources.lbl_PriceCheck_Unmarked;
                    }

                    // Only the selected card's IDNum is sent. A null selection throws here and
                    // ends up in the catch block.
                    myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Mark(new long[] { StockCard_Selected.IDNum }, tmp_enm_StockCardsMarkMode);
                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                        // On failure the toggle is flipped back through the field, so the view
                        // shows the stored state again without sending a second request.
                        prp_isSelected = !prp_isSelected;
                        OnPropertyChanged(nameof(isSelected));
                        return;
                    }
                    else
                    {
                        ShowSuccessToastPopup(tmp_msg, false, 3000);
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - StockCardMark: {ex.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }
            });
            await Task.Delay(0);
        }

        /// <summary>
        /// Shared handler for location and barcode changes. Both only need the selected card
        /// reloaded.
        /// </summary>
        void z_StockCardLocationChanged()
        {
            try
            {
                z_StockCardPicked();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_StockCardLocationChanged: {ex.Message}.");
            }
        }

        /// <summary>
        /// Called by the page when it appears. The scanner subscription is made only if a Bluetooth
        /// device object exists at that moment.
        /// </summary>
        public void Page_Appearing()
        {
            try
            {
                if (_AppEngine.BTEngine.BluetoothDevice != null)
                    _AppEngine.BTEngine.BluetoothDevice.Scanned += Eh_DeviceScanned;

                if (Device.RuntimePlatform == Device.Android)
                {
                    // Re-subscribes to barcode messages on Android after Page_Dissapearing removed
                    // the subscription. Any exception here is swallowed.
                    WeakReferenceMessenger.Default.Register<DecodedBarcodeMessage>(this);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Mirrors Page_Appearing, so a page that is not visible does not react to scanner events
        /// or barcode messages.
        /// </summary>
        public void Page_Dissapearing()
        {
            try
            {
                if (_AppEngine.BTEngine.BluetoothDevice != null)
                    _AppEngine.BTEngine.BluetoothDevice.Scanned -= Eh_DeviceScanned;

                if (Device.RuntimePlatform == Device.Android)
                {
                    WeakReferenceMessenger.Default.Unregister<DecodedBarcodeMessage>(this);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Hardware-scanner callback. It puts the scanned value into the search text and starts a
        /// search.
        /// </summary>
        private void Eh_DeviceScanned(BluetoothDevice.cls_ScanningActionEventArgs u_DeviceActionEventArgs)
        {
            try
            {
                // Written through the field, so the card is not hidden here. A notification is
                // then raised so the entry shows the scanned value.
                _SearchText = u_DeviceActionEventArgs.Value;

                OnPropertyChanged(nameof(SearchText));

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Search();
                });

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Eh_DeviceScanned: {ex.Message}.");
            }
        }

        /// <summary>
        /// The three page-opening methods share one pattern: the IsRunning guard stops a double tap
        /// from pushing the same page twice, and finally clears the flag even after a navigation
        /// error.
        /// </summary>
        private async Task OpenBarcodePage()
        {
            if (IsRunning)
                return;
            try
            {
                IsRunning = true;

                await _AppEngine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.StockCardBarcode);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OpenBarcodePage: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        private async Task OpenLocationPage()
        {
            if (IsRunning)
                return;
            try
            {
                IsRunning = true;

                await _AppEngine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.StockCardLocation);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OpenLocationPage: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Public, unlike the other page openers, but it uses the same IsRunning guard.
        /// </summary>
        public async Task OpenSettingsPage()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                await _AppEngine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.PricesCheckSettings);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OpenSettingsPage: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Not guarded by IsRunning itself. The Search it calls is guarded, so a scan made while
        /// busy only updates the text.
        /// </summary>
        private async Task ScanWithCamera()
        {
            ZalvonoException ex = ZalvonoException.GetDefault();
            try
            {
                var t = string.Empty;
                t = await ScanBarcode();

                // An empty result means the scan was cancelled or failed, so the search text and
                // the current card stay unchanged.
                if (string.IsNullOrWhiteSpace(t))
                    return;

                // The field is set so the entry shows the scanned code before the search starts.
                _SearchText = t;
                OnPropertyChanged(nameof(SearchText));

                await Search();
            }
            catch (Exception ex1)
            {
                _AppEngine.TrackError(ex1, TraceEventType.Error, 3, $"{getClassName()} - Search: {ex1.Message}.");
            }
        }

        /// <summary>
        /// Opens the ZXing camera scanner and returns the scan result as a string. It returns an
        /// empty string on cancel or on any error, never null.
        /// </summary>
        public async Task<string> ScanBarcode()
        {
            try
            {
                // Only QR, EAN-13 and EAN-8 codes are accepted. TryHarder makes ZXing spend more
                // effort on each frame.
                var customOptions = new MobileBarcodeScanningOptions
                {
                    PossibleFormats = new List<BarcodeFormat>
                    {
                        BarcodeFormat.QR_CODE,
                        BarcodeFormat.EAN_13,
                        BarcodeFormat.EAN_8

                    },
                    TryHarder = true
                };
                var scanner = new MobileBarcodeScanner();

                scanner.CancelButtonText = "Späť";
                scanner.AutoFocus();

                var result = await scanner.Scan(customOptions);

                // The scanner returns null when the user leaves with the cancel button.
                if (result != null)
                    return result.ToString();
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - ScanArticle: {ex.Message}.");
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens the detail page for the shared selected card, with the same guard pattern as the
        /// other page openers.
        /// </summary>
        private async Task OpenStockCardDetailAsync()
        {
            if (IsRunning)
                return;
            try
            {
                IsRunning = true;

                await _AppEngine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.StockCardDetail);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OpenStockCardDetailAsync: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }
        #endregion

        #region Disposable Pattern
        /// <summary>
        /// Set once cleanup has been attempted, so later Dispose calls do nothing.
        /// </summary>
        private bool disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // Unhooks the scanner handler before the disconnect is queued, so no scan
                        // reaches this object during teardown.
                        if (_AppEngine.BTEngine.BluetoothDevice != null)
                        {
                            _AppEngine.BTEngine.BluetoothDevice.Scanned -= Eh_DeviceScanned;
                            // The disconnect is queued and not awaited, so Dispose returns before
                            // the device is released.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await _AppEngine.BTEngine.BluetoothDevice.Disconnect();
                            });
                        }

                        // Removes every messenger subscription made by RegisterAll or
                        // Page_Appearing.
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                }
                catch (Exception )
                {

                }

                // Set even when cleanup threw, because the empty catch swallows the error, so a
                // failed cleanup is never retried.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Nemeňte tento kód. Vložte čistiaci kód v Dispose(bool disposing) vyššie.
            Dispose(true);
            // Tells the garbage collector not to run a finalizer for this object. The class
            // declares none, so the call has no further effect.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
