/*
 * View model for an inventory count page: it finds a stock card from a typed or scanned code, lets
 * the user enter the counted amount and saves it. A search stores its single match in shared
 * runtime data and sends this same instance a picked message. The picked handler either opens a
 * variant picker or rebuilds the model and prepares the amount, then saves at once when autosend
 * is on or focuses the amount entry. The selected card lives in _AppEngine.RunTimeData, so picker
 * and location pages share it, and IsRunning keeps one search, save or navigation running at a
 * time. Page_Appearing and Page_Dissapearing attach and detach the scanner inputs, and Dispose
 * drops all messenger registrations.
 */
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Helpers.Bluetooth;
using IXVOTRO.Helpers.Sound;
using IXVOTRO.Messages.Common.StockCard.Location;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Messages.Inventory;
using IXVOTRO.Messages.IxvotroPopup;
using IXVOTRO.Models.Inventory.InventoryPage;
using IXVOTRO.Resources.Language;
using IXVOTRO.UI.InventoryPages;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.StockCards;
using Plugin.BLE.Abstractions;
using Syncfusion.SfNumericTextBox.XForms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;

using IMessage = IXVOTRO.Interfaces.Message.IMessage;

using IXVOTRO.AppEngine;
using BarcodeCommon = Solletia.OBERON.Devices.Barcode.BarcodeCommon;
using StockCardInventory_Variant = Solletia.OBERON.Stock.StockCards.StockCardInventory_Variant;

