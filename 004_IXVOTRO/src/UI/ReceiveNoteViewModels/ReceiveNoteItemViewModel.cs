/*
 * Backs the page that edits one item of a receive note: the item, its receive note and the stock
 * card are read from shared run-time data in `_AppEngine`, never from copies held here. The
 * constructor binds commands, loads the price types, unit and VAT rate lists from the selected
 * item, then registers for messenger replies. User edits go through the bound commands to small
 * handlers that funnel into `z_ValuesFromControls`, which writes into the item's values and raises
 * change notifications. Picker pages are opened by navigation and answer through messages received
 * via the `IRecipient` interfaces. Saving adds the item to the receive note, broadcasts an update
 * and navigates back; `Dispose` unregisters from the messenger.
 */
using IXVOTRO.AppEngine.AppConfiguration;
using IXVOTRO.Helpers.Language;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Messages.Common.SerialNumbers;
using IXVOTRO.Messages.Common.StockCard.Location;
using IXVOTRO.Messages.DocumentItemPricePickedMessage;
using IXVOTRO.Messages.ReceiveNote;
using IXVOTRO.Messages.StockCardVariantPickerPage;
using IXVOTRO.Models.ReceiveNote.ReceiveNoteItemPage;
using IXVOTRO.Resources.Language;
using IXVOTRO.UI.CommonPages.SerialNumbers;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Stock.StockCards;
using Syncfusion.XForms.ComboBox;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static IXVOTRO.AppEngine.AppNavigation;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;


namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    /// <summary>
    /// Works on whatever item was selected in run-time data before this instance was created, since
    /// `ReceiveNoteItem_Selected` and `ReceiveNote_Selected` read straight through to `_AppEngine`
    /// on every access. Replies from the variant, price, location and serial-number pages arrive
    /// through the four `IRecipient` interfaces once the constructor has called `RegisterAll`.
    /// </summary>
    public class ReceiveNoteItemViewModel : BaseViewModel,
                                            IDisposable,
                                            IRecipient<DocumentItemPricePickedMessage>,
                                            IRecipient<StockCardVariantPickedMessage>,
                                            IRecipient<StockCardLocationChangedMessage>,
                                            IRecipient<SaveSerialNumberItemMessage>
    {

        #region commands
        /// <summary>
        /// Command backing fields, each assigned once in `InitializeCommands`; the property setters
        /// raise `PropertyChanged` only when the reference actually changes.
        /// </summary>
        private ICommand backCommand; 
        private ICommand saveItemCommand;
        private ICommand variantSelectedCommand;
        private ICommand priceSelectedCommand;
        private ICommand vAT_SelectionEnableCommand;
        private ICommand amountChangedCommand;
        private ICommand unitChangedCommand;
        private ICommand priceTypeChangedCommand;
        private ICommand vAT_RateChangedCommand;
        private ICommand menuItemPressedCommand;
        private ICommand openStockCardDetailCommand;
        private ICommand openLocationEditCommand;

        public ICommand BackCommand
        {
            get { return backCommand; }
            private set
            {
                if (backCommand == value)
                    return;

                backCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        public ICommand SaveItemCommand
        {
            get { return saveItemCommand; }
            private set
            {
                if (saveItemCommand == value)
                    return;

                saveItemCommand = value;
                OnPropertyChanged(nameof(SaveItemCommand));
            }
        }

        public ICommand VariantSelectedCommand
        {
            get { return variantSelectedCommand; }
            private set
            {
                if (variantSelectedCommand == value)
                    return;

                variantSelectedCommand = value;
                OnPropertyChanged(nameof(VariantSelectedCommand));
            }
        }

        public ICommand PriceSelectedCommand
        {
            get { return priceSelectedCommand; }
            private set
            {
                if (priceSelectedCommand == value)
                    return;

                priceSelectedCommand = value;
                OnPropertyChanged(nameof(PriceSelectedCommand));
            }
        }

        /// <summary>
        /// Unlike the private setters above, this setter and the next four are public, so a view
        /// could replace these commands after construction.
        /// </summary>
        public ICommand VATSelectionEnableCommand
        {
            get { return vAT_SelectionEnableCommand; }
            set
            {
                if (vAT_SelectionEnableCommand == value)
                    return;

                vAT_SelectionEnableCommand = value;
                OnPropertyChanged(nameof(VATSelectionEnableCommand));
            }
        }

        public ICommand AmountChangedCommand
        {
            get { return amountChangedCommand; }
            set
            {
                if (amountChangedCommand == value)
                    return;

                amountChangedCommand = value;
                OnPropertyChanged(nameof(AmountChangedCommand));
            }
        }

        public ICommand UnitChangedCommand
        {
            get { return unitChangedCommand; }
            set
            {
                if (unitChangedCommand == value)
                    return;

                unitChangedCommand = value;
                OnPropertyChanged(nameof(UnitChangedCommand));
            }
        }

        public ICommand PriceTypeChangedCommand
        {
            get { return priceTypeChangedCommand; }
            set
            {
                if (priceTypeChangedCommand == value)
                    return;

                priceTypeChangedCommand = value;
                OnPropertyChanged(nameof(PriceTypeChangedCommand));
            }
        }

        public ICommand VATRateChangedCommand
        {
            get { return vAT_RateChangedCommand; }
            set
            {
                if (vAT_RateChangedCommand == value)
                    return;

                vAT_RateChangedCommand = value;
                OnPropertyChanged(nameof(VATRateChangedCommand));
            }
        }

        public ICommand MenuItemPressedCommand
        {
            get { return menuItemPressedCommand; }
            private set
            {
                if (menuItemPressedCommand == value)
                    return;

                menuItemPressedCommand = value;
                OnPropertyChanged(nameof(MenuItemPressedCommand));
            }
        }

        public ICommand OpenStockCardDetailCommand
        {
            get { return openStockCardDetailCommand; }
            private set
            {
                if (openStockCardDetailCommand == value)
                    return;

                openStockCardDetailCommand = value;
                OnPropertyChanged(nameof(OpenStockCardDetailCommand));
            }
        }

        public ICommand OpenLocationEditCommand
        {
            get { return openLocationEditCommand; }
            private set
            {
                if (openLocationEditCommand == value)
                    return;

                openLocationEditCommand = value;
                OnPropertyChanged(nameof(OpenLocationEditCommand));
            }
        }
        #endregion
        /// <summary>
        /// Kept so a second open disposes the previous page before building a new one, and so
        /// `Dispose` can release whatever page is still held.
        /// </summary>
        private SerialNumbersPage tmp_SerialNumberPage;
        private ProductionNumbersPage tmp_ProductionNumberPage;

        #region public fields
        public enm_PriceType ReceiveNoteItem_PriceType;
        /// <summary>
        /// Filled in `z_Initialize` through `PriceEngineSet` and `PriceEngineSetOutputMode`, which
        /// take it by `ref`, and handed to the price picker through
        /// `DocumentItemPriceFeatures.PriceEngine`.
        /// </summary>
        public PriceEngine PriceEngine;
        #endregion
        #region private fields
        private ReceiveNoteItemModel prp_ReceiveNoteItemModel;
        private List<MenuItem> menuItems;
        /// <summary>
        /// Last quantity entered, in the unit currently shown. It is seeded in `z_Initialize` from
        /// `Amount_UnitOther` or `Amount_Unit` and replaced by `AmountChanged`; `SaveItem` refuses
        /// to save while it is zero.
        /// </summary>
        private decimal lc_AmountEntered;
        /// <summary>
        /// Two labels in a fixed order: index 0 is the without-VAT label and index 1 the with-VAT
        /// label, as `z_Initialize` relies on when choosing the initial `PriceType`.
        /// </summary>
        private List<string> prp_PriceTypes;
        private string prp_PriceType;
        private string prp_Unit;
        /// <summary>
        /// Labels built as rate plus " %", for example "20 %"; `VATRate_Index` is a position in
        /// this list.
        /// </summary>
        private List<string> prp_VATRates;
        private string prp_VATRate_Selected;
        private int prp_VATRate_Index;
        private bool isVATSelectionEnabled;
        #endregion

        #region constructor


        /// <summary>
        /// Order matters: commands exist before the view binds them, `z_Initialize` needs the
        /// selected item already in run-time data, registration comes after the fields are filled
        /// so replies never meet a half-built instance, and `Create_Menu` reads the stock card's
        /// serial-number mode. Any exception is logged and the constructor still returns, leaving
        /// the later steps unrun.
        /// </summary>
        public ReceiveNoteItemViewModel()
        {
            try
            {
                InitializeCommands();
                z_Initialize();
                WeakReferenceMessenger.Default.RegisterAll(this);

                Create_Menu();
            }
            catch (Exception _Exception)
            {
                _AppEngine.TrackError(_Exception, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), _Exception.Message));
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// Read-through with no cache and no change notification: a new run-time selection is seen
        /// on the next read, but bindings are not told.
        /// </summary>
        public ReceiveNote ReceiveNote_Selected
        {
            get { return _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected; }
        }

        public ReceiveNoteItem ReceiveNoteItem_Selected
        {
            get { return _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected; }
        }

        /// <summary>
        /// Besides itself, the setter notifies the properties computed from the model (serial
        /// count, image, variant and barcode visibility), because they have no backing fields of
        /// their own.
        /// </summary>
        public ReceiveNoteItemModel ReceiveNoteItemModel
        {
            get 
            { 
                return prp_ReceiveNoteItemModel; 
            }
            set
            {
                if (prp_ReceiveNoteItemModel == value)
                    return;

                prp_ReceiveNoteItemModel = value;

                OnPropertyChanged(nameof(SerialNumbers_Count));
                OnPropertyChanged(nameof(ItemImage));
                OnPropertyChanged(nameof(IsVariantVisible));
                OnPropertyChanged(nameof(IsBarcodeVisible));
                OnPropertyChanged(nameof(ReceiveNoteItemModel));
            }
        }

        public List<MenuItem> MenuItems
        {
            get { return menuItems; }
            set
            {
                if (menuItems == value)
                    return;

                menuItems = value;
                OnPropertyChanged(nameof(MenuItems));
            }
        }

        /// <summary>
        /// True for every serial-number mode other than None. It has no try block, so a null stock
        /// card throws to the caller, where `Create_Menu` catches and logs it.
        /// </summary>
        public bool Show_SerialNumbers
        {
            get
            {
                if (ReceiveNoteItem_Selected.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.None)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Returns the quantity in the unit currently in use: `Amount_UnitOther` when the item uses
        /// its other unit, otherwise `Amount_Unit`. Any exception, such as no selected item, yields
        /// 0.
        /// </summary>
        public decimal Amount
        {
            get
            {
                try
                {
                    if (ReceiveNoteItem_Selected.ItemValues.IsUnitOther)
                        return ReceiveNoteItem_Selected.ItemValues.Amount_UnitOther;
                    else
                        return ReceiveNoteItem_Selected.ItemValues.Amount_Unit;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Picks one of four stored unit prices from the VAT input mode and the active unit; for
        /// example, mode `set_price_WithoutVAT` with `IsUnitOther` true returns
        /// `Price_WithoutVAT_Unit_Other`. Any other mode falls back to the with-VAT price in the
        /// base unit, and any exception gives 0.
        /// </summary>
        public decimal Price
        {
            get
            {
                try
                {
                    switch (ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode)
                    {
                        case enm_Price_UserInput_VATMode.set_price_WithoutVAT:
                            if (ReceiveNoteItem_Selected.ItemValues.IsUnitOther)
                                return ReceiveNoteItem_Selected.ItemValues.Price_WithoutVAT_Unit_Other;
                            else
                                return ReceiveNoteItem_Selected.ItemValues.Price_WithoutVAT_Unit;
                        case enm_Price_UserInput_VATMode.set_price_WithVAT:
                            if (ReceiveNoteItem_Selected.ItemValues.IsUnitOther)
                                return ReceiveNoteItem_Selected.ItemValues.Price_WithVAT_Unit_Other;
                            else
                                return ReceiveNoteItem_Selected.ItemValues.Price_WithVAT_Unit;
                        default:
                            return ReceiveNoteItem_Selected.ItemValues.Price_WithVAT_Unit;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The number of decimals shown follows the stock card's `PriceRounding`: for example, with
        /// `Decimal_1` a price of 12.34 is shown as "12.3" and with `Decimal_0` as "12", using the
        /// current culture's separator. If the stock card or its price info cannot be read, the
        /// unformatted `Price` text is returned.
        /// </summary>
        public string PriceFormatted
        {
            get
            {
                try
                {
                    string tmp_Return = "";
                    switch (ReceiveNoteItem_Selected.StockCard.StockCardPriceInfo.PriceRounding)
                    {
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_0:
                            tmp_Return = string.Format("{0:0}", Price);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_1:
                            tmp_Return = string.Format("{0:0.0}", Price);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Cents_5:
                            tmp_Return = string.Format("{0:0.00}", Price);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_3:
                            tmp_Return = string.Format("{0:0.000}", Price);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_4:
                            tmp_Return = string.Format("{0:0.000}", Price);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_2:
                            tmp_Return = string.Format("{0:0.00}", Price);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Cents_5_Up:
                            tmp_Return = string.Format("{0:0.00}", Price);
                            break;
                        default:
                            tmp_Return = string.Format("{0:0.00}", Price);
                            break;
                    }
                    return tmp_Return;

                }
                catch (Exception)
                {
                    return Price.ToString();
                }
            }
        }

        /// <summary>
        /// Built once in `z_Initialize`; the property has no setter and raises no notification.
        /// </summary>
        public List<string> PriceTypes
        {
            get { return prp_PriceTypes; }
        }

        /// <summary>
        /// Ignores an unchanged value and null. Only an exact match with the with-VAT label selects
        /// `With_VAT`; any other text means `Without_VAT`. The field is stored before
        /// `z_ValuesFromControls` runs because that method reads `PriceType` to set the item's
        /// input mode.
        /// </summary>
        public string PriceType
        {
            get { return prp_PriceType; }
            set
            {
                if (string.Equals(prp_PriceType, value, StringComparison.Ordinal))
                    return;

                if (value == null)
                    return;

                prp_PriceType = value;

                if (value == AppResources.lbl_ReleaseNote_PriceUnit_WithVAT)
                    _AppEngine.RunTimeData.ReceiveNoteItemFeatures.ItemSelectedPriceType = ReceiveNoteSettings.enm_ReceiveNoteItem_VATType.With_VAT;
                else
                    _AppEngine.RunTimeData.ReceiveNoteItemFeatures.ItemSelectedPriceType = ReceiveNoteSettings.enm_ReceiveNoteItem_VATType.Without_VAT;

                z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate_InputMode);

                OnPropertyChanged(nameof(PriceType));
            }
        }

        /// <summary>
        /// `prp_Unit` must be stored before `z_ValuesFromControls(Unit)`, which compares `Unit`
        /// with the item's base unit. `Price`, `PriceFormatted` and `Amount` are re-announced
        /// because a unit switch changes which stored values their getters return. Exceptions here
        /// are only written to the console.
        /// </summary>
        public string Unit
        {
            get { return prp_Unit; }
            set
            {
                if (string.Equals(prp_Unit, value, StringComparison.Ordinal))
                    return;

                if (value == null)
                    return;


                try
                {
                    prp_Unit = value;
                    z_ValuesFromControls(enm_ChangeValue_Type.Unit);
                    OnPropertyChanged(nameof(Price));
                    OnPropertyChanged(nameof(PriceFormatted));
                    OnPropertyChanged(nameof(Amount));
                    OnPropertyChanged(nameof(Unit));
                }
                catch (Exception eE)
                {
                    Console.WriteLine(eE.Message);
                }
            }
        }

        public List<string> VATRates
        {
            get { return prp_VATRates; }
        }

        /// <summary>
        /// Stores the label only; the rate itself is applied when `VATRateChanged` runs
        /// `z_ValuesFromControls(VAT_Rate)`, which parses this text.
        /// </summary>
        public string VATRate_Selected
        {
            get { return prp_VATRate_Selected; }
            set
            {
                if (string.Equals(prp_VATRate_Selected, value, StringComparison.Ordinal))
                    return;

                if (value == null)
                    return;

                prp_VATRate_Selected = value;

                OnPropertyChanged(nameof(VATRate_Selected));
            }
        }

        /// <summary>
        /// Set by `z_Initialize` to the position of the item's rate; `VATRateChanged` receives its
        /// own index and does not update this property.
        /// </summary>
        public int VATRate_Index
        {
            get
            {
                return prp_VATRate_Index;
            }
            set
            {
                if (prp_VATRate_Index == value)
                    return;

                prp_VATRate_Index = value;
                OnPropertyChanged(nameof(VATRate_Index));
            }
        }

        /// <summary>
        /// Count of serial numbers already attached to the item, or 0 while its list is null.
        /// </summary>
        public int SerialNumbers_SelectedCount
        {
            get
            {
                if (ReceiveNoteItem_Selected.SerialNumbers != null)
                    return ReceiveNoteItem_Selected.SerialNumbers.Count;
                else
                    return 0;
            }
        }

        /// <summary>
        /// `Convert.ToInt32` on a decimal rounds half to even, so an `Amount_Unit` of 2.5 gives 2
        /// and 3.5 gives 4.
        /// </summary>
        public int SerialNumbers_Count  
        {
            get
            {
                return Convert.ToInt32(ReceiveNoteItemModel.Amount_Unit);
            }
        }

        /// <summary>
        /// Falls back to the embedded placeholder resource. `FromStream` takes a factory, so each
        /// load wraps the same byte array in a new `MemoryStream`.
        /// </summary>
        public ImageSource ItemImage
        {
            get
            {
                ImageSource tmp_Return = ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");
                if (ReceiveNoteItemModel.ImageData != null)
                {
                    tmp_Return = ImageSource.FromStream(() => new MemoryStream(ReceiveNoteItemModel.ImageData));
                }
                return tmp_Return;
            }
        }

        public bool IsVariantVisible
        {
            get
            {
                return !string.IsNullOrEmpty(ReceiveNoteItemModel.VariantName);
            }
        }

        public bool IsBarcodeVisible
        {
            get
            {
                return !string.IsNullOrEmpty(ReceiveNoteItemModel.BarCode);
            }
        }

        /// <summary>
        /// `IsVATRateDisplayed` is the negation of this flag, so the setter raises a notification
        /// for both whenever the value changes.
        /// </summary>
        public bool IsVATSelectionEnabled
        {
            get { return isVATSelectionEnabled; }
            set 
            {
                if (isVATSelectionEnabled == value)
                    return;

                isVATSelectionEnabled = value;

                OnPropertyChanged(nameof(IsVATRateDisplayed));
                OnPropertyChanged(nameof(IsVATSelectionEnabled));
            }
        }

        public bool IsVATRateDisplayed
        {
            get { return !IsVATSelectionEnabled; }
        }
        #endregion

        #region public properties 

        public int SelectQuantityDecimalDigits
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Read from the signed-in user's stock privileges on every get; no notification is raised
        /// when they change.
        /// </summary>
        public bool IsAmountEvidenceEnabled
        {
            get
            {
                return _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Privileges.Stock.StockCard_Inventory_ShowAmountEvidence;
            }
        }

        #endregion

        #region private methods
        /// <summary>
        /// The old list is cleared and a new one assigned so the `MenuItems` setter sees a new
        /// reference and notifies the view. The single entry is added only when the stock card
        /// tracks serial or production numbers, and its ID routes `MenuItemPress` to
        /// `OpenSerialNumbersPage`.
        /// </summary>
        private void Create_Menu()
        {
            try
            {
                if (MenuItems != null)
                    MenuItems.Clear();

                MenuItems = new List<MenuItem>();

                if (Show_SerialNumbers)
                {
                    MenuItem tmp_item = new MenuItem
                    {
                        ID = stc_MenuItemsID.SerialNumber,
                        MenuItemType = MenuItemType.Page,
                        Caption = AppResources.lbl_SerialNumbers,
                        ImageGlyph = Settings_Icons.Edit,
                        FontFamily = "IxvotroFont",
                        ValueInt = 0,
                        ValueText = string.Empty,
                        SwitchCheckedBool = false,
                        SwitchEnabledBool = false
                    };

                    // Same entry, captioned for production numbers; `OpenSerialNumbersPage` tells
                    // the two modes apart again from the stock card.
                    if (ReceiveNoteItem_Selected.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber)
                        tmp_item.Caption = AppResources.lbl_ProductionNumbers;

                    MenuItems.Add(tmp_item);
                }

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Create_Menu: {1}.", getClassName(), ex.Message));
            }
        }

        #region private method - load DATA async
        /// <summary>
        /// Validates that the item has a stock card with a nonzero `IDNum` and at least one
        /// variant, showing an error popup and returning otherwise. The stock card is copied into
        /// `StockCardsFeatures.StockCard_Selected` before the variant check, so a card with no
        /// variants still leaves that selection changed. The chosen variant comes back as a
        /// `StockCardVariantPickedMessage`.
        /// </summary>
        private async Task OpenStockCardVariantPicker()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            if (IsRunning)
                return;

            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    if (_AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected.StockCard != null)
                    {
                        if (_AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected.StockCard.IDNum != 0)
                            _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected.StockCard;
                        else
                        {
                            myEx = ZalvonoException.Get(string.Format("Nie je možné vybrať variantu skladovej karty pri neskladovej položke."));
                            ShowErrorPopup(myEx);
                            return;
                        }
                    }
                    else
                    {
                        myEx = ZalvonoException.Get(string.Format("Nie je možné vybrať variantu skladovej karty, objekt skladovej karty je prázdny."));
                        ShowErrorPopup(myEx);
                        return;
                    }

                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants == null || _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants.Count() == 0)
                    {
                        myEx = ZalvonoException.Get(string.Format("Nie je možné vybrať variantu skladovej karty, počet variant je 0."));
                        ShowErrorPopup(myEx);
                        return;
                    }

                    // This body runs on a pool thread inside `Task.Run`, so the mode switch and
                    // navigation are queued to the main thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        _AppEngine.RunTimeData.StockCardsFeatures.VariantSelectMode = IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses.StockCardsFeatures.enm_VariantSelectMode.OnItem;
                        await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardVariantPicker, true);
                    });
                }
                catch (System.Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - OpenStockCardVariantPicker: {1}.", getClassName(), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }

        /// <summary>
        /// Hands the picker a clone of the item's values and this price engine through
        /// `DocumentItemPriceFeatures`. `GetPriceIndex` looks up the current price and discount; on
        /// -1 a new entry with the current price and zero discount is appended and used as
        /// `PriceItem`, while `PriceSelected_Index` stays at -1. The pick returns as a
        /// `DocumentItemPricePickedMessage`.
        /// </summary>
        private async Task OpenReceiveNoteItemPricePicker()
        {
            if (IsRunning)
                return;

            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem = ReceiveNoteItem_Selected.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.ReceiveNote);
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine = this.PriceEngine;

                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.GetPriceIndex(Price, _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem.Discount);
                    if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index == -1)
                    {
                        PriceEngine.stc_PriceItem tmp_PriceItem = new PriceEngine.stc_PriceItem { Price = Price, Discount = 0 };
                        _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceItem = tmp_PriceItem;
                        _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.Prices.Add(tmp_PriceItem);
                    }
                    else
                        _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceItem = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index];

                    Device.BeginInvokeOnMainThread(async () => await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.DocumentItemPricePicker, true));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - OpenReceiveNoteItemPricePicker: {1}.", getClassName(), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }
                await Task.Delay(0);
            });
        }

        /// <summary>
        /// A zero amount returns before anything is written to the item, but `lc_AmountEntered` is
        /// already 0, so a later `SaveItem` is refused. Any other value is written through
        /// `Amount_SET` in the current `Unit`.
        /// </summary>
        private async Task AmountChanged(decimal u_Amount)
        {
            if (IsRunning)
                return;
            // Every handler first checks IsRunning and then sets it, here before the task starts, so a
            // Save tapped meanwhile is dropped instead of saving the old amount; finally always clears it.
            IsRunning = true;

            await Task.Run(async () =>
            {
                try
                {
                    lc_AmountEntered = u_Amount;

                    if (lc_AmountEntered == 0)
                        return;

                    z_ValuesFromControls(enm_ChangeValue_Type.Amount);
                    OnPropertyChanged(nameof(Amount));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - AmountChanged: {1}.", getClassName(), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }
                await Task.Delay(0);
            });
        }

        /// <summary>
        /// `Unit` is assigned first because `z_ValuesFromControls(Unit)` compares it with the
        /// item's base unit. The notifications are raised from the pool thread.
        /// </summary>
        private async Task UnitChanged(string u_Unit)
        {

            if (IsRunning)
                return;

            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    Unit = u_Unit;
                    z_ValuesFromControls(enm_ChangeValue_Type.Unit);
                    OnPropertyChanged(nameof(Price));
                    OnPropertyChanged(nameof(PriceFormatted));
                    OnPropertyChanged(nameof(Amount));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - UnitChanged: {1}.", getClassName(), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }

        /// <summary>
        /// Maps the label to `ItemSelectedPriceType` the same way the `PriceType` setter does: only
        /// the exact with-VAT label means `With_VAT`.
        /// </summary>
        private async Task PriceTypeChanged(string u_PriceType)
        {
            if (IsRunning)
                return;

            await Task.Run(async () => 
            {
                try
                {
                    IsRunning = true;
                    if (u_PriceType == AppResources.lbl_ReleaseNote_PriceUnit_WithVAT)
                        _AppEngine.RunTimeData.ReceiveNoteItemFeatures.ItemSelectedPriceType = ReceiveNoteSettings.enm_ReceiveNoteItem_VATType.With_VAT;
                    else
                        _AppEngine.RunTimeData.ReceiveNoteItemFeatures.ItemSelectedPriceType = ReceiveNoteSettings.enm_ReceiveNoteItem_VATType.Without_VAT;
                    PriceType = u_PriceType;
                    z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate_InputMode);
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - PriceTypeChanged: {1}.", getClassName(), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }
                await Task.Delay(0);
            });
        }

        /// <summary>
        /// The index from the picker is looked up in `VATRates`; an out-of-range index throws,
        /// which is logged, and nothing is applied. The label is stored first because
        /// `z_ValuesFromControls(VAT_Rate)` parses it. Only the recalculation runs on a pool
        /// thread.
        /// </summary>
        private async Task VATRateChanged(int u_VATRateIndex)
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                VATRate_Selected = VATRates[u_VATRateIndex];

                await Task.Run(() =>
                {
                    z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate);
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - VATRateChanged: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        #endregion

        /// <summary>
        /// Each lambda runs as an `Action`, so exceptions thrown after an `await` would not reach
        /// the command; this is why every handler catches and logs its own.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => await GoBack());
                SaveItemCommand = new Command(async () => await SaveItem());
                VariantSelectedCommand = new Command(async () => await OpenStockCardVariantPicker());
                PriceSelectedCommand = new Command(async () => await OpenReceiveNoteItemPricePicker());
                VATSelectionEnableCommand = new Command(() => ShowHideVATSelection());
                AmountChangedCommand = new Command<decimal>(async (Amount) => await AmountChanged(Amount));
                UnitChangedCommand = new Command<string>(async (Unit) => await UnitChanged(Unit));
                PriceTypeChangedCommand = new Command<string>(async (PriceType) => await PriceTypeChanged(PriceType));
                VATRateChangedCommand = new Command<int>(async (Index) => await VATRateChanged(Index));
                MenuItemPressedCommand = new Command<MenuItem>(async (MenuItem) => await MenuItemPress(MenuItem));
                OpenStockCardDetailCommand = new Command(async (async) => await OpenStockCardDetailAsync());
                OpenLocationEditCommand = new Command(async () => await OpenLocationPage());

            }
            catch (Exception _Exception)
            {
                _AppEngine.TrackError(_Exception, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), _Exception.Message));
            }
        }

        /// <summary>
        /// Loads the page state from the selected item. The order is needed: the model is filled
        /// first, then the VAT input mode, then the price engine is configured, then the price
        /// types, unit and VAT rate lists are built. An exception in a later step is logged and
        /// skips the remaining steps, including seeding `lc_AmountEntered`.
        /// </summary>
        private void z_Initialize()
        {
            try
            {
                IsVATSelectionEnabled = false;
                ReceiveNoteItemModel = new ReceiveNoteItemModel();
                ReceiveNoteItemModel.From_ReceiveNoteItem(ReceiveNoteItem_Selected);
                PriceEngine = new PriceEngine();

                try
                {
                    // The byte cast carries the numeric value of the with/without-VAT setting
                    // straight into the input mode, so the two enums must keep matching numeric
                    // values.
                    ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode = (enm_Price_UserInput_VATMode)(byte)_AppEngine.RunTimeData.ReceiveNoteItemFeatures.ItemSelectedPriceType;
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_Initialize VATMode: {1}.", getClassName(), ex.Message));
                }

                
                ReceiveNote_Selected.PriceEngineSet(ref PriceEngine, ReceiveNoteItem_Selected.StockCard);
                ReceiveNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReceiveNoteItem_Selected.ItemValues);

                // Primes the price picker's shared state as `OpenReceiveNoteItemPricePicker` does,
                // so state from an earlier item is not left there.
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem = ReceiveNoteItem_Selected.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.ReceiveNote);
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine = this.PriceEngine;

                prp_PriceTypes = new List<string> { AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT, AppResources.lbl_ReleaseNote_PriceUnit_WithVAT };
                if (_AppEngine.RunTimeData.ReceiveNoteItemFeatures.ItemSelectedPriceType == ReceiveNoteSettings.enm_ReceiveNoteItem_VATType.With_VAT)
                {
                    if (prp_PriceTypes[1] != null)
                        prp_PriceType = prp_PriceTypes[1];
                }
                else
                {
                    if (prp_PriceTypes[0] != null)
                        prp_PriceType = prp_PriceTypes[0];
                }
                

                if (ReceiveNoteItem_Selected.ItemValues.IsUnitOther)
                    prp_Unit = ReceiveNoteItem_Selected.ItemValues.UnitOther.Name;
                else
                    prp_Unit = ReceiveNoteItem_Selected.ItemValues.Unit;

                prp_VATRates = new List<string>();
                // Rates come from the receive note's VAT settings for the VAT type in the app
                // configuration, each turned into a label such as "20 %".
                foreach (decimal rate in ReceiveNote_Selected.PriceValues._VATRateSettings.GetRateList(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.VATRatesInfo.VatType))
                    prp_VATRates.Add(rate.ToString() + " %");

                string tmp_VATRate = ReceiveNoteItem_Selected.ItemValues.VAT_Rate.ToString() + " %";
                // Matching is by text, and decimal `ToString` keeps trailing zeros, so an item
                // rate of 20.00 gives "20.00 %" and would not match a list entry "20 %".
                int tmp_Index = prp_VATRates.FindIndex((string VATRate) => { return VATRate == tmp_VATRate; });
                // With no match, the first label is selected and the item's `VAT_Rate` is
                // overwritten with the first rate. An empty rate list makes `First` throw into the
                // outer catch.
                if (tmp_Index == -1)
                {
                    VATRate_Selected = VATRates.First();
                    VATRate_Index = 0;

                    try 
                    {
                        ReceiveNoteItem_Selected.ItemValues.VAT_Rate = Convert.ToDecimal(ReceiveNote_Selected.PriceValues._VATRateSettings.GetRateList(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.VATRatesInfo.VatType).First());
                    }
                    catch (Exception) { }
                }   
                else
                {
                    VATRate_Selected = VATRates[tmp_Index];
                    VATRate_Index = tmp_Index;
                }

                if (ReceiveNoteItem_Selected.ItemValues.IsUnitOther)
                    lc_AmountEntered = ReceiveNoteItem_Selected.ItemValues.Amount_UnitOther;
                else
                    lc_AmountEntered = ReceiveNoteItem_Selected.ItemValues.Amount_Unit;


            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_LoadProperties: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Writes a control's value into the item's values, choosing the work by
        /// `u_ChangeValue_Type`, and raises the price notifications itself. Exceptions are logged
        /// and any remaining steps of that case are skipped.
        /// </summary>
        private void z_ValuesFromControls(enm_ChangeValue_Type u_ChangeValue_Type)
        {
            ZalvonoException tmp_error = ZalvonoException.GetDefault();
            try
            {
                switch (u_ChangeValue_Type)
                {
                    case enm_ChangeValue_Type.Amount:
                        ReceiveNoteItem_Selected.ItemValues.Amount_SET(lc_AmountEntered, Unit, true);

                        OnPropertyChanged(nameof(Price));
                        OnPropertyChanged(nameof(PriceFormatted));
                        break;
                    case enm_ChangeValue_Type.Unit:
                        // The comparison ignores case, so "KS" and "ks" both mean the base unit,
                        // and that clears the other unit. Any other name is looked up among the
                        // model's available units; if the lookup fails, an error popup is shown
                        // and the method returns before the output mode or price is touched.
                        if (Unit.ToLower() == ReceiveNoteItem_Selected.ItemValues.Unit.ToLower())
                        {
                            ReceiveNoteItem_Selected.ItemValues.UnitOtherSET(null, 0, true);
                        }
                        else
                        {
                            DocumentItemUnitInfo tmp_DocumentItemUnitInfo = new DocumentItemUnitInfo();

                            tmp_error = _AppEngine.RunTimeData.UnitsFeatures.DocumentUnitInfo_Get(Unit, ReceiveNoteItemModel.AvailableUnits, ref tmp_DocumentItemUnitInfo); 
                            if (!tmp_error.Result)
                            {
                                ShowErrorPopup(tmp_error);
                                return;
                            }
                            ReceiveNoteItem_Selected.ItemValues.UnitOtherSET(tmp_DocumentItemUnitInfo, true);

                        }
                        z_SetOutputMode();
                        
                        // A price picked earlier is re-applied in the new unit. A discounted pick
                        // is re-applied as its price before discount, in the base unit, in
                        // with-VAT mode, and its discount is set separately. The item keeps the
                        // VAT mode the user chose.
                        enm_Price_UserInput_VATMode tmp_VATMode = ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode;
                        if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index != -1)
                        {
                            if (PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Discount == 0)
                                ReceiveNoteItem_Selected.ItemValues.PriceSET(PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Price, Unit, ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                            else
                            {
                                ReceiveNoteItem_Selected.ItemValues.PriceSET(PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].PriceBeforeDiscount, ReceiveNoteItem_Selected.ItemValues.Unit, enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                                ReceiveNoteItem_Selected.ItemValues.Discount = PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Discount;
                            }
                        }
                        else if (ReceiveNoteItem_Selected.ItemValues.Discount != 0)
                        {
                            decimal tmp_Discount = ReceiveNoteItem_Selected.ItemValues.Discount;
                            ReceiveNoteItem_Selected.ItemValues.PriceSET(ReceiveNoteItem_Selected.ItemValues.Price_WithVAT_WithoutDiscount_Unit, Unit, enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                            ReceiveNoteItem_Selected.ItemValues.Discount = tmp_Discount;
                        }
                        ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode = tmp_VATMode;
                        break;
                    case enm_ChangeValue_Type.VAT_Rate:
                        // The label is built as rate + " %". Removing "%" leaves e.g. "20 " or
                        // "5.5 ", and Convert.ToDecimal accepts the trailing space, giving 20 or
                        // 5.5 as the rate list holds it.
                        decimal tmp_VATRateValue = Convert.ToDecimal(VATRate_Selected.ToString().Replace("%", ""));
                        // Acts only when the parsed rate differs from the item's rate.
                        // `_AutoCalculate` is turned on before the rate is assigned. A picked
                        // price is then re-applied in the current unit and input mode, and the
                        // engine's output mode is refreshed for the new rate.
                        if (ReceiveNoteItem_Selected.ItemValues.VAT_Rate != tmp_VATRateValue)
                        {
                            ReceiveNoteItem_Selected.ItemValues._AutoCalculate = true;
                            ReceiveNoteItem_Selected.ItemValues.VAT_Rate = tmp_VATRateValue;

                            if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index != -1)
                            {
                                decimal tmp_Price = new decimal();
                                tmp_Price = PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Price;
                                ReceiveNoteItem_Selected.ItemValues.PriceSET(tmp_Price, Unit, ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                            }

                            ReceiveNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReceiveNoteItem_Selected.ItemValues);

                            OnPropertyChanged(nameof(Price));
                            OnPropertyChanged(nameof(PriceFormatted));
                        }
                        break;
                    case enm_ChangeValue_Type.VAT_Rate_InputMode:
                        // Only the exact without-VAT label selects `set_price_WithoutVAT`; any
                        // other `PriceType` text selects with-VAT. In both branches the price
                        // engine's output mode follows the new input mode.
                        if (AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT == PriceType)
                        {
                            ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode = enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                            ReceiveNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReceiveNoteItem_Selected.ItemValues);
                        }
                        else
                        {
                            ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode = enm_Price_UserInput_VATMode.set_price_WithVAT;
                            ReceiveNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReceiveNoteItem_Selected.ItemValues);
                        }


                        OnPropertyChanged(nameof(Price));
                        OnPropertyChanged(nameof(PriceFormatted));
                        break;
                    case enm_ChangeValue_Type.Price:
                        break;
                    case enm_ChangeValue_Type.CurrencyCode:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_ValuesFromControls: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Guarded by `IsRunning`, which also blocks the amount, unit, price-type and VAT handlers
        /// while the save runs. The flag is cleared in `finally` whether the save succeeds, fails
        /// validation or throws.
        /// </summary>
        private async Task SaveItem()
        {
            ZalvonoException tmp_Error = ZalvonoException.GetDefault();
            if (IsRunning)
                return;
            try
            {
                IsRunning = true;

                // The quantity field pushes each typed key (OnKeyFocus), so a value typed into the
                // focused field has been committed already. This queues a main-thread step that
                // reads the field, removes focus and sends the value through AmountChanged.
                Unfocus_Amount();

                if (lc_AmountEntered == 0)
                {
                    tmp_Error = ZalvonoException.Get("Je potrebné zadať množstvo.");
                    ShowErrorPopup(tmp_Error);
                    return;
                }

                // The note is edited on the model, so it is copied into the item's values before
                // the item is added.
                ReceiveNoteItem_Selected.ItemValues.Notice = ReceiveNoteItemModel.Notice;

                await z_AddReceiveNoteItem();

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - SaveItem: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Applied on the main thread. A discount-free pick is set as its price in the active
        /// unit's name. A discounted pick is set as its price before discount in the base unit,
        /// followed by its discount. The item's current VAT input mode is kept in every case.
        /// </summary>
        private void z_DocumetItemPricePicked(DocumentItemPricePickedMessage u_Msg)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    if (ReceiveNoteItem_Selected.ItemValues.IsUnitOther)
                    {
                        if (u_Msg.Value.Discount == 0)
                        {
                            ReceiveNoteItem_Selected.ItemValues.PriceSET(u_Msg.Value.Price, ReceiveNoteItem_Selected.ItemValues.UnitOther.Name, ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                        }
                        else
                        {
                            ReceiveNoteItem_Selected.ItemValues.PriceSET(u_Msg.Value.PriceBeforeDiscount, ReceiveNoteItem_Selected.ItemValues.Unit, ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                            ReceiveNoteItem_Selected.ItemValues.Discount = u_Msg.Value.Discount;
                        }
                    }
                    else
                    {
                        
                        if(u_Msg.Value.Discount == 0)
                        {
                            ReceiveNoteItem_Selected.ItemValues.PriceSET(u_Msg.Value.Price, ReceiveNoteItem_Selected.ItemValues.Unit, ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                        }
                        else
                        {
                            ReceiveNoteItem_Selected.ItemValues.PriceSET(u_Msg.Value.PriceBeforeDiscount, ReceiveNoteItem_Selected.ItemValues.Unit, ReceiveNoteItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                            ReceiveNoteItem_Selected.ItemValues.Discount = u_Msg.Value.Discount;
                        }
                    }

                    OnPropertyChanged(nameof(Price));
                    OnPropertyChanged(nameof(PriceFormatted));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_DocumetItemPricePicked: {1}.", getClassName(), ex.Message));
                }
            });
        }

        /// <summary>
        /// Stores the picked variant's ID and name on the item, and its name on the model, then
        /// re-announces the model so bindings on it re-read. A null message is ignored.
        /// </summary>
        private void z_StockCardVariantPicked(StockCardVariantPickedMessage u_Msg)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    if (u_Msg != null)
                    {
                        ReceiveNoteItem_Selected.ItemValues.IDNum_StockCardVariant = u_Msg.Value.IDNum;
                        ReceiveNoteItem_Selected.ItemValues.VariantName = u_Msg.Value.Name;

                        ReceiveNoteItemModel.VariantName = u_Msg.Value.Name;

                        OnPropertyChanged(nameof(ReceiveNoteItemModel));
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_StockCardVariantPicked: {1}.", getClassName(), ex.Message));
                }
            });
        }

        /// <summary>
        /// The message carries nothing used here: the location is read from
        /// `StockCardsFeatures.StockCard_Selected`, which `OpenLocationPage` pointed at this item's
        /// stock card before navigating. Only the notification is queued to the main thread.
        /// </summary>
        private void z_StockCardLocationChanged()
        {
            try
            {
                ReceiveNoteItemModel.Location = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Location;
                Device.BeginInvokeOnMainThread(() => OnPropertyChanged(nameof(ReceiveNoteItemModel)));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_StockCardLocationChanged: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Replaces the item's serial-number list with the list sent back by the serial or
        /// production number page.
        /// </summary>
        private void z_SaveSerialNumbers(System.Collections.Generic.List<Solletia.OBERON.Stock.SerialNumbers.SerialNumberItem> u_SerialNumberItemList)
        {
            try
            {
                ReceiveNoteItem_Selected.SerialNumbers = u_SerialNumberItemList;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_SaveSerialNumbers: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Wraps the output-mode call so a failure is logged and the unit change in
        /// `z_ValuesFromControls` still goes on to the price step.
        /// </summary>
        private void z_SetOutputMode()
        {
            try
            {
                ReceiveNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReceiveNoteItem_Selected.ItemValues);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_SetOutputMode: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Looks up the numeric control by its XAML name on the top page of the navigation stack.
        /// Only when it is focused is its value read as text before `Unfocus`, then converted back
        /// to decimal and passed to `AmountChanged`.
        /// </summary>
        private void Unfocus_Amount()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () => 
                { 
                    var tmp_Entry = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault<Page>().FindByName<Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown>("fro_NumericUpDown_PhysicalAmount");
                    if (tmp_Entry.IsFocused) 
                    {
                        var tmp_value = tmp_Entry.Value.ToString();
                        tmp_Entry?.Unfocus(); 
                        await AmountChanged(Convert.ToDecimal(tmp_value));
                    } 
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Unfocus_Amount: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// For an item whose `SynchroState` is `NotSent`, `AmountStockIn` is set to the base-unit
        /// amount, even when the item is entered in its other unit. A failed add shows a popup and
        /// stays on the page. On success the list page is told through
        /// `ReceiveNoteItemsUpdateMessage`, the scroll position is set to this item's `RecordGUID`,
        /// and navigation goes back.
        /// </summary>
        private async Task z_AddReceiveNoteItem()
        {
            ZalvonoException tmp_Error = ZalvonoException.GetDefault();
            try
            {
                if(ReceiveNoteItem_Selected.SynchroState == ReceiveNoteItem.enm_SynchroState.NotSent)
                    ReceiveNoteItem_Selected.AmountStockIn = ReceiveNoteItem_Selected.ItemValues.Amount_Unit;

                tmp_Error = await ReceiveNote_Selected.AddItem_Async(ReceiveNoteItem_Selected);
                if (!tmp_Error.Result)
                {
                    ShowErrorPopup(tmp_Error);
                    return;
                }

                WeakReferenceMessenger.Default.Send(new ReceiveNoteItemsUpdateMessage(ReceiveNoteItem_Selected.ItemValues.RecordGUID));
                _AppEngine.RunTimeData.ReceiveNoteFeatures.SetItemScrollPosition(ReceiveNoteItem_Selected.ItemValues.RecordGUID);

                await _AppEngine.IXVOTRONavigation.GoBack();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_AddReceiveNoteItem: {1}.", getClassName(), ex.Message));
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Does not check `IsRunning` first; it sets the flag and clears it in `finally`, also when
        /// the item is null. A `Set` entry navigates to the page number stored in `ValueInt`;
        /// `Create_Menu` adds only the serial-number entry.
        /// </summary>
        public async Task MenuItemPress(MenuItem u_MenuItem)
        {
            ZalvonoException tmp_error = ZalvonoException.GetDefault();
            try
            {
                try
                {
                    IsRunning = true;

                    if (u_MenuItem == null)
                        return;

                    switch (u_MenuItem.ID)
                    {
                       case stc_MenuItemsID.Set:
                            await _AppEngine.IXVOTRONavigation.GoPage((enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt);
                            break;
                       case stc_MenuItemsID.SerialNumber:
                            await OpenSerialNumbersPage();
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - MenuItemPress: {1}.", getClassName(), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }
                await Task.Delay(0);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - MenuItemPress: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Otvorí stránku so sériovými čislami alebo vyrobnými číslami
        /// </summary>
        private async Task OpenSerialNumbersPage()
        {
            try
            {
                if (ReceiveNoteItem_Selected.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber)
                {
                    // uvoľni sa pamäť keby náhodou v multitaskingu stránka už bola otvorená
                    if (tmp_ProductionNumberPage != null)
                    {
                        tmp_ProductionNumberPage.Dispose();
                        tmp_ProductionNumberPage = null;
                    }

                    // The shared stock card selection is pointed at this item's card. The page
                    // gets the card's serial numbers, the item's chosen ones, the Communicate
                    // movement type and the current `Amount`, and is pushed on the main thread
                    // without animation. Its result returns as a `SaveSerialNumberItemMessage`.
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected.StockCard;
                    tmp_ProductionNumberPage = new ProductionNumbersPage(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.SerialNumbers,
                                                                                                                       ReceiveNoteItem_Selected.SerialNumbers,
                                                                                                                       MovementDocument_Type.enm_MovementTypes.Communicate,
                                                                                                                       Amount);
                    Device.BeginInvokeOnMainThread(async () => await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_ProductionNumberPage,false));
                }
                else if (ReceiveNoteItem_Selected.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.SerialNumber)
                {

                    // Same disposal of an earlier page as in the production-number branch, for the
                    // serial-number page.
                    if (tmp_SerialNumberPage != null)
                    {
                        tmp_SerialNumberPage.Dispose();
                        tmp_SerialNumberPage = null;
                    }

                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected.StockCard;
                    tmp_SerialNumberPage = new SerialNumbersPage(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.SerialNumbers,
                                                                                                                       ReceiveNoteItem_Selected.SerialNumbers,
                                                                                                                       MovementDocument_Type.enm_MovementTypes.Communicate,
                                                                                                                       Amount);

                    Device.BeginInvokeOnMainThread(async () => await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_SerialNumberPage,false));
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - OpenSerialNumbersPage: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// The setter already notifies both VAT properties; the extra call raises a second
        /// `IsVATSelectionEnabled` notification.
        /// </summary>
        public void ShowHideVATSelection()
        {
            IsVATSelectionEnabled = !IsVATSelectionEnabled;
            OnPropertyChanged(nameof(IsVATSelectionEnabled));
        }

        /// <summary>
        /// Clears the shared stock card selection first, so a failed lookup leaves no card
        /// selected. An item with `StockCardIDNum` 0 gets an error naming the item. Otherwise the
        /// card is searched by ID in the receive note's stock for its business partner, and the
        /// first card found becomes the selection before navigating to the detail page.
        /// </summary>
        private async Task OpenStockCardDetailAsync()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                if(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                {
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;
                }
                
                ZalvonoException tmp_error = ZalvonoException.GetDefault();

                if (ReceiveNoteItemModel.StockCardIDNum == 0)
                    tmp_error = ZalvonoException.Get(string.Format(IXVOTRO.Resources.Language.AppResources.ErrorMessage_StockCardDetail_StockIteNotOnStore, ReceiveNoteItemModel.Name));
                else
                    tmp_error = _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(new[] { ReceiveNoteItemModel.StockCardIDNum.ToString() }, IXVOTRO.AppEngine.AppConfiguration.SearchSettings.enm_FindMethod.StockCard_IDNum, _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.StockName, ReceiveNote_Selected.Document_BusinessPartner.IDNum);

                if (tmp_error.Result)
                {
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards.First();
                    await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardDetail, true);
                }
                else
                    ShowErrorPopup(tmp_error);

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - OpenStockCardDetailAsync: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Points the shared stock card selection at this item's card before navigating;
        /// `z_StockCardLocationChanged` later reads the location back from this same selection.
        /// </summary>
        private async Task OpenLocationPage()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected.StockCard;
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardLocation, true);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - OpenLocationPage: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }
        #endregion


        /// <summary>
        /// Keys for the switch in `z_ValuesFromControls`; `Price`, `CurrencyCode` and `None` reach
        /// branches that write nothing.
        /// </summary>
        public enum enm_ChangeValue_Type
        {
            None = 0,
            Amount = 1,
            Unit = 2,
            Price = 3,
            CurrencyCode = 9,
            VAT_Rate = 11,
            VAT_Rate_InputMode = 12,
        }
        /// <summary>
        /// Type of the public field `ReceiveNoteItem_PriceType`.
        /// </summary>
        public enum enm_PriceType
        {
            Price_WithoutVAT = 0,
            Price_WithVAT = 1
        }

        /// <summary>
        /// ID položiek menu tejto stránky (ako v ReleaseNoteItemViewModel: 1 = stránka z ValueInt, 2 = sériové čísla).
        /// </summary>
        private static class stc_MenuItemsID
        {
            public const int Set = 1;
            public const int SerialNumber = 2;
        }

        /// <summary>
        /// Znaky ikon písma IxvotroFont pre položky menu (sériové čísla ako v ReleaseNoteItemViewModel).
        /// </summary>
        private static class Settings_Icons
        {
            public const string Edit = "y";
        }

        #region Dispose 
        // To detect redundant calls
        private bool disposedValue;
        /// <summary>
        /// With `disposing`, unregisters from the messenger so no further replies reach this
        /// instance, and disposes any held serial or production number page. Exceptions are
        /// swallowed, and `disposedValue` is set either way, so later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                        if (tmp_SerialNumberPage != null)
                        {
                            tmp_SerialNumberPage.Dispose();
                            tmp_SerialNumberPage = null;
                        }
                        if (tmp_ProductionNumberPage != null)
                        {
                            tmp_ProductionNumberPage.Dispose();
                            tmp_ProductionNumberPage = null;
                        }
                    }

                }
                catch (Exception)
                {
                    // Do nothing
                }
                disposedValue = true;
            }
        }
        /// <summary>
        /// `WeakReferenceMessenger` holds only a weak reference, so an instance that is not
        /// disposed keeps receiving messages until it is garbage collected.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }


        #endregion
        #region Messanger
        /// <summary>
        /// The messenger calls these on the sender's thread, which is why the price and variant
        /// handlers queue their work to the main thread.
        /// </summary>
        void IRecipient<DocumentItemPricePickedMessage>.Receive(DocumentItemPricePickedMessage msg)
        {
            z_DocumetItemPricePicked(msg);
        }

        void IRecipient<StockCardVariantPickedMessage>.Receive(StockCardVariantPickedMessage msg)
        {
            z_StockCardVariantPicked(msg);
        }

        /// <summary>
        /// The message content is not read; the handler takes the location from the shared stock
        /// card selection.
        /// </summary>
        void IRecipient<StockCardLocationChangedMessage>.Receive(StockCardLocationChangedMessage msg)
        {
            z_StockCardLocationChanged();
        }

        /// <summary>
        /// `msg.Value` is the complete serial-number list for the item, and it replaces the current
        /// one.
        /// </summary>
        void IRecipient<SaveSerialNumberItemMessage>.Receive(SaveSerialNumberItemMessage msg)
        {
            z_SaveSerialNumbers(msg.Value);
        }

        #endregion
    }
}
