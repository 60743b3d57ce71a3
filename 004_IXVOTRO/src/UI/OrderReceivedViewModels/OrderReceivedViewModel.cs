/*
 * Edits one received order held in the app's shared run-time data. z_LoadProperties copies that
 * order into a header model and a bound list of item models, and later handlers keep the domain
 * order and that list in step. Items are found by typed text, by camera scan or, on Android, by a
 * hardware barcode message. With the verify-mode user setting, the search looks among the order's
 * own items and records verified amounts; without it, the search finds stock cards and creates
 * priced items. Picker pages and the business-partner page answer through messenger messages.
 * Edits set IsOrderReceivedChanged, which makes GoBack ask before leaving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Solletia.Basic.Exceptions;
using IXVOTRO.Helpers;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Resources.Language;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Stock.OrderReceived;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using IXVOTRO.AppEngine.AppConfiguration;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.StockCardPickerPage;
using IXVOTRO.Messages.StockCardVariantPickerPage;
using IXVOTRO.Messages.OrderReceived;
using IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;
using Solletia.OBERON.Stock.StockCards;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using System.Runtime.CompilerServices;
using Solletia.OBERON.Stock.StockDocumentItems;
using Solletia.OBERON.Shared.Common.Document;
using IXVOTRO.Messages;
using IXVOTRO.Messages.BusinessPartner;

using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonPages.StockCard;
using static Solletia.OBERON.Stock.StockCards.UnitInfo;
using Solletia.OBERON.Devices.Barcode;
using Syncfusion.XForms.PopupLayout;
using static IXVOTRO.AppEngine.AppConfiguration.SearchSettings;
using IXVOTRO.Messages.IxvotroPopup;
using static Solletia.OBERON.Devices.Barcode.BarcodeCommon;
using Syncfusion.XForms.ComboBox;
using System.Threading.Tasks.Sources;
using ZXing;
using ZXing.Mobile;
using ZXing.Common;
using ZXing.PDF417.Internal;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Messages.Common.ScrollToItem;
using static IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses.StockCardsFeatures;
using IXVOTRO.UI.CommonPages.StockDocumentItemPicker;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.CommunityToolkit.Extensions;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;
using SwipeEndedEventArgs = Syncfusion.ListView.XForms.SwipeEndedEventArgs;

namespace IXVOTRO.UI.OrderReceivedViewModels
{
    /// <summary>
    /// RegisterMessages registers the class for all four IRecipient interfaces through RegisterAll.
    /// Each explicit Receive method below only forwards to a private handler.
    /// </summary>
    public class OrderReceivedViewModel : BaseViewModel, IDisposable,
        IRecipient<StockCardPickedMessage>,
        IRecipient<StockCardVariantPickedOnDocumentMessage>,
        IRecipient<OrderReceivedItemsUpdateMessage>,
        IRecipient<BusinessPartnerSelectedMessage>
    {
        /// <summary>
        /// Payload of the PopupMessage sent by the Yes button of the leave-without-saving popup
        /// shown in GoBack. The PopupMessage handler in RegisterMessages compares incoming values
        /// with this constant and closes the page on a match.
        /// </summary>
        private const string CLOSE_ORDER_RECEIVED_MESSAGE = "CloseOrderReceivedMessageNoteViewModel";

        #region OrderReceivedViewModel properties

        #region Commands

        /// <summary>
        /// The command properties below share one pattern: the setter ignores an equal value,
        /// stores a new one and raises PropertyChanged. InitializeCommands assigns every one of
        /// them once, from the constructor.
        /// </summary>
        private ICommand _BackCommand;
        public ICommand BackCommand
        {
            get => _BackCommand;
            private set
            {
                if (Equals(_BackCommand, value))
                    return;

                _BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }
        private ICommand _SearchNewStockCardCommand;
        public ICommand SearchNewStockCardCommand
        {
            get => _SearchNewStockCardCommand;
            private set
            {
                if (Equals(_SearchNewStockCardCommand, value))
                    return;

                _SearchNewStockCardCommand = value;
                OnPropertyChanged(nameof(SearchNewStockCardCommand));
            }
        }
        private ICommand _SearchNewStockCardPhotoScanCommand;
        public ICommand SearchNewStockCardPhotoScanCommand
        {
            get => _SearchNewStockCardPhotoScanCommand;
            private set
            {
                if (Equals(_SearchNewStockCardPhotoScanCommand, value))
                    return;

                _SearchNewStockCardPhotoScanCommand = value;
                OnPropertyChanged(nameof(SearchNewStockCardPhotoScanCommand));
            }
        }
        private ICommand _OrderReceivedItemClickedCommand;
        public ICommand OrderReceivedItemClickedCommand
        {
            get => _OrderReceivedItemClickedCommand;
            private set
            {
                if (Equals(_OrderReceivedItemClickedCommand, value))
                    return;

                _OrderReceivedItemClickedCommand = value;
                OnPropertyChanged(nameof(OrderReceivedItemClickedCommand));
            }
        }
        private ICommand _OpenNewItemSearchCommand;
        public ICommand OpenNewItemSearchCommand
        {
            get => _OpenNewItemSearchCommand;
            private set
            {
                if (Equals(_OpenNewItemSearchCommand, value))
                    return;

                _OpenNewItemSearchCommand = value;
                OnPropertyChanged(nameof(OpenNewItemSearchCommand));
            }
        }
        private ICommand _SendOrderReceivedCommand;
        public ICommand SendOrderReceivedCommand
        {
            get => _SendOrderReceivedCommand;
            private set
            {
                if (Equals(_SendOrderReceivedCommand, value))
                    return;

                _SendOrderReceivedCommand = value;
                OnPropertyChanged(nameof(SendOrderReceivedCommand));
            }
        }
        private ICommand _OpenBussinessPartnerPageCommand;
        public ICommand OpenBussinessPartnerPageCommand
        {
            get => _OpenBussinessPartnerPageCommand;
            private set
            {
                if (Equals(_OpenBussinessPartnerPageCommand, value))
                    return;

                _OpenBussinessPartnerPageCommand = value;
                OnPropertyChanged(nameof(OpenBussinessPartnerPageCommand));
            }
        }
        /// <summary>
        /// This command and the next two have public setters, while the other commands can only be
        /// set inside the class.
        /// </summary>
        private ICommand _ShowSearchBarCommand;
        public ICommand ShowSearchBarCommand
        {
            get => _ShowSearchBarCommand;
            set
            {
                if (Equals(_ShowSearchBarCommand, value))
                    return;

                _ShowSearchBarCommand = value;
                OnPropertyChanged(nameof(ShowSearchBarCommand));
            }
        }
        private ICommand _SfListViewSwipeEndedCommand;
        public ICommand SfListViewSwipeEndedCommand
        {
            get => _SfListViewSwipeEndedCommand;
            set
            {
                if (Equals(_SfListViewSwipeEndedCommand, value))
                    return;

                _SfListViewSwipeEndedCommand = value;
                OnPropertyChanged(nameof(SfListViewSwipeEndedCommand));
            }
        }
        private ICommand _RightSwipeTapCommand;
        public ICommand RightSwipeTapCommand
        {
            get => _RightSwipeTapCommand;
            set
            {
                if (Equals(_RightSwipeTapCommand, value))
                    return;

                _RightSwipeTapCommand = value;
                OnPropertyChanged(nameof(RightSwipeTapCommand));
            }
        }

        private ICommand _LeftSwipeTapCommand;
        public ICommand LeftSwipeTapCommand
        {
            get => _LeftSwipeTapCommand;
            private set
            {
                if (Equals(_LeftSwipeTapCommand, value))
                    return;

                _LeftSwipeTapCommand = value;
                OnPropertyChanged(nameof(LeftSwipeTapCommand));
            }
        }
        private ICommand _MenuItemPressedCommand;
        public ICommand MenuItemPressedCommand
        {
            get => _MenuItemPressedCommand;
            private set
            {
                if (Equals(_MenuItemPressedCommand, value))
                    return;

                _MenuItemPressedCommand = value;
                OnPropertyChanged(nameof(MenuItemPressedCommand));
            }
        }

        private ICommand _SwitchToggleCommand;
        public ICommand SwitchToggleCommand
        {
            get => _SwitchToggleCommand;
            private set
            {
                if (Equals(_SwitchToggleCommand, value))
                    return;

                _SwitchToggleCommand = value;
                OnPropertyChanged(nameof(SwitchToggleCommand));
            }
        }
        private ICommand _VerifyButtonPressedPopupCommand;
        public ICommand VerifyButtonPressedPopupCommand
        {
            get => _VerifyButtonPressedPopupCommand;
            private set
            {
                if (Equals(_VerifyButtonPressedPopupCommand, value))
                    return;

                _VerifyButtonPressedPopupCommand = value;
                OnPropertyChanged(nameof(VerifyButtonPressedPopupCommand));
            }
        }
        private ICommand _VerifyToolbarButtonCommand;
        public ICommand VerifyToolbarButtonCommand
        {
            get => _VerifyToolbarButtonCommand;
            private set
            {
                if (Equals(_VerifyToolbarButtonCommand, value))
                    return;

                _VerifyToolbarButtonCommand = value;
                OnPropertyChanged(nameof(VerifyToolbarButtonCommand));
            }
        }
        private ICommand _VerifyAndUpdateOrderReceivedButtonPressedPopupCommand;
        public ICommand VerifyAndUpdateOrderReceivedButtonPressedPopupCommand
        {
            get => _VerifyAndUpdateOrderReceivedButtonPressedPopupCommand;
            private set
            {
                if (Equals(_VerifyAndUpdateOrderReceivedButtonPressedPopupCommand, value))
                    return;

                _VerifyAndUpdateOrderReceivedButtonPressedPopupCommand = value;
                OnPropertyChanged(nameof(VerifyAndUpdateOrderReceivedButtonPressedPopupCommand));
            }
        }

        /// <summary>
        /// Row last reported by a swipe, set in SfListViewSwipeEnded. The swipe-tap handlers, the
        /// verify-popup properties and VerifyButtonPressed all act on this row. It is a plain
        /// field, so assigning it raises no PropertyChanged.
        /// </summary>
        public OrderReceivedItemModel OrderReceivedItemModel_Swiped = null;

        #endregion

        /// <summary>
        /// Shipping page opened by menu item 2. It is kept so the previous instance can be disposed
        /// before a new one is pushed, and again in Dispose.
        /// </summary>
        IXVOTRO.UI.CommonPages.Shipping.ShippingPage tmp_ShippingPage = null;

        /// <summary>
        /// Reads the shared run-time flag on every access. SaveOrderReceived reads the same flag to
        /// choose between adding and updating the order.
        /// </summary>
        public bool IsNew { get { return _AppEngine.RunTimeData.OrderReceivedFeatures.IsNew; } }

        /// <summary>
        /// Text from the last camera scan. z_PhotoScan resets it to empty before scanning, so a
        /// cancelled scan leaves it empty and z_PhotoScanDecode then starts no search.
        /// </summary>
        private string lc_PhotoScanText = string.Empty;
        private OrderReceivedState prp_OrderStateSelected;

        public OrderReceivedState OrderStateSelected
        {
            get
            {
                return prp_OrderStateSelected;
            }
            // Null values and states with an empty Name are ignored. The order is marked changed
            // only when an earlier state existed, so the first assignment does not count as an
            // edit. The chosen state's Name is written into the order's OrderState.
            set
            {
                if (Equals(prp_OrderStateSelected, value))
                    return;
                try
                {
                    if (value == null)
                        return;
                    if (string.IsNullOrEmpty(value.Name))
                        return;
                    if (prp_OrderStateSelected != null)
                        NotifyOrderReceivedChanged();
                    prp_OrderStateSelected = value;
                    OrderReceived_Selected.OrderState = value.Name;
                    OnPropertyChanged(nameof(OrderStateSelected));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: {1} {2}.", "OrderStateSelected", getClassName(), ex.Message));
                }
            }
        }
        /// <summary>
        /// z_LoadProperties matches the order's OrderState text against the names in this shared
        /// list.
        /// </summary>
        public ObservableCollection<OrderReceivedState> OrderState_List
        {
            get
            {
                return _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedState_List;
            }
        }

        private cls_ForeignCurrencyInfo prp_ForeignCurrency;

        public cls_ForeignCurrencyInfo ForeignCurrency
        {
            get => prp_ForeignCurrency;
            // Null is ignored. As with OrderStateSelected, only replacing an earlier currency
            // marks the order changed, so the first assignment made from ShowForeignCurrency does
            // not. The chosen currency's Code is copied into the order's price values.
            set
            {
                if (Equals(prp_ForeignCurrency, value))
                    return;
                try
                {
                    if (value == null)
                        return;
                    if (prp_ForeignCurrency != null)
                        NotifyOrderReceivedChanged();
                    // This compares value with the field before it is assigned, so a changed
                    // currency updates ForeignCurrency_Selected (the last one selected).
                    if (value != prp_ForeignCurrency)
                        _AppEngine.RunTimeData.OrderReceivedFeatures.ForeignCurrency_Selected = value;
                    prp_ForeignCurrency = value;
                    OrderReceived_Selected.PriceValues.FC_Code = value.Code;
                    OnPropertyChanged(nameof(ForeignCurrency));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: ForeignCurrency {1}.", getClassName(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Builds a new ObservableCollection from the configured currency list each time the
        /// property is read.
        /// </summary>
        public ObservableCollection<cls_ForeignCurrencyInfo> ForeignCurrency_List => new ObservableCollection<cls_ForeignCurrencyInfo>(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Currency_List);

        public bool ShowForeignCurrency
        {
            // Reading this property has side effects. For document types other than PriceOffer and
            // Order, a missing FC_Code is filled from the currency last selected in the user
            // settings. ForeignCurrency is then assigned from the order's currency object. The
            // OrderReceived_Selected setter raises this property, so replacing the order makes the
            // binding re-read it and set the currency.
            get
            {
                // Price offers and orders hide the currency picker and leave FC_Code and
                // ForeignCurrency as they are.
                if (OrderReceived_Selected.DocumentType == OrderReceived.enm_Order_DocumentType.PriceOffer || OrderReceived_Selected.DocumentType == OrderReceived.enm_Order_DocumentType.Order)
                    return false;

                if (OrderReceived_Selected.PriceValues.FC_Code == null)
                {
                    OrderReceived_Selected.PriceValues.FC_Code = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.ForeignCurrency_LastTimeSelected;
                    ForeignCurrency = OrderReceived_Selected.ForeignCurrency_Object;
                }
                else
                {
                    ForeignCurrency = OrderReceived_Selected.ForeignCurrency_Object;
                }

                return true;
            }
        }

        #region OrderReceived_Selected
        /// <summary>
        /// Property for current order received used from input or edit
        /// </summary>
        private OrderReceived _OrderReceived_Selected;
        public OrderReceived OrderReceived_Selected
        {
            get
            {
                return _OrderReceived_Selected;
            }
            // Several derived properties read the order: currency visibility, the item-count title
            // and the partner type. They are raised together with the order itself so the bindings
            // refresh after a replacement.
            set
            {
                if (Equals(_OrderReceived_Selected, value))
                    return;

                _OrderReceived_Selected = value;

                OnPropertyChanged(nameof(ShowForeignCurrency));
                OnPropertyChanged(nameof(lbl_TitleItems));
                OnPropertyChanged(nameof(BusinessPartnerType));
                OnPropertyChanged(nameof(OrderReceived_Selected));
            }
        }
        #endregion

        #region OrderReceivedModel
        /// <summary>
        /// Property for current order received header view used on xaml
        /// </summary>
        private OrderReceivedModel _OrderReceivedModel;
        public OrderReceivedModel OrderReceivedModel
        {
            get
            {
                return _OrderReceivedModel;
            }
            // Replacing the header model re-raises VerifyButtonColor, which reads the new model's
            // VerifyMode.
            set
            {
                if (Equals(_OrderReceivedModel, value))
                    return;

                _OrderReceivedModel = value;

                OnPropertyChanged(nameof(VerifyButtonColor));
                OnPropertyChanged(nameof(OrderReceivedModel));
            }
        }
        #endregion

        #region OrderReceivedItemModel_List
        /// <summary>
        /// Property for current order received list of items used on xaml
        /// </summary>
        private ObservableCollection<OrderReceivedItemModel> _OrderReceivedItemModel_List;
        /// <summary>
        /// Rows bound to the list view. z_UpdateOrderReceivedModelList rebuilds the collection in
        /// place, VerifyToolbarButtonPressed can swap in a new filtered collection, and
        /// Refresh_OrderReceivedModel replaces single rows so the list view redraws them.
        /// </summary>
        public ObservableCollection<OrderReceivedItemModel> OrderReceivedItemModel_List
        {
            get
            {
                return _OrderReceivedItemModel_List;
            }
            set
            {
                if (Equals(_OrderReceivedItemModel_List, value))
                    return;

                _OrderReceivedItemModel_List = value;

                OnPropertyChanged(nameof(OrderReceivedItemModel_List));
            }
        }
        #endregion

        /// <summary>
        /// Menu items which are shown in ActionsFrame
        /// </summary>
        private List<MenuItem> _MenuItems;
        public List<MenuItem> MenuItems
        {
            get => _MenuItems;
            set
            {
                if (Equals(_MenuItems, value))
                    return;

                _MenuItems = value;
                OnPropertyChanged(nameof(MenuItems));
            }
        }
        private string _SearchText;
        public string SearchText
        {
            get => _SearchText;
            // Also raises SearchIconColor, because the icon colour depends on whether search text
            // is present.
            set
            {
                if (_SearchText == value)
                    return;

                _SearchText = value;
                OnPropertyChanged(nameof(SearchIconColor));
                OnPropertyChanged(nameof(SearchText));
            }
        }

        private string _SearchText_Popup;
        /// <summary>
        /// Search term of the new-item popup. FindStockCard and its helpers read it, the barcode
        /// handler fills it, and it is cleared after an item is verified or created.
        /// </summary>
        public string SearchText_Popup
        {
            get => _SearchText_Popup;
            set
            {
                if (_SearchText_Popup == value)
                    return;

                _SearchText_Popup = value;
                OnPropertyChanged(nameof(SearchText_Popup));
            }
        }

        /// <summary>
        /// Example: an order with 3 items shows the items label followed by [3]. With no order
        /// loaded it shows [0] instead of failing.
        /// </summary>
        public string lbl_TitleItems => string.Format("{0} [{1}]", AppResources.lbl_ReleaseNote_Items, OrderReceived_Selected == null ? 0 : OrderReceived_Selected.Items.Count);

        private bool _IsVerifyIconVisible;
        public bool IsVerifyIconVisible
        {
            get => _IsVerifyIconVisible;
            set
            {
                if (_IsVerifyIconVisible == value)
                    return;

                _IsVerifyIconVisible = value;
                OnPropertyChanged(nameof(IsVerifyIconVisible));
            }
        }

        public string BusinessPartnerType
        {
            // Returns "Y" when the selected partner's IdentificationNumber is not null. It returns
            // an empty string when that number is null, because null compared with 1 is false, or
            // when no order is loaded.
            get
            {
                string typeValue = "";
                if (OrderReceived_Selected == null)
                    return typeValue;

                if (OrderReceived_Selected.Document_BusinessPartner.IdentificationNumber != null || OrderReceived_Selected.Document_BusinessPartner.IdentificationNumber?.ToString().Length < 1)
                    return "Y";

                return typeValue;
            }
        }



        /// <summary>
        /// Is visible searchBar
        /// </summary>
        private bool _IsSearchBarVisible;
        public bool IsSearchBarVisible
        {
            get => _IsSearchBarVisible;
            // Also raises SearchIconColor, which gives an open search bar priority over every
            // other state.
            set
            {
                if (_IsSearchBarVisible == value)
                    return;

                _IsSearchBarVisible = value;
                OnPropertyChanged(nameof(SearchIconColor));
                OnPropertyChanged(nameof(IsSearchBarVisible));
            }
        }
        /// <summary>
        /// Color of search icon
        /// </summary>
        public Color SearchIconColor
        {
            get
            {
                // Precedence: an open search bar wins, then non-empty SearchText, then the default
                // colour. Example: with the bar hidden and SearchText "abc", the second colour is
                // returned.
                if (IsSearchBarVisible)
                {
                    return Color.FromHex("#DDDDDD");
                }
                else if (SearchText != null && SearchText.Length > 0)
                {
                    return Color.FromHex("#519A25");
                }
                else
                {
                    return Color.FromHex("#A1A1A1");
                }
            }
        }

        private bool _IsOrderReceivedChanged;
        public bool IsOrderReceivedChanged
        {
            // Dirty flag set by NotifyOrderReceivedChanged and by a few direct assignments;
            // nothing in this class resets it to false. GoBack reads it to decide whether to ask
            // before leaving.
            get => _IsOrderReceivedChanged;
            set
            {
                if (_IsOrderReceivedChanged == value)
                    return;

                _IsOrderReceivedChanged = value;
                OnPropertyChanged(nameof(IsOrderReceivedChanged));
            }
        }

        public int ScrollToIndex
        {
            // Stored in shared run-time data rather than in a field. SetItemScrollPosition
            // elsewhere changes the same value without passing through this setter, which is why
            // those callers also send ScrollToItemMessage.
            get => _AppEngine.RunTimeData.OrderReceivedFeatures.ItemScrollPosition;
            set
            {
                if (ScrollToIndex == value)
                    return;

                _AppEngine.RunTimeData.OrderReceivedFeatures.ItemScrollPosition = value;
                OnPropertyChanged(nameof(ScrollToIndex));
            }
        }

        private bool _IsSearchPopupOpen;
        /// <summary>
        /// FindStockCard sets this to false, closing the search popup, before it starts searching.
        /// </summary>
        public bool IsSearchPopupOpen
        {
            get => _IsSearchPopupOpen;
            set
            {
                if (_IsSearchPopupOpen == value)
                    return;

                _IsSearchPopupOpen = value;
                OnPropertyChanged(nameof(IsSearchPopupOpen));
            }
        }
        private List<string> _PreferredSearchKey_List;
        public List<string> PreferredSearchKey_List
        {
            get => _PreferredSearchKey_List;
            set
            {
                if (Equals(_PreferredSearchKey_List, value))
                    return;

                _PreferredSearchKey_List = value;
                OnPropertyChanged(nameof(PreferredSearchKey_List));
            }
        }

        private string _SelectedSearchKey;
        public string SelectedSearchKey
        {
            get => _SelectedSearchKey;
            // The comparison is ordinal. Every change is written to the user's search settings and
            // saved at once. This includes the assignment made by z_LoadProperties, which stores
            // back the value it has just read.
            set
            {
                if (string.Equals(_SelectedSearchKey, value, StringComparison.Ordinal)) return;

                _SelectedSearchKey = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.Save();
                OnPropertyChanged(nameof(SelectedSearchKey));
            }
        }

        /// <summary>
        /// This property and the verify-popup properties after it all dereference
        /// OrderReceivedItemModel_Swiped. They are meant to be read only after a swipe has set that
        /// row.
        /// </summary>
        public string VerifyPopupTitle
        {
            get
            {
                return AppResources.lbl_VerifyAmount + " " + OrderReceivedItemModel_Swiped.Name;
            }
        }
        public string AmountTitle
        {
            get
            {
                string unitName = OrderReceivedItemModel_Swiped.Unit.FormatUnitString();
                return $"{AppResources.lbl_Amount} {unitName}";
            }
        }
        public bool IsWarningOnVerifyVisible
        {
            get
            {
                // Shows the warning when the entered amount differs from the ordered one. Example:
                // 10 ordered and 8 entered gives true; 10 entered gives false.
                return OrderReceivedItemModel_Swiped.Amount_Unit != OrderReceivedItemModel_Swiped.AmountVerify_UserEntered;
            }
        }

        public decimal VerifyPopupNumericUpDownValue
        {
            get
            {
                return OrderReceivedItemModel_Swiped.AmountVerify_UserEntered;
            }
            // The value lives on the swiped row, not in this class. The warning visibility is
            // re-raised because it compares this same value with the ordered amount.
            set
            {
                if (decimal.Equals(VerifyPopupNumericUpDownValue, value))
                    return;
                OrderReceivedItemModel_Swiped.AmountVerify_UserEntered = value;

                OnPropertyChanged("AmountToVerify");
                OnPropertyChanged(nameof(IsWarningOnVerifyVisible));
                OnPropertyChanged(nameof(VerifyPopupNumericUpDownValue));
            }
        }
        public string VerifyPopupWarning
        {
            get
            {
                // The ordered amount and the formatted unit, joined by a space, fill the
                // placeholder of the resource text.
                return string.Format(AppResources.lbl_Verify_Popup_Alert, string.Format("{0} {1}", OrderReceivedItemModel_Swiped.Amount_Unit, OrderReceivedItemModel_Swiped.Unit.FormatUnitString()));
            }
        }
        public string VerifyPopupAmountLabel
        {
            get
            {
                // Uses the same amount-and-unit text as VerifyPopupWarning, inserted into a
                // different resource string.
                return string.Format(AppResources.lbl_StockOut_Popup_Amount, string.Format("{0} {1}", OrderReceivedItemModel_Swiped.Amount_Unit, OrderReceivedItemModel_Swiped.Unit.FormatUnitString()));
            }
        }

        public Color VerifyButtonColor
        {
            // Depends on the header model's VerifyMode. The OrderReceivedModel setter and
            // VerifyToolbarButtonPressed raise it when that mode may have changed.
            get
            {
                if (!OrderReceivedModel.VerifyMode)
                {
                    return Color.FromHex("#353535");
                }
                else
                {
                    return Color.FromHex("#519A25");
                }
            }
        }

        public string FindItemPopupTitle
        {
            // Reads the user-setting flag OrderReceived_VerifyMode, which also selects the search
            // path in FindStockCard. This flag is separate from the header model's VerifyMode,
            // which drives the swipe actions and the button colour.
            get
            {
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_VerifyMode)
                {
                    return AppResources.lbl_StockDocumentFind;
                }
                else
                {
                    return AppResources.lbl_AddNewItem;
                }
            }
        }

        #endregion

        public OrderReceivedViewModel()
        {
            // The order matters: commands exist before bindings use them, and the order is loaded
            // before RegisterMessages, so message handlers that read OrderReceived_Selected start
            // only after it is set. An exception here is logged, and the steps after it are
            // skipped.
            try
            {
                InitializeCommands();
                z_LoadProperties();
                RegisterMessages();
                Create_Menu();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Receive must return void, so the handler is async void. StockCardPicked catches its own
        /// exceptions, so none escape to the messenger.
        /// </summary>
        async void IRecipient<StockCardPickedMessage>.Receive(StockCardPickedMessage msg)
        {
            await StockCardPicked(msg);
        }

        async void IRecipient<StockCardVariantPickedOnDocumentMessage>.Receive(StockCardVariantPickedOnDocumentMessage msg)
        {
            await StockCardVariantPickedOnDocument(msg);
        }

        /// <summary>
        /// Rebuilds every row from the order. Because the list already exists at that point, the
        /// rebuild also marks the order as changed.
        /// </summary>
        void IRecipient<OrderReceivedItemsUpdateMessage>.Receive(OrderReceivedItemsUpdateMessage msg)
        {
            OrderReceivedItemsUpdate();
        }

        void IRecipient<BusinessPartnerSelectedMessage>.Receive(BusinessPartnerSelectedMessage msg)
        {
            BusinessPartnerSelected(msg);
        }

        #region Methods

        /// <summary>
        /// Initialize commands
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                // Each async handler is wrapped in a lambda that awaits it. Command does not await
                // that lambda, so several handlers guard against overlapping runs by checking
                // IsRunning.
                BackCommand = new Command(async () => await GoBack());
                OrderReceivedItemClickedCommand = new Command<OrderReceivedItemModel>(async (OrderReceivedItemModel) => await OrderReceivedItemClick(OrderReceivedItemModel));
                SearchNewStockCardCommand = new Command(async () => await FindStockCard());
                SearchNewStockCardPhotoScanCommand = new Command(async () => await z_PhotoScanDecode());
                OpenNewItemSearchCommand = new Command(async () => await OpenNewItemSearchPopup());
                SendOrderReceivedCommand = new Command(async () => await SaveOrderReceived());
                OpenBussinessPartnerPageCommand = new Command(async () => await OpenBussinesPartnerPage());
                ShowSearchBarCommand = new Command(() => ShowHideSearchBar());
                SfListViewSwipeEndedCommand = new Command<SwipeEndedEventArgs>(async (SwipeEndedEventArgs) => await SfListViewSwipeEnded(SwipeEndedEventArgs));
                RightSwipeTapCommand = new Command(async () => await RightSwipeTaped());
                LeftSwipeTapCommand = new Command(async () => await LeftSwipeTaped());
                // Only the menu item's ID is passed on, so MenuItemPress can also be called
                // without a MenuItem.
                MenuItemPressedCommand = new Command<MenuItem>(async (MenuItem) => await MenuItemPress(MenuItem.ID));
                SwitchToggleCommand = new Command<MenuItem>(async (menuItem) => await SwitchToggled(menuItem));
                VerifyToolbarButtonCommand = new Command(() => VerifyToolbarButtonPressed());
                VerifyButtonPressedPopupCommand = new Command(() => VerifyButtonPressed());
                VerifyAndUpdateOrderReceivedButtonPressedPopupCommand = new Command(() => VerifyAndUpdateOrderReceivedButtonPressed());
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(InitializeCommands), ex.Message));
            }
        }

        /// <summary>
        /// Load order received from selected one on Montior
        /// </summary>
        private void z_LoadProperties()
        {
            try
            {
                // Uses an empty list when no preferred search keys are configured, so the picker
                // gets a list rather than null.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey_List != null && _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey_List.Count > 0)
                {
                    PreferredSearchKey_List = _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey_List;
                }
                else
                {
                    PreferredSearchKey_List = new List<string>();
                }

                if (!string.IsNullOrEmpty(_AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey))
                {
                    SelectedSearchKey = _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey;
                }

                // The order to edit comes from the shared run-time data. All later edits in this
                // class go through OrderReceived_Selected.
                OrderReceived_Selected = _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected;

                OrderReceivedModel = new OrderReceivedModel();
                // The header model is filled once from the order. Later edits change the order and
                // the header model separately; see BusinessPartnerSelected.
                OrderReceivedModel.From_OrderReceived(OrderReceived_Selected);

                // Ensures the getter no longer returns null. The setter ignores a state whose Name
                // is empty.
                if (OrderStateSelected == null)
                    OrderStateSelected = new OrderReceivedState();

                // Names are matched case-insensitively by lowering both sides, and with duplicates
                // the last match wins. Writing the backing field skips the setter, so the order is
                // not marked changed and no PropertyChanged is raised here.
                foreach (var item in _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedState_List)
                {
                    if (item.Name.ToLower() == OrderReceived_Selected.OrderState.ToLower())
                        prp_OrderStateSelected = item;
                }

                // With verify mode on and verified items hidden, only rows whose verified amount
                // differs from the ordered amount are shown. Example: 5 ordered and 5 verified is
                // hidden; 5 ordered and 3 verified is shown.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.IsVerifyModeEnabled() && !_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_ShowVerifiedItems)
                {
                    foreach (var item in OrderReceived_Selected.Items)
                    {
                        if (item.AmountVerified != item.ItemValues.Amount_Unit)
                        {
                            OrderReceivedItemModel modelToAdd = new OrderReceivedItemModel();

                            modelToAdd.From_OrderReceivedItem(item);

                            // The collection is created lazily, when the first unverified item is
                            // added.
                            if (OrderReceivedItemModel_List == null)
                            {
                                OrderReceivedItemModel_List = new ObservableCollection<OrderReceivedItemModel>();
                            }
                            OrderReceivedItemModel_List.Add(modelToAdd);
                        }
                    }
                }
                else
                {
                    // Otherwise every item is shown. The list is still null at this point, so this
                    // rebuild does not mark the order as changed.
                    OrderReceivedItemsUpdate();
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1} OrderReceived: {2}.", getClassName(), nameof(z_LoadProperties), ex.Message));
            }
        }

        /// <summary>
        /// Receiving stock card from StockCardPickerPage, then setting it on current order received.
        /// If stock card has variants shows page StockCardVariantPicker and passing selected stock card;
        /// else runs create method of new order received item.
        /// </summary>
        private async Task StockCardPicked(StockCardPickedMessage u_Msg)
        {
            // u_Msg.Value is the record GUID of an item already on the order. It is null or empty
            // when a stock card has just been chosen to become a new item.
            try
            {
                IsRunning = true;

                ZalvonoException myEx = ZalvonoException.GetDefault();

                StockCardVariantModel StockCardVariant = null;

                OrderReceivedItem tmp_OrderReceivedItem = null;
                if (!string.IsNullOrEmpty(u_Msg.Value))
                { 
                    // Looks up the existing item by its GUID. A failed lookup shows the error and
                    // stops before anything changes.
                    myEx = _AppEngine.RunTimeData.OrderReceivedFeatures.GetOrderReicevedItem_FromSelectedOrderReceived_GUID(u_Msg.Value, out tmp_OrderReceivedItem);
                    
                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                        return;
                    }                    
                }

                // Verify path chosen by the user setting. It reads tmp_OrderReceivedItem, so it
                // expects the message to carry the GUID of an item on the order.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_VerifyMode)
                {                    
                    #region Scroll list
                    // SetItemScrollPosition changes the shared ItemScrollPosition directly rather
                    // than through ScrollToIndex. The page is therefore told to scroll by
                    // ScrollToItemMessage instead of by a property change.
                    _AppEngine.RunTimeData.OrderReceivedFeatures.SetItemScrollPosition(u_Msg.Value);
                    WeakReferenceMessenger.Default.Send(new ScrollToItemMessage(_AppEngine.RunTimeData.OrderReceivedFeatures.ItemScrollPosition));
                    #endregion

                    #region Increase amount if product is unit piece
                    if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_IncrementalMode)
                    {
                        #region Amount verify incremental mode
                        // Adds 1 in the unit the item was entered in: the alternative unit's name
                        // when IsUnitOther is set, otherwise the base Unit.
                        if (tmp_OrderReceivedItem.ItemValues.IsUnitOther)
                        {
                            myEx = _AppEngine.RunTimeData.OrderReceivedFeatures.VerifyAmountUpdate(tmp_OrderReceivedItem.ItemValues.RecordGUID, 1, tmp_OrderReceivedItem.ItemValues.UnitOther.Name, true);
                        }
                        else
                        {
                            myEx = _AppEngine.RunTimeData.OrderReceivedFeatures.VerifyAmountUpdate(tmp_OrderReceivedItem.ItemValues.RecordGUID, 1, tmp_OrderReceivedItem.ItemValues.Unit, true);
                        }

                        // Example: 5 ordered with AmountVerified at 5 gives 5 < 6, so the error
                        // sound plays. The sound only warns; it does not undo the amount update
                        // above.
                        if (tmp_OrderReceivedItem.ItemValues.Amount_Unit < tmp_OrderReceivedItem.AmountVerified + 1)
                        {
                            #region Amount is over order
                            try
                            {
                                // A sound failure is logged and does not interrupt the
                                // verification.
                                DependencyService.Get<IXVOTRO.Helpers.Sound.ISound>().PlayAudioFile("error.wav");
                            }
                            catch (Exception ex)
                            {
                                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "PlayAudioFile", ex.Message));
                            }
                            #endregion
                        }
                        #endregion
                    }
                    else
                    {
                        #region Amount verify normal mode
                        // Outside incremental mode, one pick verifies the full ordered amount.
                        // Example: 12 ordered becomes 12 verified.
                        myEx = _AppEngine.RunTimeData.OrderReceivedFeatures.VerifyAmountUpdate(tmp_OrderReceivedItem.ItemValues.RecordGUID, tmp_OrderReceivedItem.ItemValues.Amount_Unit, tmp_OrderReceivedItem.ItemValues.Unit, false);
                        #endregion
                    }
                    #endregion

                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                        return;
                    }

                    // Redraws the row. With verified items hidden, a fully verified row is removed
                    // from the list instead.
                    Refresh_OrderReceivedModel(u_Msg.Value);

                    // Clears the popup text so the next scan or typed search starts empty.
                    SearchText_Popup = string.Empty;

                    if (!IsOrderReceivedChanged)
                        IsOrderReceivedChanged = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(u_Msg.Value))
                    {
                        // Without verify mode, picking an existing item opens the item page with
                        // that item selected for editing.
                        _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedItem_Selected = tmp_OrderReceivedItem;
                        await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.OrderReceivedItem);
                    }
                    else
                    {
                        int fastAmountMode = -1;
                        // On success, fastAmountMode is used directly as an index into the
                        // selected stock card's Variants.
                        myEx = _AppEngine.RunTimeData.StockCardsFeatures.VariantBarcodeIsScanned(SearchText_Popup, out fastAmountMode);

                        if (myEx.Result)
                        {
                            // A variant found this way is copied into a StockCardVariantModel and
                            // becomes a new item without opening the variant picker.
                            if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.HasVariants && _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[fastAmountMode] != null)
                            {
                                StockCardVariant = new StockCardVariantModel()
                                {
                                    Amount = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[fastAmountMode].Amount,
                                    IDNum = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[fastAmountMode].IDNum,
                                    Name = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[fastAmountMode]?.Name
                                };

                                myEx = await NewOrderReceivedItem(StockCardVariant);

                                if (!myEx.Result)
                                {
                                    ShowErrorPopup(myEx);
                                }
                            }
                        }
                        else
                        {
                            // Otherwise a card that has variants opens the variant picker. This
                            // class handles StockCardVariantPickedOnDocumentMessage by creating
                            // the item with the chosen variant.
                            if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.HasVariants && _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants?.Count > 0)
                            {
                                _AppEngine.RunTimeData.StockCardsFeatures.VariantSelectMode = StockCardsFeatures.enm_VariantSelectMode.OnDocument;
                                await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.StockCardVariantPicker);
                            }
                            else
                            {
                                // A card without variants becomes a new item straight away.
                                myEx = await NewOrderReceivedItem();

                                if (!myEx.Result)
                                {
                                    ShowErrorPopup(myEx);
                                }
                            }
                        }                        
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "StockCardPicked", ex.Message));
            }
            finally
            {
                // Resets the busy flag on every exit, including the early returns after an error
                // popup.
                IsRunning = false;
            }
        }

        private async Task StockCardVariantPickedOnDocument(StockCardVariantPickedOnDocumentMessage u_Msg)
        {
            try
            {
                // The returned ZalvonoException is ignored here, so a failure to create the item shows
                // no popup.
                await NewOrderReceivedItem(u_Msg.Value);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "StockCardVariantPickedOnDocument", ex.Message));
            }
        }


        /// <summary>
        /// Order received item update
        /// </summary>        
        private void OrderReceivedItemsUpdate()
        {
            // Rebuilds every row from the order, ignoring the verified-item filter that
            // z_LoadProperties applies.
            z_UpdateOrderReceivedModelList();
        }


        /// <summary>
        /// Receivs business partner from business partner page
        /// </summary>
        private void BusinessPartnerSelected(BusinessPartnerSelectedMessage u_Msg)
        {
            try
            {
                // The update is posted to the main thread because it changes bound properties. A
                // message without a partner is ignored.
                Device.BeginInvokeOnMainThread(() =>
                    {
                        if (u_Msg?.Value != null)
                        {
                            // Both the domain order and the header model receive the partner. The
                            // header model is changed in place, so OrderReceivedModel is raised
                            // explicitly; its setter would ignore the same reference.
                            OrderReceived_Selected.Document_BusinessPartner = u_Msg.Value;
                            OrderReceivedModel.BusinessPartnerModel.From_DocumentBusinessPartner(u_Msg.Value);
                            OnPropertyChanged(nameof(OrderReceivedModel));
                            NotifyOrderReceivedChanged();
                        }
                    }
                        
                ); 
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "BusinessPartnerSelected", ex.Message));
            }
        }

        /// <summary>
        /// Register for messages
        /// </summary>
        private void RegisterMessages()
        {
            try
            {
                // Registers the IRecipient handlers declared on the class. Dispose later removes
                // them with UnregisterAll.
                WeakReferenceMessenger.Default.RegisterAll(this);

                #region PopupSuccess message registration
                WeakReferenceMessenger.Default.Register<PopupMessage>(this, (sender, PopupMessage) =>
                {
                    // Only the close constant acts. The No button sends PopupMessage(null), which
                    // does not match.
                    if (CLOSE_ORDER_RECEIVED_MESSAGE.Equals(PopupMessage.Value))
                    {
                        // Calls base.GoBack to skip this class's override. The override would
                        // otherwise show the confirmation popup again, because the order is still
                        // marked changed.
                        Device.BeginInvokeOnMainThread(() => base.GoBack());
                    }
                });
                #endregion
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "RegisterMessages", ex.Message));
            }
        }

        /// <summary>
        /// Update list for order received model
        /// </summary>
        private void z_UpdateOrderReceivedModelList()
        {
            try
            {
                // initTMP tells whether the list already existed. Only a rebuild of an existing
                // list marks the order changed, so the first fill during loading does not.
                bool initTMP = true;
                if (OrderReceivedItemModel_List == null)
                {
                    OrderReceivedItemModel_List = new ObservableCollection<OrderReceivedItemModel>();
                    initTMP = false;
                }
                else
                {
                    // Clearing keeps the same collection instance, so the list view keeps its
                    // binding.
                    OrderReceivedItemModel_List.Clear();
                }

                foreach (var item in OrderReceived_Selected.Items)
                {
                    OrderReceivedItemModel modelToAdd = new OrderReceivedItemModel();

                    modelToAdd.From_OrderReceivedItem(item);
                    OrderReceivedItemModel_List.Add(modelToAdd);
                }

                if (initTMP)
                    NotifyOrderReceivedChanged();

                // The list instance may be unchanged, so the list and the item-count title are
                // raised explicitly.
                OnPropertyChanged(nameof(OrderReceivedItemModel_List));
                OnPropertyChanged(nameof(lbl_TitleItems));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "z_UpdateOrderReceivedModelList", ex.Message));
            }
        }

        /// <summary>
        /// Menu items, which are shown in ActionsFrame
        /// </summary>
        private void Create_Menu()
        {
            try
            {
                if (MenuItems != null)
                {
                    MenuItems.Clear();
                }

                // A new list replaces the old one after it is cleared, so a binding on MenuItems
                // sees a new instance.
                MenuItems = new List<MenuItem>();

                // ID 2 is the shipping entry handled by MenuItemPress.
                MenuItem lc_Menu_2 = new MenuItem()
                {
                    ID = 2,
                    MenuItemType = MenuItemType.Page,
                    Caption = AppResources.lbl_Common_Shipping,
                    ImageGlyph = "j",
                    FontFamily = "IxvotroFont",
                    ValueInt = 0,
                    ValueText = string.Empty,
                    SwitchCheckedBool = false,
                    SwitchEnabledBool = false
                };

                MenuItems.Add(lc_Menu_2);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "Create_Menu", ex.Message));
            }
        }

        /// <summary>
        /// Menu item click
        /// </summary>
        /// <param name="ID">menu item ID</param>
        public async Task MenuItemPress(int ID)
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                IsRunning = true;

                // ID 1 toggles the header model's VerifyMode, ID 2 opens the shipping page, and
                // any other ID does nothing.
                switch (ID)
                {
                    case 1:
                        {
                            OrderReceivedModel.VerifyMode = !OrderReceivedModel.VerifyMode;
                            //switch verify mode, if verify mode is true is goes in to false and viceversa
                            break;
                        }
                    case 2:
                        {   
                            // Packages are validated before the page opens. On failure the error
                            // is shown and the method returns; the finally block still clears
                            // IsRunning.
                            myEx = _AppEngine.RunTimeData.ShippingFeatures.ValidatePackages();

                            if (!myEx.Result)
                            {
                                ShowErrorPopup(myEx);
                                return;
                            }

                            // Opening shipping counts as an edit, so leaving the order afterwards
                            // asks for confirmation.
                            IsOrderReceivedChanged = true;
                            _AppEngine.RunTimeData.ShippingFeatures.ShippingDocumentType = ShippingFeatures.enm_ShippingDocumentType.OrderReceived;

                            // An earlier shipping page is disposed and replaced, so each visit
                            // pushes a fresh instance.
                            if (tmp_ShippingPage == null)
                            {
                                tmp_ShippingPage = new IXVOTRO.UI.CommonPages.Shipping.ShippingPage();
                            }
                            else
                            {
                                tmp_ShippingPage.Dispose();
                                tmp_ShippingPage = null;
                                tmp_ShippingPage = new IXVOTRO.UI.CommonPages.Shipping.ShippingPage();
                            }

                            // The page is pushed onto the app's navigation stack without
                            // animation.
                            await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_ShippingPage, false);
                            break;
                        }
                    default:
                        {
                            break;
                        }

                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "MenuItemLongPress", ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Switch toggled value chaged
        /// </summary>
        /// <param name="u_MenuItem">menu item</param>
        public async Task SwitchToggled(MenuItem u_MenuItem)
        {
            try
            {
                // The work runs on a thread-pool thread. A null menu item returns early, and the
                // finally block still clears IsRunning.
                await Task.Run(async () =>
                {
                    try
                    {
                        IsRunning = true;

                        if (u_MenuItem == null)
                        {
                            return;
                        }

                        switch (u_MenuItem.ID)
                        {
                            case 1:
                                {
                                    // ID 1 copies the switch's checked state into the header
                                    // model's VerifyMode instead of toggling it as MenuItemPress
                                    // does.
                                    OrderReceivedModel.VerifyMode = u_MenuItem.SwitchCheckedBool;
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(SwitchToggled), ex.Message));
                    }
                    finally
                    {
                        IsRunning = false;
                    }

                    await Task.Delay(0);
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(SwitchToggled), ex.Message));
            }
        }

        /// <summary>
        /// Swipe to change amount
        /// </summary>
        /// <param name="u_SwipeEndedEventArgs"></param>
        private async Task SfListViewSwipeEnded(SwipeEndedEventArgs u_SwipeEndedEventArgs)
        {
            await Task.Run(async () =>
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();

                try
                {
                    IsRunning = true;

                    // Records which row was swiped, for the tap handlers and the verify popup that
                    // follow.
                    OrderReceivedItemModel_Swiped = (OrderReceivedItemModel)u_SwipeEndedEventArgs.ItemData;

                    // Prefills the popup with the ordered amount when the row has never been
                    // verified. Example: 12 ordered, AmountVerify 0 and not set gives a popup
                    // value of 12.
                    if (OrderReceivedItemModel_Swiped.AmountVerify == decimal.Zero && !OrderReceivedItemModel_Swiped.AmountVerifiedIsSet)
                    {
                        VerifyPopupNumericUpDownValue = OrderReceivedItemModel_Swiped.Amount_Unit;
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "SfListViewSwipeEnded", ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }

        private async Task RightSwipeTaped()
        {
            await Task.Run(async () =>
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();
                OrderReceivedItem tmp_OrderReceivedItem = null;

                try
                {
                    IsRunning = true;
                    // The header model's VerifyMode decides the action: reset the verification in
                    // verify mode, otherwise delete the item.
                    if (OrderReceivedModel.VerifyMode)
                    {
                        // Fetches the domain item so the update can use its RecordGUID. The
                        // finally block disposes it.
                        myEx = _AppEngine.RunTimeData.OrderReceivedFeatures.GetOrderReicevedItem_FromSelectedOrderReceived_GUID(OrderReceivedItemModel_Swiped.RecordGUID, out tmp_OrderReceivedItem);

                        if (!myEx.Result)
                        {
                            ShowErrorPopup(myEx);
                            return;
                        }

                        // Resets the verified amount to zero in the order, using the swiped row's
                        // unit name.
                        myEx = _AppEngine.RunTimeData.OrderReceivedFeatures.VerifyAmountUpdate(tmp_OrderReceivedItem.ItemValues.RecordGUID, decimal.Zero, OrderReceivedItemModel_Swiped.UnitName, false);

                        if (!myEx.Result)
                        {
                            ShowErrorPopup(myEx);
                            return;
                        }

                        // Keeps the row model consistent with the zero just written to the order.
                        OrderReceivedItemModel_Swiped.SetStockVerifyModel(decimal.Zero);

                        if (OrderReceivedItemModel_Swiped != null)
                        {
                            // The bound collection is changed on the main thread.
                            string tmp_RecordGUID = OrderReceivedItemModel_Swiped.RecordGUID;
                            Device.BeginInvokeOnMainThread(() => Refresh_OrderReceivedModel(tmp_RecordGUID));
                        }
                    }
                    else
                    {
                        // Outside verify mode, the right swipe deletes the item from the order. A
                        // failure shows the error, and the row stays.
                        myEx = OrderReceived_Selected.DeleteItem(OrderReceivedItemModel_Swiped.RecordGUID);

                        if (!myEx.Result)
                        {
                            ShowErrorPopup(myEx);
                            return;
                        }

                        // The bound collection is changed on the main thread.
                        OrderReceivedItemModel tmp_RemovedModel = OrderReceivedItemModel_Swiped;
                        Device.BeginInvokeOnMainThread(() => OrderReceivedItemModel_List.Remove(tmp_RemovedModel));

                        // The title and order are raised right away, while the row removal is
                        // still queued on the main thread.
                        OnPropertyChanged(nameof(lbl_TitleItems));
                        OnPropertyChanged(nameof(OrderReceived_Selected));

                        NotifyOrderReceivedChanged();
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(RightSwipeTaped), ex.Message));
                }
                finally
                {
                    // Disposes the looked-up domain item on every exit, whether or not the steps
                    // above succeeded.
                    if (tmp_OrderReceivedItem != null)
                    {
                        tmp_OrderReceivedItem.Dispose();
                        tmp_OrderReceivedItem = null;
                    }

                    IsRunning = false;
                }

                await Task.Delay(0);

            });
        }

        private async Task LeftSwipeTaped()
        {
            await Task.Run(async () =>
            {
                try
                {
                    // In verify mode the left swipe opens the verify-amount popup, whose buttons
                    // call VerifyButtonPressed or VerifyAndUpdateOrderReceivedButtonPressed.
                    if (OrderReceivedModel.VerifyMode)
                    {
                        OpenVerifyAmountPopup();                        
                    }
                    else
                    {
                        // Clears the selected stock card first, so a failed search below leaves no
                        // stale selection.
                        if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                        {
                            _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;
                        }

                        ZalvonoException myEx = ZalvonoException.GetDefault();

                        // A row with StockCardIDNum 0 has no stock card, so an error naming the
                        // item is built instead of searching.
                        if (OrderReceivedItemModel_Swiped.StockCardIDNum == 0)
                        {
                            myEx = ZalvonoException.Get(string.Format(AppResources.ErrorMessage_StockCardDetail_StockIteNotOnStore, OrderReceivedItemModel_Swiped.Name), 0);
                        }
                        else
                        {
                            string strStockName = string.Empty;

                            // The stock name is needed as the scope of the search by card IDNum
                            // below.
                            myEx = _AppEngine.RunTimeData.StockFeatures.GetStockName(OrderReceivedItemModel_Swiped.StockIDNum, out strStockName);

                            if (!myEx.Result)
                            {
                                ShowErrorPopup(myEx);
                                return;
                            }

                            // Searches by the row's stock-card IDNum within that stock and for the
                            // order's business partner.
                            myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(new string[] { OrderReceivedItemModel_Swiped.StockCardIDNum.ToString() },
                                    IXVOTRO.AppEngine.AppConfiguration.SearchSettings.enm_FindMethod.StockCard_IDNum, strStockName, OrderReceived_Selected.Document_BusinessPartner.IDNum);
                        }

                        if (myEx.Result)
                        {
                            // The first card found becomes the selection, and the detail page
                            // reads it from the shared run-time data.
                            _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards.First();
                            await OpenStockCardDetailAsync();
                        }
                        else
                        {
                            ShowErrorPopup(myEx);
                        }
                    }                        
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(LeftSwipeTaped), ex.Message));
                }
            });
        }

        /// <summary>
        /// Toggle verify mode and refresh the item list
        /// </summary>
        private void VerifyToolbarButtonPressed()
        {
            try
            {
                // Toggles the header model's VerifyMode, not the user setting, so the search path
                // in FindStockCard is unaffected.
                OrderReceivedModel.VerifyMode = !OrderReceivedModel.VerifyMode;

                // Redraws the last swiped row so it shows values for the new mode.
                if (OrderReceivedItemModel_Swiped != null)
                {
                    Refresh_OrderReceivedModel(OrderReceivedItemModel_Swiped.RecordGUID);
                }

                // With verified items hidden, a new collection keeps only rows whose AmountVerify
                // differs from Amount_Unit. Assigning it replaces the bound list.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.IsVerifyModeEnabled() && !_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_ShowVerifiedItems)
                {
                    ObservableCollection<OrderReceivedItemModel> tmp_OrderReceivedItemModel_List = new ObservableCollection<OrderReceivedItemModel>();

                    foreach (var item in OrderReceivedItemModel_List)
                    {
                        if (item.AmountVerify != item.Amount_Unit)
                        {
                            tmp_OrderReceivedItemModel_List.Add(item);                            
                        }
                    }
                    OrderReceivedItemModel_List = tmp_OrderReceivedItemModel_List;
                }
                else
                {
                    // Otherwise all rows are rebuilt from the order. The list already exists here,
                    // so this also marks the order changed.
                    OrderReceivedItemsUpdate();
                }
                OnPropertyChanged(nameof(VerifyButtonColor));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(VerifyToolbarButtonPressed), ex.Message));
            }
        }

        /// <summary>
        /// Update values for OrderReceivedItemModel collection
        /// </summary>        
        private void Refresh_OrderReceivedModel(string u_RecordGUID)
        {
            try
            {
                // A null or empty GUID does nothing. When the row or the item is not found, the
                // method also does nothing.
                if (string.IsNullOrEmpty(u_RecordGUID))
                    return;

                // FirstOrDefault gives null when no row has this GUID, and IndexOf then returns
                // -1.
                int position_OrderReceivedItemModel_List = OrderReceivedItemModel_List.IndexOf(OrderReceivedItemModel_List.Where(OrderReceivedItemModel => OrderReceivedItemModel.RecordGUID == u_RecordGUID).FirstOrDefault());

                if (position_OrderReceivedItemModel_List != -1)
                {
                    int position_OrderReceived_OrderReceivedItem = OrderReceived_Selected.Items.IndexOf(OrderReceived_Selected.Items.Where(OrderReceivedItem => OrderReceivedItem.ItemValues.RecordGUID == u_RecordGUID).FirstOrDefault());

                    if (position_OrderReceived_OrderReceivedItem != -1)
                    {
                        // With verified items hidden, a fully verified row is removed. Example: 6
                        // ordered and 6 verified removes it; 4 verified leaves the existing row as
                        // it is.
                        if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.IsVerifyModeEnabled() && !_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_ShowVerifiedItems)
                        {
                            if (OrderReceived_Selected.Items[position_OrderReceived_OrderReceivedItem].AmountVerified == OrderReceived_Selected.Items[position_OrderReceived_OrderReceivedItem].ItemValues.Amount_Unit)
                            {
                                OrderReceivedItemModel_List.RemoveAt(position_OrderReceivedItemModel_List);
                            }                            
                        }
                        else
                        {
                            // Otherwise a fresh model replaces the row. Setting an index on an
                            // ObservableCollection raises a replace notification, so the list view
                            // redraws that row.
                            OrderReceivedItemModel modelToAdd = new OrderReceivedItemModel();

                            modelToAdd.From_OrderReceivedItem(OrderReceived_Selected.Items[position_OrderReceived_OrderReceivedItem]);

                            OrderReceivedItemModel_List[position_OrderReceivedItemModel_List] = modelToAdd;
                        }                        
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(Refresh_OrderReceivedModel), ex.Message));
            }
        }

        /// <summary>
        /// Overload that puts the given model instance at the position of the row with the same
        /// RecordGUID. Nothing happens when no such row exists.
        /// </summary>
        private void Refresh_OrderReceivedModel(OrderReceivedItemModel u_OrderReceivedItemModel)
        {
            try
            {
                if (u_OrderReceivedItemModel == null)
                    return;

                int position_OrderReceivedItemModel_List = OrderReceivedItemModel_List.IndexOf(OrderReceivedItemModel_List.Where(OrderReceivedItemModel => OrderReceivedItemModel.RecordGUID == u_OrderReceivedItemModel.RecordGUID).FirstOrDefault());

                if (position_OrderReceivedItemModel_List != -1)
                {
                    OrderReceivedItemModel_List[position_OrderReceivedItemModel_List] = u_OrderReceivedItemModel;                    
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(Refresh_OrderReceivedModel), ex.Message));
            }
        }

        /// <summary>
        /// Verify item in order
        /// </summary>
        private void VerifyButtonPressed()
        {
            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();
                // The popup is found by its XAML name on the page at the top of the navigation
                // stack.
                SfPopupLayout sfPopupLayout_Verify = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName("fro_Popup_Verify") as SfPopupLayout;

                IsRunning = true;
                // The popup closes before the update, so an error popup below is not shown
                // underneath it.
                sfPopupLayout_Verify.IsOpen = false;

                // Writes the entered amount as the verified amount, in the swiped row's unit. A
                // failure shows the error, and the row keeps its old value.
                myEx = _AppEngine.RunTimeData.OrderReceivedFeatures.VerifyAmountUpdate(OrderReceivedItemModel_Swiped.RecordGUID, VerifyPopupNumericUpDownValue, OrderReceivedItemModel_Swiped.UnitName, false);

                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                    return;
                }

                // Updates the row model with the same amount, then puts it back into the list to
                // trigger a redraw.
                OrderReceivedItemModel_Swiped.SetStockVerifyModel(VerifyPopupNumericUpDownValue);

                if (OrderReceivedItemModel_Swiped != null)
                {
                    Refresh_OrderReceivedModel(OrderReceivedItemModel_Swiped);
                }

                // A successful verification counts as an edit of the order.
                NotifyOrderReceivedChanged();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(VerifyButtonPressed), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        private void VerifyAndUpdateOrderReceivedButtonPressed()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                IsRunning = true;

                // An item whose IDNum is 0 is refused with an error popup before any amount
                // changes.
                if (OrderReceivedItemModel_Swiped.IDNum == 0)
                {
                    myEx = ZalvonoException.Get("Nie je možné overiť položku, ktorá ešte nebola odoslaná do OBERON-u.", 1);
                    ShowErrorPopup(myEx);
                    return;
                }

                // Changes the ordered amount itself to the entered value, in the swiped row's
                // unit.
                myEx = OrderReceived_Selected.UpdateItemAmount(OrderReceivedItemModel_Swiped.RecordGUID, OrderReceivedItemModel_Swiped.UnitName, VerifyPopupNumericUpDownValue);

                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                    return;
                }

                // The row's ordered amount is updated, so VerifyButtonPressed then records the
                // same number as verified. Example: 10 ordered and 8 entered leaves both at 8, and
                // the warning disappears.
                OrderReceivedItemModel_Swiped.Amount_Unit = VerifyPopupNumericUpDownValue;
                NotifyOrderReceivedChanged();
                // VerifyButtonPressed closes the popup, records the verification and clears
                // IsRunning in its own finally block.
                VerifyButtonPressed();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(VerifyAndUpdateOrderReceivedButtonPressed), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Item clicked => handled as a picked stock card with the item's record GUID
        /// </summary>
        /// <param name="u_OrderReceivedItemModel">Item class</param>
        private async Task OrderReceivedItemClick(OrderReceivedItemModel u_OrderReceivedItemModel)
        {
            // A click while another action runs is ignored.
            if (IsRunning) return;

            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                IsRunning = true;

                // With the verify-mode setting on, a click acts only when fast verify mode is also
                // on. Otherwise only scanning or searching verifies items.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_VerifyMode)
                {
                    if (!_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_FastVerifyMode)
                        return;
                }

                // The click is handled as a pick of this row's GUID: it verifies the item in
                // verify mode and opens the item page otherwise.
                await StockCardPicked(new StockCardPickedMessage(u_OrderReceivedItemModel.RecordGUID));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(OrderReceivedItemClick), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Show decoded barcode
        /// </summary>        
        private async Task z_PhotoScanDecode()
        {
            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();
                // FindStockCard runs only when the scan produced text.
                await z_PhotoScan();

                if (!string.IsNullOrEmpty(lc_PhotoScanText))
                {
                    SearchText_Popup = lc_PhotoScanText;
                    await FindStockCard();
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - {1}: {2}.", getClassName(), "z_PhotoScanDecode", ex.Message));
            }
        }

        private async Task z_PhotoScan()
        {
            try
            {
                lc_PhotoScanText = string.Empty;
                // TryHarder asks ZXing to spend more effort per frame, and only the listed formats
                // are decoded.
                var options = new MobileBarcodeScanningOptions
                {
                    PossibleFormats = new List<BarcodeFormat>()
                    {
                        BarcodeFormat.QR_CODE,
                        BarcodeFormat.EAN_13,
                        BarcodeFormat.EAN_8,
                        BarcodeFormat.CODE_128,
                        BarcodeFormat.AZTEC,
                        BarcodeFormat.CODABAR,
                        BarcodeFormat.CODE_39,
                        BarcodeFormat.CODE_93,
                        BarcodeFormat.UPC_EAN_EXTENSION
                    },
                    TryHarder = true
                };

                var scanPage = new MobileBarcodeScanner();
                // Sets the scanner's cancel-button caption and starts autofocus before scanning
                // begins.
                scanPage.CancelButtonText = "Spať";
                scanPage.AutoFocus();

                var result = await scanPage.Scan(options);

                if (result != null)
                {
                    // The result's string form becomes the scanned text, and the device vibrates
                    // to confirm the read.
                    lc_PhotoScanText = result.ToString();
                    _AppEngine.ThisDevice.Vibrate();
                }

                await Task.Delay(0);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "z_ScanQRCode", ex.Message));
            }
        }
        /// <summary>
        /// Refresh properties
        /// </summary>
        private void z_RefreshProperties()
        {
            try
            {
                // Raises the item-count title and the order so bindings refresh after the items or
                // their values change.
                OnPropertyChanged(nameof(lbl_TitleItems));
                OnPropertyChanged(nameof(OrderReceived_Selected));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "z_RefreshProperties", ex.Message));
            }
        }

        private async Task<ZalvonoException> NewOrderReceivedItem(StockCardVariantModel u_Variant = null)
        {
            PriceEngine tmp_PriceEngine = null;
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                // The new item starts from the app configuration, and From_StockCard fills it from
                // the stock card selected in the shared run-time data.
                OrderReceivedItem tmp_OrderReceivedItem = new OrderReceivedItem(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);

                myEx = _AppEngine.RunTimeData.OrderReceivedItemFeatures.From_StockCard(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected, ref tmp_OrderReceivedItem);
                if (!myEx.Result) return myEx;

                // A chosen variant only adds its IDNum and name to the item. Amount and price
                // still come from the stock card.
                if (u_Variant != null)
                {
                    tmp_OrderReceivedItem.ItemValues.IDNum_StockCardVariant = u_Variant.IDNum;
                    tmp_OrderReceivedItem.ItemValues.VariantName = u_Variant.Name;
                }

                // Clears the shared price selection before the engine picks a default for this
                // item.
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.Clear();

                tmp_PriceEngine = new PriceEngine();

                // outputmode
                OrderReceived_Selected.PriceEngineSet(ref tmp_PriceEngine, _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected, 1); // set price level and get default price
                OrderReceived_Selected.PriceEngineSetOutputMode(ref tmp_PriceEngine, tmp_OrderReceivedItem.ItemValues); // decide with price to use            

                // A negative index means no default price, and the item then keeps whatever price
                // From_StockCard gave it.
                int price_index_default = tmp_PriceEngine.GetDefaultPriceIndex(false);
                if (price_index_default >= 0)
                {
                    // Stores the chosen index so the item page can show which price was used.
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = price_index_default;

                    // The price is stored in the VAT mode the engine gave it in (the item's). With
                    // no discount it is stored in the alternative unit. With a discount, the price
                    // before discount and the discount are stored against the base unit.
                    if (tmp_OrderReceivedItem.ItemValues.IsUnitOther)
                    {
                        if (tmp_PriceEngine.Prices[price_index_default].Discount == 0)
                        {
                            tmp_OrderReceivedItem.ItemValues.PriceSET(tmp_PriceEngine.Prices[price_index_default].Price, tmp_OrderReceivedItem.ItemValues.UnitOther.Name, tmp_OrderReceivedItem.ItemValues._Price_UserInput_VATMode, true);
                        }
                        else
                        {
                            tmp_OrderReceivedItem.ItemValues.PriceSET(tmp_PriceEngine.Prices[price_index_default].PriceBeforeDiscount, tmp_OrderReceivedItem.ItemValues.Unit, tmp_OrderReceivedItem.ItemValues._Price_UserInput_VATMode, true);
                            tmp_OrderReceivedItem.ItemValues.Discount = tmp_PriceEngine.Prices[price_index_default].Discount;
                        }
                    }
                    else
                    {
                        if (tmp_PriceEngine.Prices[price_index_default].Discount == 0)
                        {
                            tmp_OrderReceivedItem.ItemValues.PriceSET(tmp_PriceEngine.Prices[price_index_default].Price, tmp_OrderReceivedItem.ItemValues.Unit, tmp_OrderReceivedItem.ItemValues._Price_UserInput_VATMode, true);
                        }
                        else
                        {
                            tmp_OrderReceivedItem.ItemValues.PriceSET(tmp_PriceEngine.Prices[price_index_default].PriceBeforeDiscount, tmp_OrderReceivedItem.ItemValues.Unit, tmp_OrderReceivedItem.ItemValues._Price_UserInput_VATMode, true);
                            tmp_OrderReceivedItem.ItemValues.Discount = tmp_PriceEngine.Prices[price_index_default].Discount;
                        }
                    }
                }

                // Raises the title and order before the item is stored and before it is added in
                // incremental mode.
                z_RefreshProperties();

                // The item page and the incremental add below both read the new item from this
                // shared selection.
                _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedItem_Selected = tmp_OrderReceivedItem;
                
                // Clears the search so the next scan starts empty.
                SearchText_Popup = string.Empty;

                Barcode tmp_BarcodeValue;

                // A weight barcode, stored by the barcode handler, sets the amount in grams.
                // Example: a code carrying 500 g sets the amount to 500 "g", and a zero weight is
                // ignored.
                if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected != null)
                {
                    tmp_BarcodeValue = _AppEngine.RunTimeData.StockFeatures.Barcode_Selected;

                    if (tmp_BarcodeValue != null && tmp_BarcodeValue.BarCodeType == Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeType.WeightCode)
                    {
                        if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected?.WeightGram != 0)
                            _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedItem_Selected?.ItemValues.Amount_SET(_AppEngine.RunTimeData.StockFeatures.Barcode_Selected.WeightGram, "g", true);
                    }
                }

                #region Incremental mode
                // Incremental mode adds the item straight to the order. Otherwise the item page
                // opens to finish it.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_IncrementalMode)
                {
                    #region Increase amount if product is unit piece
                    try
                    {
                        // A not-yet-sent item counts as fully verified at its initial amount.
                        if (tmp_OrderReceivedItem.SynchroState == OrderReceivedItem.enm_SynchroState.NotSent)
                        {
                            tmp_OrderReceivedItem.AmountVerified = tmp_OrderReceivedItem.ItemValues.Amount_Unit;
                            tmp_OrderReceivedItem.AmountVerifiedIsSet = true;
                        }

                        // Adds the item to the order. A failure returns its error to the caller,
                        // which shows it.
                        myEx = await _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.AddItem_Async(tmp_OrderReceivedItem);

                        if (!myEx.Result)
                        {
                            return myEx;
                        }
                        
                        // Rebuilds the list to include the new row, which also marks the order
                        // changed.
                        z_UpdateOrderReceivedModelList();

                        // Scrolls to the new row by the same GUID-based position and message used
                        // in StockCardPicked.
                        _AppEngine.RunTimeData.OrderReceivedFeatures.SetItemScrollPosition(tmp_OrderReceivedItem.ItemValues.RecordGUID);
                        WeakReferenceMessenger.Default.Send(new ScrollToItemMessage(_AppEngine.RunTimeData.OrderReceivedFeatures.ItemScrollPosition));
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Incemental mode order received: {1}.", getClassName(), ex.Message));
                    }
                    #endregion
                }
                else
                {
                    await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.OrderReceivedItem);
                }
                #endregion

                // Reports success to the caller. The local reference is dropped because the order
                // or the shared selection now holds the item.
                myEx.Result = true;
                tmp_OrderReceivedItem = null;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "NewOrderReceivedItem", ex.Message));
            }
            finally
            {
                // Disposes the price engine on every exit.
                if (tmp_PriceEngine != null)
                {
                    tmp_PriceEngine.Dispose();
                    tmp_PriceEngine = null;
                }
            }

            return myEx;
        }

        private void NotifyOrderReceivedChanged()
        {
            IsOrderReceivedChanged = true;
            // Raised again explicitly, because the setter raises nothing when the flag is already
            // true.
            OnPropertyChanged(nameof(IsOrderReceivedChanged));
        }

        private async Task OpenStockCardDetailAsync()
        {
            // Ignored while busy, so the detail page opens only when no other action holds
            // IsRunning.
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;
                await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.StockCardDetail);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(OpenStockCardDetailAsync), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        public override async Task GoBack()
        {
            // With unsaved changes, a Yes/No popup appears and the method returns without
            // navigating. Yes sends the close message that RegisterMessages handles; No sends a
            // null payload that does nothing.
            if (IsOrderReceivedChanged)
            {
                ShowTwoButtonPopup(AppResources.msg_OrderReceived_GoBack,
                                    AppResources.msgBox_Yes,
                                    AppResources.msgBox_No,
                                    new PopupMessage(CLOSE_ORDER_RECEIVED_MESSAGE),
                                    new PopupMessage(null),
                                    true
                                  );
                return;
            }
            else
            {
                await base.GoBack();
            }
        }
        #endregion

        public void RegisterDecodedBarcodeMessage()
        {
            try
            {
                // Only on Android is the hardware-scanner message registered.
                // UnregisterDecodedBarcodeMessage removes it, and Dispose removes it too through
                // UnregisterAll.
                if (Device.RuntimePlatform == "Android")
                {
                    WeakReferenceMessenger.Default.Register<DecodedBarcodeMessage>(this, (sender, DecodedBarcodeMessage) =>
                    {
                        ZalvonoException myEx = ZalvonoException.GetDefault();

                        // An empty barcode is ignored and leaves the current search text
                        // unchanged.
                        if (string.IsNullOrEmpty(DecodedBarcodeMessage.Value.BarCode))
                            return;

                        // The backing field is written directly, so SearchText_Popup is raised
                        // explicitly further down.
                        _SearchText_Popup = DecodedBarcodeMessage.Value.BarCode;

                        // For a weight code, the barcode is kept for NewOrderReceivedItem, which
                        // reads its weight. A cash-register code, when present, replaces the raw
                        // barcode as the search text.
                        if (DecodedBarcodeMessage.Value.BarCodeType == Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeType.WeightCode)
                        {
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = DecodedBarcodeMessage.Value;

                            if (!string.IsNullOrEmpty(DecodedBarcodeMessage.Value.CashRegisterCode))
                            {
                                SearchText_Popup = DecodedBarcodeMessage.Value.CashRegisterCode;
                            }

                        }
                        else
                        {
                            // Any other code clears the stored barcode, so an earlier weight is
                            // not applied to the next item.
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = null;
                        }

                        OnPropertyChanged(nameof(SearchText_Popup));

                        // The search runs on the main thread because it opens popups and pages and
                        // changes bound state.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await FindStockCard();
                        });
                    }
                    );
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "RegisterDecodedBarcodeMessage", ex.Message));
            }
        }

        public void UnregisterDecodedBarcodeMessage()
        {
            try
            {
                if (Device.RuntimePlatform == "Android")
                {
                    WeakReferenceMessenger.Default.Unregister<DecodedBarcodeMessage>(this);
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "UnregisterHardwareScannerMessage", ex.Message));
            }
        }

        private async Task FindStockCard()
        {
            if (IsRunning)
                return;

            // Closes the search popup before searching, so a result page or error popup is not
            // hidden behind it.
            IsSearchPopupOpen = false;

            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();
                IsRunning = true;

                // The verify-mode setting searches the items already on this order. Otherwise
                // stock cards are searched and a new item is created.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_VerifyMode)
                {
                    myEx = await StockCards_FindExisting();

                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                        return;
                    }
                }
                else
                {
                    myEx = await StockCards_WSFind();

                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(FindStockCard), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        private async Task<ZalvonoException> StockCards_WSFind()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                // The search runs on a thread-pool thread, with the search text and the order's
                // business partner.
                myEx = await Task.Run(() => _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(new string[] { SearchText_Popup }, OrderReceived_Selected.Document_BusinessPartner.IDNum));

                if (!myEx.Result)
                {
                    return myEx;
                }

                // Clears the previous selection so only a card chosen from these results is used.
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                {
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;
                }

                // Several cards open the stock-card picker with models priced at the partner's
                // price level for incoming movement. The picker is pushed on the main thread.
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards.Count > 1)
                {
                    StockCardPickerPage tmp_StockCardPickerPage = null;
                    ObservableCollection<StockCardModel> tmp_tmp_StockCardModels_StockCardPicker_Supplier_List = new ObservableCollection<StockCardModel>();

                    myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCardModels_StockCardPicker_OrderReceived
                        (ref tmp_tmp_StockCardModels_StockCardPicker_Supplier_List, OrderReceived_Selected.Document_BusinessPartner.LS_Pricing_PriceLevel, UnitInfo.enm_UnitMovementType.Incoming);
                    if (!myEx.Result)
                    {
                        return myEx;
                    }

                    tmp_StockCardPickerPage = new StockCardPickerPage(tmp_tmp_StockCardModels_StockCardPicker_Supplier_List);

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_StockCardPickerPage, false);
                    });
                }
                else if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards.Count == 1)
                {
                    // Exactly one card is selected and reported with a null GUID, which
                    // StockCardPicked treats as a new item.
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards[0];

                    WeakReferenceMessenger.Default.Send(new StockCardPickedMessage(null));
                }

                // With no cards found, nothing opens and the result still reports success.
                myEx.Result = true;
                return myEx;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "StockCards_Find", ex.Message));
                // An exception is logged and returned as a failed result that includes the
                // exception message.
                return ZalvonoException.Get(string.Format("Chyba pri hľadaní skladovej karty. {0}", ex.Message));
            }
        }
        private async Task<ZalvonoException> StockCards_FindExisting()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            myEx = await Task.Run(async () =>
            {
                try
                {
                    if (string.IsNullOrEmpty(SearchText_Popup))
                    {
                        myEx = ZalvonoException.Get("Zadajte text pre vyhľadávanie.");
                    }

                    List<StockDocumentItem> tmp_List = new List<StockDocumentItem>();

                    // FindMethodConvert chooses the find method from the search text and the
                    // user's configured method. FindItem returns matching items of this order
                    // through tmp_List.
                    myEx = OrderReceived_Selected.FindItem(SearchText_Popup, _AppEngine.RunTimeData.StockCardsFeatures.FindMethodConvert(SearchText_Popup, _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod), out tmp_List);

                    if (!myEx.Result)
                    {
                        return myEx;
                    }

                    // Clears the previously selected document item before the picker or the single
                    // match supplies a new one.
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockDocumentItem_Selected != null)
                    {
                        _AppEngine.RunTimeData.StockCardsFeatures.StockDocumentItem_Selected = null;
                    }
                    

                    // Several matches open the item picker. A single match is sent by its
                    // RecordGUID, which makes StockCardPicked verify that item, on the main thread
                    // as it changes the bound item list.
                    if (tmp_List.Count() > 1)
                    {
                        StockDocumentItemPickerPage tmp_StockDocumentItemPickerPage = null;
                        ObservableCollection<StockCardModel> tmp_StockDocumentItemPickerPage_List = new ObservableCollection<StockCardModel>();

                        if (!myEx.Result)
                        {
                            return myEx;
                        }

                        tmp_StockDocumentItemPickerPage = new StockDocumentItemPickerPage(tmp_List);

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_StockDocumentItemPickerPage, false);
                        });
                    }
                    else if (tmp_List.Count == 1)
                    {
                        Device.BeginInvokeOnMainThread(() => WeakReferenceMessenger.Default.Send(new StockCardPickedMessage(tmp_List[0].ItemValues.RecordGUID)));
                    }

                    myEx.Result = true;

                    await Task.Delay(0);
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "StockCards_FindExisting", ex.Message));
                    myEx = ZalvonoException.Get(string.Format("Chyba pri hľadaní položky. {0}", ex.Message));
                }

                return myEx;
            });

            return myEx;
        }        

        private async Task OpenNewItemSearchPopup()
        {
            if (IsRunning)
                return;

            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;
                    // Waits the busy-indicator delay so the indicator can appear before the popup
                    // opens.
                    await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                    // The popup is found by its XAML name on the top page. When it is not found,
                    // nothing is shown.
                    SfPopupLayout tmp_Popup = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName("fro_Popup_NewItem") as SfPopupLayout;

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(0);
                        if (tmp_Popup != null)
                            tmp_Popup.Show(false);
                    }
                    );
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(OpenNewItemSearchPopup), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            }
        );
        }

        private async Task OpenVerifyAmountPopup()
        {
            if (IsRunning)
                return;

            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;
                    // Same steps as OpenNewItemSearchPopup, for the verify popup that
                    // VerifyButtonPressed later closes.
                    await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                    SfPopupLayout tmp_Popup = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName("fro_Popup_Verify") as SfPopupLayout;

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(0);
                        tmp_Popup?.Show(false);
                    }
                    );
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), nameof(OpenVerifyAmountPopup), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            }
        );
        }

        private async Task OpenBussinesPartnerPage()
        {
            if (IsRunning)
                return;

            try
            {
                IsRunning = true;
                await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);
                // Hands the order's current partner to the partner page through shared run-time
                // data. The chosen partner returns as BusinessPartnerSelectedMessage.
                _AppEngine.RunTimeData.BusinessPartnerFeatures.Document_BusinessPartner_Selected = OrderReceived_Selected.Document_BusinessPartner;
                await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.BusinessPartner);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "GoBack", ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        private async Task SaveOrderReceived()
        {
            if (IsRunning)
                return;

            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();
                IsRunning = true;
                OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE tmp_ResultValueOfRecordBase = null;

                // A new order is added and an existing one is updated, both on a thread-pool
                // thread.
                if (_AppEngine.RunTimeData.OrderReceivedFeatures.IsNew)
                {
                    myEx = await Task.Run(() => _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Add(OrderReceived_Selected, ref tmp_ResultValueOfRecordBase));

                    if (!myEx.Result)
                    {
                        // Error number 9177 from the add is handled like success: a success toast
                        // with a fixed text is shown and the page closes.
                        if (myEx.ErrNumber == 9177)
                        {
                            myEx.Message = "Objednávka bola úspešne odoslaná a uložená.";
                            ShowSuccessToastPopup(myEx.Message, false, 3000);
                            await Application.Current.MainPage.Navigation.PopAsync();
                        }
                        else
                        {
                            ShowErrorPopup(myEx);
                        }                        
                    }
                    else
                    {
                        // On success, a toast shows for 3000 ms and the page is popped directly,
                        // without the unsaved-changes check in GoBack.
                        ShowSuccessToastPopup(myEx.Message, false, 3000);
                        await Application.Current.MainPage.Navigation.PopAsync();
                    }
                }
                else
                {
                    myEx = await Task.Run(() => _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Update(OrderReceived_Selected, ref tmp_ResultValueOfRecordBase));

                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                    }
                    else
                    {
                        ShowSuccessToastPopup(myEx.Message, false, 3000);
                        await Application.Current.MainPage.Navigation.PopAsync();
                    }
                }

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", getClassName(), "SaveOrderReceived", ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        private void ShowHideSearchBar()
        {
            // The setter already raises both properties; the explicit calls raise them a second
            // time.
            IsSearchBarVisible = !IsSearchBarVisible;
            OnPropertyChanged(nameof(IsSearchBarVisible));
            OnPropertyChanged(nameof(SearchIconColor));
        }
        #region IDisposable Support
        /// <summary>
        /// Makes Dispose run its cleanup once, however often it is called.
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
                        // Releases the order through its setter, which also raises the dependent
                        // properties.
                        OrderReceived_Selected = null;

                        // Removes every message registration of this instance, including the popup
                        // handler and the Android barcode handler.
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                        if (tmp_ShippingPage != null)
                        {
                            tmp_ShippingPage.Dispose();
                            tmp_ShippingPage = null;
                        }
                    }

                    // Runs whether or not disposing is true. Cleanup exceptions are swallowed, and
                    // the instance is still marked disposed.
                    if (OrderReceivedItemModel_Swiped != null)
                    {
                        OrderReceivedItemModel_Swiped = null;
                    }                    
                }
                catch (Exception)
                {

                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