namespace IXVOTRO.UI.InventoryViewModels
{
    /// <summary>
    /// The four IRecipient interfaces are wired by WeakReferenceMessenger.Default.RegisterAll in
    /// the constructor. Each Receive does nothing but forward to a private z_ handler, so the logic
    /// for each message lives further down in this class.
    /// </summary>
    public class InventoryViewModel : BaseViewModel, IDisposable,
        IRecipient<StockCardLocationChangedMessage>,
        IRecipient<StockCardInventoryPickedMessage>,
        IRecipient<StockCardInventoryVariantPickedMessage>,
        IRecipient<PopupMessage>
    {
        /// <summary>
        /// These two values are sent back as PopupMessage payloads by the Yes/No popup shown after
        /// a manual save of a card with variants. The left one is passed beside the Yes label and
        /// the right one beside the No label. z_PopupMessageShow compares incoming values with them
        /// to tell which button was pressed.
        /// </summary>
        private const String LEFT_INVENTORY_SUCCESS_VARAINTS_POPUP_MESSAGE = "LeftInventorySuccessVariantsInventoryViewModel";
        private const String RIGHT_INVENTORY_SUCCESS_VARAINTS_POPUP_MESSAGE = "RightInventorySuccessVariantsInventoryViewModel";

        #region Recipient - Messages

        /// <summary>
        /// The handler copies the location from the general stock-card selection that
        /// OpenLocationPage filled in before it navigated.
        /// </summary>
        void IRecipient<StockCardLocationChangedMessage>.Receive(StockCardLocationChangedMessage msg)
        {
            z_StockCardLocationChanged();
        }

        /// <summary>
        /// The message carries no data (SearchStockCard sends it with null). The handler reads the
        /// choice from the shared runtime selection instead.
        /// </summary>
        void IRecipient<StockCardInventoryPickedMessage>.Receive(StockCardInventoryPickedMessage msg)
        {
            z_StockCardInventoryPicked();
        }

        /// <summary>
        /// The payload is the name of the chosen variant. It is matched against the card's variants
        /// by name.
        /// </summary>
        void IRecipient<StockCardInventoryVariantPickedMessage>.Receive(StockCardInventoryVariantPickedMessage msg)
        {
            z_StockCardInventoryVariantPicked(msg);
        }

        /// <summary>
        /// This handler receives every PopupMessage sent through the default messenger and reacts
        /// only to the two constants above.
        /// </summary>
        void IRecipient<PopupMessage>.Receive(PopupMessage msg)
        {
            z_PopupMessageShow(msg);
        }

        #endregion Recipient - Messages

        #region Properties

        #region Commands

        private ICommand prp_BackCommand;
        /// <summary>
        /// Every command property follows the same pattern: a private setter that raises
        /// PropertyChanged only when a different instance is assigned. They are assigned only once,
        /// in InitializeCommands.
        /// </summary>
        public ICommand BackCommand
        {
            get { return prp_BackCommand; }
            private set
            {
                if (Object.Equals(prp_BackCommand, value))
                    return;
                prp_BackCommand = value;
                OnPropertyChanged("BackCommand");
            }
        }

        private ICommand prp_OpenInventorySettingsCommand;
        public ICommand OpenInventorySettingsCommand
        {
            get { return prp_OpenInventorySettingsCommand; }
            private set
            {
                if (Object.Equals(prp_OpenInventorySettingsCommand, value))
                    return;
                prp_OpenInventorySettingsCommand = value;
                OnPropertyChanged("OpenInventorySettingsCommand");
            }
        }

        private ICommand prp_SearchCommand;
        public ICommand SearchCommand
        {
            get { return prp_SearchCommand; }
            private set
            {
                if (Object.Equals(prp_SearchCommand, value))
                    return;
                prp_SearchCommand = value;
                OnPropertyChanged("SearchCommand");
            }
        }

        private ICommand prp_PlusAmountPhysicalCommand;
        public ICommand PlusAmountPhysicalCommand
        {
            get { return prp_PlusAmountPhysicalCommand; }
            private set
            {
                if (Object.Equals(prp_PlusAmountPhysicalCommand, value))
                    return;
                prp_PlusAmountPhysicalCommand = value;
                OnPropertyChanged("PlusAmountPhysicalCommand");
            }
        }

        private ICommand prp_MinusAmountPhysicalCommand;
        public ICommand MinusAmountPhysicalCommand
        {
            get { return prp_MinusAmountPhysicalCommand; }
            private set
            {
                if (Object.Equals(prp_MinusAmountPhysicalCommand, value))
                    return;
                prp_MinusAmountPhysicalCommand = value;
                OnPropertyChanged("MinusAmountPhysicalCommand");
            }
        }

        private ICommand prp_PhysicalAmountReturnCommand;
        public ICommand PhysicalAmountReturnCommand
        {
            get { return prp_PhysicalAmountReturnCommand; }
            private set
            {
                if (Object.Equals(prp_PhysicalAmountReturnCommand, value))
                    return;
                prp_PhysicalAmountReturnCommand = value;
                OnPropertyChanged("PhysicalAmountReturnCommand");
            }
        }

        private ICommand prp_ScanQRCodeCommand;
        public ICommand ScanQRCodeCommand
        {
            get { return prp_ScanQRCodeCommand; }
            private set
            {
                if (Object.Equals(prp_ScanQRCodeCommand, value))
                    return;
                prp_ScanQRCodeCommand = value;
                OnPropertyChanged("ScanQRCodeCommand");
            }
        }

        private ICommand prp_OpenStockCardDetailCommand;
        public ICommand OpenStockCardDetailCommand
        {
            get { return prp_OpenStockCardDetailCommand; }
            private set
            {
                if (Equals(prp_OpenStockCardDetailCommand, value))
                    return;
                prp_OpenStockCardDetailCommand = value;
                OnPropertyChanged("OpenStockCardDetailCommand");
            }
        }

        private ICommand prp_OpenVariantsCommand;
        public ICommand OpenVariantsCommand
        {
            get { return prp_OpenVariantsCommand; }
            private set
            {
                if (Equals(prp_OpenVariantsCommand, value))
                    return;
                prp_OpenVariantsCommand = value;
                OnPropertyChanged("OpenVariantsCommand");
            }
        }

        private ICommand prp_OpenLocationEditCommand;
        public ICommand OpenLocationEditCommand
        {
            get { return prp_OpenLocationEditCommand; }
            private set
            {
                if (Equals(prp_OpenLocationEditCommand, value))
                    return;
                prp_OpenLocationEditCommand = value;
                OnPropertyChanged("OpenLocationEditCommand");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is true when the current search came from the Bluetooth scanner, the Android
        /// hardware scanner or the camera. PhysicalAmount_Update uses it after a save: for a scan
        /// it always resets the page, and for a manual search of a card with variants it asks
        /// whether to count more variants. It is cleared by a manual search and after a successful
        /// save.
        /// </summary>
        private bool prp_IsHardwareScanned;
        public bool IsHardwareScanned
        {
            get { return this.prp_IsHardwareScanned; }
            set
            {
                if (this.prp_IsHardwareScanned == value)
                    return;
                this.prp_IsHardwareScanned = value;
                this.OnPropertyChanged("IsHardwareScanned");
            }
        }

        /// <summary>
        /// This property has no backing field. It reads and writes the selection in shared runtime
        /// data, so the picker pages and this view model see the same card. A change also raises
        /// ShowInfoLayout, which is derived from it.
        /// </summary>
        public StockCardInventory StockCardInventory_Selected
        {
            get => _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected;

            set
            {
                if (Object.Equals(StockCardInventory_Selected, value))
                    return;
                _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected = value;
                OnPropertyChanged("StockCardInventory_Selected");
                OnPropertyChanged("ShowInfoLayout");
            }
        }

        /// <summary>
        /// Initialize_Properties replaces the backing field directly, so no notification fires
        /// there. Its callers raise "StockCardInventoryModel" themselves when the view needs to
        /// refresh.
        /// </summary>
        private StockCardInventoryModel prp_StockCardInventoryModel;
        public StockCardInventoryModel StockCardInventoryModel
        {
            get => prp_StockCardInventoryModel;
            set
            {
                if (Object.Equals(prp_StockCardInventoryModel, value))
                    return;
                prp_StockCardInventoryModel = value;
                OnPropertyChanged("StockCardInventoryModel");
                OnPropertyChanged("ItemImage");
            }
        }
        

        /// <summary>
        /// Any new text hides the card panel, because the shown card no longer matches the search.
        /// The scanner paths write prp_SearchText directly and skip this setter; SearchStockCard
        /// then hides the panel itself.
        /// </summary>
        private String prp_SearchText;
        public String SearchText
        {
            get => prp_SearchText;
            set
            {
                if (prp_SearchText == value)
                    return;
                prp_SearchText = value;
                IsStockCardVisible = false;
                OnPropertyChanged("IsStockCardVisible");
                OnPropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// This falls back to the embedded placeholder resource when the model carries no image. It
        /// is raised whenever the model is replaced.
        /// </summary>
        public ImageSource ItemImage
        {
            get
            {
                ImageSource rImageSource = ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");

                if (StockCardInventoryModel.Image != null)
                    rImageSource = StockCardInventoryModel.Image;

                return rImageSource;
            }
        }

        /// <summary>
        /// This is true only while a card is selected. ResetInventoryPage sets the selection to
        /// null, which hides the layout.
        /// </summary>
        public bool ShowInfoLayout
        {
            get
            {
                try
                {
                    if (StockCardInventory_Selected == null)
                        return false;

                    return true;
                }
                catch (Exception e)
                {
                    Console.Write(e.Message);
                }

                return true;
            }
        }

        /// <summary>
        /// Assigning null is ignored, so the previous unit stays selected. For example,
        /// z_RefreshStockCardsProperties passes null when AvailableUnits is null.
        /// PhysicalAmount_Update therefore sees a null unit only if no unit has been set on this
        /// instance.
        /// </summary>
        private UnitInfo _AvailableUnit_Selected;
        public UnitInfo AvailableUnit_Selected
        {
            get { return _AvailableUnit_Selected; }
            set
            {
                if (Object.Equals(_AvailableUnit_Selected, value))
                    return;

                if (value == null)
                    return;

                if (_AvailableUnit_Selected != value)
                {
                    _AvailableUnit_Selected = value;
                    OnPropertyChanged("AvailableUnit_Selected");
                }
            }
        }

        /// <summary>
        /// This is the counted amount in the currently selected unit, not in the card's base unit.
        /// PhysicalAmount_Update converts it before it stores the amount on the card.
        /// </summary>
        private Decimal _AmountPhysical;
        public Decimal AmountPhysical
        {
            get => _AmountPhysical;
            set
            {
                if (_AmountPhysical == value)
                    return;

                _AmountPhysical = value;
                OnPropertyChanged("AmountPhysical");
            }
        }

        /// <summary>
        /// This controls the card panel. It is hidden by a new search text or a search in progress,
        /// and shown by z_RefreshStockCardsProperties. The two focus helpers act only while it is
        /// true.
        /// </summary>
        private Boolean prp_IsStockCardVisible;
        public Boolean IsStockCardVisible
        {
            get { return prp_IsStockCardVisible; }
            set
            {
                if (prp_IsStockCardVisible == value)
                    return;
                prp_IsStockCardVisible = value;
                OnPropertyChanged("IsStockCardVisible");
            }
        }

        /// <summary>
        /// This is read from the user's stock privileges on every get and never raises a change
        /// notification.
        /// </summary>
        public Boolean IsAmountEvidenceEnabled
        {
            get => _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Privileges.Stock.StockCard_Inventory_ShowAmountEvidence;
        }


        #endregion

        #endregion

        /// <summary>
        /// The order matters. The commands must exist before binding, and the model is built from
        /// the selection already in runtime data. InitializeBT is started without awaiting, so the
        /// Bluetooth reconnect runs in the background. RegisterAll comes last, so messages arrive
        /// only after the commands and the model exist.
        /// </summary>
        public InventoryViewModel()
        {
            try
            {
                InitializeCommands();
                Initialize_Properties();
                InitializeBT();

                // Register -> Recipient - Message
                WeakReferenceMessenger.Default.RegisterAll(this);
            }
            catch(Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Command runs these async lambdas as fire-and-forget, so nothing waits for them. Most of
        /// the target methods guard themselves with IsRunning against double taps.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => { await GoBack(); });
                OpenInventorySettingsCommand = new Command(async () => { await OpenSettingsPage(); });
                SearchCommand = new Command(async () => { await SearchCommandCalled(); });
                PlusAmountPhysicalCommand = new Command(async () => { await PlusAmountPhysical(); });
                MinusAmountPhysicalCommand = new Command(async () => { await MinusAmountPhysical(); });
                PhysicalAmountReturnCommand = new Command(async () => { await PhysicalAmount_Update(); });
                ScanQRCodeCommand = new Command(async () => { await ScanQRCode(); });
                // This line uses the Action<object> overload of Command. The command parameter,
                // named async, is ignored.
                OpenStockCardDetailCommand = new Command(async (async) => { await OpenStockCardDetailAsync(); });
                OpenVariantsCommand = new Command(async () => { await OpenVariants(); });
                OpenLocationEditCommand = new Command(async () => { await OpenLocationPage(); });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Each call builds a new model object from the current shared selection, so state kept
        /// only on the old model object, such as Variant_Selected, does not carry over. Exceptions
        /// from From_StockCardInventory are tracked, and the field keeps the new model whether or
        /// not the fill succeeded.
        /// </summary>
        private void Initialize_Properties()
        {
            try
            {
                this.prp_StockCardInventoryModel = new StockCardInventoryModel();
                this.prp_StockCardInventoryModel.From_StockCardInventory(_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - Initialize_Properties: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Only the Location field is copied back onto the inventory selection, and then the model
        /// is rebuilt so the view shows it. If either selection is null, the exception is caught
        /// and tracked.
        /// </summary>
        private void z_StockCardLocationChanged()
        {
            try
            {
                _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.Location = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Location;
                Initialize_Properties();
                OnPropertyChanged("StockCardInventoryModel");
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - z_StockCardLocationChanged: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// The work runs on the thread pool. A device that is already connected is first
        /// disconnected and then reconnected through ConnectToPairedDevice. Each of the three
        /// outcomes shows a long alert, posted to the main thread because it is raised off the UI
        /// thread.
        /// </summary>
        private async Task InitializeBT()
        {
            var myEx = ZalvonoException.GetDefault();
            await Task.Run(async () =>
            {
                try
                {
                    if (_AppEngine.BTEngine.BluetoothDevice != null && _AppEngine.BTEngine.BluetoothDevice.State == DeviceState.Connected)
                        await _AppEngine.BTEngine.BluetoothDevice.Disconnect();

                    // && binds tighter than ||, so the test is (Android and empty identifier) or
                    // (iOS and empty address). For example, on Android an empty
                    // BTDevice_Identifier skips the connect even when an address is stored. A
                    // platform other than these two always goes on to connect.
                    if (Device.RuntimePlatform == "Android" && _AppEngine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Identifier == String.Empty
                        || Device.RuntimePlatform == "iOS" && _AppEngine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Address == String.Empty)
                        return;

                    myEx = await _AppEngine.BTEngine.ConnectToPairedDevice();

                    if (!myEx.Result)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            DependencyService.Get<IMessage>().LongAlert(String.Format("Nepodarilo sa spojiť s posledne spárovaným BT zariadením. {0}", myEx.Message));
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            DependencyService.Get<IMessage>().LongAlert("Spojenie s posledne spárovaným BT zariadením bolo úspešne obnovené.");
                        });
                    }
                }
                catch (Exception ex)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DependencyService.Get<IMessage>().LongAlert(String.Format("Nepodarilo sa spojiť s posledne spárovaným BT zariadením. {0}", ex.Message));
                    });
                }
            });
        }

        /// <summary>
        /// The camera scanner accepts QR, EAN-13 and EAN-8 codes, with TryHarder set for slower but
        /// more thorough decoding. A cancelled scan gives a null result and returns an empty
        /// string, and any exception also returns an empty string. ScanQRCode treats empty or
        /// whitespace text as nothing scanned.
        /// </summary>
        private async Task<String> z_QRCodeScan()
        {
            try
            {
                List<BarcodeFormat> possibleFormats = new List<BarcodeFormat>() { BarcodeFormat.QR_CODE, BarcodeFormat.EAN_13, BarcodeFormat.EAN_8 };
                MobileBarcodeScanningOptions options = new MobileBarcodeScanningOptions()
                {
                    PossibleFormats = possibleFormats,
                    TryHarder = true
                };
                MobileBarcodeScanner scanner = new MobileBarcodeScanner();
                scanner.CancelButtonText = "Späť";
                scanner.AutoFocus();
                Result res = await scanner.Scan(options);

                if (res != null)
                    return res.ToString();
                return System.String.Empty;
            }
            catch (Exception e)
            {
               _AppEngine.TrackError(e, TraceEventType.Error, 3, String.Format("{0} - z_ScanQRCode: {1}.", getClassName(), e.Message));

                return System.String.Empty;
            }
        }


        /// <summary>
        /// 
        ///  Nastavi Properties 
        /// </summary>
        private void z_RefreshStockCardsProperties()
        {
            // The first two steps run on the calling thread. The unit and amount are set later in
            // a main-thread block, so anything that depends on AvailableUnit_Selected must be
            // queued after it. If nothing is selected, only the panel is shown and the model is
            // rebuilt.
            try
            {
                IsStockCardVisible = true;
                Initialize_Properties();
                if (StockCardInventory_Selected != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The first available unit becomes the default. A null list yields null,
                        // which the setter ignores.
                        AvailableUnit_Selected = StockCardInventoryModel.AvailableUnits?[0];

                        // In increment mode without autosend, each pick starts the count at 1 and
                        // also writes 1 onto the card, or onto the selected variant. For example,
                        // a card with a stored amount of 5 shows 1 and now holds 1. In every other
                        // mode, the stored amount is loaded into the entry; with increment and
                        // autosend both on, that stored 5 is shown.
                        if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.IncrementMode_Enabled && !_AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled)
                        {
                            AmountPhysical = 1;
                            if (StockCardInventoryModel.Variant_Selected == null)
                                StockCardInventory_Selected.AmountPhysical = 1;
                            else
                                StockCardInventoryModel.Variant_Selected.AmountPhysical = 1;
                        }
                        else
                        {
                            if (StockCardInventoryModel.Variant_Selected == null)
                                AmountPhysical = StockCardInventory_Selected.AmountPhysical;
                            else
                                AmountPhysical = StockCardInventoryModel.Variant_Selected.AmountPhysical;
                        }

                        // These notifications are raised by hand because Initialize_Properties and
                        // the direct writes above bypass the setters.
                        OnPropertyChanged("StockCardInventoryModel");
                        OnPropertyChanged("StockcardInventory");
                        OnPropertyChanged("ShowInfoLayout");
                        OnPropertyChanged("StockCardInventory_Selected");
                        OnPropertyChanged("ItemImage");
                        OnPropertyChanged("AmountPhysical");
                    });
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - z_RefreshProperties: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Setting the shared selection to null also makes a later picked message return early.
        /// Clearing SearchText goes through its setter, which hides the card panel as well.
        /// </summary>
        private void ResetInventoryPage()
        {
            try
            {
                StockCardInventory_Selected = null;
                OnPropertyChanged("ShowInfoLayout");
                SearchText = string.Empty;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - ResetInventoryPage: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Scans are detached while the page is hidden so they don't start searches in the
        /// background. This must stay paired with Page_Appearing, because each += adds another
        /// handler and two additions would run every scan twice. All exceptions are swallowed.
        /// </summary>
        public void Page_Dissapearing()
        {
            try
            {
                if (_AppEngine.BTEngine.BluetoothDevice != null)
                    _AppEngine.BTEngine.BluetoothDevice.Scanned -= Eh_DeviceScanned;

                UnregisterDecodedBarcodeMessage();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The handler is attached only if a Bluetooth device object exists at this moment. A
        /// device connected later is not hooked up until the page appears again.
        /// </summary>
        public void Page_Appearing()
        {
            try
            {
                if (_AppEngine.BTEngine.BluetoothDevice != null)
                    _AppEngine.BTEngine.BluetoothDevice.Scanned += Eh_DeviceScanned;

                RegisterDecodedBarcodeMessage();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The hardware barcode message is used only on Android. The messenger throws when the same
        /// recipient registers twice for one message type; that case lands in the catch and is
        /// tracked.
        /// </summary>
        public void RegisterDecodedBarcodeMessage()
        {
            try
            {
                if (Device.RuntimePlatform == "Android")
                {
                    WeakReferenceMessenger.Default.Register<DecodedBarcodeMessage>(this, (s, DecodedBarcodeMessage) =>
                    {
                        ZalvonoException myEx = ZalvonoException.GetDefault();

                        // A scan with an empty barcode is dropped before any state changes.
                        if (String.IsNullOrEmpty(DecodedBarcodeMessage.Value.BarCode))
                            return;

                        // The text is written to the field so the setter does not hide the panel;
                        // SearchStockCard handles that. Barcode_Selected in shared stock data
                        // keeps the full scanned barcode for StockCard codes, and is cleared for
                        // codes of any type other than StockCard or WeightCode.
                        this.prp_SearchText = DecodedBarcodeMessage.Value.BarCode;
                        if (DecodedBarcodeMessage.Value.BarCodeType == BarcodeCommon.enm_BarCodeType.StockCard)
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = DecodedBarcodeMessage.Value;
                        else if (DecodedBarcodeMessage.Value.BarCodeType == BarcodeCommon.enm_BarCodeType.WeightCode)
                        {
                            // For a weight code, the search uses CashRegisterCode when present
                            // instead of the raw barcode, and Barcode_Selected is left unchanged.
                            if(!String.IsNullOrEmpty(DecodedBarcodeMessage.Value.CashRegisterCode))
                                this.prp_SearchText = DecodedBarcodeMessage.Value.CashRegisterCode;
                        }
                        else
                        {
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = null;
                        }

                        IsHardwareScanned = true;
                        OnPropertyChanged("SearchText_Popup");
                        // The search runs on the main thread because the messenger callback may
                        // arrive off the UI thread.
                        Device.BeginInvokeOnMainThread(async () => { await SearchStockCard(); });
                    });
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - RegisterDecodedBarcodeMessage: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Unregistering only DecodedBarcodeMessage keeps the messages registered by RegisterAll
        /// active while the page is hidden.
        /// </summary>
        public void UnregisterDecodedBarcodeMessage()
        {
            try
            {
                if (Device.RuntimePlatform == "Android")
                {
                    WeakReferenceMessenger.Default.Unregister<DecodedBarcodeMessage>(this);
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - UnregisterDecodedBarcodeMessage: {1}.", getClassName(), e.Message));
            }
        }

        /// <see cref="BluetoothDevice.Scanned"/>
        private void Eh_DeviceScanned(BluetoothDevice.cls_ScanningActionEventArgs u_DeviceActionEventArgs)
        {
            // The scanned text is written straight to the field and announced. IsHardwareScanned
            // and the search are set inside the main-thread block, so they run in UI order even
            // when the device event comes from another thread.
            try
            {
                prp_SearchText = u_DeviceActionEventArgs.Value;
                OnPropertyChanged("SearchText");

                Device.BeginInvokeOnMainThread(async () =>
                {
                    IsHardwareScanned = true;
                    await SearchStockCard();
                });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, String.Format("{0} - Eh_DeviceScanned: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// This is ignored while a search or save is running. The increment happens on a
        /// thread-pool thread, so PropertyChanged for AmountPhysical is raised from there. The
        /// focus call then posts its own work to the main thread, returning focus to the entry
        /// after the button tap.
        /// </summary>
        public async Task PlusAmountPhysical()
        {
            if (IsRunning)
                return;

            await Task.Run(async () =>
            {
                try
                {
                    AmountPhysical++;
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e);
                }
                finally
                {
                   await Task.Delay(0);
                   this.FocusAmountEntry();
                }
            });
        }

        /// <summary>
        /// The amount is decremented only when it is at least 1, so the button never takes it below
        /// zero. For example, 1.5 becomes 0.5, and 0.5 stays 0.5.
        /// </summary>
        public async Task MinusAmountPhysical()
        {
            if (IsRunning)
                return;

            await Task.Run(async () =>
            {

                try
                {
                    if(AmountPhysical >= 1)
                        AmountPhysical--;
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e);
                }
                finally
                {
                    await Task.Delay(0);
                    this.FocusAmountEntry();
                }
            });
        }

        /// <summary>
        /// IsRunning is held across the navigation, so a second tap during the page transition does
        /// nothing.
        /// </summary>
        public async Task OpenSettingsPage()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.InventorySettings, true);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - OpenSettingsPage: {1}.", getClassName(), e.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// A manual search marks the count as not scanned. After saving a card with variants, the
        /// user is then asked whether to continue with another variant.
        /// </summary>
        private async Task SearchCommandCalled()
        {
            try
            {
                IsHardwareScanned = false;
                await SearchStockCard();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, String.Format("{0} - SearchCommandCalled: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// The search runs on the thread pool with the current SearchText and fills the shared
        /// StockCardsInventory list. A failed result shows a toast and returns; finally still
        /// releases IsRunning, and lc_Picked stays false, so no picked message is sent. The success
        /// sound has its own try, so a sound failure does not count as a search failure.
        /// </summary>
        private async Task SearchStockCard()
        {
            if (IsRunning)
                return;

            ZalvonoException myEx = ZalvonoException.GetDefault();
            bool lc_Picked = false;
            IsRunning = true;

            try
            {
                // The panel stays hidden until the picked handler calls
                // z_RefreshStockCardsProperties.
                IsStockCardVisible = false;

                myEx = await Task.Run(() => _AppEngine.RunTimeData.StockCardsInventoryFeatures.SearchStockCardInventory(SearchText));
                if (!myEx.Result)
                {
                    ShowInfoToastPopup(myEx.Message);
                    return;
                }

                //Viac kariet
                if (_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardsInventory.Count > 1)
                {
                    // With more than one match, the picker page is pushed on the main thread
                    // without awaiting it, and nothing is selected here.
                    StockCardInventoryPickerPage tmp_StockCardInventoryPickerPage = new StockCardInventoryPickerPage();

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_StockCardInventoryPickerPage, false);
                    });
                    //Nema varianty alebo je len jedna karta
                    //Odosli spravu ze uzivatel vybral StockCard
                }
                else if (_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardsInventory.Count == 1)
                {
                    // With exactly one match, it becomes the shared selection directly. With zero
                    // matches, the previous selection is left as it was.
                    _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected = _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardsInventory[0];
                    lc_Picked = true;
                }

                try
                {
                    DependencyService.Get<ISound>().PlayAudioFile("success.wav");
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, String.Format("{0} - PlayAudioFile: {1}.", getClassName(), e.Message));
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, String.Format("{0} - SearchStockCard: {1}.", getClassName(), e.Message));
            }
            finally
            {
                IsRunning = false;
            }

            // This message is received by this same instance through
            // IRecipient<StockCardInventoryPickedMessage>, which continues in
            // z_StockCardInventoryPicked. The selection must be stored before sending, because the
            // handler reads it from runtime data, and IsRunning released, because with autosend the
            // handler saves the count at once.
            if (lc_Picked)
                WeakReferenceMessenger.Default.Send(new StockCardInventoryPickedMessage(null));
        }

        /// <summary>
        /// IsRunning also blocks this while a search is running. This matters with autosend, which
        /// reaches here right after SearchStockCard.
        /// </summary>
        private async Task PhysicalAmount_Update()
        {
            if (IsRunning)
                return;

            if (StockCardInventory_Selected == null)
                return;

            ZalvonoException myEx = ZalvonoException.GetDefault();
            IsRunning = true;

            try
            {
                if (StockCardInventory_Selected == null)
                {
                    ShowInfoPopup("Chyba pri aktualizácii množstva (nie je vybratá skladová karta), opakujte načítanie skladovej karty.");
                    _AppEngine.TrackError(new Exception("Chyba pri aktualizácii množstva (Nie je vybratá skladová karta), opakujte načítanie skladovej karty."), TraceEventType.Error, 3, string.Format("{0} - PhysicalAmount_Update.", getClassName()));
                    return;
                }

                if (AvailableUnit_Selected == null)
                {
                    ShowInfoPopup("Chyba pri aktualizácii množstva (nie je vybratá merná jednotka), opakujte načítanie skladovej karty.");
                    _AppEngine.TrackError(new Exception("Chyba pri aktualizácii množstva (nie je vybratá merná jednotka), opakujte načítanie skladovej karty."), TraceEventType.Error, 3, string.Format("{0} - PhysicalAmount_Update.", getClassName()));
                    return;
                }

                // When the chosen unit differs from the card's base unit, the amount is converted
                // through the matching UnitOthers coefficient. For example, 3 in a unit with a
                // coefficient of 12 stores 36. If no entry matches by name, the card's amount is
                // left as it was.
                if (StockCardInventory_Selected.Unit != AvailableUnit_Selected.UnitName)
                {
                    // A null UnitOthers is not logged here, because ?.Count gives null, which does
                    // not equal 0. The loop below treats null as an empty list.
                    if (StockCardInventory_Selected.UnitOthers?.Count == 0)
                    {
                        _AppEngine.TrackError(new Exception("Zoznam merných jednotiek je prázdny."), TraceEventType.Error, 3, string.Format("{0} - PhysicalAmount_Update.", getClassName()));
                    }
                    
                    foreach (UnitInfo u_UnitInfo in (StockCardInventory_Selected.UnitOthers ?? Enumerable.Empty<UnitInfo>()))
                    {
                        if (u_UnitInfo.UnitName == AvailableUnit_Selected.UnitName)
                        {
                            StockCardInventory_Selected.AmountPhysical = this.AmountPhysical * u_UnitInfo.UnitCoeficient;
                            break;
                        }
                    }
                }
                else
                    StockCardInventory_Selected.AmountPhysical = this.AmountPhysical;


                // The model, not the card, is handed to the save call on the thread pool. A
                // failure shows its message, skips the reset and keeps IsHardwareScanned as it
                // was.
                myEx = await Task.Run(() => _AppEngine.RunTimeData.InventoryFeatures.Stock_StockCardInventory_Update(StockCardInventoryModel));

                if (!myEx.Result)
                {
                    ShowInfoPopup(myEx.Message);
                    return;
                }

                // A scanned count always ends with a one-second success toast and a reset, ready
                // for the next scan. Only a manual count of a card with variants gets the Yes/No
                // popup, whose answer returns as a PopupMessage to z_PopupMessageShow.
                if (IsHardwareScanned)
                {
                    ShowSuccessToastPopup(AppResources.lbl_Inventory_SuccessUpdate, true, 1000);
                    ResetInventoryPage();
                }
                else
                {
                    if (StockCardInventoryModel.HasVariants)
                    {
                        ShowTwoButtonPopup(AppResources.lbl_Inventory_VariantsSuccessUpdate, AppResources.msgBox_Yes, AppResources.msgBox_No, new PopupMessage(LEFT_INVENTORY_SUCCESS_VARAINTS_POPUP_MESSAGE), new PopupMessage(RIGHT_INVENTORY_SUCCESS_VARAINTS_POPUP_MESSAGE));
                    }
                    else
                    {
                        ShowSuccessToastPopup(AppResources.lbl_Inventory_SuccessUpdate, true, 1000);
                        ResetInventoryPage();
                    }
                }
                // This is reached only after a successful save, so the next count starts as a
                // manual one unless a scanner sets the flag again.
                IsHardwareScanned = false;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, String.Format("{0} - PhysicalAmount_Update: {1}.", getClassName(), e.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// The body runs on the thread pool, and only the final navigation is posted to the main
        /// thread. The old general stock-card selection is cleared first, so a failed lookup does
        /// not open the detail page of an earlier card.
        /// </summary>
        private async Task OpenStockCardDetailAsync()
        {
            if (IsRunning)
                return;


            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;

                    ZalvonoException myEx = ZalvonoException.GetDefault();

                    // An IDNum of 0 is not looked up; it becomes an error built from a resource
                    // message with the card name. Any other ID is searched by IDNum in the current
                    // stock, and the first card found becomes StockCard_Selected.
                    if (StockCardInventory_Selected.IDNum == 0)
                    {
                        myEx = ZalvonoException.Get(String.Format(AppResources.ErrorMessage_StockCardDetail_StockIteNotOnStore, StockCardInventory_Selected.Name), 0, ZalvonoException.enm_ExceptionTypes._NONE);
                    }
                    else
                    {
                        myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(new String[] { StockCardInventory_Selected.IDNum.ToString() }, IXVOTRO.AppEngine.AppConfiguration.SearchSettings.enm_FindMethod.StockCard_IDNum, _AppEngine.RunTimeData.StockFeatures.Stock.Name, 0);
                    }
 
                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                    }
                    else
                    {
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards.First();

                        // The wait of CONST_BUSYINDICATOR_WAITINGTIME happens before navigation,
                        // while IsRunning is still true.
                        await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            OpenStockCardDetail();
                        });
                    }
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - OpenStockCardDetailAsync: {1}.", getClassName(), e.Message));
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });

            // This local function is async void so it can be posted to the main thread as a plain
            // action. Errors from GoPage are not caught by the surrounding try.
            async void OpenStockCardDetail()
            {
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardDetail, true);
            }
        }

        /// <summary>
        /// The picker opens only for a card that has variants, and only when there are at least two
        /// of them. In any other case this returns without doing anything. It is also what the Yes
        /// button of the variants popup leads to.
        /// </summary>
        private async Task OpenVariants()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                if (_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.HasVariants)
                {
                    if (_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.Variants?.Count > 1)
                    {
                        await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardInventoryVariantPicker, true);
                    }
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - OpenVariants: {1}.", getClassName(), e.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }


        /// <summary>
        /// The inventory card is converted to a general stock card and stored as StockCard_Selected
        /// before navigating. z_StockCardLocationChanged later reads the Location back from that
        /// same object. A failed conversion shows the error and stays on this page.
        /// </summary>
        private async Task OpenLocationPage()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;
                ZalvonoException myEx;

                StockCard tmp_StockCard = null;
                myEx = _AppEngine.RunTimeData.StockCardsInventoryFeatures.ConvertToStockCard(_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected, out tmp_StockCard);

                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                    return;
                }

                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = tmp_StockCard;

                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardLocation, true);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - OpenLocationPage: {1}.", getClassName(), e.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// This has no IsRunning check of its own; SearchStockCard's guard applies once scanning is
        /// done. A cancelled or empty scan returns before SearchText changes.
        /// </summary>
        private async Task ScanQRCode()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                String scanResult = string.Empty;
                scanResult = await z_QRCodeScan();
                if (string.IsNullOrWhiteSpace(scanResult))
                    return;
                
                // As with the hardware scanners, the field is written directly so the setter does
                // not hide the panel, and the change is raised by hand.
                prp_SearchText = scanResult;
                OnPropertyChanged("SearchText");
                IsHardwareScanned = true;
                await SearchStockCard();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - Search: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// The search bar is looked up by its x:Name on the top page of the navigation stack. It
        /// gets focus only while the card panel is visible.
        /// </summary>
        private void Focus_Search()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    SearchBar tmp_SearchBar = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName("fro_InventorySearchBar") as SearchBar;
                    if (tmp_SearchBar != null)
                    {
                        if (IsStockCardVisible)
                            tmp_SearchBar.Focus();
                    }

                    await Task.Delay(0);
                });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - Focus_Search: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Every step of the lookup is null-conditional, so the lookup itself does not throw when
        /// there is no page, stack or control. Focus is requested only for an SfNumericTextBox that
        /// is visible and not already focused, so repeated +/- taps don't refocus it.
        /// </summary>
        private void FocusAmountEntry()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var tmp = Application.Current?.MainPage?.Navigation?.NavigationStack?.LastOrDefault()?.FindByName("fro_Entry_PhysicalAmount");
                    if (tmp is SfNumericTextBox tmp_SearchBar)
                    {
                        if (IsStockCardVisible && !tmp_SearchBar.IsFocused)
                        {
                            tmp_SearchBar.Focus();
                        }
                    }
                    
                    await Task.Delay(0);
                });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - FocusAmountEntry: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// This is async void because it is called from the messenger's synchronous Receive.
        /// Exceptions raised after the first await therefore go only to this method's own catch.
        /// </summary>
        private async void z_StockCardInventoryPicked()
        {
            try
            {
                // ResetInventoryPage sets the shared selection to null, so a picked message that
                // arrives after a reset returns here without changing the page.
                if (_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected == null) //Fix na double scan
                    return;

                // With two or more variants, the picker takes over and this method returns; the
                // amount is prepared later by z_StockCardInventoryVariantPicked. A card with
                // variants but only one goes on as if it had none.
                if (_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.HasVariants)
                {
                    if (_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.Variants?.Count > 1)
                    {
                        await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardInventoryVariantPicker, true);
                        return;
                    }
                }

                z_RefreshStockCardsProperties();

                // With autosend on, the amount prepared by z_RefreshStockCardsProperties is saved
                // immediately instead of focusing the entry: posted after its main-thread part, which
                // selects the unit the save needs.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled)
                {
                    Device.BeginInvokeOnMainThread(async () => await PhysicalAmount_Update());
                    return;
                }

                FocusAmountEntry();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - StockCardInventoryPickedMessage: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// The whole handler runs on the main thread, so model and property changes happen on the
        /// UI thread.
        /// </summary>
        private void z_StockCardInventoryVariantPicked(StockCardInventoryVariantPickedMessage u_Msg)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if(String.IsNullOrEmpty(u_Msg.Value))
                        return;

                    z_RefreshStockCardsProperties();

                    // A new empty variant is the default, so Variant_Selected is never null after
                    // this point. If no variant matches the name, the empty one stays selected and
                    // the amount is written to it, not to the card.
                    StockCardInventoryModel.Variant_Selected = new StockCardInventory_Variant();
                    foreach (StockCardInventory_Variant u_Var in (StockCardInventory_Selected.Variants ?? Enumerable.Empty<StockCardInventory_Variant>()))
                    {
                        if (u_Var.Name == u_Msg.Value)
                        {
                            StockCardInventoryModel.Variant_Selected = u_Var;
                            break;
                        }
                    }
                    OnPropertyChanged("VariantName");

                    // With autosend, the save runs right away in this main-thread block. Without
                    // it, the user confirms with the return command.
                    if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled)
                    {
                        await PhysicalAmount_Update();
                        return;
                    }
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0} - StockCardInventoryVariantPickedMessage: {1}.", getClassName(), e.Message));
                }
            });

        }

        /// <summary>
        /// These are two independent checks, so at most one matches a given value. Messages with
        /// any other value, including popups for other view models, are ignored. Both actions are
        /// posted to the main thread because the sender's thread isn't known here.
        /// </summary>
        private void z_PopupMessageShow(PopupMessage u_Msg)
        {
            try
            {
                if (LEFT_INVENTORY_SUCCESS_VARAINTS_POPUP_MESSAGE.Equals(u_Msg.Value)) //Otvor nove okno pre pridanie poloziek
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await OpenVariants();
                    });
                }

