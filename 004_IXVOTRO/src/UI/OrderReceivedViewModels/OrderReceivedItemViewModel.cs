/*
 * Edits a single item of a received order. It reads the selected order and item from shared
 * runtime data on every access, exposes the item's amount, unit, price, price type and VAT rate
 * for binding, and writes user edits back into the item's values. The constructor builds the
 * commands, loads the initial state in z_Initialize, and only then registers with the
 * weak-reference messenger, so picker pages can report a chosen price, variant or location back.
 * Most control edits pass through z_ValuesFromControls, keyed by enm_ChangeValue_Type, which
 * updates the item and refreshes the price engine's output mode. Most handlers return early while
 * the shared IsRunning flag is set. Saving adds the item to the order, broadcasts an update
 * message and navigates back, and Dispose unregisters from the messenger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.AppConfiguration;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Controls;
using IXVOTRO.Messages.Common.StockCard.Location;
using IXVOTRO.Messages.DocumentItemPricePickedMessage;
using IXVOTRO.Messages.OrderReceived;
using IXVOTRO.Messages.StockCardVariantPickerPage;
using IXVOTRO.Models.OrderReceived;
using IXVOTRO.Models.OrderReceived.OrderReceivedItemPage;
using IXVOTRO.Resources.Language;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.OrderReceived;
using Solletia.OBERON.Stock.StockCards;
using Rg.Plugins.Popup.Services;
using Syncfusion.Data.Extensions;
using Syncfusion.SfListView.XForms;
using Syncfusion.SfNumericUpDown.XForms;
using Syncfusion.SfProgressBar.XForms;
using Syncfusion.SfRotator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static IXVOTRO.AppEngine.AppNavigation;

namespace IXVOTRO.UI.OrderReceivedViewModels
{
    /// <summary>
    /// The three Receive methods below are explicit interface implementations, so they are reached
    /// only through the messenger via the IRecipient interfaces, never as public members of the
    /// view model.
    /// </summary>
    public class OrderReceivedItemViewModel : BaseViewModel, IDisposable,
        IRecipient<IXVOTRO.Messages.DocumentItemPricePickedMessage.DocumentItemPricePickedMessage>,
        IRecipient<StockCardVariantPickedMessage>,
        IRecipient<StockCardLocationChangedMessage>
    {
        /// <summary>
        /// Selects which branch of z_ValuesFromControls runs. Amount is 1, Unit 2 and Price 3
        /// implicitly, while CurrencyCode, VAT_Rate and VAT_Rate_InputMode carry explicit numbers.
        /// None, Price and CurrencyCode fall into branches that change nothing.
        /// </summary>
        public enum enm_ChangeValue_Type
        {
            None,
            Amount,
            Unit,
            Price,
            CurrencyCode = 9,

            VAT_Rate = 11,
            VAT_Rate_InputMode = 12,
        }

        /// <summary>
        /// Two price display modes with fixed values 0 and 1; the public field
        /// OrderReceivedItem_PriceType below is typed with this enum.
        /// </summary>
        public enum enm_PriceType
        {
            Price_WithoutVAT = 0,
            Price_WithVAT = 1
        }

        /// <summary>
        /// Order matters: commands exist before bindings can use them, z_Initialize loads state
        /// from the selected item, and registration comes last so no picker message is handled
        /// before that state exists. Any exception is tracked rather than rethrown, so construction
        /// itself does not fail.
        /// </summary>
        public OrderReceivedItemViewModel()
        {
            try
            {
                InitializeCommands();
                z_Initialize();
                // RegisterAll subscribes this instance for each IRecipient<T> it implements; the
                // subscription lasts until Dispose calls UnregisterAll.
                WeakReferenceMessenger.Default.RegisterAll(this);
            }
            catch(Exception e) 
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.",getClassName(), e.Message));
            }
        }

        void IRecipient<IXVOTRO.Messages.DocumentItemPricePickedMessage.DocumentItemPricePickedMessage>.Receive(IXVOTRO.Messages.DocumentItemPricePickedMessage.DocumentItemPricePickedMessage msg)
        {
            // The handler only forwards; z_DocumetItemPricePicked posts the actual price update to
            // the main thread.
            z_DocumetItemPricePicked(msg);
        }

        void IRecipient<StockCardVariantPickedMessage>.Receive(StockCardVariantPickedMessage msg)
        {
            z_StockCardVariantPicked(msg);
        }

        void IRecipient<StockCardLocationChangedMessage>.Receive(StockCardLocationChangedMessage msg)
        {
            // The message content is not used; the new location is read from the shared
            // StockCard_Selected that OpenLocationPage set before navigating.
            z_StockCardLocationChanged();
        }

        #region [> Commands <]
        /// <summary>
        /// Each command property follows the same pattern: the setter raises PropertyChanged only
        /// when the instance changes, and InitializeCommands assigns every one of them once at
        /// construction.
        /// </summary>
        private System.Windows.Input.ICommand prp_BackCommand;
        public System.Windows.Input.ICommand BackCommand
        {
            get => prp_BackCommand;
            private set
            {
                if (Equals(prp_BackCommand, value)) return;
                prp_BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        private System.Windows.Input.ICommand prp_SaveItemCommand;
        public System.Windows.Input.ICommand SaveItemCommand
        {
            get => prp_SaveItemCommand;
            private set
            {
                if (Equals(prp_SaveItemCommand, value)) return;
                prp_SaveItemCommand = value;
                OnPropertyChanged(nameof(SaveItemCommand));
            }
        }

        private System.Windows.Input.ICommand prp_VariantSelectedCommand;
        public System.Windows.Input.ICommand VariantSelectedCommand
        {
            get => prp_VariantSelectedCommand;
            private set
            {
                if (Equals(prp_VariantSelectedCommand, value)) return;
                prp_VariantSelectedCommand = value;
                OnPropertyChanged(nameof(VariantSelectedCommand));
            }
        }

        private System.Windows.Input.ICommand prp_PriceSelectedCommand;
        public System.Windows.Input.ICommand PriceSelectedCommand
        {
            get => prp_PriceSelectedCommand;
            private set
            {
                if (Equals(prp_PriceSelectedCommand, value)) return;
                prp_PriceSelectedCommand = value;
                OnPropertyChanged(nameof(PriceSelectedCommand));
            }
        }

        private System.Windows.Input.ICommand prp_VATSelectionEnableCommand;
        public System.Windows.Input.ICommand VATSelectionEnableCommand
        {
            get => prp_VATSelectionEnableCommand;
            set
            {
                if (Equals(prp_VATSelectionEnableCommand, value)) return;
                prp_VATSelectionEnableCommand = value;
                OnPropertyChanged(nameof(VATSelectionEnableCommand));
            }
        }


        private System.Windows.Input.ICommand prp_AmountChangedCommand;
        public System.Windows.Input.ICommand AmountChangedCommand
        {
            get => prp_AmountChangedCommand;
            set
            {
                if (Equals(prp_AmountChangedCommand, value)) return;
                prp_AmountChangedCommand = value;
                OnPropertyChanged(nameof(AmountChangedCommand));
            }
        }

        private System.Windows.Input.ICommand prp_UnitChangedCommand;
        public System.Windows.Input.ICommand UnitChangedCommand
        {
            get => prp_UnitChangedCommand;
            set
            {
                if (Equals(prp_UnitChangedCommand, value)) return;
                prp_UnitChangedCommand = value;
                OnPropertyChanged(nameof(UnitChangedCommand));
            }
        }

        private System.Windows.Input.ICommand prp_PriceTypeChangedCommand;
        public System.Windows.Input.ICommand PriceTypeChangedCommand
        {
            get => prp_PriceTypeChangedCommand;
            set
            {
                if (Equals(prp_PriceTypeChangedCommand, value)) return;
                prp_PriceTypeChangedCommand = value;
                OnPropertyChanged(nameof(PriceTypeChangedCommand));
            }
        }

        private System.Windows.Input.ICommand prp_VATRateChangedCommand;
        public System.Windows.Input.ICommand VATRateChangedCommand
        {
            get => prp_VATRateChangedCommand;
            set
            {
                if (Equals(prp_VATRateChangedCommand, value)) return;
                prp_VATRateChangedCommand = value;
                OnPropertyChanged(nameof(VATRateChangedCommand));
            }
        }

        private System.Windows.Input.ICommand prp_MenuItemPressedCommand;
        public System.Windows.Input.ICommand MenuItemPressedCommand
        {
            get => prp_MenuItemPressedCommand;
            private set
            {
                if (Equals(prp_MenuItemPressedCommand, value)) return;
                prp_MenuItemPressedCommand = value;
                OnPropertyChanged(nameof(MenuItemPressedCommand));
            }
        }

        private System.Windows.Input.ICommand prp_OpenStockCardDetailCommand;
        public System.Windows.Input.ICommand OpenStockCardDetailCommand
        {
            get => prp_OpenStockCardDetailCommand;
            private set
            {
                if (Equals(prp_OpenStockCardDetailCommand, value)) return;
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
                if (Equals(prp_OpenLocationEditCommand, value)) return;
                prp_OpenLocationEditCommand = value;
                OnPropertyChanged(nameof(OpenLocationEditCommand));
            }
        }

        #endregion

        #region [> Private and public variable <]

        /// <summary>
        /// A plain public field, so assigning it raises no change notification to bindings.
        /// </summary>
        public enm_PriceType OrderReceivedItem_PriceType;

        /// <summary>
        /// Kept as a field rather than a property because PriceEngineSet and
        /// PriceEngineSetOutputMode take it by ref, which C# allows only for variables and fields.
        /// The same instance is also handed to the price picker through DocumentItemPriceFeatures.
        /// </summary>
        public PriceEngine PriceEngine;

        private OrderReceivedItemModel prp_OrderReceivedItemModel = null;

        private List<IXVOTRO.Helpers.MenuItem.MenuItem> prp_MenuItems;

        /// <summary>
        /// Last amount typed by the user. It is seeded from the item in z_Initialize. AmountChanged
        /// stores a zero here but does not apply it, and SaveItem refuses to save while it is zero.
        /// </summary>
        private decimal lc_AmountEntered = decimal.Zero;

        private List<string> prp_PriceTypes;
        private string prp_PriceType;

        private string prp_Unit;

        private List<string> prp_VATRates;
        private string prp_VATRate_Selected;
        private int prp_VATRate_Index;

        /// <summary>
        /// Backs a toggle whose inverse is IsVATRateDisplayed, so the setter raises both names;
        /// without the first notification the displayed rate would not switch when selection is
        /// toggled.
        /// </summary>
        private bool prp_IsVATSelectionEnabled;
        public bool IsVATSelectionEnabled
        {
            get => prp_IsVATSelectionEnabled;
            set
            {
                if (prp_IsVATSelectionEnabled == value)
                {
                    return;
                }

                prp_IsVATSelectionEnabled = value;
                OnPropertyChanged(nameof(IsVATRateDisplayed));
                OnPropertyChanged(nameof(IsVATSelectionEnabled));
            }
        }
        #endregion

        #region [> Properties <]
        /// <summary>
        /// Both selections are read through on every access, so the view model always reflects
        /// whatever the runtime data currently holds rather than a snapshot taken at construction.
        /// </summary>
        public Solletia.OBERON.Stock.OrderReceived.OrderReceived OrderReceived_Selected => _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected;
        public Solletia.OBERON.Stock.OrderReceived.OrderReceivedItem OrderReceivedItem_Selected => _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedItem_Selected;

        /// <summary>
        /// Replacing the model raises the properties derived from it (image, variant and barcode
        /// visibility). Changing fields of the existing model in place raises nothing by itself,
        /// which is why handlers below raise OrderReceivedItemModel explicitly.
        /// </summary>
        public OrderReceivedItemModel OrderReceivedItemModel
        {
            get => prp_OrderReceivedItemModel;
            set
            {
                if (Equals(prp_OrderReceivedItemModel, value)) return;
                prp_OrderReceivedItemModel = value;
                OnPropertyChanged(nameof(ItemImage));
                OnPropertyChanged(nameof(IsVariantVisible));
                OnPropertyChanged(nameof(IsBarcodeVisible));
                OnPropertyChanged(nameof(OrderReceivedItemModel));
            }
        }

        public List<IXVOTRO.Helpers.MenuItem.MenuItem> MenuItems
        {
            get => prp_MenuItems;
            set
            {
                if (Equals(prp_MenuItems, value))
                    return;
                prp_MenuItems = value;
                OnPropertyChanged(nameof(MenuItems));
            }
        }

        /// <summary>
        /// Returns the amount in the alternate unit when IsUnitOther is set, otherwise the amount
        /// in the base unit. Any exception, such as no selected item, yields zero instead of
        /// breaking the binding.
        /// </summary>
        public decimal Amount
        {
            get
            {
                try
                {
                    return OrderReceivedItem_Selected.ItemValues.IsUnitOther ? OrderReceivedItem_Selected.ItemValues.Amount_UnitOther : OrderReceivedItem_Selected.ItemValues.Amount_Unit;
                }
                catch (Exception)
                {
                    return decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Picks the unit price that matches the VAT mode the user entered prices in, in the
        /// alternate or base unit as IsUnitOther says. Any other mode falls back to the with-VAT
        /// base-unit price, and exceptions yield zero.
        /// </summary>
        public decimal Price
        {
            get 
            {
                try
                {
                    var lc_Price = decimal.Zero;

                    switch (OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode)
                    {
                        case Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT:
                            lc_Price = OrderReceivedItem_Selected.ItemValues.IsUnitOther ? OrderReceivedItem_Selected.ItemValues.Price_WithoutVAT_Unit_Other : OrderReceivedItem_Selected.ItemValues.Price_WithoutVAT_Unit; ;
                            break;
                        case Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT:
                            lc_Price = OrderReceivedItem_Selected.ItemValues.IsUnitOther ? OrderReceivedItem_Selected.ItemValues.Price_WithVAT_Unit_Other : OrderReceivedItem_Selected.ItemValues.Price_WithVAT_Unit;
                            break;
                        default:
                            lc_Price = OrderReceivedItem_Selected.ItemValues.Price_WithVAT_Unit;
                            break;
                    }

                    return lc_Price;
                }
                catch (Exception)
                {
                    return decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Chooses the number of decimals from the stock card's rounding setting. Custom format
        /// strings round and use the current culture, so a price of 12.3456 with Decimal_1 shows as
        /// "12.3", or "12,3" under a comma-decimal culture. Cents_5_Up and any unlisted setting
        /// only format to two decimals here. If the stock card or its price info cannot be read,
        /// the raw Price.ToString() is returned.
        /// </summary>
        public string PriceFormatted
        {
            get 
            {
                try
                {
                    string f_priceFormat;
                    switch (OrderReceivedItem_Selected.StockCard.StockCardPriceInfo.PriceRounding)
                    {
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_0:
                            f_priceFormat = string.Format("{0:0}", Price); //0.000201 -> 0
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_1:
                            f_priceFormat = string.Format("{0:0.0}", Price); //0.000201 -> 0.0
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_2:
                            f_priceFormat = string.Format("{0:0.00}", Price); //0.000201 -> 0.00
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_3:
                            f_priceFormat = string.Format("{0:0.000}", Price); //0.000201 -> 0.000
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_4:
                            f_priceFormat = string.Format("{0:0.000}", Price);
                            break;

                        case StockCardPriceInfo.enm_PricesRounding.Cents_5_Up:
                            f_priceFormat = string.Format("{0:0.00}", Price); //0.000201 -> 0.00
                            break;
                        default:
                            f_priceFormat = string.Format("{0:0.00}", Price);
                            break;
                    }
                    return f_priceFormat;
                }
                catch(Exception)
                {
                    return Price.ToString();
                }
            }
        }

        /// <summary>
        /// Filled in z_Initialize with the without-VAT label at index 0 and the with-VAT label at
        /// index 1; code there relies on that order.
        /// </summary>
        public List<string> PriceTypes => prp_PriceTypes;

        /// <summary>
        /// The field is assigned before calling z_ValuesFromControls because the VAT_Rate_InputMode
        /// branch reads PriceType to decide the mode. Equal or null values return before anything
        /// changes. Any label other than the with-VAT one is treated as without VAT.
        /// </summary>
        public string PriceType
        {
            get => prp_PriceType;
            set
            {
                if (string.Equals(prp_PriceType, value, StringComparison.Ordinal)) return;
                if (value == null) return;
                prp_PriceType = value;

                if (value == AppResources.lbl_ReleaseNote_PriceUnit_WithVAT)
                {
                    _AppEngine.RunTimeData.OrderReceivedItemFeatures.ItemSelectedPriceType = OrderReceivedSettings.enm_OrderReceivedItem_VATType.With_VAT;
                }
                else
                {
                    _AppEngine.RunTimeData.OrderReceivedItemFeatures.ItemSelectedPriceType = OrderReceivedSettings.enm_OrderReceivedItem_VATType.Without_VAT;
                }

                z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate_InputMode);

                OnPropertyChanged(nameof(PriceType));
            }
        }

        /// <summary>
        /// The field is set first because the Unit branch of z_ValuesFromControls reads Unit. Null
        /// or unchanged values are ignored, and failures are only written to the console.
        /// </summary>
        public string Unit
        {
            get => prp_Unit;
            set
            {
                if (string.Equals(prp_Unit, value, StringComparison.Ordinal)) return;
                if (value == null) return;
                try
                {
                    prp_Unit = value;
                    z_ValuesFromControls(enm_ChangeValue_Type.Unit);

                    OnPropertyChanged(nameof(Price));
                    OnPropertyChanged(nameof(PriceFormatted));
                    OnPropertyChanged(nameof(Amount));
                    OnPropertyChanged(nameof(Unit));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        public List<string> VATRates => prp_VATRates;
        /// <summary>
        /// Holds a display string such as "20 %", built in z_Initialize. The VAT_Rate branch of
        /// z_ValuesFromControls strips the percent sign from it and parses it back to a decimal.
        /// </summary>
        public string VATRate_Selected
        {
            get => prp_VATRate_Selected;
            set
            {
                if (string.Equals(prp_VATRate_Selected, value, StringComparison.Ordinal)) return;
                if (value == null) return; 
                prp_VATRate_Selected = value;
                OnPropertyChanged(nameof(VATRate_Selected));
            }
        }
        /// <summary>
        /// Only stored and announced for the picker binding; VATRateChanged takes its index from
        /// the command parameter, not from this property.
        /// </summary>
        public int VATRate_Index
        {
            get => prp_VATRate_Index;
            set
            {
                if (prp_VATRate_Index == value) 
                    return;

                prp_VATRate_Index = value;
                OnPropertyChanged(nameof(VATRate_Index));
            }
        }

        /// <summary>
        /// Starts from the embedded placeholder and switches to the model's image bytes when
        /// present. The FromStream factory builds a new MemoryStream each time the image source is
        /// loaded, so the bytes can be read more than once.
        /// </summary>
        public Xamarin.Forms.ImageSource ItemImage
        {
            get
            {
                var tmp_Source = Xamarin.Forms.ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");

                if (OrderReceivedItemModel.ImageData != null)
                {
                    tmp_Source = Xamarin.Forms.ImageSource.FromStream(() => new MemoryStream(OrderReceivedItemModel.ImageData));
                }

                return tmp_Source;
            }
        }
        public bool IsVariantVisible => !String.IsNullOrEmpty(OrderReceivedItemModel.VariantName);
        public bool IsBarcodeVisible => !String.IsNullOrEmpty(OrderReceivedItemModel.BarCode);

        public bool IsVATRateDisplayed => !prp_IsVATSelectionEnabled;
        /// <summary>
        /// Fixed number of decimal places offered for the quantity input.
        /// </summary>
        public int SelectQuantityDecimalDigits => 3;

        /// <summary>
        /// Read from the signed-in user's stock privileges on every access.
        /// </summary>
        public bool IsAmountEvidenceEnabled => _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Privileges.Stock.StockCard_Inventory_ShowAmountEvidence;
        #endregion

        #region [> Private methods and functions <]
        /// <summary>
        /// Clears the old list, then assigns a new empty one; the assignment raises MenuItems
        /// because it is a different instance.
        /// </summary>
        private void Create_Menu()
        {
            try
            {
                if (MenuItems != null)
                {
                    MenuItems.Clear();
                }
                MenuItems = new List<IXVOTRO.Helpers.MenuItem.MenuItem>();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - Create_Menu: {e.Message}.");
            }
        }

        /// <summary>
        /// Validates the item before navigating. A missing stock card, a stock card IDNum of zero,
        /// or a card with no variants each show an error popup and stay on the page. The stock card
        /// is copied into the shared StockCard_Selected so the picker page can read it, and the
        /// chosen variant returns through StockCardVariantPickedMessage.
        /// </summary>
        private async Task OpenStockCardVariantPicker()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;

                if (OrderReceivedItem_Selected.StockCard != null)
                {
                    if (OrderReceivedItem_Selected.StockCard.IDNum != 0)
                    {
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = OrderReceivedItem_Selected.StockCard;
                    }
                    else
                    {
                        var tmp_Result = ZalvonoException.Get($"Nie je možné vybrať variantu skladovej karty pri neskladovej položke.");
                        ShowErrorPopup(tmp_Result);
                        return;
                    }
                }
                else
                {
                    var tmp_Result = ZalvonoException.Get($"Nie je možné vybrať variantu skladovej karty, objekt skladovej karty je prázdny.");
                    ShowErrorPopup(tmp_Result);
                    return;
                }

                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants == null || _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants.Count() == 0)
                {
                    var tmp_Result = ZalvonoException.Get($"Nie je možné vybrať variantu skladovej karty, počet variant je 0.");
                    ShowErrorPopup(tmp_Result);
                    return;
                }

                // Posted to the main thread; it tells the variant picker it was opened for an
                // item.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                    _AppEngine.RunTimeData.StockCardsFeatures.VariantSelectMode = StockCardsFeatures.enm_VariantSelectMode.OnItem;
                });

                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardVariantPicker, true);
                return;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - OpenStockCardVariantPicker: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Hands the price picker a clone of the item values, so edits in the picker do not touch
        /// the item until a price comes back by message. GetPriceIndex looks for the engine entry
        /// that matches the current price and discount.
        /// </summary>
        private async Task OpenOrderReceivedItemPricePicker()
        {
            if (IsRunning) return;
            
            try
            {
                IsRunning = true;

                _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem = OrderReceivedItem_Selected.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.Default);
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine = PriceEngine;

                _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.GetPriceIndex(Price, _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem.Discount);
                // With no matching entry, the current price is appended to the engine's list with
                // zero discount so the picker can show it. PriceSelected_Index stays -1 in that
                // case, and z_ValuesFromControls treats -1 as no picked price.
                if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index == -1)
                {
                    var tmp_Item = new PriceEngine.stc_PriceItem()
                    {
                        Price = Price,
                        Discount = decimal.Zero
                    };
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceItem = tmp_Item;
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.Prices.Add(tmp_Item);
                }
                else
                {
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceItem = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index];
                }
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.DocumentItemPricePicker, true);
                return;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - OpenOrderReceivedItemPricePicker: {e.Message}.");
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }

        //async
        private async Task AmountChanged(decimal u_Amount)
        {
            if (IsRunning) return;
            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    lc_AmountEntered = u_Amount;

                    if (lc_AmountEntered == decimal.Zero) return;

                    z_ValuesFromControls(enm_ChangeValue_Type.Amount);
                    OnPropertyChanged(nameof(Amount));
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - AmountChanged: {e.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }

        //async
        private async Task UnitChanged(string u_Unit)
        {
            if (IsRunning) return;
            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    // Goes through the property setter, which also raises Price, PriceFormatted,
                    // Amount and Unit when the value changes.
                    Unit = u_Unit;
                    z_ValuesFromControls(enm_ChangeValue_Type.Unit);

                    OnPropertyChanged(nameof(Price));
                    OnPropertyChanged(nameof(PriceFormatted));
                    OnPropertyChanged(nameof(Amount));
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - UnitChanged: {e.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }

        //async
        private async Task PriceTypeChanged(string u_PriceType)
        {
            if (IsRunning) return;
            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    if (u_PriceType == AppResources.lbl_ReleaseNote_PriceUnit_WithVAT)
                    {
                        _AppEngine.RunTimeData.OrderReceivedItemFeatures.ItemSelectedPriceType = OrderReceivedSettings.enm_OrderReceivedItem_VATType.With_VAT;
                    }
                    else
                    {
                        _AppEngine.RunTimeData.OrderReceivedItemFeatures.ItemSelectedPriceType = OrderReceivedSettings.enm_OrderReceivedItem_VATType.Without_VAT;
                    }

                    PriceType = u_PriceType;

                    z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate_InputMode);
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - PriceTypeChanged: {e.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }

        //async
        private async Task VATRateChanged(int u_VATRateIndex)
        {
            if (IsRunning) return;
            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;

                    VATRate_Selected = VATRates[u_VATRateIndex];
                    z_ValuesFromControls(enm_ChangeValue_Type.VAT_Rate);
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - PriceTypeChanged: {e.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }
        

        /// <summary>
        /// Each command wraps an async handler in a lambda, so the returned task is not observed by
        /// the command. Every handler therefore catches and tracks its own exceptions. The typed
        /// commands pass the binding's parameter through unchanged.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Xamarin.Forms.Command(async () => { await GoBack(); });
                SaveItemCommand = new Xamarin.Forms.Command(async () => { await SaveItem(); });
                VariantSelectedCommand = new Xamarin.Forms.Command(async () => { await OpenStockCardVariantPicker(); });
                PriceSelectedCommand = new Xamarin.Forms.Command(async () => { await OpenOrderReceivedItemPricePicker(); });
                VATSelectionEnableCommand = new Xamarin.Forms.Command(() => { ShowHideVATSelection(); });
                AmountChangedCommand = new Xamarin.Forms.Command<decimal>(async (Amount) => { await AmountChanged(Amount); });
                UnitChangedCommand = new Xamarin.Forms.Command<string>(async (Unit) => { await UnitChanged(Unit); });
                PriceTypeChangedCommand = new Xamarin.Forms.Command<string>(async (PriceType) => { await PriceTypeChanged(PriceType); });
                VATRateChangedCommand = new Xamarin.Forms.Command<int>(async (Index) => { await VATRateChanged(Index); });
                MenuItemPressedCommand = new Xamarin.Forms.Command<IXVOTRO.Helpers.MenuItem.MenuItem>(async (IXVOTRO.Helpers.MenuItem.MenuItem q) => { await MenuItemPress(q); });
                // Uses the object-parameter overload, but the parameter is ignored.
                OpenStockCardDetailCommand = new Xamarin.Forms.Command(async (object async) => { await OpenStockCardDetailAsync(); });
                OpenLocationEditCommand = new Xamarin.Forms.Command(async () => { await OpenLocationPage(); });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {e.Message}.");
            }
        }

        /// <summary>
        /// Builds all initial state from the selected item. One outer catch covers the whole
        /// method, so an exception at any step skips every later step, including the amount seeding
        /// at the end.
        /// </summary>
        private void z_Initialize()
        {
            try
            {
                IsVATSelectionEnabled = false;
                OrderReceivedItemModel = new OrderReceivedItemModel();
                OrderReceivedItemModel.From_OrderReceivedItem(OrderReceivedItem_Selected);

                try
                {
                    // An enum cast maps by underlying number, not by name, so the stored price
                    // type becomes the item's user-input VAT mode with the same numeric value.
                    OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode = (Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode)_AppEngine.RunTimeData.OrderReceivedItemFeatures.ItemSelectedPriceType;
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_Initialize VATMode: {e.Message}.");
                }

                // A fresh engine is filled from the order for the item's stock card, then set to
                // the output mode that matches the item values.
                PriceEngine = new PriceEngine();
                OrderReceived_Selected.PriceEngineSet(ref PriceEngine, OrderReceivedItem_Selected.StockCard, decimal.One);
                OrderReceived_Selected.PriceEngineSetOutputMode(ref PriceEngine, OrderReceivedItem_Selected.ItemValues);

                // Publishes a clone of the item values and the same engine to the shared price
                // features, as the price picker does. PriceSelected_Index there is not reset here.
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.DocumentItem = OrderReceivedItem_Selected.ItemValues.Clone(DocumentItem.enm_FieldMappingMode.Default);
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine = PriceEngine;

                // The with-VAT label must stay at index 1 and the without-VAT label at index 0,
                // because the selection below and the PriceTypes binding depend on those
                // positions.
                prp_PriceTypes = new List<string> { AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT, AppResources.lbl_ReleaseNote_PriceUnit_WithVAT };

                if (_AppEngine.RunTimeData.OrderReceivedItemFeatures.ItemSelectedPriceType == OrderReceivedSettings.enm_OrderReceivedItem_VATType.With_VAT)
                {
                    if (prp_PriceTypes[1] != null)
                        prp_PriceType = prp_PriceTypes[1];
                }
                else
                {
                    if (prp_PriceTypes[0] != null)
                        prp_PriceType = prp_PriceTypes[0];
                }

                // The backing fields are set directly so the Unit and PriceType setters, with
                // their recalculation, do not run during loading.
                if (OrderReceivedItem_Selected.ItemValues.IsUnitOther)
                    prp_Unit = OrderReceivedItem_Selected.ItemValues.UnitOther.Name;
                else
                    prp_Unit = OrderReceivedItem_Selected.ItemValues.Unit;

                prp_VATRates = new List<string>();

                // Each rate becomes its decimal string followed by a space and a percent sign, so
                // a rate of 20 becomes "20 %". A null rate list yields an empty VATRates.
                var tmp_VATRates = OrderReceived_Selected.PriceValues._VATRateSettings.GetRateList(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.VATRatesInfo.VatType);
                foreach (var f_VATRate in tmp_VATRates ?? Enumerable.Empty<decimal>())
                {
                    prp_VATRates.Add(f_VATRate.ToString() + ' ' + '%');
                }

                var tmp_VATRate = OrderReceivedItem_Selected.ItemValues.VAT_Rate.ToString() + ' ' + '%';
                // The item's own rate is formatted the same way so it can be matched by plain
                // string equality. If the item has rate 0 and the list holds "10 %" and "20 %",
                // FindIndex returns -1.
                int tmp_SelectedIndex = prp_VATRates.FindIndex((VATRate) => VATRate == tmp_VATRate);

                // With no match, the first rate is selected and also written to the item, so for
                // the example above the item's VAT_Rate becomes 10. If the list is empty,
                // VATRates[0] throws and the outer catch ends initialization.
                if (tmp_SelectedIndex == -1)
                {
                    this.VATRate_Selected = VATRates[0];
                    this.VATRate_Index = 0;
                    try
                    {
                        OrderReceivedItem_Selected.ItemValues.VAT_Rate = Convert.ToDecimal(OrderReceived_Selected.PriceValues._VATRateSettings.GetRateList(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.VATRatesInfo.VatType).First());
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    VATRate_Selected = VATRates[tmp_SelectedIndex];
                    VATRate_Index = tmp_SelectedIndex;
                }

                // Seeding from the item lets an item that already has an amount be saved without
                // typing the amount again.
                if (OrderReceivedItem_Selected.ItemValues.IsUnitOther)
                    lc_AmountEntered = OrderReceivedItem_Selected.ItemValues.Amount_UnitOther;
                else
                    lc_AmountEntered = OrderReceivedItem_Selected.ItemValues.Amount_Unit;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_LoadProperties: {e.Message}.");
            }
        }

        /// <summary>
        /// Applies one kind of control change to the selected item's values. Errors shown to the
        /// user use tmp_Result, and exceptions are tracked, not rethrown, so callers always
        /// continue.
        /// </summary>
        private void z_ValuesFromControls(enm_ChangeValue_Type u_ChangeValue_Type)
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();

            try
            {
                switch (u_ChangeValue_Type)
                {
                    case enm_ChangeValue_Type.None:
                        break;
                    case enm_ChangeValue_Type.Amount:

                        // The amount is stored in whichever unit is currently shown, so the same
                        // number means different quantities in the base and alternate units.
                        OrderReceivedItem_Selected.ItemValues.Amount_SET(lc_AmountEntered, Unit, true);

                        OnPropertyChanged(nameof(Price)); //Amount
                        OnPropertyChanged(nameof(PriceFormatted)); //Amount
                        break;
                    case enm_ChangeValue_Type.Unit:

                        // A case-insensitive match with the base unit clears the alternate unit.
                        // Any other name is looked up in the model's available units, and a failed
                        // lookup shows a popup and returns before the output mode or the price is
                        // touched.
                        if (Unit.ToLower() == OrderReceivedItem_Selected.ItemValues.Unit.ToLower())
                        {
                            OrderReceivedItem_Selected.ItemValues.UnitOtherSET(null, 0, true);
                        }
                        else
                        {
                            var tmp_UnitInfo = new DocumentItemUnitInfo();
                            tmp_Result = _AppEngine.RunTimeData.UnitsFeatures.DocumentUnitInfo_Get(Unit, OrderReceivedItemModel.AvailableUnits, ref tmp_UnitInfo);

                            if (!tmp_Result.Result)
                            {
                                ShowErrorPopup(tmp_Result);
                                return;
                            }

                            OrderReceivedItem_Selected.ItemValues.UnitOtherSET(tmp_UnitInfo, true);
                        }

                        // The engine's output mode is refreshed for the new unit before the price
                        // is re-applied below.
                        z_SetOutputMode();

                        // the prices before discount are set with VAT; the item keeps the VAT mode the user chose
                        var tmp_VATMode = OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode;
                        // With a picked engine price, a zero discount re-applies that price in the
                        // new unit under the user's VAT mode. Otherwise the price before discount
                        // is set with VAT in the base unit, and the discount is copied from the
                        // same entry.
                        if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index != -1)
                        {
                            if (PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Discount == decimal.Zero)
                            {
                                OrderReceivedItem_Selected.ItemValues.PriceSET(PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Price, Unit, OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                            }
                            else
                            {
                                OrderReceivedItem_Selected.ItemValues.PriceSET(PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].PriceBeforeDiscount, OrderReceivedItem_Selected.ItemValues.Unit, Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                                OrderReceivedItem_Selected.ItemValues.Discount = PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Discount;
                            }
                        }
                        else
                        {
                            // With no picked price and a nonzero discount, the undiscounted
                            // with-VAT base price is re-applied for the new unit. The discount is
                            // read first and written back afterwards. With zero discount the price
                            // is left as it is.
                            if (OrderReceivedItem_Selected.ItemValues.Discount != decimal.Zero)
                            {
                                decimal tmp_Discount = OrderReceivedItem_Selected.ItemValues.Discount;
                                OrderReceivedItem_Selected.ItemValues.PriceSET(OrderReceivedItem_Selected.ItemValues.Price_WithVAT_WithoutDiscount_Unit, Unit, Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                                OrderReceivedItem_Selected.ItemValues.Discount = tmp_Discount;
                            }
                        }
                        // Restored because the discount paths above force set_price_WithVAT.
                        OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode = tmp_VATMode;
                        break;
                    case enm_ChangeValue_Type.Price:
                        break;
                    case enm_ChangeValue_Type.VAT_Rate:

                        decimal tmp_VAT_Rate;
                        // Strips the percent sign and parses the rest, so "20 %" becomes "20 " and
                        // then 20; Convert.ToDecimal accepts the trailing space. Parsing uses the
                        // current culture, just as the string was built.
                        tmp_VAT_Rate = Convert.ToDecimal(VATRate_Selected.ToString().Replace("%", ""));

                        // Work runs only when the rate really changes. Auto-calculation is
                        // switched on before the new rate is stored, a picked engine price is
                        // re-applied under the current VAT mode, and the engine's output mode is
                        // refreshed.
                        if (OrderReceivedItem_Selected.ItemValues.VAT_Rate != tmp_VAT_Rate)
                        {
                            OrderReceivedItem_Selected.ItemValues._AutoCalculate = true;
                            OrderReceivedItem_Selected.ItemValues.VAT_Rate = tmp_VAT_Rate;

                            if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index != -1)
                            {
                                decimal tmp_PriceVAT;
                                tmp_PriceVAT = PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index].Price;

                                OrderReceivedItem_Selected.ItemValues.PriceSET(tmp_PriceVAT, Unit, OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                            }

                            OrderReceived_Selected.PriceEngineSetOutputMode(ref PriceEngine, OrderReceivedItem_Selected.ItemValues);
                            
                            OnPropertyChanged(nameof(Price));
                            OnPropertyChanged(nameof(PriceFormatted));
                        }
                        break;
                    case enm_ChangeValue_Type.VAT_Rate_InputMode:

                        // Only the exact without-VAT label selects that mode; any other value,
                        // including null, selects the with-VAT mode.
                        if (AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT == PriceType)
                        {
                            OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode = Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                            OrderReceived_Selected.PriceEngineSetOutputMode(ref PriceEngine, OrderReceivedItem_Selected.ItemValues);
                        }
                        else
                        {
                            OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode = Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT;
                            OrderReceived_Selected.PriceEngineSetOutputMode(ref PriceEngine, OrderReceivedItem_Selected.ItemValues);
                        }

                        OnPropertyChanged(nameof(Price));
                        OnPropertyChanged(nameof(PriceFormatted));
                        break;
                    // CurrencyCode and unlisted values deliberately change nothing.
                    case enm_ChangeValue_Type.CurrencyCode:
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_ValuesFromControls: {e.Message}.");
            }
        }

        //async
        private async Task SaveItem()
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();

            if (IsRunning) return;
            try
            {
                IsRunning = true;
                // Posts work to the main thread that reads the amount control if it still has
                // focus; that work runs after this call returns.
                Unfocus_Amount();

                if (lc_AmountEntered == decimal.Zero)
                {
                    tmp_Result = ZalvonoException.Get($"Je potrebné zadať množstvo.");
                    ShowErrorPopup(tmp_Result);
                    return;
                }

                OrderReceivedItem_Selected.ItemValues.Notice = OrderReceivedItemModel.Notice;

                await z_AddOrderReceivedItem();
                return;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - SaveItem: {e.Message}.");
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Applies a price chosen in the price picker, on the main thread. A zero discount sets the
        /// picked price in the unit currently used, alternate or base, under the user's VAT mode. A
        /// nonzero discount sets the price before discount with VAT in the base unit and copies the
        /// discount.
        /// </summary>
        private void z_DocumetItemPricePicked(IXVOTRO.Messages.DocumentItemPricePickedMessage.DocumentItemPricePickedMessage u_Msg)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // the price before discount is with VAT; the item keeps the VAT mode the user chose
                    var tmp_VATMode = OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode;
                    if (OrderReceivedItem_Selected.ItemValues.IsUnitOther)
                    {
                        if (u_Msg.Value.Discount == decimal.Zero)
                        {
                            OrderReceivedItem_Selected.ItemValues.PriceSET(u_Msg.Value.Price, OrderReceivedItem_Selected.ItemValues.UnitOther.Name, OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                        }
                        else
                        {
                            OrderReceivedItem_Selected.ItemValues.PriceSET(u_Msg.Value.PriceBeforeDiscount, OrderReceivedItem_Selected.ItemValues.Unit, Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                            OrderReceivedItem_Selected.ItemValues.Discount = u_Msg.Value.Discount;
                        }
                    }
                    else
                    {
                        if (u_Msg.Value.Discount == decimal.Zero)
                        {
                            OrderReceivedItem_Selected.ItemValues.PriceSET(u_Msg.Value.Price, OrderReceivedItem_Selected.ItemValues.Unit, OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode, true);
                        }
                        else
                        {
                            OrderReceivedItem_Selected.ItemValues.PriceSET(u_Msg.Value.PriceBeforeDiscount, OrderReceivedItem_Selected.ItemValues.Unit, Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                            OrderReceivedItem_Selected.ItemValues.Discount = u_Msg.Value.Discount;
                        }
                    }
                    // Restored because the discount paths force set_price_WithVAT while the user's
                    // chosen mode must survive.
                    OrderReceivedItem_Selected.ItemValues._Price_UserInput_VATMode = tmp_VATMode;

                    OnPropertyChanged(nameof(Price));
                    OnPropertyChanged(nameof(PriceFormatted));
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_DocumentItemPricePicked: {e.Message}.");
                }
            });
        }

        /// <summary>
        /// Stores the picked variant's ID and name in the item values and its name in the model,
        /// then raises the model property so bound labels refresh. A null message is ignored.
        /// </summary>
        private void z_StockCardVariantPicked(StockCardVariantPickedMessage u_Msg)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    if (u_Msg != null)
                    {
                        OrderReceivedItem_Selected.ItemValues.IDNum_StockCardVariant = u_Msg.Value.IDNum;
                        OrderReceivedItem_Selected.ItemValues.VariantName = u_Msg.Value.Name;
                        OrderReceivedItemModel.VariantName = u_Msg.Value.Name;
                        OnPropertyChanged(nameof(OrderReceivedItemModel));
                    }
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_StockCardVariantPicked: {e.Message}.");
                }
            });
        }

        /// <summary>
        /// Wraps the output-mode refresh so a failure is tracked instead of aborting the caller.
        /// </summary>
        private void z_SetOutputMode()
        {
            try
            {
                OrderReceived_Selected.PriceEngineSetOutputMode(ref PriceEngine, OrderReceivedItem_Selected.ItemValues);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_SetOutputMode: {e.Message}.");
            }
        }

        /// <summary>
        /// Looks up the quantity control by name on the top page of the main page's navigation
        /// stack. If it still has focus, the value is read first, then the control is unfocused,
        /// and the value is pushed through AmountChanged so a value that was typed but not
        /// committed is not lost.
        /// </summary>
        private void Unfocus_Amount()
        {
            try
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    var x_ItemAmount = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName<SfNumericUpDown>("fro_NumericUpDown_PhysicalAmount");
                    if (x_ItemAmount.IsFocused)
                    {
                        var tmp_Amount = x_ItemAmount.Value.ToString();
                        x_ItemAmount?.Unfocus();
                        await AmountChanged(Convert.ToDecimal(tmp_Amount));
                    }
                    return;
                });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - Unfocus_Amount: {e.Message}.");
            }
        }

        /// <summary>
        /// Adds the item to the selected order and leaves the page on success. A failed add shows a
        /// popup and keeps the user on the page.
        /// </summary>
        async Task z_AddOrderReceivedItem()
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();
            try
            {
                // For an item not yet sent, the base-unit amount is recorded as the verified
                // amount and flagged as set.
                if (OrderReceivedItem_Selected.SynchroState == Solletia.OBERON.Stock.OrderReceived.OrderReceivedItem.enm_SynchroState.NotSent)
                {
                    OrderReceivedItem_Selected.AmountVerified = OrderReceivedItem_Selected.ItemValues.Amount_Unit;
                    OrderReceivedItem_Selected.AmountVerifiedIsSet = true;
                }

                tmp_Result = await OrderReceived_Selected.AddItem_Async(OrderReceivedItem_Selected);

                if (!tmp_Result.Result)
                {
                    ShowErrorPopup(tmp_Result);
                    return;
                }

                // Tells list pages which record changed, by its RecordGUID, so they can refresh
                // it; the scroll position is stored with the same GUID so the list can return to
                // the item.
                WeakReferenceMessenger.Default.Send<OrderReceivedItemsUpdateMessage>(new OrderReceivedItemsUpdateMessage(OrderReceivedItem_Selected.ItemValues.RecordGUID));

                //Store position of selected item
                _AppEngine.RunTimeData.OrderReceivedFeatures.SetItemScrollPosition(OrderReceivedItem_Selected.ItemValues.RecordGUID);

                await _AppEngine.IXVOTRONavigation.GoBack(false);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_AddOrderReceivedItem: {e.Message}.");
            }
        }

        //async
        public async Task MenuItemPress(IXVOTRO.Helpers.MenuItem.MenuItem u_MenuItem)
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();

            try
            {
                IsRunning = true;
                if (u_MenuItem == null) return;
                switch (u_MenuItem.ID)
                {
                    case 1:
                        return;
                    case 2:
                        await Task.Delay(0);
                        return;
                }
                return;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - MenuItemPress: {e.Message}.");
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Flips the toggle; the setter already raises IsVATSelectionEnabled and IsVATRateDisplayed
        /// when the value changes.
        /// </summary>
        public void ShowHideVATSelection()
        {
            IsVATSelectionEnabled = !IsVATSelectionEnabled;
            OnPropertyChanged(nameof(IsVATSelectionEnabled));
        }

        /// <summary>
        /// Clears the shared stock card selection, then searches for the item's card. A stock card
        /// ID of zero builds an error with the item name. Otherwise the stock name for the item's
        /// stock is resolved, and the search is run by card ID in that stock for the order's
        /// business partner. On success the first card found becomes the selection and the detail
        /// page opens; any failure shows a popup.
        /// </summary>
        private async Task OpenStockCardDetailAsync()
        {
            ZalvonoException tmp_Result = ZalvonoException.GetDefault();

            if (IsRunning) return;
            try
            {
                IsRunning = true;

                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                {
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;
                }

                tmp_Result = ZalvonoException.GetDefault();

                if (OrderReceivedItemModel.StockCardIDNum == 0)
                {
                    tmp_Result = ZalvonoException.Get(string.Format(AppResources.ErrorMessage_StockCardDetail_StockIteNotOnStore, OrderReceivedItemModel.Name));
                }
                else
                {
                    var tmp_StockName = string.Empty;
                    tmp_Result = _AppEngine.RunTimeData.StockFeatures.GetStockName(OrderReceivedItemModel.StockIDNum, out tmp_StockName);
                    if (!tmp_Result.Result)
                    {
                        ShowErrorPopup(tmp_Result);
                        return;
                    }

                    tmp_Result = _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(new string[] { OrderReceivedItemModel.StockCardIDNum.ToString() }, SearchSettings.enm_FindMethod.StockCard_IDNum, tmp_StockName, OrderReceived_Selected.Document_BusinessPartner.IDNum);
                }
                if (tmp_Result.Result)
                {
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards.First<Solletia.OBERON.Stock.StockCards.StockCard>();
                    await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardDetail, true);
                }
                else
                {
                    ShowErrorPopup(tmp_Result);
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - OpenSettingsAsync: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Copies the item's stock card into the shared selection before opening the location page.
        /// That page reports back through StockCardLocationChangedMessage, and
        /// z_StockCardLocationChanged reads the location from the same shared selection.
        /// </summary>
        private async Task OpenLocationPage()
        {
            if (IsRunning) return;
            try
            {
                IsRunning = true;
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedItem_Selected.StockCard;
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardLocation, true);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - OpenLocationPage: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// The model field is written on the calling thread, but the change notification is posted
        /// to the main thread for the UI.
        /// </summary>
        private void z_StockCardLocationChanged()
        {
            try
            {
                OrderReceivedItemModel.Location = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Location;
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    OnPropertyChanged(nameof(OrderReceivedItemModel));
                });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - z_StockCardLocationChanged: {e.Message}.");
            }
        }
        #endregion

        #region Dispose

        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeated calls do nothing. Unregistering happens only for
            // explicit disposal, and any exception it throws is swallowed.
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                    catch (Exception)
                    {
                    }
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Delegates to Dispose(true), so calling it more than once is harmless.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
