/*
 * Backs the page that edits one line of a release note: its amount, unit, price, with- or
 * without-VAT input mode, VAT rate, variant, location and serial or production numbers. Every edit
 * goes straight into the item held in the app's shared run-time data (ReleaseNoteItem_Selected),
 * so that item and its release note must be selected before this class is constructed. View
 * commands call private async handlers, which are guarded by IsRunning and pass value changes
 * through z_ValuesFromControls. Picker pages reply through WeakReferenceMessenger messages. Saving
 * checks the amount and the credit limit, adds the item to the release note, broadcasts an update
 * and navigates back.
 */
using IXVOTRO.Messages.DocumentItemPricePickedMessage;
using Solletia.OBERON.Stock.ReleaseNotes;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;
using IXVOTRO.Models.ReleaseNote.ReleaseNoteItemPage;
using IXVOTRO.AppEngine.AppConfiguration;
using Solletia.OBERON.Shared.Common.Document;
using System.Linq;
using IXVOTRO.UI.CommonPages.SerialNumbers;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.SerialNumbers;
using Solletia.Basic.Exceptions;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using Syncfusion.SfNumericUpDown.XForms;
using Solletia.OBERON.Stock.StockCards;
using System.Diagnostics.CodeAnalysis;
using IXVOTRO.Messages.StockCardVariantPickerPage;
using IXVOTRO.Messages.Common.StockCard.Location;
using IXVOTRO.Helpers.MenuItem;
using System.IO;
using IXVOTRO.Messages.ReleaseNote;
using IXVOTRO.Messages.Common.SerialNumbers;
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Resources.Language;
using CommunityToolkit.Mvvm.Messaging;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;