                if (RIGHT_INVENTORY_SUCCESS_VARAINTS_POPUP_MESSAGE.Equals(u_Msg.Value)) 
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ResetInventoryPage();
                    });
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, String.Format("{0} - z_PopupMessageShow: {1}.", getClassName(), e.Message));
            }
        }

        #region Dispose
        /// <summary>
        /// This flag lets Dispose run its cleanup only once. It is set even when the cleanup
        /// throws, so a second call does nothing.
        /// </summary>
        private Boolean disposedValue = false; // To detect redundant calls

        /// <summary>
        /// UnregisterAll removes both the RegisterAll subscriptions and the Android barcode
        /// registration. The Bluetooth disconnect is posted to the main thread and not awaited, so
        /// Dispose returns before the device is disconnected. Exceptions during cleanup are
        /// swallowed.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // ~~~~~ Pri implementacii WeakReferenceMessenger sa treba odhlasit z registracie a odoberat prijem sprav.
                        // ~~~~~ Pokial sa to neurobi, tak sa tieto metody a miesta v pamati nebuded uvolnovat a moze nastat viacnasobne volanie.
                        WeakReferenceMessenger.Default.UnregisterAll(this);

                        // Odhlasit sa z BT
                        if (_AppEngine.BTEngine.BluetoothDevice != null)
                        {
                            _AppEngine.BTEngine.BluetoothDevice.Scanned -= Eh_DeviceScanned;
                            Device.BeginInvokeOnMainThread(async () => await _AppEngine.BTEngine.BluetoothDevice.Disconnect());
                        }
                    }
                }
                catch (Exception) { }

                disposedValue = true;
            }
        }

        /// <summary>
        /// This is the standard dispose pattern: managed cleanup runs through Dispose(true), and
        /// finalization is then suppressed for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion // Dispose
    }

}