namespace IXVOTRO.UI.ReleaseNoteViewModels
{
    [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "<Pending>")]
    public class ReleaseNoteItemViewModel : BaseViewModel, IDisposable
                                            ,IRecipient<DocumentItemPricePickedMessage>
                                            ,IRecipient<StockCardVariantPickedMessage>
                                            ,IRecipient<StockCardLocationChangedMessage>
                                            ,IRecipient<SaveSerialNumberItemMessage>
    {

        /// <summary>
        /// Selects the branch that z_ValuesFromControls runs. Only Amount, Unit, VAT_Rate and
        /// VAT_Rate_InputMode have a case there, so None, Price or CurrencyCode pass through
        /// without changing anything. The numeric values are not contiguous.
        /// </summary>
        public enum enm_ChangeValue_Type
        {
            None                    = 00,
            
            Amount                  = 01,
            Unit                    = 02,
            Price                   = 03,
            CurrencyCode            = 09,

            VAT_Rate                = 11,
            VAT_Rate_InputMode      = 12
        }

        /// <summary>
        /// Typed only by the public ReleaseNoteItem_PriceType field. The price-type picker itself
        /// works with the localized label strings in PriceTypes.
        /// </summary>
        public enum enm_PriceType
        {
            Price_WithoutVAT        = 0,
            Price_WithVAT           = 1
        }

        #region       --- Variabili
        // --- Commands
        private ICommand mp_BackCommand;
        /// <summary>
        /// Backing fields for the command properties below; InitializeCommands assigns each of them
        /// once.
        /// </summary>
        private ICommand mp_SaveItemCommand;
        private ICommand mp_VariantSelectedCommand;
        private ICommand mp_PriceSelectedCommand;
        private ICommand mp_VATSelectionEnableCommand;
        private ICommand mp_AmountChangedCommand;
        private ICommand mp_UnitChangedCommand;
        private ICommand mp_PriceTypeChangedCommand;
        private ICommand mp_VATRateChangedCommand;
        private ICommand mp_MenuItemPressedCommand;
        private ICommand mp_OpenStockCardDetailCommand;
        private ICommand mp_OpenLocationEditCommand;
        //

        private SerialNumbersPage tmp_SerialNumberPage;
        /// <summary>
        /// Pages pushed by OpenSerialNumbersPage. They are kept so that an earlier instance can be
        /// disposed before a new one is created, and so that Dispose can release whatever is still
        /// held.
        /// </summary>
        private ProductionNumbersPage tmp_ProductionNumberPage;

        public enm_PriceType ReleaseNoteItem_PriceType;
        /// <summary>
        /// Created in z_Initialize and configured by the release note from the item's stock card.
        /// The release note's setup methods take it by ref, so they may replace the instance. It is
        /// also shared with the price picker through DocumentItemPriceFeatures, whose
        /// PriceSelected_Index indexes into its Prices list.
        /// </summary>
        public PriceEngine PriceEngine;

        /// <summary>
        /// Display copy of the selected item, filled by From_ReleaseNoteItem. The view binds to it
        /// for the name, variant, barcode, image, notice and location.
        /// </summary>
        private ReleaseNoteItemModel prp_ReleaseNoteItemModel;
        private List<MenuItem> menuItems;
        //

        private decimal lc_AmountEntered;
        /// <summary>
        /// The two localized labels, with the without-VAT label at index 0 and the with-VAT label
        /// at index 1; z_Initialize relies on that order.
        /// </summary>
        private List<string> prp_PriceTypes;
        /// <summary>
        /// Holds one of the PriceTypes labels. The label text, not an index, decides the VAT input
        /// mode.
        /// </summary>
        private string prp_PriceType;
        /// <summary>
        /// Name of the active unit: the item's base unit, or the other unit's name when IsUnitOther
        /// is set. The Unit case compares it with the base unit without regard to case.
        /// </summary>
        private string prp_Unit;
        /// <summary>
        /// Rate labels built as the rate text followed by " %", the same format the VAT_Rate case
        /// parses back.
        /// </summary>
        private List<string> prp_VATRates;
        /// <summary>
        /// Selected rate label. z_Initialize keeps it in step with prp_VATRate_Index, while
        /// VATRateChanged updates only the label.
        /// </summary>
        private string prp_VATRate_Selected;
        private int prp_VATRate_Index;
        /// <summary>
        /// Backs IsVATSelectionEnabled. It starts false, so the rate is shown read-only until
        /// ShowHideVATSelection flips it.
        /// </summary>
        private bool show_VATSelection;
        #endregion

        /// <summary>
        /// Set after the first Dispose(bool) call, so later calls do nothing.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// The steps run in order: commands, then z_Initialize (which reads the selected item),
        /// then message registration, then Create_Menu (which needs the item's stock card). An
        /// exception at any step is logged and skips every later step, for example leaving the view
        /// model without registration or a menu.
        /// </summary>
        public ReleaseNoteItemViewModel()
        {
            try
            {
                InitializeCommands();
                z_Initialize();
                WeakReferenceMessenger.Default.RegisterAll(this);
                Create_Menu();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                $"{getClassName()}: Constructor {ex.Message}.");
            }
        }

        #region       --- Properties

        #region         *Privat*
        /// <summary>
        /// Read from shared run-time data on every access, never cached, so it follows any change
        /// of selection made elsewhere.
        /// </summary>
        public ReleaseNote ReleaseNote_Selected
        {
            get { return _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected; }
        }


        /// <summary>
        /// The item being edited. Handlers write into its ItemValues directly, so changes reach the
        /// shared item as they are made, not only when the item is saved.
        /// </summary>
        public ReleaseNoteItem ReleaseNoteItem_Selected
        {
            get { return _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected; }
        }
        /// <summary>
        /// Besides its own name, the setter raises change notices for the four properties computed
        /// from the model, so bindings re-read them when the model is replaced. Assigning the same
        /// instance raises nothing, which is why handlers that change a single field of the model
        /// raise the ReleaseNoteItemModel notice themselves.
        /// </summary>
        public ReleaseNoteItemModel ReleaseNoteItemModel
        {
            get { return prp_ReleaseNoteItemModel; }
            set
            {
                if (prp_ReleaseNoteItemModel == value)
                    return;
                prp_ReleaseNoteItemModel = value;
                OnPropertyChanged(nameof(SerialNumbers_Count));
                OnPropertyChanged(nameof(ItemImage));
                OnPropertyChanged(nameof(IsVariantVisible));
                OnPropertyChanged(nameof(IsBarcodeVisible));
                OnPropertyChanged(nameof(ReleaseNoteItemModel));
            }
        }

        /// <summary>
        /// Raises a notice only when a different list instance is assigned; adding items to the
        /// list raises no notice.
        /// </summary>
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
        /// True for every serial-number mode except None. It throws if the selected item has no
        /// stock card; Create_Menu catches that.
        /// </summary>
        public bool Show_SerialNumbers
        {
            get
            {
                if (ReleaseNoteItem_Selected.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.None)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Amount in the active unit: the other-unit amount when IsUnitOther is set, otherwise the
        /// base-unit amount. Any exception, such as a missing selected item, yields 1.
        /// </summary>
        public decimal Amount
        {
            get
            {
                try
                {
                    if (ReleaseNoteItem_Selected.ItemValues.IsUnitOther)
                        return ReleaseNoteItem_Selected.ItemValues.Amount_UnitOther;
                    else
                        return ReleaseNoteItem_Selected.ItemValues.Amount_Unit;

                }
                catch (Exception)
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Chooses one of four stored unit prices using the VAT input mode (None counts as without
        /// VAT) and whether the other unit is active. For example, set_price_WithVAT with
        /// IsUnitOther false returns Price_WithVAT_Unit. Any other mode value falls back to the
        /// base-unit price with VAT, and an exception yields 0.
        /// </summary>
        public decimal Price
        {
            get
            {
                try
                {
                    switch (ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode)
                    {
                        case DocumentItem.enm_Price_UserInput_VATMode.None:
                        case DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT:
                            if (ReleaseNoteItem_Selected.ItemValues.IsUnitOther)
                                return ReleaseNoteItem_Selected.ItemValues.Price_WithoutVAT_Unit_Other;
                            else
                                return ReleaseNoteItem_Selected.ItemValues.Price_WithoutVAT_Unit;
                        case DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT:
                            if (ReleaseNoteItem_Selected.ItemValues.IsUnitOther)
                                return ReleaseNoteItem_Selected.ItemValues.Price_WithVAT_Unit_Other;
                            else
                                return ReleaseNoteItem_Selected.ItemValues.Price_WithVAT_Unit;
                        default:
                            return ReleaseNoteItem_Selected.ItemValues.Price_WithVAT_Unit;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Formats Price with the number of decimal places given by the stock card's price
        /// rounding. The custom patterns round the value and add no group separators: 12.3456 under
        /// Decimal_2 gives "12.35", with the decimal separator taken from the current culture. Both
        /// Cents_5 values and any unlisted value use two places.
        /// </summary>
        public string PriceFormatted
        {
            get
            {
                try
                {
                    string formatedPrice = "0";
                    switch (ReleaseNoteItem_Selected.StockCard.StockCardPriceInfo.PriceRounding)
                    {
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_0:
                            formatedPrice = string.Format("{0:0}", Price);
                            break;

                        case StockCardPriceInfo.enm_PricesRounding.Decimal_1:
                            formatedPrice = string.Format("{0:0.0}", Price);
                            break;

                        case StockCardPriceInfo.enm_PricesRounding.Decimal_2:
                            formatedPrice = string.Format("{0:0.00}", Price);
                            break;

                        case StockCardPriceInfo.enm_PricesRounding.Decimal_3:
                            formatedPrice = string.Format("{0:0.000}", Price);
                            break;

                        case StockCardPriceInfo.enm_PricesRounding.Decimal_4:
                            formatedPrice = string.Format("{0:0.000}", Price);
                            break;

                        case StockCardPriceInfo.enm_PricesRounding.Cents_5:
                            formatedPrice = string.Format("{0:0.00}", Price);
                            break;

                        case StockCardPriceInfo.enm_PricesRounding.Cents_5_Up:
                            formatedPrice = string.Format("{0:0.00}", Price);
                            break;

                        default:
                            formatedPrice = string.Format("{0:0.00}", Price);
                            break;
                    }
                    return formatedPrice;

                }
                catch (Exception)
                {
                    // Reached when the stock card chain throws; in that case the price is shown
                    // without fixed decimals.
                    return Price.ToString();
                }
            }
        }

        /// <summary>
        /// Two-label list fixed by z_Initialize. It has no setter, so no notice is ever raised for
        /// it.
        /// </summary>
        public List<string> PriceTypes
        {
            get { return prp_PriceTypes; }
        }
        /// <summary>
        /// Ignores null and unchanged labels. A new label writes the matching VAT type to shared
        /// run-time data, and any label other than the with-VAT one counts as without VAT.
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
                    _AppEngine.RunTimeData.ReleaseNoteItemFeatures.ItemSelectedPriceType = ReleaseNoteSettings.enm_ReleaseNoteItem_VATType.With_VAT;
                else
                    _AppEngine.RunTimeData.ReleaseNoteItemFeatures.ItemSelectedPriceType = ReleaseNoteSettings.enm_ReleaseNoteItem_VATType.Without_VAT;

                // This must run after prp_PriceType is assigned, because the VAT_Rate_InputMode
                // case compares PriceType with the without-VAT label.
                z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate_InputMode);

                OnPropertyChanged(nameof(PriceType));

            }
        }
        /// <summary>
        /// The name is stored before z_ValuesFromControls runs because the Unit case reads Unit to
        /// choose between the base unit and the other unit. Price and amount are then announced
        /// because both depend on the active unit. Exceptions are only written to the console.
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
                catch (Exception Ex)
                {
                    Console.WriteLine(Ex.Message);
                }
            }
        }

        /// <summary>
        /// Filled once in z_Initialize; its order gives VATRate_Index its meaning.
        /// </summary>
        public List<string> VATRates
        {
            get { return prp_VATRates; }
        }
        /// <summary>
        /// Stores the label only. VATRateChanged applies the rate to the item through the VAT_Rate
        /// case; this setter does not.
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
        /// Index of the bound rate in VATRates; z_Initialize sets it together with the label.
        /// </summary>
        public int VATRate_Index
        {
            get { return prp_VATRate_Index; }
            set
            {
                if (prp_VATRate_Index == value)
                    return;
                prp_VATRate_Index = value;
                OnPropertyChanged(nameof(VATRate_Index));
            }
        }

        /// <summary>
        /// Number of serial numbers already attached to the item, or 0 while the item's list is
        /// null.
        /// </summary>
        public int SerialNumbers_SelectedCount
        {
            get
            {
                if (ReleaseNoteItem_Selected.SerialNumbers != null)
                    return ReleaseNoteItem_Selected.SerialNumbers.Count;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Base-unit amount from the model as an int. Convert.ToInt32 rounds to the nearest integer
        /// with ties to even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public int SerialNumbers_Count
        {
            get
            {
                return Convert.ToInt32(ReleaseNoteItemModel.Amount_Unit);
            }
        }

        /// <summary>
        /// Falls back to the embedded placeholder image when the model has no image bytes. The
        /// stream factory creates a new MemoryStream on every call and reads ImageData when it is
        /// invoked, not when this getter runs.
        /// </summary>
        public ImageSource ItemImage
        {
            get 
            {
                ImageSource itemImage = ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");
                if (ReleaseNoteItemModel.ImageData != null)
                    itemImage = ImageSource.FromStream(() => { return new MemoryStream(ReleaseNoteItemModel.ImageData); });

                return itemImage;
            }
        }
        #endregion

        #region         =Public=
        /// <summary>
        /// True only when the model has a non-empty variant name. Bindings re-read it when the
        /// model is replaced.
        /// </summary>
        public bool IsVariantVisible
        {
            get { return !string.IsNullOrEmpty(ReleaseNoteItemModel.VariantName); }
        }
        /// <summary>
        /// True only when the model has a non-empty barcode.
        /// </summary>
        public bool IsBarcodeVisible
        {
            get { return !string.IsNullOrEmpty(ReleaseNoteItemModel.BarCode); }
        }

        /// <summary>
        /// Switches between the rate picker and the read-only rate. The setter also announces
        /// IsVATRateDisplayed, which is always the opposite value.
        /// </summary>
        public bool IsVATSelectionEnabled
        {
            get { return show_VATSelection; }
            set
            {
                if (show_VATSelection == value)
                    return;
                show_VATSelection = value;
                OnPropertyChanged(nameof(IsVATRateDisplayed));
                OnPropertyChanged(nameof(IsVATSelectionEnabled));
            }
        }
        public bool IsVATRateDisplayed
        {
            get { return !IsVATSelectionEnabled; }
        }

        /// <summary>
        /// The quantity control always allows three decimal places.
        /// </summary>
        public int SelectQuantityDecimalDigits
        {
            get { return 3; }
        }

        /// <summary>
        /// Read from the logged-in user's stock privileges on every access.
        /// </summary>
        public bool IsAmountEvidenceEnabled
        {
            get { return _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Privileges.Stock.StockCard_Inventory_ShowAmountEvidence; }
        }
        #endregion
        #endregion

        #region       --- Commands

        #region         * Private *
        /// <summary>
        /// The command properties below share one shape: the getter returns the backing field, and
        /// the setter raises a notice only when a different instance is assigned. The setters in
        /// this region are private.
        /// </summary>
        public ICommand BackCommand     
        { 
            get { return mp_BackCommand; } 
            private set 
            {
                if (Equals(mp_BackCommand, value))
                    return;
                mp_BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }
        public ICommand SaveItemCommand 
        { 
            get { return mp_SaveItemCommand; }
            private set
            {
                if (Equals(mp_SaveItemCommand, value))
                    return;
                mp_SaveItemCommand = value;
                OnPropertyChanged(nameof(SaveItemCommand));
            }
        }

        public ICommand VariantSelectedCommand 
        { 
            get { return mp_VariantSelectedCommand; }
            private set
            {
                if (Equals(mp_VariantSelectedCommand, value))
                    return;
                mp_VariantSelectedCommand = value;
                OnPropertyChanged(nameof(VariantSelectedCommand));
            }
        }

        public ICommand PriceSelectedCommand 
        {
            get { return mp_PriceSelectedCommand; }
            private set
            {
                if (Equals(mp_PriceSelectedCommand, value))
                    return;
                mp_PriceSelectedCommand = value;
                OnPropertyChanged(nameof(PriceSelectedCommand));
            }
        }
        #endregion

        #region         =Public=
        /// <summary>
        /// The setters in this region are public, so another class could replace these commands.
        /// The handlers in this class are attached only in InitializeCommands.
        /// </summary>
        public ICommand VATSelectionEnableCommand 
        { 
            get { return mp_VATSelectionEnableCommand; }
            set
            {
                if (Equals(mp_VATSelectionEnableCommand, value))
                    return;
                mp_VATSelectionEnableCommand = value;
                OnPropertyChanged(nameof(VATSelectionEnableCommand));
            }
        }

        public ICommand AmountChangedCommand 
        { 
            get { return mp_AmountChangedCommand; }
            set
            {
                if (Equals(mp_AmountChangedCommand, value))
                    return;
                mp_AmountChangedCommand = value;
                OnPropertyChanged(nameof(AmountChangedCommand));
            }
        }

        public ICommand UnitChangedCommand 
        { 
            get { return mp_UnitChangedCommand; }
            set
            {
                if (Equals(mp_UnitChangedCommand, value))
                    return;
                mp_UnitChangedCommand = value;
                OnPropertyChanged(nameof(UnitChangedCommand));
            }
        }

        public ICommand PriceTypeChangedCommand 
        { 
            get { return mp_PriceTypeChangedCommand; }
            set
            {
                if (Equals(mp_PriceTypeChangedCommand, value))
                    return;
                mp_PriceTypeChangedCommand = value;
                OnPropertyChanged(nameof(PriceTypeChangedCommand));
            }
        }

        public ICommand VATRateChangedCommand 
        { 
            get { return mp_VATRateChangedCommand; }
            set
            {
                if (Equals(mp_VATRateChangedCommand, value))
                    return;
                mp_VATRateChangedCommand = value;
                OnPropertyChanged(nameof(VATRateChangedCommand));
            }
        }

        /// <summary>
        /// Receives the tapped MenuItem as the command parameter.
        /// </summary>
        public ICommand MenuItemPressedCommand
        {
            get { return mp_MenuItemPressedCommand; }
            private set
            {
                if (Equals(mp_MenuItemPressedCommand, value))
                    return;
                mp_MenuItemPressedCommand = value;
                OnPropertyChanged(nameof(MenuItemPressedCommand));
            }
        }
        /// <summary>
        /// Opens the stock card detail page after looking up the card again by its ID.
        /// </summary>
        public ICommand OpenStockCardDetailCommand
        {
            get { return mp_OpenStockCardDetailCommand; }
            private set
            {
                if (Equals(mp_OpenStockCardDetailCommand, value))
                    return;
                mp_OpenStockCardDetailCommand = value;
                OnPropertyChanged(nameof(OpenStockCardDetailCommand));
            }
        }
        /// <summary>
        /// Opens the location editor for the item's stock card. The new location comes back as a
        /// StockCardLocationChangedMessage.
        /// </summary>
        public ICommand OpenLocationEditCommand
        { 
            get { return mp_OpenLocationEditCommand; }
            private set
            {
                if (Equals(mp_OpenLocationEditCommand, value))
                    return;
                mp_OpenLocationEditCommand = value;
                OnPropertyChanged(nameof(OpenLocationEditCommand));
            }
        }
        #endregion
        #endregion

        #region       --- Metodes
        /// <summary>
        /// Rebuilds the menu from scratch. At most one entry is added, with ID 2, which
        /// MenuItemPress routes to OpenSerialNumbersPage. Its caption switches to production
        /// numbers when the stock card uses that mode, and with mode None the list stays empty.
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
                    MenuItem item = new MenuItem { ID = 2, MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_SerialNumbers, ImageGlyph = "y", FontFamily = "IxvotroFont", ValueInt = 0, ValueText = string.Empty, SwitchCheckedBool = false, SwitchEnabledBool = false };
                    if (ReleaseNoteItem_Selected.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber)
                        item.Caption = AppResources.lbl_ProductionNumbers;
                    MenuItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                $"{getClassName()} - Create_Menu: {ex.Message}.");
            }
        }

        /// <summary>
        /// Copies the item's stock card into StockCardsFeatures.StockCard_Selected for the picker,
        /// after checking that the card exists and has a non-zero IDNum. It then requires at least
        /// one variant. Each failed check shows an error popup and stops. The chosen variant comes
        /// back as a StockCardVariantPickedMessage.
        /// </summary>
        private async Task OpenStockCardVariantPicker()
        {
            // IsRunning is shared by the handlers in this class. A call made while the flag is set
            // is dropped, not queued.
            if (IsRunning)
                return;

            ZalvonoException myEx = ZalvonoException.GetDefault();
            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;
                    if (_AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected.StockCard != null)
                    {
                        if (_AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected.StockCard.IDNum != 0)
                            _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected.StockCard;
                        else
                        {
                            myEx = ZalvonoException.Get(string.Format("Nie je možné vybrať variantu skladovej karty pri neskladovej položke."));
                            this.ShowErrorPopup(myEx);
                            return;
                        }
                    }
                    else
                    {
                        myEx = ZalvonoException.Get(string.Format("Nie je možné vybrať variantu skladovej karty, objekt skladovej karty je prázdny."));
                        this.ShowErrorPopup(myEx);
                        return;
                    }
                    // The check is made on the card that was just copied into StockCard_Selected.
                    // A null or empty variant list stops here.
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants == null || _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants.Count() == 0)
                    {
                        myEx = ZalvonoException.Get(string.Format("Nie je možné vybrať variantu skladovej karty, počet variant je 0."));
                        this.ShowErrorPopup(myEx);
                        return;
                    }

                    // BeginInvokeOnMainThread only queues the navigation, so the finally below can
                    // clear IsRunning before the picker page has opened. The select mode OnItem is
                    // set just before navigating.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        _AppEngine.RunTimeData.StockCardsFeatures.VariantSelectMode = StockCardsFeatures.enm_VariantSelectMode.OnItem;
                        await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardVariantPicker);
                    });
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                    $"{getClassName()} - OpenStockCardVariantPicker: {ex.Message}.");
                }
                finally { IsRunning = false; }
                // Awaits a task that has already completed. It makes the lambda asynchronous and
                // adds no delay.
                await Task.Delay(0);
            });
        }
        /// <summary>
        /// Prepares DocumentItemPriceFeatures for the price picker: a clone of the item's values,
        /// the shared PriceEngine, and the index of the engine entry that matches the current Price
        /// and discount. If there is no match, the current price is added to Prices as a new entry
        /// with zero discount and becomes PriceItem, while PriceSelected_Index stays -1. The chosen
        /// price comes back as a DocumentItemPricePickedMessage.
        /// </summary>
        private async Task OpenReleaseNoteItemPricePicker()
        {
            if (IsRunning)
                return;

            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem = ReleaseNoteItem_Selected.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.ReleaseNote);
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine = PriceEngine;
                    // The lookup uses the clone's discount. A result of -1 is treated as no
                    // matching entry, and z_ValuesFromControls later reads the same index.
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.GetPriceIndex(Price, _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem.Discount);
                    if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index == -1)
                    {
                        PriceEngine.stc_PriceItem priceItem = new PriceEngine.stc_PriceItem();
                        priceItem.Price = Price;
                        priceItem.Discount = 0;
                        _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceItem = priceItem;
                        _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.Prices.Add(priceItem);
                    }
                    else { _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceItem = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index]; }

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.DocumentItemPricePicker);
                    });
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                    $"{getClassName()} - OpenReleaseNoteItemPricePicker: {ex.Message}.");
                }
                finally { IsRunning = false; }

                await Task.Delay(0);
            });
        }

        /// <summary>
        /// A zero amount is logged as an analytics warning and not applied, so the item keeps its
        /// earlier amount while lc_AmountEntered holds 0, and SaveItem then refuses to save. Any
        /// other value goes through the Amount case, which updates the item and announces the
        /// price.
        /// </summary>
        private async Task AmountChanged(decimal u_Amount)
        {
			if (IsRunning)
				return;
			// Set before the task starts, so a Save tapped meanwhile is ignored instead of saving the old amount.
			IsRunning = true;
			
			await Task.Run(async () => 
			{
				try
				{
					lc_AmountEntered = u_Amount;
					if (lc_AmountEntered == 0)
					{
                        // A null note GUID or user short name is replaced by an empty string so
                        // the message can still be built; the current time is prefixed to the
                        // detail text.
                        _AppEngine.TrackAnalytics(System.Diagnostics.TraceEventType.Warning, 01, "Položka výdajky '" + ReleaseNoteItem_Selected.ItemValues.Name + "' má nastavené nulové množstvo.",
                            System.DateTime.Now.ToString() + " ReleaseNoteItemViewModel(AmountChanged) - Identifikátor výdajky - '" + (this.ReleaseNote_Selected.RecordGUID ?? string.Empty) + "'.  Používateľ - " + (_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.ShortName ?? string.Empty));
                        return;
					}

					z_ValuesFromControls(enm_ChangeValue_Type.Amount);

					OnPropertyChanged(nameof(Amount));

				}
				catch (Exception ex)
				{
					_AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
													$"{getClassName()} - AmountChanged: {ex.Message}.");
				}
				finally { IsRunning = false; }

				await Task.Delay(0);
			});
        }
        /// <summary>
        /// Assigning Unit runs its setter, which applies a changed name. The Unit case is then
        /// applied again and the price and amount re-announced, so the display refreshes even when
        /// the name was unchanged.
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
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                    $"{getClassName()} - UnitChanged: {ex.Message}.");
                }
                finally { IsRunning = false; }

                await Task.Delay(0);
            });
        }
        /// <summary>
        /// Writes the VAT type for the label and assigns PriceType, whose setter does the same when
        /// the label differs. It then applies VAT_Rate_InputMode again, so the mode is re-applied
        /// even for an unchanged label.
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
                        _AppEngine.RunTimeData.ReleaseNoteItemFeatures.ItemSelectedPriceType = ReleaseNoteSettings.enm_ReleaseNoteItem_VATType.With_VAT;
                    else
                        _AppEngine.RunTimeData.ReleaseNoteItemFeatures.ItemSelectedPriceType = ReleaseNoteSettings.enm_ReleaseNoteItem_VATType.Without_VAT;

                    PriceType = u_PriceType;
                        
                    z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate_InputMode);
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                    $"{getClassName()} - PriceTypeChanged: {ex.Message}.");
                }
                finally { IsRunning = false; }

                await Task.Delay(0);
            });
        }
        /// <summary>
        /// Looks up the label by index; an index outside VATRates throws and is only logged. For
        /// example, index 1 in ["10 %", "20 %"] selects "20 %", which the VAT_Rate case then
        /// applies to the item.
        /// </summary>
        private async Task VATRateChanged(int u_VATRateIndex)
        {
            if (IsRunning)
                return;

            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    VATRate_Selected = VATRates[u_VATRateIndex];

                    z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate);
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                    $"{getClassName()} - PriceTypeChanged: {ex.Message}.");
                }
                finally { IsRunning = false; }

                await Task.Delay(0);
            });
        }

        /// <summary>
        /// Wraps each handler in a Xamarin.Forms Command. The typed commands take their value from
        /// the binding's CommandParameter: a decimal amount, a unit or price-type label, a rate
        /// index, or a MenuItem.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => await GoBack());
                SaveItemCommand = new Command(async () => await SaveItem());

                VariantSelectedCommand = new Command(async () => await OpenStockCardVariantPicker());
                PriceSelectedCommand = new Command(async () => await OpenReleaseNoteItemPricePicker());


                VATSelectionEnableCommand = new Command(() => ShowHideVATSelection());

                AmountChangedCommand = new Command<decimal>(async (Amount) => await AmountChanged(Amount));
                UnitChangedCommand = new Command<string>(async (Unit) => await UnitChanged(Unit));

                PriceTypeChangedCommand = new Command<string>(async (PriceType) => await PriceTypeChanged(PriceType));
                VATRateChangedCommand = new Command<int>(async (Index) => await VATRateChanged(Index));

                MenuItemPressedCommand = new Command<MenuItem>(async (q) => await MenuItemPress(q));
                OpenStockCardDetailCommand = new Command(async async => await OpenStockCardDetailAsync());
                OpenLocationEditCommand = new Command(async () => await OpenLocationPage());
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, 
                                    System.Diagnostics.TraceEventType.Error, 3,
                                    $"{getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }
        /// <summary>
        /// Loads the view state from the selected item in dependency order: the display model, the
        /// VAT input mode, the price engine (also published for the price picker), the price-type
        /// and unit labels, the rate list and selection, and the starting amount. The PriceType and
        /// Unit backing fields are set directly so their setters do not run z_ValuesFromControls
        /// while loading. An exception stops loading and is logged.
        /// </summary>
        private void z_Initialize()
        {
            try
            {
                IsVATSelectionEnabled = false;

                ReleaseNoteItemModel = new ReleaseNoteItemModel();
                ReleaseNoteItemModel.From_ReleaseNoteItem(ReleaseNoteItem_Selected);

                try
                {
                    // The stored VAT type is cast through byte into the input-mode enum, so the
                    // two enums are mapped by their numeric values. An exception here is logged on
                    // its own and loading continues.
                    ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode = (DocumentItem.enm_Price_UserInput_VATMode)(byte)_AppEngine.RunTimeData.ReleaseNoteItemFeatures.ItemSelectedPriceType;
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                 $"{getClassName()} - z_Initialize VATMode: {ex.Message}.");
                }

                PriceEngine = new PriceEngine();
                // The release note configures the engine from the item's stock card, and then sets
                // its output mode from the item's values.
                ReleaseNote_Selected.PriceEngineSet(ref PriceEngine, ReleaseNoteItem_Selected.StockCard, decimal.One);
                ReleaseNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReleaseNoteItem_Selected.ItemValues);

                // Publishes a clone of the item's values and the same engine instance for the
                // price picker.
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem = ReleaseNoteItem_Selected.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.ReleaseNote);
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine = PriceEngine;

                // The With_VAT branch below picks index 1 and any other value picks index 0, so
                // the list order must stay without-VAT first.
                this.prp_PriceTypes = new List<string> { AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT, AppResources.lbl_ReleaseNote_PriceUnit_WithVAT };
                if (_AppEngine.RunTimeData.ReleaseNoteItemFeatures.ItemSelectedPriceType == ReleaseNoteSettings.enm_ReleaseNoteItem_VATType.With_VAT)
                {
                    if (this.prp_PriceTypes[1] != null)
                        this.prp_PriceType = this.prp_PriceTypes[1];
                }
                else
                {
                    if (this.prp_PriceTypes[0] != null)
                        this.prp_PriceType = this.prp_PriceTypes[0];
                }

                // The starting unit label follows IsUnitOther, the same way Amount and Price
                // choose their values.
                if (ReleaseNoteItem_Selected.ItemValues.IsUnitOther)
                    this.prp_Unit = ReleaseNoteItem_Selected.ItemValues.UnitOther.Name;
                else
                    this.prp_Unit = ReleaseNoteItem_Selected.ItemValues.Unit;

                // A null rate list leaves VATRates empty. Each label is the rate's decimal text
                // plus " %", so a rate of 20 gives "20 %".
                this.prp_VATRates = new List<string>();
                var vatRates = ReleaseNote_Selected.PriceValues._VATRateSettings.GetRateList(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.VATRatesInfo.VatType);
                foreach (var vatRate in vatRates ?? Enumerable.Empty<decimal>())
                    VATRates.Add(vatRate.ToString() + " %");

                // The item's rate is matched by exact label text. decimal.ToString keeps scale, so
                // 20.00 gives "20.00 %" and does not match "20 %".
                string tmp_VATRate = ReleaseNoteItem_Selected.ItemValues.VAT_Rate.ToString() + " %";
                int existVATRate = VATRates.FindIndex(VATRate => VATRate == tmp_VATRate);
                // With no match, the first rate is selected and written to the item. If VATRates
                // is empty, VATRates[0] throws and the outer catch ends loading before the amount
                // is set.
                if (existVATRate == -1)
                {
                    VATRate_Selected = VATRates[0]; VATRate_Index = 0;
                    try
                    {
                        // Reads the rate list again and writes its first value into the item so
                        // the item matches the selected label. Failures here are ignored.
                        ReleaseNoteItem_Selected.ItemValues.VAT_Rate = Convert.ToDecimal(ReleaseNote_Selected.PriceValues._VATRateSettings.GetRateList(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.VATRatesInfo.VatType).First());
                    }
                    catch (Exception) { }
                }
                else { VATRate_Selected = VATRates[existVATRate]; VATRate_Index = existVATRate; }
                

                // Starting amount in the active unit; SaveItem checks this value for zero.
                if (ReleaseNoteItem_Selected.ItemValues.IsUnitOther)
                    lc_AmountEntered = ReleaseNoteItem_Selected.ItemValues.Amount_UnitOther;
                else
                    lc_AmountEntered = ReleaseNoteItem_Selected.ItemValues.Amount_Unit;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                $"{getClassName()} - z_LoadProperties: {ex.Message}.");
            }
        }
        /// <summary>
        /// Writes view state into the item's values; the argument names the control that changed.
        /// Each case reads view properties (lc_AmountEntered, Unit, VATRate_Selected or PriceType),
        /// calls the item's setters and re-announces the price. Errors are logged, and a failed
        /// unit lookup shows a popup and returns before any price is re-set.
        /// </summary>
        private void z_ValuesFromControls(enm_ChangeValue_Type u_ChangeValue_Type)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                switch (u_ChangeValue_Type)
                {
                    case enm_ChangeValue_Type.Amount:
                        {
                            // Zero is skipped here as well as in AmountChanged, so this path never
                            // gives the item a zero amount.
                            if (lc_AmountEntered != 0)
                            {
                                ReleaseNoteItem_Selected.ItemValues.Amount_SET(lc_AmountEntered, Unit, true);
                                OnPropertyChanged(nameof(Price));
                                OnPropertyChanged(nameof(PriceFormatted));
                            }
                        }
                        break;

                    case enm_ChangeValue_Type.Unit:
                        { 
                            // A name matching the base unit, ignoring case, clears the other unit.
                            // Any other name is resolved against the model's AvailableUnits and
                            // set as the other unit.
                            if (Unit.ToLower() == ReleaseNoteItem_Selected.ItemValues.Unit.ToLower())
                                ReleaseNoteItem_Selected.ItemValues.UnitOtherSET(null, 0, true);
                            else
                            {
                                DocumentItemUnitInfo unitInfo = new DocumentItemUnitInfo();
                                myEx = _AppEngine.RunTimeData.UnitsFeatures.DocumentUnitInfo_Get(Unit, ReleaseNoteItemModel.AvailableUnits, ref unitInfo);
                                if (!myEx.Result)
                                {
                                    this.ShowErrorPopup(myEx);
                                    return;
                                }

                                ReleaseNoteItem_Selected.ItemValues.UnitOtherSET(unitInfo, true);
                            }
                          
                            // The output mode is refreshed after the unit changes and before the
                            // prices are set again.
                            z_SetOutputMode(); 
                            
                            // The pre-discount prices below are set with VAT; the line keeps the
                            // VAT mode the user chose.
                            DocumentItem.enm_Price_UserInput_VATMode tmp_VATMode = ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode;
                            // When the picker has chosen an engine entry, its price is re-applied
                            // after the unit change. An undiscounted price is set as is in the
                            // active unit; a discounted one is set as its pre-discount price and
                            // the entry's discount is copied afterwards. Without a chosen entry,
                            // an existing discount is read before PriceSET and written back after
                            // it.
                            if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index != -1)
                            {
                                if (PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Discount == 0)
                                    ReleaseNoteItem_Selected.ItemValues.PriceSET(PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Price
                                        ,                 Unit
                                        , ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode
                                        , true); 
                                else
                                {
                                    ReleaseNoteItem_Selected.ItemValues.PriceSET(PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].PriceBeforeDiscount
                                        ,                 ReleaseNoteItem_Selected.ItemValues.Unit
                                        ,                 DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT
                                        ,                 true); 
                                  
                                    ReleaseNoteItem_Selected.ItemValues.Discount = PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Discount;
                                }


                            }
                            else
                                if (ReleaseNoteItem_Selected.ItemValues.Discount != 0)
                            {
								decimal tmp_Discount = ReleaseNoteItem_Selected.ItemValues.Discount;
								ReleaseNoteItem_Selected.ItemValues.PriceSET(ReleaseNoteItem_Selected.ItemValues.Price_WithVAT_WithoutDiscount_Unit
									, Unit
									, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT 
									, true);

								ReleaseNoteItem_Selected.ItemValues.Discount = tmp_Discount;
							}
                            ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode = tmp_VATMode;
                        }
                        break;

                    case enm_ChangeValue_Type.VAT_Rate:
                        {
                            // VAT labels are built as "<rate> %". Removing "%" leaves trailing
                            // whitespace, which Convert.ToDecimal accepts, so "20 %" becomes 20
                            // and "5.5 %" becomes 5.5.
                            Decimal tmp_VATRate = Convert.ToDecimal(VATRate_Selected.ToString().Replace("%", ""));
                            // Only a different rate has any effect. Auto-calculation is switched
                            // on and the rate stored. If the picker chose an engine entry, its
                            // price is re-applied in the current mode. Finally the engine's output
                            // mode is refreshed for the new rate.
                            if (ReleaseNoteItem_Selected.ItemValues.VAT_Rate != tmp_VATRate)
                            {
                                ReleaseNoteItem_Selected.ItemValues._AutoCalculate = true;
                                ReleaseNoteItem_Selected.ItemValues.VAT_Rate = tmp_VATRate;

                                if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index != -1)
                                {
                                    decimal r_Price = 0;
                                    r_Price = PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Price;

                                    ReleaseNoteItem_Selected.ItemValues.PriceSET(r_Price
                                                  , Unit
                                                  , ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode
                                                  , true);

                                }

                                ReleaseNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReleaseNoteItem_Selected.ItemValues);

                                OnPropertyChanged(nameof(Price));
                                OnPropertyChanged(nameof(PriceFormatted));
                            }
                        }
                        break;

                    // Exactly the without-VAT label gives set_price_WithoutVAT; any other text
                    // gives set_price_WithVAT. Both branches refresh the engine's output mode, and
                    // the price is re-announced because Price reads the mode.
                    case enm_ChangeValue_Type.VAT_Rate_InputMode:
                        {
                            
                            if (AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT == PriceType)
                            {
                                ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode = DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                                ReleaseNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReleaseNoteItem_Selected.ItemValues);
                                
                            }
                            else
                            {
                                ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode = DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT;
                                ReleaseNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReleaseNoteItem_Selected.ItemValues);
                            }

                            OnPropertyChanged(nameof(Price));
                            OnPropertyChanged(nameof(PriceFormatted));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                $"{getClassName()} - z_ValuesFromControls: {ex.Message}.");
            }
        }

        /// <summary>
        /// Runs on the calling thread, without Task.Run. The steps are: commit focus, refuse a zero
        /// amount, copy the notice, run the credit-limit check with the item's with-VAT price, then
        /// add the item, either directly or after the user confirms the check's message. IsRunning
        /// is held for the whole sequence, including the confirmation dialog.
        /// </summary>
        private async Task SaveItem()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            if (IsRunning)
                return;
            try
            {
                IsRunning = true;

                // The quantity field pushes each typed key (OnKeyFocus), so a value typed into it is
                // committed before the amount is checked; this then removes its focus. The control
                // is looked up by its XAML name.
                Unfocus_Amount();

                // The value checked is lc_AmountEntered, not the item's stored amount.
                if (lc_AmountEntered == 0)
                {
                    myEx = ZalvonoException.Get("Je potrebné zadať množstvo.");
                    this.ShowErrorPopup(myEx); return;
                }

                // The notice is edited on the model, so it is copied into the item here before
                // saving.
                ReleaseNoteItem_Selected.ItemValues.Notice = ReleaseNoteItemModel.Notice;

                myEx = await _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteCreditLimitValidateBeforeItemAdd_Async(ReleaseNote_Selected, ReleaseNoteItem_Selected.ItemValues.Price_WithVAT);
                if (!myEx.Result)
                {
                    // The alert is shown on the main thread, and its answer comes back through a
                    // TaskCompletionSource. SetResult fixes the answer. TrySetResult(false) in
                    // finally takes effect only if DisplayAlert throws, so the await then gets No
                    // instead of waiting forever. Yes adds the item despite the failed check.
                    var tcs = new TaskCompletionSource<bool>();
                    Device.BeginInvokeOnMainThread(async () => 
                    {
                        try
                        {
                           var result = await App.Current.MainPage.DisplayAlert("IXVOTRO", myEx.Message, AppResources.lbl_YES, AppResources.lbl_NO);
                           tcs.SetResult(result);
                        }
                        finally
                        {
                           tcs.TrySetResult(false);
                        }
                    });
                    if (await tcs.Task)
                        await z_AddReleaseNoteItem();
                }
                else
                    await z_AddReleaseNoteItem();

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                $"{getClassName()} - SaveItem: {ex.Message}.");
            }
            finally { IsRunning = false; }

            
        }

        /// <summary>
        /// Applies the picked price on the main thread. Without a discount, the price is set in the
        /// active unit and the current mode. With a discount, the pre-discount price is set on the
        /// base unit as a with-VAT price and the discount copied afterwards. The saved mode is then
        /// restored and the price announced.
        /// </summary>
        private void z_DocumetItemPricePicked(DocumentItemPricePickedMessage u_Msg)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // The pre-discount value is a price with VAT; the line keeps the VAT mode the
                    // user chose.
                    DocumentItem.enm_Price_UserInput_VATMode tmp_VATMode = ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode;
                    // The branches differ only in the no-discount case: the unit name is the other
                    // unit's name when that unit is active, otherwise the base unit.
                    if (ReleaseNoteItem_Selected.ItemValues.IsUnitOther)
                    {
                        if (u_Msg.Value.Discount == 0)
                            ReleaseNoteItem_Selected.ItemValues.PriceSET(u_Msg.Value.Price, ReleaseNoteItem_Selected.ItemValues.UnitOther.Name, ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                        else
                        {
                            ReleaseNoteItem_Selected.ItemValues.PriceSET(u_Msg.Value.PriceBeforeDiscount, ReleaseNoteItem_Selected.ItemValues.Unit, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                            ReleaseNoteItem_Selected.ItemValues.Discount = u_Msg.Value.Discount;
                        }
                    }
                    else
                    {
                        if (u_Msg.Value.Discount == 0)
                            ReleaseNoteItem_Selected.ItemValues.PriceSET(u_Msg.Value.Price, ReleaseNoteItem_Selected.ItemValues.Unit, ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                        else
                        {
                            ReleaseNoteItem_Selected.ItemValues.PriceSET(u_Msg.Value.PriceBeforeDiscount, ReleaseNoteItem_Selected.ItemValues.Unit, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                            ReleaseNoteItem_Selected.ItemValues.Discount = u_Msg.Value.Discount;
                        }
                    }
                    ReleaseNoteItem_Selected.ItemValues._Price_UserInput_VATMode = tmp_VATMode;

                    OnPropertyChanged(nameof(Price));
                    OnPropertyChanged(nameof(PriceFormatted));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                    $"{getClassName()} - z_DocumentItemPricePicked: {ex.Message}.");
                }
            });
        }

        /// <summary>
        /// On the main thread, writes the variant ID and name into the item and the name into the
        /// model. It raises the model notice itself because the model instance does not change. A
        /// null message is ignored.
        /// </summary>
        private void z_StockCardVariantPicked(StockCardVariantPickedMessage u_Msg)
        {
            Device.BeginInvokeOnMainThread(() => 
            {
                try
                {
                    if (u_Msg != null)
                    {
                        ReleaseNoteItem_Selected.ItemValues.IDNum_StockCardVariant = u_Msg.Value.IDNum;
                        ReleaseNoteItem_Selected.ItemValues.VariantName = u_Msg.Value.Name;

                        ReleaseNoteItemModel.VariantName = u_Msg.Value.Name;
                        OnPropertyChanged(nameof(ReleaseNoteItemModel));
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                            $"{getClassName()} - z_StockCardVariantPicked: {ex.Message}.");
                }
            });

        }

        /// <summary>
        /// Replaces the item's serial list with the one sent back by the serial or production page;
        /// SerialNumbers_SelectedCount then reports its size. No check against the amount is made
        /// here.
        /// </summary>
        private void z_SaveSerialNumbers(List<SerialNumberItem> u_SerialNumberItemList)
        {
            try
            {
                ReleaseNoteItem_Selected.SerialNumbers = u_SerialNumberItemList;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                            $"{getClassName()} - z_SaveSerialNumbers: {ex.Message}.");

            }
        }

        /// <summary>
        /// Reads the new location from StockCardsFeatures.StockCard_Selected, which
        /// OpenLocationPage set to the item's stock card. The model field is set on the receiving
        /// thread, and only the notice is posted to the main thread.
        /// </summary>
        private void z_StockCardLocationChanged()
        {
            try
            {
                ReleaseNoteItemModel.Location = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Location;
                Device.BeginInvokeOnMainThread(() => { OnPropertyChanged(nameof(ReleaseNoteItemModel)); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                 $"{getClassName()} - z_StockCardLocationChanged: {ex.Message}.");
            }
        }

        /// <summary>
        /// Because the exception is caught here, a failure while setting the output mode is logged
        /// and the Unit case goes on to set the prices.
        /// </summary>
        private void z_SetOutputMode()
        {
            try
            {
                ReleaseNote_Selected.PriceEngineSetOutputMode(ref PriceEngine, ReleaseNoteItem_Selected.ItemValues);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                 $"{getClassName()} - z_SetOutputMode: {ex.Message}.");
            }
        }

        /// <summary>
        /// Finds the quantity control by name on the last page of the NavigationStack, which is
        /// this page while it is on top. The control's value is read as text before Unfocus and
        /// then converted for AmountChanged. The try here covers only posting the work to the main
        /// thread.
        /// </summary>
        private void Unfocus_Amount()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () => 
                {
                    var originalPage = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault();
                    SfNumericUpDown focusedNumericUpDown = originalPage.FindByName<SfNumericUpDown>("fro_NumericUpDown_PhysicalAmount");
                    if (focusedNumericUpDown.IsFocused)
                    {
                        string numericValue = focusedNumericUpDown.Value.ToString();
                        focusedNumericUpDown?.Unfocus();
                        await AmountChanged(Convert.ToDecimal(numericValue));
                    }
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                 $"{getClassName()} - Unfocus_Amount: {ex.Message}.");
            }
        }

        /// <summary>
        /// For an item whose synchro state is NotSent, the stock-out amount is first set to the
        /// base-unit amount. On success, the item list is told to refresh through a
        /// ReleaseNoteItemsUpdateMessage carrying the item's GUID, the list scroll position is set
        /// to that item, and the page goes back. On failure a popup is shown and the page stays
        /// open.
        /// </summary>
        private async Task z_AddReleaseNoteItem()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                if (ReleaseNoteItem_Selected.SynchroState == ReleaseNoteItem.enm_SynchroState.NotSent)
                    ReleaseNoteItem_Selected.AmountStockOut = ReleaseNoteItem_Selected.ItemValues.Amount_Unit;

                myEx = await ReleaseNote_Selected.AddItem_Async(ReleaseNoteItem_Selected);
                if (!myEx.Result)
                    this.ShowErrorPopup(myEx);
                else
                {
                    WeakReferenceMessenger.Default.Send(new ReleaseNoteItemsUpdateMessage(ReleaseNoteItem_Selected.ItemValues.RecordGUID));
                    _AppEngine.RunTimeData.ReleaseNoteFeatures.SetItemScrollPosition(ReleaseNoteItem_Selected.ItemValues.RecordGUID);
                    await _AppEngine.IXVOTRONavigation.GoBack(false);
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                $"{getClassName()} - z_AddReleaseNoteItem: {ex.Message}.");
            }
        }

        /// <summary>
        /// Routes a tapped entry by ID: 2 opens the serial or production numbers page, and 1 or any
        /// other ID does nothing. It sets IsRunning without checking it first; a null item returns
        /// early, and the finally clears the flag.
        /// </summary>
        public async Task MenuItemPress(MenuItem u_MenuItem)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                IsRunning = true;
                if (u_MenuItem == null)
                    return;

                switch (u_MenuItem.ID)
                {
                    case 1:
                        break;
                    case 2:
                        await OpenSerialNumbersPage();
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                $"{getClassName()} - MenuItemPress: {ex.Message}.");
            }
            finally { IsRunning = false; }
        }

        /// <summary>
        /// Chooses the page from the stock card's mode (production numbers or serial numbers); any
        /// other mode opens nothing. A page kept from an earlier call is disposed first. The page
        /// receives the card's SerialNumbers, the item's SerialNumbers, the Expenditure movement
        /// type and the current Amount, and is pushed without animation. Its result arrives as a
        /// SaveSerialNumberItemMessage.
        /// </summary>
        private async Task OpenSerialNumbersPage()
        {
            try
            {
                if (ReleaseNoteItem_Selected.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.ProductionNumber)
                {
                    if (tmp_ProductionNumberPage != null) { tmp_ProductionNumberPage.Dispose(); tmp_ProductionNumberPage = null; }
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected.StockCard;
                    tmp_ProductionNumberPage = new ProductionNumbersPage(ReleaseNoteItem_Selected.StockCard.SerialNumbers, ReleaseNoteItem_Selected.SerialNumbers, MovementDocument_Type.enm_MovementTypes.Expenditure, Amount);
                    await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_ProductionNumberPage, false);
                }
                else
                {
                    if (ReleaseNoteItem_Selected.StockCard.SerialNumbersMode == StockCard.enm_StockCard_SerialNumbers_Mode.SerialNumber)
                    {
                        if (tmp_SerialNumberPage != null) { tmp_SerialNumberPage.Dispose(); tmp_SerialNumberPage = null; }
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected.StockCard;
                        tmp_SerialNumberPage = new SerialNumbersPage(ReleaseNoteItem_Selected.StockCard.SerialNumbers, ReleaseNoteItem_Selected.SerialNumbers, MovementDocument_Type.enm_MovementTypes.Expenditure, Amount);
                        await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_SerialNumberPage, false);
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                $"{getClassName()} - OpenSerialNumbersPage: {ex.Message}.");
            }
        }

        /// <summary>
        /// The setter already raises both notices; the extra notice afterwards repeats one of them.
        /// </summary>
        public void ShowHideVATSelection()
        {
            this.IsVATSelectionEnabled = !this.IsVATSelectionEnabled;

            OnPropertyChanged(nameof(IsVATSelectionEnabled));
        }

        /// <summary>
        /// Clears StockCard_Selected. A StockCardIDNum of 0 produces an error message; any other ID
        /// is searched in StockCards using the note's stock name and business partner. On success,
        /// the first card found becomes StockCard_Selected and the detail page opens; otherwise the
        /// error is shown as a popup.
        /// </summary>
        private async Task OpenStockCardDetailAsync()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                if (IsRunning)
                    return;

                IsRunning = true;

                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;
               
                myEx = ZalvonoException.GetDefault();

                if (ReleaseNoteItemModel.StockCardIDNum == 0)
                {
                    myEx = ZalvonoException.Get(String.Format(AppResources.ErrorMessage_StockCardDetail_StockIteNotOnStore, ReleaseNoteItemModel.Name));
                }
                else
                {
                    myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(new string[] { $"{ReleaseNoteItemModel.StockCardIDNum}" }, 
                                                                                            AppEngine.AppConfiguration.SearchSettings.enm_FindMethod.StockCard_IDNum, 
                                                                                                _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.StockName, this.ReleaseNote_Selected.Document_BusinessPartner.IDNum);
                }


                if (myEx.Result)
                {
                    // First() throws if the search succeeds with an empty StockCards list; the
                    // catch logs the exception.
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards.First();
                     await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardDetail);
                }
                else
                    this.ShowErrorPopup(myEx);

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                                $"{getClassName()} - OpenSettingsAsync: {ex.Message}.");
            }
            finally { IsRunning = false; }

        }
        /// <summary>
        /// Points StockCard_Selected at the item's stock card, so the location page and
        /// z_StockCardLocationChanged work on the same card.
        /// </summary>
        private async Task OpenLocationPage()
        {
            try
            {
                if (IsRunning)
                    return;

                IsRunning = true;
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected.StockCard;
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardLocation);

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                                $"{getClassName()} - OpenLocationPage: {ex.Message}.");
            }
            finally { IsRunning = false; }
        }

        /// <summary>
        /// Dispose pattern: when disposing is true, it unregisters every message handler and
        /// disposes any serial or production page still held. Errors are swallowed, and the object
        /// is marked disposed in either case.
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
                        if (tmp_SerialNumberPage != null) { tmp_SerialNumberPage.Dispose(); tmp_SerialNumberPage = null; }
                        if (tmp_ProductionNumberPage != null) { tmp_ProductionNumberPage.Dispose(); tmp_ProductionNumberPage = null; }
                    }
                }
                catch (Exception) { }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// WeakReferenceMessenger calls each Receive synchronously on the sender's thread. The
        /// price and variant handlers post their work to the main thread, the location handler
        /// posts only its notice, and the serial-number handler runs inline.
        /// </summary>
        void IRecipient<DocumentItemPricePickedMessage>.Receive(DocumentItemPricePickedMessage msg)
                                                                                    => z_DocumetItemPricePicked(msg);
        void IRecipient<StockCardVariantPickedMessage>.Receive(StockCardVariantPickedMessage msg) 
                                                                                    => z_StockCardVariantPicked(msg);
        void IRecipient<StockCardLocationChangedMessage>.Receive(StockCardLocationChangedMessage msg) 
                                                                                    => z_StockCardLocationChanged();
        void IRecipient<SaveSerialNumberItemMessage>.Receive(SaveSerialNumberItemMessage msg) => z_SaveSerialNumbers(msg.Value);
    }
}
