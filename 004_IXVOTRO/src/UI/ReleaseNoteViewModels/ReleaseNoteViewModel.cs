/*
 * Edits one release note document for a mobile page. It loads the note held in shared runtime data
 * into bindable properties and a list of item models, writes each edit straight back into that
 * same note object, and flags unsaved changes through NotifyReleaseNoteChanged. New items come
 * from a typed search, a camera scan or an Android hardware scanner. The ReleaseNote_StockOutMode
 * user setting decides whether a search finds stock cards to add as new items or finds items
 * already on the note to stock out. Search results travel back through the weak-reference
 * messenger as StockCardPickedMessage and related messages, which this class both sends and
 * receives, and a swipe stores the row that later tap and popup commands act on. IsRunning serves
 * as a busy guard shared by the commands, and saving either adds or updates the note before the
 * page closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Helpers;
using IXVOTRO.Messages.IxvotroPopup;
using IXVOTRO.Messages.BusinessPartner;
using IXVOTRO.Messages.Common.ScrollToItem;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Messages.ReleaseNote;
using IXVOTRO.Messages.StockCardPickerPage;
using IXVOTRO.Messages.StockCardVariantPickerPage;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage;
using IXVOTRO.Models.ReleaseNote.ReleaseNotePage;
using IXVOTRO.Resources.Language;
using IXVOTRO.UI.CommonPages.Shipping;
using IXVOTRO.UI.CommonPages.StockCard;
using IXVOTRO.UI.CommonPages.StockDocumentItemPicker;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.ReleaseNotes;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing.Mobile;
using Application = Xamarin.Forms.Application;
using Color = Xamarin.Forms.Color;
using enm_FindMethod = IXVOTRO.AppEngine.AppConfiguration.SearchSettings.enm_FindMethod;

namespace IXVOTRO.UI.ReleaseNoteViewModels;

/// <summary>
/// Subscribes to four message types through RegisterAll in RegisterMessages, and each explicit
/// Receive below forwards to a private handler. Dispose removes every messenger subscription of
/// this object and disposes the cached shipping page.
/// </summary>
public class ReleaseNoteViewModel : BaseViewModel, IDisposable, IRecipient<StockCardPickedMessage>,
    IRecipient<StockCardVariantPickedOnDocumentMessage>, IRecipient<ReleaseNoteItemsUpdateMessage>,
    IRecipient<BusinessPartnerSelectedMessage>
{
    #region Properties

    /// <summary>
    /// Payload that the Yes button of the leave prompt in GoBack sends as a PopupMessage. The
    /// PopupMessage handler in RegisterMessages navigates back only for this exact value, so both
    /// sides must use this constant.
    /// </summary>
    private const string CLOSE_RELEASE_NOTE_MESSAGE = "CloseReleaseNoteMessageReleaseNoteViewModel";

    /// <summary>
    /// Row the user last swiped, set in SfListViewSwipeEnded. The stock-out popup texts, the popup
    /// amount, both swipe taps and both popup buttons read it, so they need a swipe to have set it
    /// first.
    /// </summary>
    public ReleaseNoteItemModel ReleaseNoteItemModel_Swiped;
    /// <summary>
    /// Shipping page opened from menu item 2. It is kept so that the next open and Dispose can
    /// dispose the previous instance.
    /// </summary>
    private ShippingPage tmp_ShippingPage;

    private MovementDocument_Type prp_ReleaseNotesMovementDocument_Type;

    /// <summary>
    /// Movement type picked by the user. The setter ignores an equal value and null, and it refuses
    /// the change for a stored store-to-store note that already has a receive note. Otherwise it
    /// writes the type into runtime data and the note and raises the dependent flags. Exceptions
    /// are logged rather than passed to the binding.
    /// </summary>
    public MovementDocument_Type ReleaseNotesMovementDocument_Type
    {
        get => prp_ReleaseNotesMovementDocument_Type;
        set
        {
            if (Equals(prp_ReleaseNotesMovementDocument_Type, value))
                return;

            try
            {
                // Null is dropped so that a picker clearing its selection cannot leave the note
                // without a type, and the previous type stays.
                if (value == null)
                {
                    return;
                }
                else
                {
                    // The lock applies when the current type moves goods between stores, the note
                    // is already a receive note in the target store, and the note is not new. The
                    // user gets an info popup and the field keeps its old value, and
                    // SaveReleaseNote enforces the same rule for updates.
                    if (prp_ReleaseNotesMovementDocument_Type
                            .Circulation == MovementDocument_Type.enm_CirculationTypes.Stocks &&
                        ReleaseNote_Selected.DocumentDestination_Type ==
                        Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote.enm_DocumentDestination_Type.ReceiveNote && _AppEngine.RunTimeData.ReleaseNoteFeatures
                            .IsNew == false)
                    {
                        // The result object only carries the message text for the popup here.
                        ZalvonoException newEx = ZalvonoException.GetDefault();
                        newEx.Message =
                            "Nie je možné zmeniť druh pohybu, pretože k tomuto dokladu už bola vytvorená príjemka.";
                        ShowInfoPopup(newEx.Message);
                        return;
                    }

                    // A change away from an existing type counts as an edit. A first assignment
                    // from null does not mark the note as changed.
                    if (prp_ReleaseNotesMovementDocument_Type != null)
                    {
                        NotifyReleaseNoteChanged();
                    }
                    
                    // Keeps the shared ReleaseNoteFeatures selection in step with this property.
                    if (!Equals(value, prp_ReleaseNotesMovementDocument_Type))
                        _AppEngine.RunTimeData.ReleaseNoteFeatures.MovementDocument_Type_Selected = value;

                    prp_ReleaseNotesMovementDocument_Type = value;
                    // The circulation flags and ShowForeignCurrency derive from the type, so they
                    // are raised only after the field holds the new value.
                    OnPropertyChanged(nameof(IsCirculationTypeBusinessPartner));
                    OnPropertyChanged(nameof(IsCirculationTypeStocks));
                    OnPropertyChanged(nameof(ShowForeignCurrency));
                    // The note stores the type by Name only, and z_LoadProperties turns that name
                    // back into an object through MovementDocument_Type_Object.
                    ReleaseNote_Selected.MovementDocumentType = value.Name;

                    // For a store-to-store type the target store defaults to the first store other
                    // than the current one. For example, with stores A, B and C and A current,
                    // StockInto becomes B; an empty list leaves StockInto as it was.
                    if (value.Circulation == MovementDocument_Type.enm_CirculationTypes.Stocks)
                    {
                        if (StocksWithoutSelected?.Count >= 1)
                        {
                            StockInto = StocksWithoutSelected[0];
                        }
                    }

                    OnPropertyChanged(nameof(ReleaseNotesMovementDocument_Type));
                }
            }
            catch (Exception exception)
            {
                // Any exception in the steps above is logged with this property's name, and
                // changes already made before it stay in place.
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()}: ReleaseNotesMovementDocument_Type {exception.Message}.");
            }
        }
    }

    /// <summary>
    /// Choices are read from ReleaseNoteFeatures on every access, so the picker shows the list the
    /// runtime data holds at that moment.
    /// </summary>
    public ObservableCollection<MovementDocument_Type> ReleaseNotesMovementDocument_Type_List =>
        _AppEngine.RunTimeData.ReleaseNoteFeatures.MovementDocument_Type_List;

    private cls_ForeignCurrencyInfo prp_ForeignCurrency;

    /// <summary>
    /// Foreign currency of the note, shown only when the movement type allows it. Equal and null
    /// values are ignored, a change from an existing currency marks the note as changed, and the
    /// selection is mirrored into ReleaseNoteFeatures.
    /// </summary>
    public cls_ForeignCurrencyInfo ForeignCurrency
    {
        get => prp_ForeignCurrency;
        set
        {
            if (Equals(prp_ForeignCurrency, value))
                return;

            try
            {
                if (value == null)
                {
                    return;
                }
                else
                {
                    if (prp_ForeignCurrency != null)
                    {
                        NotifyReleaseNoteChanged();
                    }

                    if (!Equals(value, prp_ForeignCurrency))
                        _AppEngine.RunTimeData.ReleaseNoteFeatures.ForeignCurrency_Selected = value;

                    prp_ForeignCurrency = value;
                    // The note keeps only the currency code, in its price values.
                    ReleaseNote_Selected.PriceValues.FC_Code = value.Code;
                    
                    OnPropertyChanged(nameof(ForeignCurrency));
                }

            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()}: ForeignCurrency {exception.Message}.");
            }
        }
    }

    /// <summary>
    /// A new collection is built from the configured currency list on each read, so every binding
    /// refresh gets a fresh instance with the same entries.
    /// </summary>
    public ObservableCollection<cls_ForeignCurrencyInfo> ForeignCurrency_List =>
        new(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Currency_List);

    /// <summary>
    /// False while no movement type is loaded. Reading it has side effects: when the note has no
    /// currency code yet, it copies the user's last selected currency code into the note and
    /// assigns ForeignCurrency from the note, which runs that setter. The value returned is the
    /// type's ForeignCurrency flag.
    /// </summary>
    public bool ShowForeignCurrency
    {
        get
        {
            if (prp_ReleaseNotesMovementDocument_Type == null)
            {
                return false;
            }

            if (ReleaseNote_Selected.PriceValues.FC_Code == null)
            {
                ReleaseNote_Selected.PriceValues.FC_Code =
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ForeignCurrency_LastTimeSelected;
                ForeignCurrency = ReleaseNote_Selected.ForeignCurrency_Object;
            }

            return prp_ReleaseNotesMovementDocument_Type.ForeignCurrency;
        }
    }

    private Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote rel_ReleaseNote_Selected;

    /// <summary>
    /// The document under edit, the same object that ReleaseNoteFeatures.ReleaseNote_Selected held
    /// at load, so edits made here change that shared note. Setting it raises the properties whose
    /// values derive from the note.
    /// </summary>
    public Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote ReleaseNote_Selected
    {
        get => rel_ReleaseNote_Selected;
        set
        {
            if (Equals(rel_ReleaseNote_Selected, value))
                return;

            rel_ReleaseNote_Selected = value;
            OnPropertyChanged(nameof(ShowForeignCurrency));
            OnPropertyChanged(nameof(lbl_TitleItems));
            OnPropertyChanged(nameof(BusinessPartnerType));
            OnPropertyChanged(nameof(ReleaseNote_Selected));
        }
    }

    private ReleaseNoteModel relReleaseNoteModel;

    /// <summary>
    /// Display model of the note header, built in z_LoadProperties. Its StockOutMode decides what
    /// taps and swipes on rows do and which color the stock-out button shows.
    /// </summary>
    public ReleaseNoteModel ReleaseNoteModel
    {
        get => relReleaseNoteModel;
        set
        {
            if (Equals(relReleaseNoteModel, value))
                return;

            relReleaseNoteModel = value;
            OnPropertyChanged(nameof(StockOutButtonColor));
            OnPropertyChanged(nameof(ReleaseNoteModel));
        }
    }

    private ObservableCollection<ReleaseNoteItemModel> relReleaseNoteItemModel_List;

    /// <summary>
    /// One model per note item, in note order. z_UpdateReleaseNoteModelList rebuilds it whole,
    /// while Refresh_ReleaseNoteModel and RightSwipeTaped change single rows matched by RecordGUID.
    /// </summary>
    public ObservableCollection<ReleaseNoteItemModel> ReleaseNoteItemModel_List
    {
        get => relReleaseNoteItemModel_List;
        set
        {
            if (Equals(relReleaseNoteItemModel_List, value))
                return;

            relReleaseNoteItemModel_List = value;
            OnPropertyChanged(nameof(ReleaseNoteItemModel_List));
        }
    }

    private List<Helpers.MenuItem.MenuItem> relMenuItems;

    public List<Helpers.MenuItem.MenuItem> MenuItems
    {
        get => relMenuItems;
        set
        {
            if (Equals(relMenuItems, value))
                return;

            relMenuItems = value;
            OnPropertyChanged(nameof(MenuItems));
        }
    }

    private string _SearchText;

    /// <summary>
    /// Typing also changes SearchIconColor, so both are raised together.
    /// </summary>
    public string SearchText
    {
        get => _SearchText;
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
    /// Query text of the new-item popup. Both search paths read it, StockCardPicked checks it for a
    /// variant barcode, and it is cleared after an item is picked or created.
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

    public string lbl_TitleItems
    {
        // Shows the item count in brackets. A note with 3 items gives the label followed by [3],
        // and with no note loaded the count is 0.
        get => $"{AppResources.lbl_ReleaseNote_Items} [{ReleaseNote_Selected?.Items.Count ?? 0}]";
    }

    private bool _IsStockOutIconVisible;

    public bool IsStockOutIconVisible
    {
        get => _IsStockOutIconVisible;
        set
        {
            if (_IsStockOutIconVisible == value)
                return;

            _IsStockOutIconVisible = value;

            OnPropertyChanged(nameof(IsStockOutIconVisible));
        }
    }
        
    /// <summary>
    /// Returns "Y" exactly when the partner's IdentificationNumber is not null. It returns an empty
    /// string otherwise, and also when no note is loaded.
    /// </summary>
    public string BusinessPartnerType
    {
        get
        {
            string lc_Result = "";
            if (ReleaseNote_Selected == null)
            {
                return lc_Result;
            }
            else
            {
                if (ReleaseNote_Selected.Document_BusinessPartner.IdentificationNumber != null || ReleaseNote_Selected.Document_BusinessPartner.IdentificationNumber?.ToString().Length < 1)
                {
                    return "Y";
                }
                else
                {
                    return lc_Result;
                }
            }
        }
    }
    
    private bool _IsSearchBarVisible;

    /// <summary>
    /// Opening or closing the bar changes SearchIconColor as well.
    /// </summary>
    public bool IsSearchBarVisible
    {
        get => _IsSearchBarVisible;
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
    /// An open bar takes precedence over entered text. A closed bar shows one color when SearchText
    /// holds text such as "abc" and another when it is null or empty.
    /// </summary>
    public Color SearchIconColor
    {
        get
        {
            if (IsSearchBarVisible)
                return Color.FromHex("#DDDDDD");
            else if (SearchText != null && SearchText.Length > 0)
                return Color.FromHex("#519A25");
            else
                return Color.FromHex("#A1A1A1");
        }
    }

    private bool _IsReleaseNoteChanged;

    /// <summary>
    /// Unsaved-change flag that GoBack reads to decide whether to ask before leaving. Code in this
    /// class only ever sets it to true; saving pops the page instead of clearing it.
    /// </summary>
    public bool IsReleaseNoteChanged
    {
        get => _IsReleaseNoteChanged;
        set
        {
            if (_IsReleaseNoteChanged == value)
                return;

            _IsReleaseNoteChanged = value;

            OnPropertyChanged(nameof(IsReleaseNoteChanged));
        }
    }

    /// <summary>
    /// True while the note has not been stored yet. SaveReleaseNote adds a new note and updates an
    /// existing one, and the movement type lock applies only when this is false.
    /// </summary>
    public bool IsNew => _AppEngine.RunTimeData.ReleaseNoteFeatures.IsNew;

    /// <summary>
    /// Kept in ReleaseNoteFeatures instead of a field, so the position set there by
    /// SetItemScrollPosition is what this property returns.
    /// </summary>
    public int ScrollToIndex
    {
        get => _AppEngine.RunTimeData.ReleaseNoteFeatures.ItemScrollPosition;

        set
        {
            if (ScrollToIndex == value)
                return;

            _AppEngine.RunTimeData.ReleaseNoteFeatures.ItemScrollPosition = value;
            OnPropertyChanged(nameof(ScrollToIndex));
        }
    }

    private bool _IsSearchPopupOpen;

    /// <summary>
    /// FindStockCard closes the search popup through this flag before it searches.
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

    private List<string> relPreferredSearchKey;

    public List<string> PreferredSearchKey_List
    {
        get => relPreferredSearchKey;
        set
        {
            if (Equals(relPreferredSearchKey, value))
                return;

            relPreferredSearchKey = value;

            OnPropertyChanged(nameof(PreferredSearchKey_List));
        }
    }

    private string _SelectedSearchKey;

    /// <summary>
    /// Each new key is written to the user's search settings and saved at once. z_LoadProperties
    /// assigns the saved key at load, which saves the same value again.
    /// </summary>
    public string SelectedSearchKey
    {
        get => _SelectedSearchKey;
        set
        {
            if (string.Equals(_SelectedSearchKey, value, StringComparison.Ordinal))
                return;

            _SelectedSearchKey = value;
            _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey = value;
            _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.Save();
            OnPropertyChanged(nameof(SelectedSearchKey));
        }
    }

    /// <summary>
    /// This and the popup texts below read ReleaseNoteItemModel_Swiped, so they need a swiped row
    /// before the stock-out popup binds them.
    /// </summary>
    public string StockOutPopupTitle => $"{AppResources.lbl_Stockout} {ReleaseNoteItemModel_Swiped.Name}";

    public string AmountTitle
    {
        get
        {
            string lc_Unit = ReleaseNoteItemModel_Swiped.Unit.FormatUnitString();
            return $"{AppResources.lbl_Amount} {lc_Unit}";
        }
    }

    /// <summary>
    /// The warning shows when the entered amount differs from the item amount, for example 5 on the
    /// note and 3 entered.
    /// </summary>
    public bool IsWarningOnStockOutVisible =>
        ReleaseNoteItemModel_Swiped.Amount_Unit != ReleaseNoteItemModel_Swiped.AmountStockOut_UserEntered;

    /// <summary>
    /// Reads and writes the swiped row's entered stock-out amount directly, so the popup edits the
    /// row model itself. Each change also raises the warning flag, whose value depends on it.
    /// </summary>
    public decimal StockOutPopupNumericUpDownValue
    {
        get => ReleaseNoteItemModel_Swiped.AmountStockOut_UserEntered;
        set
        {
            if (decimal.Equals(StockOutPopupNumericUpDownValue, value))
                return;

            ReleaseNoteItemModel_Swiped.AmountStockOut_UserEntered = value;
            OnPropertyChanged("AmountToStockOut");
            OnPropertyChanged(nameof(IsWarningOnStockOutVisible));
            OnPropertyChanged(nameof(StockOutPopupNumericUpDownValue));
        }
    }

    /// <summary>
    /// Both texts insert the item amount and its formatted unit into a localized template, for
    /// example 5 followed by the unit string.
    /// </summary>
    public string StockOutPopupWarning =>
        string.Format(AppResources.lbl_StockOut_Popup_Alert,
            $"{ReleaseNoteItemModel_Swiped.Amount_Unit} {ReleaseNoteItemModel_Swiped.Unit.FormatUnitString()}");

    public string StockOutPopupAmountLabel => string.Format(AppResources.lbl_StockOut_Popup_Amount,
        $"{ReleaseNoteItemModel_Swiped.Amount_Unit} {ReleaseNoteItemModel_Swiped.Unit.FormatUnitString()}");

    /// <summary>
    /// Depends on ReleaseNoteModel.StockOutMode. The ReleaseNoteModel setter and
    /// StockOutToolbarButtonPressed both raise it.
    /// </summary>
    public Color StockOutButtonColor
    {
        get
        {
            if (ReleaseNoteModel.StockOutMode == false)
                return Color.FromHex("#353535");
            else
                return Color.FromHex("#519A25");
        }
    }

    public string FindItemPopupTitle
    {
        get
        {
            // Follows the ReleaseNote_StockOutMode user setting, not
            // ReleaseNoteModel.StockOutMode. FindStockCard uses the same setting to choose between
            // finding note items and finding new stock cards.
            if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_StockOutMode)
                return AppResources.lbl_StockDocumentFind;
            else
                return AppResources.lbl_AddNewItem;
        }
    }

    private string _EntryOrderNumber = "";

    /// <summary>
    /// Order number bound to the entry. A new value is written into the note's NumberOrder and
    /// marks the note changed only when it differs from the note's current value. The load in
    /// z_LoadProperties copies NumberOrder in, so it does not mark the note.
    /// </summary>
    public string EntryOrderNumber
    {
        get => _EntryOrderNumber;
        set
        {
            if (string.Equals(_EntryOrderNumber, value, StringComparison.Ordinal))
                return;

            _EntryOrderNumber = value;
            OnPropertyChanged(nameof(EntryOrderNumber));

            if (ReleaseNote_Selected.NumberOrder != value)
                NotifyReleaseNoteChanged();

            ReleaseNote_Selected.NumberOrder = value;
        }
    }

    private List<Stock> _StockListWithoutSelected;

    /// <summary>
    /// Built once on first read and then cached. It holds every store in StockFeatures.Stock_List
    /// whose Name differs from the current store's Name, and later changes to either are not picked
    /// up.
    /// </summary>
    public List<Stock> StocksWithoutSelected
    {
        get
        {
            if (_StockListWithoutSelected == null)
            {
                _StockListWithoutSelected = new List<Stock>();
                foreach (Stock stk in _AppEngine.RunTimeData.StockFeatures.Stock_List)
                {
                    if (stk.Name != _AppEngine.RunTimeData.StockFeatures.Stock.Name)
                    {
                        _StockListWithoutSelected.Add(stk);
                    }                   
                }
            }

            return _StockListWithoutSelected;
        }
    }

    private Stock _StockInto;

    /// <summary>
    /// Target store for store-to-store notes; null is ignored. SaveReleaseNote requires it for such
    /// types and writes its Name into the partner name before sending.
    /// </summary>
    public Stock StockInto
    {
        get => _StockInto;
        set
        {
            if (Equals(_StockInto, value))
                return;

            if (value == null)
            {
                return;
            }
            else
            {
                _StockInto = value;
                OnPropertyChanged(nameof(StockInto));
            }
        }
    }

    #endregion

    #region RelayCommands    
    /// <summary>
    /// Each command property below keeps its instance in a backing field and raises a change only
    /// when a different instance is set. InitializeCommands assigns every one of them from the
    /// constructor.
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

    private ICommand _ReleaseNoteItemClickedCommand;

    public ICommand ReleaseNoteItemClickedCommand
    {
        get => _ReleaseNoteItemClickedCommand;
        private set
        {
            if (Equals(_ReleaseNoteItemClickedCommand, value))
                return;

            _ReleaseNoteItemClickedCommand = value;
            OnPropertyChanged(nameof(ReleaseNoteItemClickedCommand));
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

    private ICommand _SendReleaseNoteCommand;

    public ICommand SendReleaseNoteCommand
    {
        get => _SendReleaseNoteCommand;
        private set
        {
            if (Equals(_SendReleaseNoteCommand, value))
                return;

            _SendReleaseNoteCommand = value;
            OnPropertyChanged(nameof(SendReleaseNoteCommand));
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

    private ICommand _StockOutButtonPressedPopupCommand;

    public ICommand StockOutButtonPressedPopupCommand
    {
        get => _StockOutButtonPressedPopupCommand;
        private set
        {
            if (Equals(_StockOutButtonPressedPopupCommand, value))
                return;

            _StockOutButtonPressedPopupCommand = value;
            OnPropertyChanged(nameof(StockOutButtonPressedPopupCommand));
        }
    }

    private ICommand _StockOutToolbarButtonComand;

    public ICommand StockOutToolbarButtonComand
    {
        get => _StockOutToolbarButtonComand;
        private set
        {
            if (Equals(_StockOutToolbarButtonComand, value))
                return;

            _StockOutToolbarButtonComand = value;
            OnPropertyChanged(nameof(StockOutToolbarButtonComand));
        }
    }

    private ICommand _StockOutAndUpdateNoteButtonPressedPopupCommand;

    public ICommand StockOutAndUpdateNoteButtonPressedPopupCommand
    {
        get => _StockOutAndUpdateNoteButtonPressedPopupCommand;
        private set
        {
            if (Equals(_StockOutAndUpdateNoteButtonPressedPopupCommand, value))
                return;

            _StockOutAndUpdateNoteButtonPressedPopupCommand = value;
            OnPropertyChanged(nameof(StockOutAndUpdateNoteButtonPressedPopupCommand));
        }
    }

    #endregion

    /// <summary>
    /// Text of the last camera scan. z_PhotoScan empties it before scanning, so a scan without a
    /// result leaves nothing for z_PhotoScanDecode to search.
    /// </summary>
    private string lc_PhotoScanText = string.Empty;

    /// <summary>
    /// Set at the end of Dispose(bool) so that repeated calls do nothing.
    /// </summary>
    private bool disposedValue;

    #region Constructor

    /// <summary>
    /// Runs setup in a fixed order: commands, state from runtime data, messenger subscriptions,
    /// then the menu. State is loaded before subscribing so that message handlers do not run before
    /// the note is loaded. Each step logs its own exceptions, so a failing step does not stop the
    /// next.
    /// </summary>
    public ReleaseNoteViewModel()
    {
        try
        {
            InitializeCommands();
            z_LoadProperties();
            RegisterMessages();
            Create_Menu();
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()}: Constructor {exception.Message}.");
        }
    }

    #endregion

    #region Initialize

    /// <summary>
    /// Wraps each handler in a Xamarin.Forms Command. The async lambdas are not awaited by whoever
    /// executes the command, so exceptions escaping a handler are not seen there; most handlers
    /// catch and log their own.
    /// </summary>
    private void InitializeCommands()
    {
        try
        {
            BackCommand = new Command(async () => await GoBack());

            ReleaseNoteItemClickedCommand = new Command<ReleaseNoteItemModel>(async (ReleaseNoteItemModel) =>
                await ReleaseNoteItemClick(ReleaseNoteItemModel));

            SearchNewStockCardCommand = new Command(async () => await FindStockCard());
            SearchNewStockCardPhotoScanCommand = new Command(async () => await z_PhotoScanDecode());

            OpenNewItemSearchCommand = new Command(async () => await OpenNewItemSearchPopup());

            SendReleaseNoteCommand = new Command(async () => await SaveReleaseNote());

            OpenBussinessPartnerPageCommand = new Command(async () => await OpenBusinessPartnerPage());

            ShowSearchBarCommand = new Command(() => ShowHideSearchBar());

            SfListViewSwipeEndedCommand = new Command<Syncfusion.ListView.XForms.SwipeEndedEventArgs>(async (SwipeEndedEventArgs) =>
                await SfListViewSwipeEnded(SwipeEndedEventArgs));

            RightSwipeTapCommand = new Command(async () => await RightSwipeTaped());

            LeftSwipeTapCommand = new Command(async () => await LeftSwipeTaped());

            // Passes only the menu item's ID, so MenuItemPress branches on the number alone.
            MenuItemPressedCommand = new Command<Helpers.MenuItem.MenuItem>(async (MenuItem) =>
                await MenuItemPress(MenuItem.ID));

            // Passes the whole item, because SwitchToggled also needs the switch state in
            // SwitchCheckedBool.
            SwitchToggleCommand = new Command<Helpers.MenuItem.MenuItem>(async (q) => await SwitchToggled(q));

            StockOutToolbarButtonComand = new Command(() => StockOutToolbarButtonPressed());

            StockOutButtonPressedPopupCommand = new Command(() => StockOutButtonPressed());

            StockOutAndUpdateNoteButtonPressedPopupCommand = new Command(() => StockOutAndUpdateNoteButtonPressed());
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - InitializeCommands: {exception.Message}.");
        }
    }

    private void z_LoadProperties()
    {
        try
        {
            // A missing or empty list of preferred search keys becomes a new empty list, so the
            // picker does not bind to null.
            if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey_List != null &&
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey_List.Count > 0)
                PreferredSearchKey_List = _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings
                    .PreferredSearchKey_List;
            else
                PreferredSearchKey_List = new List<string>();

            // Only a stored non-empty key is applied; otherwise SelectedSearchKey stays null.
            if (!string.IsNullOrEmpty(_AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey))
                SelectedSearchKey = _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey;

            // Every later step reads ReleaseNote_Selected, so the note is taken from runtime data
            // first.
            ReleaseNote_Selected = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected;

            ReleaseNoteModel = new ReleaseNoteModel();
            ReleaseNoteModel.From_ReleaseNote(ReleaseNote_Selected);

            // The backing fields are set directly, so loading does not run the setters. That keeps
            // load from marking the document as changed and from showing the Received popup. The
            // note takes the type shown, as the setter would write it: a name that is no release
            // type (the settings' default on a new install) becomes the first release type.
            prp_ReleaseNotesMovementDocument_Type = ReleaseNote_Selected.MovementDocument_Type_Object;
            ReleaseNote_Selected.MovementDocumentType = prp_ReleaseNotesMovementDocument_Type.Name;
            // The currency is loaded here only when the type allows a foreign currency; otherwise
            // ForeignCurrency stays unset at this point.
            if (ReleaseNotesMovementDocument_Type.ForeignCurrency)
                prp_ForeignCurrency = ReleaseNote_Selected.ForeignCurrency_Object;

            // Goes through the setter. The EntryOrderNumber setter explains why this does not mark
            // the note as changed.
            EntryOrderNumber = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.NumberOrder;

            ReleaseNoteItemModel_List = new ObservableCollection<ReleaseNoteItemModel>();
            // A note with a null item list gives an empty list of rows.
            foreach (Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem ReleaseNoteItem in ReleaseNote_Selected.Items ??
                     Enumerable.Empty<Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem>())
            {
                ReleaseNoteItemModel releaseNoteItemModel = new();
                releaseNoteItemModel.From_ReleaseNoteItem(ReleaseNoteItem);
                ReleaseNoteItemModel_List.Add(releaseNoteItemModel);
            }

            // Recovers the target store of a store-to-store note by matching store names against
            // the partner name, the reverse of what SaveReleaseNote writes. When several stores
            // share that name the last match wins, and with no match StockInto stays null.
            if (ReleaseNotesMovementDocument_Type.Circulation == MovementDocument_Type.enm_CirculationTypes.Stocks && !string.IsNullOrEmpty(ReleaseNote_Selected.Document_BusinessPartner.Name) && _AppEngine.RunTimeData.StockFeatures.Stock_List != null)
            {
                foreach (Stock stock in _AppEngine.RunTimeData.StockFeatures.Stock_List)
                {
                    if (stock.Name == ReleaseNote_Selected.Document_BusinessPartner.Name)
                    {
                        StockInto = stock;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - z_LoadProperties ReleaseNote: {exception.Message}.");
        }
    }

    #endregion

    #region "Messages"

    /// <summary>
    /// IRecipient.Receive returns void, so these handlers are async void, and the messenger's Send
    /// returns before the awaited work finishes.
    /// </summary>
    async void IRecipient<StockCardPickedMessage>.Receive(StockCardPickedMessage msg)
    {
        await StockCardPicked(msg);
    }

    async void IRecipient<StockCardVariantPickedOnDocumentMessage>.Receive(StockCardVariantPickedOnDocumentMessage msg)
    {
        await StockCardVariantPickedOnDocument(msg);
    }

    void IRecipient<ReleaseNoteItemsUpdateMessage>.Receive(ReleaseNoteItemsUpdateMessage msg)
    {
        ReleaseNoteItemsUpdate();
    }

    void IRecipient<BusinessPartnerSelectedMessage>.Receive(BusinessPartnerSelectedMessage msg)
    {
        BusinessPartnerSelected(msg);
    }

    /// <summary>
    /// The same message means two things, chosen by the ReleaseNote_StockOutMode user setting. In
    /// stock-out mode its Value is the RecordGUID of an item already on the note, and that item is
    /// stocked out. Otherwise the card to add is already in StockCardsFeatures.StockCard_Selected,
    /// Value is not read, and a new item is created with or without a variant.
    /// </summary>
    private async Task StockCardPicked(StockCardPickedMessage u_Msg)
    {
        ZalvonoException myEx = ZalvonoException.GetDefault();

        if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_StockOutMode)
        {
            Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem tmp_Found_ReleaseNoteItem = null;
            try
            {
                IsRunning = true;
                // The list scrolls to the picked row before its amounts change.
                _AppEngine.RunTimeData.ReleaseNoteFeatures.SetItemScrollPosition(u_Msg.Value);
                WeakReferenceMessenger.Default.Send(
                    new ScrollToItemMessage(_AppEngine.RunTimeData.ReleaseNoteFeatures.ItemScrollPosition));
                myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.GetReleaseNoteItem_FromSelectedReleaseNote_GUID(
                    u_Msg.Value, out tmp_Found_ReleaseNoteItem);
                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                    return;
                }

                // Incremental mode stocks out one more unit per pick, in the item's other unit
                // when it has one. Otherwise the full item amount is stocked out in the base unit
                // at once.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings
                        .ReleaseNote_IncrementalMode)
                {
                    if (tmp_Found_ReleaseNoteItem.ItemValues.IsUnitOther)
                    {
                        myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.StockOutAmountUpdate(
                            tmp_Found_ReleaseNoteItem.ItemValues.RecordGUID, new decimal(1),
                            tmp_Found_ReleaseNoteItem.ItemValues.UnitOther.Name, true);
                    }
                    else
                    {
                        myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.StockOutAmountUpdate(
                            tmp_Found_ReleaseNoteItem.ItemValues.RecordGUID, new decimal(1),
                            tmp_Found_ReleaseNoteItem.ItemValues.Unit, true);
                    }

                    // Plays an error sound when one more unit would pass the item amount; for
                    // example, an amount of 5 with 5 stocked out gives 5 < 6.
                    if (tmp_Found_ReleaseNoteItem.ItemValues.Amount_Unit <
                        tmp_Found_ReleaseNoteItem.AmountStockOut + 1)
                    {
                        try
                        {
                            // A failing sound is logged and does not stop the update.
                            DependencyService.Get<IXVOTRO.Helpers.Sound.ISound>().PlayAudioFile("error.wav");
                        }
                        catch (Exception ex)
                        {
                            _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                                $"{getClassName()} - PlayAudioFile: {ex.Message}.");
                        }
                    }
                }
                else
                {
                    myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.StockOutAmountUpdate(
                        tmp_Found_ReleaseNoteItem.ItemValues.RecordGUID,
                        tmp_Found_ReleaseNoteItem.ItemValues.Amount_Unit,
                        tmp_Found_ReleaseNoteItem.ItemValues.Unit, false);
                }

                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                    return;
                }

                // Only the picked row is rebuilt, not the whole list.
                Refresh_ReleaseNoteModel(u_Msg.Value);

                SearchText_Popup = string.Empty;

                if (!IsReleaseNoteChanged)
                {
                    IsReleaseNoteChanged = true;
                }
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - StockCardPicked: {exception.Message}.");
            }
            finally
            {
                // The looked-up item is disposed on every exit from this branch, including the
                // early returns.
                if (tmp_Found_ReleaseNoteItem != null)
                {
                    tmp_Found_ReleaseNoteItem.Dispose();
                    tmp_Found_ReleaseNoteItem = null;
                }

                IsRunning = false;
            }
        }
        else
        {
            // Checks whether SearchText_Popup is a barcode of one of the selected card's variants
            // and returns its index in specificIndex.
            myEx = _AppEngine.RunTimeData.StockCardsFeatures.VariantBarcodeIsScanned(SearchText_Popup, out int specificIndex);
            if (myEx.Result)
            {
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.HasVariants == true &&
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[specificIndex] != null)
                {
                    // Copies the matched variant's amount, ID number and name so that
                    // NewReleaseNoteItem can tag the new item with it.
                    StockCardVariantModel variant = new StockCardVariantModel
                    {
                        Amount = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[specificIndex]
                            .Amount,
                        IDNum = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[specificIndex]
                            .IDNum,
                        Name = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected
                            .Variants[specificIndex]?.Name
                    };
                    myEx = await NewReleaseNoteItem(variant);
                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                    }
                }
            }
            else if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.HasVariants == true &&
                     _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants?.Count > 0)
            {
                // The card has variants but the text named none. The variant picker opens in
                // on-document mode, and its choice comes back as
                // StockCardVariantPickedOnDocumentMessage.
                _AppEngine.RunTimeData.StockCardsFeatures.VariantSelectMode =
                    StockCardsFeatures.enm_VariantSelectMode.OnDocument;
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardVariantPicker, true);
            }
            else
            {
                // A card without variants becomes a plain new item.
                myEx = await NewReleaseNoteItem();
                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                }
            }
        }
    }

    /// <summary>
    /// Turns the variant chosen in the variant picker into a new item tagged with that variant.
    /// </summary>
    private async Task StockCardVariantPickedOnDocument(StockCardVariantPickedOnDocumentMessage u_Msg)
    {
        ZalvonoException myEx = ZalvonoException.GetDefault();

        try
        {
            myEx = await NewReleaseNoteItem(u_Msg.Value);
            if (!myEx.Result)
            {
                ShowErrorPopup(myEx);
            }
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - StockCardVariantPickedOnDocument: {exception.Message}.");
        }
    }

    /// <summary>
    /// Rebuilds all rows when a ReleaseNoteItemsUpdateMessage arrives, and the rebuild marks the
    /// note as changed.
    /// </summary>
    private void ReleaseNoteItemsUpdate()
    {
        z_UpdateReleaseNoteModelList();
    }

    /// <summary>
    /// Applies a selected partner to the note on the main thread. A worker then waits for that to
    /// finish and runs the credit-limit check against the updated note, and a failed check shows an
    /// info popup on the main thread. The method returns before either part has run, and a null
    /// partner changes nothing.
    /// </summary>
    private void BusinessPartnerSelected(BusinessPartnerSelectedMessage u_Msg)
    {
        // Completed by the main-thread callback, so the worker starts the check only after the
        // partner is in place.
        var mainThreadTask = new TaskCompletionSource<bool>();

        try
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (u_Msg?.Value != null)
                {
                    ReleaseNote_Selected.Document_BusinessPartner = u_Msg.Value;
                    // The header model is refreshed from the same partner and raised by hand,
                    // because the ReleaseNoteModel setter is not used here.
                    ReleaseNoteModel.BusinessPartnerModel.From_DocumentBusinessPartner(u_Msg.Value);
                    OnPropertyChanged(nameof(ReleaseNoteModel));
                    NotifyReleaseNoteChanged();
                }

                mainThreadTask.SetResult(true);
            });

            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                if (u_Msg?.Value != null)
                {
                    // Started without awaiting, so the catch below sees only errors from starting
                    // the task, not from the check.
                    Task.Run(async () =>
                    {
                        // Wait for the main thread operation to complete before accessing ReleaseNote_Selected
                        await mainThreadTask.Task;

                        myEx = await _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteCreditLimitValidate_Async(ReleaseNote_Selected);
                        if (!myEx.Result)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                ShowInfoPopup(myEx.Message);
                            });
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - ReleaseNote - BusinessPartner select: {exception.Message}.");
            }
        }
        catch (Exception)
        {
            // Rethrows the exception unchanged.
            throw;
        }
    }
    #endregion

    #region "Functions"

    /// <summary>
    /// RegisterAll subscribes the four IRecipient interfaces of this class. The extra PopupMessage
    /// handler reacts only to CLOSE_RELEASE_NOTE_MESSAGE and ignores every other popup result. The
    /// messenger holds weak references, and Dispose unregisters all of them.
    /// </summary>
    private void RegisterMessages()
    {
        try
        {
            WeakReferenceMessenger.Default.RegisterAll(this);
            WeakReferenceMessenger.Default.Register<PopupMessage>(this, (object sender, PopupMessage PopupMessage) =>
            {
                if (CLOSE_RELEASE_NOTE_MESSAGE.Equals(PopupMessage.Value))
                {
                    // Calls base.GoBack rather than the override, so the unsaved-changes prompt
                    // does not open again. It runs on the main thread because navigation touches
                    // the UI.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // If confirmed, go back.
                        base.GoBack();
                    });
                }
            });
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - RegisterMessages: {exception.Message}.");
        }
    }

    /// <summary>
    /// Rebuilds every row from the note and marks the note as changed. It runs after an item is
    /// added in incremental mode and on ReleaseNoteItemsUpdateMessage, so each of those counts as
    /// an unsaved edit.
    /// </summary>
    private void z_UpdateReleaseNoteModelList()
    {
        try
        {
            // The existing collection is cleared and refilled, so bindings keep the same instance.
            ReleaseNoteItemModel_List.Clear();
            foreach (Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem ReleaseNoteItem in ReleaseNote_Selected.Items ??
                     Enumerable.Empty<Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem>())
            {
                ReleaseNoteItemModel releaseNoteItemModel = new();
                releaseNoteItemModel.From_ReleaseNoteItem(ReleaseNoteItem);
                ReleaseNoteItemModel_List.Add(releaseNoteItemModel);
            }

            NotifyReleaseNoteChanged();
            // The heading is raised as well, so its count follows the new number of rows.
            OnPropertyChanged(nameof(ReleaseNoteItemModel_List));
            OnPropertyChanged(nameof(lbl_TitleItems));
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - z_UpdateReleaseNoteModelList: {exception.Message}.");
        }
    }

    /// <summary>
    /// Builds the menu with a single entry, the shipping page under ID 2, and MenuItemPress must
    /// use the same ID.
    /// </summary>
    private void Create_Menu()
    {
        try
        {
            if (MenuItems != null)
                MenuItems.Clear();

            MenuItems = new List<Helpers.MenuItem.MenuItem>();
            Helpers.MenuItem.MenuItem lc_MenuItem = new Helpers.MenuItem.MenuItem
            {
                ID = 2,
                MenuItemType = Helpers.MenuItem.MenuItemType.Page,
                Caption = AppResources.lbl_Common_Shipping,
                ImageGlyph = "j",
                FontFamily = "IxvotroFont",
                ValueInt = 0,
                ValueText = string.Empty,
                SwitchCheckedBool = false,
                SwitchEnabledBool = false
                
            };
            MenuItems.Add(lc_MenuItem);
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - Create_Menu: {exception.Message}.");
        }
    }

    /// <summary>
    /// Dispatches by menu ID. ID 1 toggles ReleaseNoteModel.StockOutMode, ID 2 validates the
    /// shipping packages and opens a new shipping page for this note, and any other ID does
    /// nothing. IsRunning is cleared in finally on every path.
    /// </summary>
    public async Task MenuItemPress(int ID)
    {
        ZalvonoException myEx = ZalvonoException.GetDefault();
        try
        {
            IsRunning = true;
            switch (ID)
            {
                case 1:
                {
                    ReleaseNoteModel.StockOutMode = !ReleaseNoteModel.StockOutMode;
                    return;
                }
                case 2:
                {
                    // Invalid packages stop here with an error popup, and the note is not marked
                    // changed.
                    myEx = _AppEngine.RunTimeData.ShippingFeatures.ValidatePackages();
                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                        return;
                    }

                    // Opening shipping counts as an edit, so leaving afterwards asks first.
                    IsReleaseNoteChanged = true;

                    // Sets the shipping document type to release note before the shipping page is
                    // created.
                    _AppEngine.RunTimeData.ShippingFeatures.ShippingDocumentType = ShippingFeatures.enm_ShippingDocumentType.ReleaseNote;

                    // Any earlier shipping page is disposed before a new one is made, so at most
                    // one instance is kept.
                    if (tmp_ShippingPage != null)
                    {
                        tmp_ShippingPage.Dispose();
                        tmp_ShippingPage = null;
                        tmp_ShippingPage = new ShippingPage();
                    }
                    else
                    {
                        tmp_ShippingPage = new ShippingPage();
                    }

                    await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_ShippingPage, false);

                    return;
                }
            }

            return;
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - MenuItemPress: {exception.Message}.");
            return;
        }
        finally
        {
            IsRunning = false;
        }
    }

    /// <summary>
    /// Runs on a worker thread and handles only ID 1: the switch state in SwitchCheckedBool becomes
    /// the note's stock-out mode. A null item does nothing.
    /// </summary>
    public async Task SwitchToggled(Helpers.MenuItem.MenuItem u_MenuItem)
    {
        try
        {
            await Task.Run(async () =>
            {
                try
                {
                    IsRunning = true;
                    if (u_MenuItem == null)
                    {
                        return;
                    }
                    else
                    {
                        if (u_MenuItem.ID == 1)
                        {
                            ReleaseNoteModel.StockOutMode = u_MenuItem.SwitchCheckedBool;
                        }
                    }
                }
                catch (Exception exception)
                {
                    _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                        $"{getClassName()} - SwitchToggled: {exception.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);
            });
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - SwitchToggled: {exception.Message}.");
        }
    }

    /// <summary>
    /// In stock-out mode, a tap on the left swipe action opens the stock-out popup without awaiting
    /// it. Otherwise it looks up the swiped row's stock card by ID number for the note's store and
    /// partner and opens the card's detail page. An ID number of 0 gives an error popup naming the
    /// item.
    /// </summary>
    private async Task LeftSwipeTaped()
    {
        await Task.Run(async () =>
        {
            try
            {
                ZalvonoException myEx = ZalvonoException.GetDefault();

                if (ReleaseNoteModel.StockOutMode == true)
                {
                    _ = OpenStockOutPopup();
                }
                else
                {
                    // Cleared first, so a failed lookup does not leave a previous card selected.
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;

                    if (ReleaseNoteItemModel_Swiped.StockCardIDNum == 0)
                    {
                        myEx = ZalvonoException.Get(
                            String.Format(AppResources.ErrorMessage_StockCardDetail_StockIteNotOnStore,
                                ReleaseNoteItemModel_Swiped.Name), 0, ZalvonoException.enm_ExceptionTypes.Other);
                    }
                    else
                    {
                        myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(
                            new string[] { ReleaseNoteItemModel_Swiped.StockCardIDNum.ToString() },
                            enm_FindMethod.StockCard_IDNum,
                            _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.StockName,
                            ReleaseNote_Selected.Document_BusinessPartner.IDNum);
                    }

                    if (myEx.Result == true)
                    {
                        // The first card found becomes the selected card for the detail page.
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected =
                            _AppEngine.RunTimeData.StockCardsFeatures.StockCards.First();
                        await OpenStockCardDetailAsync();
                    }
                    else
                        ShowErrorPopup(myEx);
                }
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - LeftSwipeTaped: {exception.Message}.");
            }
        });
    }

    /// <summary>
    /// Toggles stock-out mode from the toolbar, rebuilds the swiped row if there is one, and raises
    /// the list and the button color.
    /// </summary>
    private void StockOutToolbarButtonPressed()
    {
        try
        {
            ReleaseNoteModel.StockOutMode = !ReleaseNoteModel.StockOutMode;

            if (ReleaseNoteItemModel_Swiped != null)
            {
                Refresh_ReleaseNoteModel(ReleaseNoteItemModel_Swiped.RecordGUID);
            }

            OnPropertyChanged(nameof(ReleaseNoteItemModel_List));
            OnPropertyChanged(nameof(StockOutButtonColor));
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - StockOutToolbarButtonPressed: {exception.Message}.");
        }
    }

    /// <summary>
    /// Replaces the row whose RecordGUID matches with a fresh model built from the note item that
    /// has the same RecordGUID. Assigning by index makes the ObservableCollection raise a replace
    /// notification, so the list redraws that row. An empty GUID, or one missing from either list,
    /// changes nothing.
    /// </summary>
    private void Refresh_ReleaseNoteModel(string u_RecordGUID)
    {
        try
        {
            if (string.IsNullOrEmpty(u_RecordGUID))
                return;

            // FirstOrDefault gives null when no row matches, and IndexOf(null) then returns -1.
            int tmp_Index_ReleaseNoteItemModel_List = ReleaseNoteItemModel_List.IndexOf(ReleaseNoteItemModel_List
                .Where(ReleaseNoteItemModel => ReleaseNoteItemModel.RecordGUID == u_RecordGUID).FirstOrDefault());

            if (tmp_Index_ReleaseNoteItemModel_List != -1)
            {
                int tmp_Index_ReleaseNoteItem_List = ReleaseNote_Selected.Items.IndexOf(ReleaseNote_Selected.Items
                    .Where(ReleaseNoteItem => ReleaseNoteItem.ItemValues.RecordGUID == u_RecordGUID)
                    .FirstOrDefault());
                if (tmp_Index_ReleaseNoteItem_List != -1)
                {
                    ReleaseNoteItemModel releaseNoteItemModel = new();
                    // For example, a GUID found at row 2 and at note item 4 rebuilds row 2 from
                    // item 4.
                    releaseNoteItemModel.From_ReleaseNoteItem(ReleaseNote_Selected.Items[tmp_Index_ReleaseNoteItem_List]);
                    ReleaseNoteItemModel_List[tmp_Index_ReleaseNoteItemModel_List] = releaseNoteItemModel;
                }
            }
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - Refresh_ReleaseNoteModel: {exception.Message}.");
        }
    }

    /// <summary>
    /// Closes the stock-out popup found by name on the top page and records the entered amount as
    /// stocked out for the swiped row, in the row's unit. It then updates and rebuilds that row,
    /// and a failed update shows an error popup and leaves the row as it was.
    /// </summary>
    private void StockOutButtonPressed()
    {
        try
        {
            IsRunning = true;
            ZalvonoException myEx = ZalvonoException.GetDefault();

            // The popup is looked up by its x:Name fro_Popup_StockOut on the last page of the
            // navigation stack, so this page must be on top.
            SfPopupLayout tmp_Popup =
                Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault()
                    .FindByName("fro_Popup_StockOut") as SfPopupLayout;
            tmp_Popup.IsOpen = false;

            myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.StockOutAmountUpdate(
                ReleaseNoteItemModel_Swiped.RecordGUID, StockOutPopupNumericUpDownValue,
                ReleaseNoteItemModel_Swiped.UnitName, false);
            if (!myEx.Result)
            {
                ShowErrorPopup(myEx);
                return;
            }

            ReleaseNoteItemModel_Swiped.SetStockOutModel(StockOutPopupNumericUpDownValue);
            if (ReleaseNoteItemModel_Swiped != null)
            {
                Refresh_ReleaseNoteModel(ReleaseNoteItemModel_Swiped.RecordGUID);
            }

            return;
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - StockOutButtonPressed: {exception.Message}.");
            return;
        }
        finally
        {
            IsRunning = false;
        }
    }

    /// <summary>
    /// Also sets the item's amount on the note to the entered amount, then stocks that amount out.
    /// With 5 on the note and 3 entered, the note amount becomes 3 and 3 are stocked out, so the
    /// difference warning no longer applies. Rows with an ID number of 0 are refused with an error
    /// popup.
    /// </summary>
    private void StockOutAndUpdateNoteButtonPressed()
    {
        ZalvonoException myEx = ZalvonoException.GetDefault();
        try
        {
            IsRunning = true;
            if (ReleaseNoteItemModel_Swiped.IDNum == 0)
            {
                myEx = ZalvonoException.Get("Nie je možné vyskladňovať položku, ktorá ešte nebola odoslaná do OBERON-u.", 1, ZalvonoException.enm_ExceptionTypes.Other, null);
                ShowErrorPopup(myEx);
                return;
            }

            myEx = ReleaseNote_Selected.UpdateItemAmount(ReleaseNoteItemModel_Swiped.RecordGUID,
                ReleaseNoteItemModel_Swiped.UnitName, StockOutPopupNumericUpDownValue);
            if (!myEx.Result)
            {
                ShowErrorPopup(myEx);
                return;
            }
            // The row model is updated to match the note before StockOutButtonPressed reads it.
            ReleaseNoteItemModel_Swiped.Amount_Unit = StockOutPopupNumericUpDownValue;
            NotifyReleaseNoteChanged();
            // StockOutButtonPressed closes the popup, sets and clears IsRunning itself, and shows
            // its own errors.
            StockOutButtonPressed();
            return;
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - StockOutAndUpdateNoteButtonPressed: {exception.Message}.");
            return;
        }
        finally
        {
            IsRunning = false;
        }
    }

    /// <summary>
    /// Ignored while IsRunning. In stock-out mode a tap stocks out the row's full amount, but only
    /// when the fast stock-out setting is on; otherwise the tap does nothing. Outside stock-out
    /// mode the tap opens the item page with the looked-up item selected.
    /// </summary>
    private async Task ReleaseNoteItemClick(ReleaseNoteItemModel u_ReleaseNoteItemModel)
    {
        if (IsRunning)
            return;

        ZalvonoException myEx = ZalvonoException.GetDefault();
        Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem tmp_Found_ReleaseNoteItem = null;

        try
        {
            IsRunning = true;
            myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.GetReleaseNoteItem_FromSelectedReleaseNote_GUID(
                u_ReleaseNoteItemModel.RecordGUID, out tmp_Found_ReleaseNoteItem);
            if (!myEx.Result)
            {
                ShowErrorPopup(myEx);
                return;
            }

            if (ReleaseNoteModel.StockOutMode == true)
            {
                if (!_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_FastStockOutMode)
                    return;

                myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.StockOutAmountUpdate(
                    tmp_Found_ReleaseNoteItem.ItemValues.RecordGUID, u_ReleaseNoteItemModel.Amount_Unit,
                    u_ReleaseNoteItemModel.UnitName, false);
                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                    return;
                }

                // For example, a row of 5 becomes fully stocked out with 5.
                u_ReleaseNoteItemModel.SetStockOutModel(u_ReleaseNoteItemModel.Amount_Unit);
                if (!IsReleaseNoteChanged)
                    IsReleaseNoteChanged = true;
            }
            else
            {
                _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected = tmp_Found_ReleaseNoteItem;
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReleaseNoteItem, true);
            }

            return;
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - ReleaseNoteItemClick: {exception.Message}.");
            return;
        }
        finally
        {
            IsRunning = false;

            if (tmp_Found_ReleaseNoteItem != null)
            {
                tmp_Found_ReleaseNoteItem.Dispose();
                tmp_Found_ReleaseNoteItem = null;
            }
        }
    }

    /// <summary>
    /// Scans with the camera and, when text came back, puts it into the search text and runs the
    /// same search as typing.
    /// </summary>
    private async Task z_PhotoScanDecode()
    {
        try
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            await z_PhotoScan();
            if (!string.IsNullOrEmpty(lc_PhotoScanText))
            {
                SearchText_Popup = lc_PhotoScanText;
                await this.FindStockCard();
            }
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 1,
                $"{getClassName()} - z_PhotoScanDecode: {exception.Message}.");
        }
    }

    /// <summary>
    /// Opens the ZXing camera scanner for the listed barcode formats with TryHarder on. A result is
    /// stored as text and the device vibrates, while a null result leaves lc_PhotoScanText empty.
    /// </summary>
    private async Task z_PhotoScan()
    {
        try
        {
            lc_PhotoScanText = string.Empty;
            MobileBarcodeScanningOptions tmp_BarCodeOptions = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<ZXing.BarcodeFormat>
                {
                    ZXing.BarcodeFormat.QR_CODE,
                    ZXing.BarcodeFormat.EAN_13,
                    ZXing.BarcodeFormat.EAN_8,
                    ZXing.BarcodeFormat.CODE_128,
                    ZXing.BarcodeFormat.AZTEC,
                    ZXing.BarcodeFormat.CODABAR,
                    ZXing.BarcodeFormat.CODE_39,
                    ZXing.BarcodeFormat.CODE_93,
                    ZXing.BarcodeFormat.UPC_EAN_EXTENSION
                },
                TryHarder = true
            };

            ZXing.Mobile.MobileBarcodeScanner scanner = new MobileBarcodeScanner();
            scanner.CancelButtonText = "Spať";
            scanner.AutoFocus();

            var result = await scanner.Scan(tmp_BarCodeOptions);

            if (result != null)
            {
                lc_PhotoScanText = result.ToString();
                _AppEngine.ThisDevice.Vibrate();
            }

            await Task.Delay(0);
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - z_ScanQRCode: {exception.Message}.");
        }
    }

    /// <summary>
    /// Raises the item count heading and the note so that bindings re-read them.
    /// </summary>
    private void z_RefreshProperties()
    {
        try
        {
            OnPropertyChanged(nameof(lbl_TitleItems));
            OnPropertyChanged(nameof(ReleaseNote_Selected));
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - z_RefreshProperties: {exception.Message}.");
        }
    }

    /// <summary>
    /// Creates a note item from StockCardsFeatures.StockCard_Selected, optionally tagged with a
    /// variant, and sets its default price. It then applies a DataBar or weight barcode remembered
    /// by the scanner handler. In incremental mode the item is added to the note at once; otherwise
    /// the item page opens to finish it. Returns the result object, which carries the error when a
    /// step fails.
    /// </summary>
    private async Task<ZalvonoException> NewReleaseNoteItem(StockCardVariantModel u_Variant = null)
    {
        PriceEngine tmp_DocumentItemPriceFeatures = null;
        ZalvonoException myEx = ZalvonoException.GetDefault();
        Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem newReleaseNoteItem = null;

        try
        {
            newReleaseNoteItem =
                new Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem(
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);
            myEx = _AppEngine.RunTimeData.ReleaseNoteItemFeatures.From_StockCard(
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected, ref newReleaseNoteItem);
            if (!myEx.Result) return myEx;
            if (u_Variant != null)
            {
                newReleaseNoteItem.ItemValues.IDNum_StockCardVariant = u_Variant.IDNum;
                newReleaseNoteItem.ItemValues.VariantName = u_Variant.Name;
            }


            // The shared price state is cleared, and it later receives the index of the default
            // price.
            _AppEngine.RunTimeData.DocumentItemPriceFeatures.Clear();

            tmp_DocumentItemPriceFeatures = new PriceEngine();
            // The price engine is filled for the selected card at a quantity of one and set to
            // output for this item's values.
            ReleaseNote_Selected.PriceEngineSet(ref tmp_DocumentItemPriceFeatures,
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected, decimal.One);
            ReleaseNote_Selected.PriceEngineSetOutputMode(ref tmp_DocumentItemPriceFeatures, newReleaseNoteItem.ItemValues);
            // A negative index means there is no default price, and pricing is skipped.
            int p = tmp_DocumentItemPriceFeatures.GetDefaultPriceIndex(false);
            if (p >= 0)
            {
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = p;
                // With no discount the final price is set. With a discount the price before
                // discount is set and the discount is stored on the item separately. Prices are
                // entered with VAT.
                if (newReleaseNoteItem.ItemValues.IsUnitOther)
                {
                    if (tmp_DocumentItemPriceFeatures.Prices[p].Discount == decimal.Zero)
                    {
                        newReleaseNoteItem.ItemValues.PriceSET(tmp_DocumentItemPriceFeatures.Prices[p].Price,
                            newReleaseNoteItem.ItemValues.UnitOther.Name,
                            Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                    }
                    else
                    {
                        newReleaseNoteItem.ItemValues.PriceSET(
                            tmp_DocumentItemPriceFeatures.Prices[p].PriceBeforeDiscount,
                            newReleaseNoteItem.ItemValues.Unit,
                            Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                        newReleaseNoteItem.ItemValues.Discount =
                            tmp_DocumentItemPriceFeatures.Prices[p].Discount;
                    }
                }
                else
                {
                    if (tmp_DocumentItemPriceFeatures.Prices[p].Discount == decimal.Zero)
                    {
                        newReleaseNoteItem.ItemValues.PriceSET(tmp_DocumentItemPriceFeatures.Prices[p].Price,
                            newReleaseNoteItem.ItemValues.Unit,
                            Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                    }
                    else
                    {
                        newReleaseNoteItem.ItemValues.PriceSET(
                            tmp_DocumentItemPriceFeatures.Prices[p].PriceBeforeDiscount,
                            newReleaseNoteItem.ItemValues.Unit,
                            Solletia.OBERON.Shared.Common.Document.DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT, true);
                        newReleaseNoteItem.ItemValues.Discount =
                            tmp_DocumentItemPriceFeatures.Prices[p].Discount;
                    }
                }
            }

            z_RefreshProperties();
            // The new item becomes the selected item in ReleaseNoteFeatures, and the weight code
            // below sets its amount through that selection.
            _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected = newReleaseNoteItem;
            SearchText_Popup = "";
            // A DataBar barcode fills item data from the barcode, and a failure returns its error.
            // A weight barcode with a non-zero weight sets the amount in grams, so 250 gives 250
            // g.
            if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected is
                { BarCodeType: Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeType.DataBar })
            {
                myEx = newReleaseNoteItem.FromDataBar(_AppEngine.RunTimeData.StockFeatures.Barcode_Selected);
                if (!myEx.Result)
                {
                    return myEx;
                }
            }
            else if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected?.BarCodeType ==
                     Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeType.WeightCode)
            {
                if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected?.WeightGram != decimal.Zero)
                {
                    _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNoteItem_Selected?.ItemValues.Amount_SET(
                        _AppEngine.RunTimeData.StockFeatures.Barcode_Selected.WeightGram, "g", true);
                }
            }

            if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_IncrementalMode)
            {
                try
                {
                    // An item that has not been sent yet starts fully stocked out, with
                    // AmountStockOut equal to its amount.
                    if (newReleaseNoteItem.SynchroState == Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem
                            .enm_SynchroState.NotSent)
                    {
                        newReleaseNoteItem.AmountStockOut = newReleaseNoteItem.ItemValues.Amount_Unit;
                    }

                    // After the item is added, the rows are rebuilt, which also marks the note
                    // changed, and the list scrolls to the new item.
                    myEx = await _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.AddItem_Async(
                        newReleaseNoteItem);
                    if (!myEx.Result)
                    {
                        return myEx;
                    }

                    z_UpdateReleaseNoteModelList();

                    _AppEngine.RunTimeData.ReleaseNoteFeatures.SetItemScrollPosition(newReleaseNoteItem.ItemValues
                        .RecordGUID);
                    WeakReferenceMessenger.Default.Send(
                        new ScrollToItemMessage(
                            _AppEngine.RunTimeData.ReleaseNoteFeatures.ItemScrollPosition));
                }
                catch (Exception exception)
                {
                    // An exception here is logged only, and the method still reports success
                    // below.
                    _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                        $"{getClassName()} - Incemental mode release note: {exception.Message}.");
                }
            }
            else
            {
                // Without incremental mode, the user finishes the item on the item page.
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReleaseNoteItem, true);
            }

            myEx.Result = true;
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - NewReleaseNoteItem: {exception.Message}.");
        }
        finally
        {
            // The temporary price engine is disposed on every path.
            if (tmp_DocumentItemPriceFeatures != null)
            {
                tmp_DocumentItemPriceFeatures.Dispose();
                tmp_DocumentItemPriceFeatures = null;
            }
        }

        return myEx;
    }

    /// <summary>
    /// Raises the flag even when it was already true, since the setter raises a change only when
    /// the value differs.
    /// </summary>
    private void NotifyReleaseNoteChanged()
    {
        IsReleaseNoteChanged = true;
        OnPropertyChanged(nameof(IsReleaseNoteChanged));
    }

    /// <summary>
    /// Stores the swiped row. When nothing of it is stocked out yet, the popup amount is preset to
    /// the full item amount, such as 5 for an item of 5; a row already partly stocked out keeps its
    /// entered amount.
    /// </summary>
    private async Task SfListViewSwipeEnded(Syncfusion.ListView.XForms.SwipeEndedEventArgs u_SwipeEndedEventArgs)
    {
        await Task.Run(async () =>
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                IsRunning = true;
                ReleaseNoteItemModel_Swiped = (ReleaseNoteItemModel)u_SwipeEndedEventArgs.ItemData;
                if (ReleaseNoteItemModel_Swiped.AmountStockOut == 0)
                {
                    StockOutPopupNumericUpDownValue = ReleaseNoteItemModel_Swiped.Amount_Unit;
                }
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - SfListViewSwipeEnded: {exception.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

            await Task.Delay(0);
        });
    }

    /// <summary>
    /// In stock-out mode, resets the swiped row's stocked-out amount to zero. Otherwise it deletes
    /// the item from the note, removes the row, refreshes the heading count and marks the note as
    /// changed.
    /// </summary>
    private async Task RightSwipeTaped()
    {
        await Task.Run(async () =>
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem tmp_Found_ReleaseNoteItem = null;
            try
            {
                IsRunning = true;
                if (ReleaseNoteModel.StockOutMode)
                {
                    myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.GetReleaseNoteItem_FromSelectedReleaseNote_GUID(
                        ReleaseNoteItemModel_Swiped.RecordGUID, out tmp_Found_ReleaseNoteItem);
                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                        return;
                    }

                    myEx = _AppEngine.RunTimeData.ReleaseNoteFeatures.StockOutAmountUpdate(
                        tmp_Found_ReleaseNoteItem.ItemValues.RecordGUID, decimal.Zero,
                        ReleaseNoteItemModel_Swiped.UnitName, false);
                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                        return;
                    }

                    ReleaseNoteItemModel_Swiped.SetStockOutModel(decimal.Zero);
                    if (ReleaseNoteItemModel_Swiped != null)
                    {
                        Refresh_ReleaseNoteModel(ReleaseNoteItemModel_Swiped.RecordGUID);
                    }
                }
                else
                {
                    myEx = ReleaseNote_Selected.DeleteItem(ReleaseNoteItemModel_Swiped.RecordGUID);
                    if (!myEx.Result)
                    {
                        ShowErrorPopup(myEx);
                        return;
                    }

                    // Changes to a collection bound to the list must run on the main thread, while
                    // this method runs on a worker.
                    await Device.InvokeOnMainThreadAsync(() => { ReleaseNoteItemModel_List.Remove(ReleaseNoteItemModel_Swiped); });
                    OnPropertyChanged(nameof(lbl_TitleItems));
                    OnPropertyChanged(nameof(ReleaseNote_Selected));
                    NotifyReleaseNoteChanged();
                }
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - RightSipeTaped: {exception.Message}.");
            }
            finally
            {
                if (tmp_Found_ReleaseNoteItem != null)
                {
                    tmp_Found_ReleaseNoteItem.Dispose();
                    tmp_Found_ReleaseNoteItem = null;
                }

                IsRunning = false;
            }

            await Task.Delay(0);
        });
    }

    /// <summary>
    /// Ignored while IsRunning. It waits the busy-indicator delay, then queues navigation to the
    /// stock card detail page on the main thread. The navigation is not awaited, so IsRunning is
    /// cleared before the page opens.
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
                await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardDetail, true);
                });
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - OpenSettingsAsync: {exception.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

            await Task.Delay(0);
        });
    }

    /// <summary>
    /// The OS-level go back button has been pressed.
    /// </summary>
    public override async Task GoBack()
    {
        // With unsaved changes the user is asked first. Yes sends CLOSE_RELEASE_NOTE_MESSAGE,
        // which RegisterMessages handles, and No sends a message with a null value that the
        // handler ignores. Without changes the page closes at once.
        if (IsReleaseNoteChanged)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ShowTwoButtonPopup(AppResources.msg_ReleaseNote_GoBack, AppResources.msgBox_Yes, AppResources.msgBox_No,
                    new PopupMessage(CLOSE_RELEASE_NOTE_MESSAGE), new PopupMessage(null), true);
            });
        }
        else
        {
            // GoBack page immediately.
            await base.GoBack();
        }
    }

    /// <summary>
    /// Subscribes to hardware scanner results on Android only. It is kept apart from RegisterAll so
    /// that it can be switched on and off through this method and UnregisterDecodedBarcodeMessage.
    /// Each scan sets the search text, remembers DataBar and weight barcodes for
    /// NewReleaseNoteItem, and starts a search.
    /// </summary>
    public void RegisterDecodedBarcodeMessage()
    {
        try
        {
            if (Device.RuntimePlatform == "Android")
            {
                WeakReferenceMessenger.Default.Register<DecodedBarcodeMessage>(this,
                    (object sender, DecodedBarcodeMessage DecodedBarcodeMessage) =>
                    {
                        ZalvonoException myEx = ZalvonoException.GetDefault();

                        // Empty scans are ignored.
                        if (string.IsNullOrEmpty(DecodedBarcodeMessage.Value.BarCode))
                            return;

                        // The field is written directly, and the change is raised once further
                        // down.
                        _SearchText_Popup = DecodedBarcodeMessage.Value.BarCode;
                        if (DecodedBarcodeMessage.Value.BarCodeType ==
                            Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeType.DataBar)
                        {
                            // Remembered so that NewReleaseNoteItem can fill the item from the
                            // barcode.
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = DecodedBarcodeMessage.Value;
                        }
                        else if (DecodedBarcodeMessage.Value.BarCodeType ==
                                 Solletia.OBERON.Devices.Barcode.BarcodeCommon.enm_BarCodeType.WeightCode)
                        {
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = DecodedBarcodeMessage.Value;
                            // A weight barcode searches by its cash register code when it has one,
                            // instead of the raw barcode.
                            if (!string.IsNullOrEmpty(DecodedBarcodeMessage.Value.CashRegisterCode))
                                SearchText_Popup = DecodedBarcodeMessage.Value.CashRegisterCode;
                        }
                        else
                        {
                            // Any other type clears the remembered barcode, so a later item does
                            // not reuse an old weight or DataBar.
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = null;
                        }

                        OnPropertyChanged(nameof(SearchText_Popup));

                        // Runs without awaiting. FindStockCard returns at once while IsRunning, so
                        // a scan that arrives during another operation is dropped.
                        _ = Task.Run(async () =>
                        {
                            await FindStockCard();
                        });
                    });
            }
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - RegisterDecodedBarcodeMessage: {exception.Message}.");
        }
    }

    /// <summary>
    /// Removes only the scanner subscription; the other subscriptions stay until Dispose.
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
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - UnregisterDecodedBarcodeMessage: {exception.Message}.");
        }
    }

    /// <summary>
    /// Ignored while IsRunning. The search popup closes first, then the ReleaseNote_StockOutMode
    /// user setting decides between finding items already on the note and finding stock cards for a
    /// new item. A failed search shows its error in a popup.
    /// </summary>
    private async Task FindStockCard()
    {
        if (IsRunning)
            return;

        IsSearchPopupOpen = false;
        try
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            IsRunning = true;

            if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_StockOutMode)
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
                //Hľadaj novú skladovú kartu
                myEx = await StockCards_WSFind();
                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);

                    return;
                }
            }

            return;
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - FindStockCard: {exception.Message}.");
            return;
        }
        finally
        {
            IsRunning = false;
        }
    }

    /// <summary>
    /// Ignored while IsRunning. After the busy-indicator delay it finds the popup named
    /// fro_Popup_NewItem on the top page and shows it on the main thread; if none is found, nothing
    /// opens.
    /// </summary>
    private async Task OpenNewItemSearchPopup()
    {
        if (IsRunning)
            return;

        await Task.Run(async () =>
        {
            try
            {
                IsRunning = true;
                await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                SfPopupLayout tmp_Popup =
                    Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault()
                        .FindByName("fro_Popup_NewItem") as SfPopupLayout;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(0);
                    if (tmp_Popup != null)
                    {
                        tmp_Popup.Show(false);
                    }
                });
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - OpenNewItemSearchPopup: {exception.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

            await Task.Delay(0);
        });
    }

    /// <summary>
    /// Same steps as OpenNewItemSearchPopup for the popup named fro_Popup_StockOut, whose texts and
    /// amount come from the swiped row.
    /// </summary>
    private async Task OpenStockOutPopup()
    {
        if (IsRunning)
            return;

        await Task.Run(async () =>
        {
            try
            {
                IsRunning = true;
                await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                SfPopupLayout tmp_Popup =
                    Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault()
                        .FindByName("fro_Popup_StockOut") as SfPopupLayout;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(0);
                    tmp_Popup?.Show(false);
                });
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - OpenStockOutPopup: {exception.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

            await Task.Delay(0);
        });
    }

    /// <summary>
    /// Ignored while IsRunning. A note without a partner gives an error popup; otherwise the
    /// partner is passed to BusinessPartnerFeatures and the partner page opens.
    /// BusinessPartnerSelected applies any partner that comes back as
    /// BusinessPartnerSelectedMessage.
    /// </summary>
    private async Task OpenBusinessPartnerPage()
    {
        if (IsRunning)
            return;

        ZalvonoException myEx = ZalvonoException.GetDefault();

        try
        {
            IsRunning = true;

            if (ReleaseNote_Selected?.Document_BusinessPartner == null)
            {
                myEx = ZalvonoException.Get("Obchodný partner nie je zadaný. Opakujte načítanie výdajky.", 0,
                    ZalvonoException.enm_ExceptionTypes.Other);
                ShowErrorPopup(myEx);
                return;
            }

            _AppEngine.RunTimeData.BusinessPartnerFeatures.Document_BusinessPartner_Selected =
                ReleaseNote_Selected?.Document_BusinessPartner;
            await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.BusinessPartner, true);
            return;
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - OpenBussinesPartnerPage: {exception.Message}.");
            return;
        }
        finally
        {
            IsRunning = false;
        }
    }

    /// <summary>
    /// Ignored while IsRunning. A new note is added and an existing one updated, each on a worker
    /// thread. Success shows a toast for 3000 ms and pops the page; failure shows an error popup
    /// and the page stays open.
    /// </summary>
    private async Task SaveReleaseNote()
    {
        if (IsRunning)
            return;

        try
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            IsRunning = true;
            // For store-to-store circulation, the target store is saved in the partner's Name
            // field. z_LoadProperties does the reverse by matching Stock.Name against
            // Document_BusinessPartner.Name, so the two must stay in step. Without a target store
            // the document is not sent and the user is told to pick one.
            if (prp_ReleaseNotesMovementDocument_Type.Circulation == MovementDocument_Type.enm_CirculationTypes.Stocks)
            {
                if (StockInto == null)
                {
                    myEx = ZalvonoException.Get("Je potrebné vybrať cieľový sklad.");
                    ShowErrorPopup(myEx);
                    return;
                }

                ReleaseNote_Selected.Document_BusinessPartner.Name = StockInto.Name;
            }

            OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE tmp_ResultValueOfRecordBase = null;
            if (_AppEngine.RunTimeData.ReleaseNoteFeatures.IsNew)
            {
                myEx = await Task.Run(() => _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Add(ReleaseNote_Selected, ref tmp_ResultValueOfRecordBase));
                if (!myEx.Result)
                {
                    // Error number 9177 on add is handled as a success. A warning with the note's
                    // RecordGUID and the user's short name goes to analytics, a success toast
                    // shows, and the page pops.
                    if (myEx.ErrNumber == 9177)
                    {
                        _AppEngine.TrackAnalytics(TraceEventType.Warning, 1, "Neprišla odpoveď pri uložení výdajky, posiela sa už ako update.", $"{DateTime.Now} SaveReleaseNote - Identifikátor výdajky - '{ReleaseNote_Selected.RecordGUID ?? string.Empty}'.  Používateľ - {_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.ShortName ?? string.Empty}");
                        myEx.Message = "Výdajka bola úspešne odoslaná a uložená.";
                        this.ShowSuccessToastPopup(myEx.Message, false, 3000);
                        await Application.Current.MainPage.Navigation.PopAsync();
                        return;
                    }

                    ShowErrorPopup(myEx);
                }
                else
                {
                    this.ShowSuccessToastPopup(myEx.Message, false, 3000);
                    await Application.Current.MainPage.Navigation.PopAsync();
                }
            }
            else
            {
                // A stored store-to-store note that already has a receive note in the target store
                // cannot be updated. An info popup names the target store, and nothing is sent.
                if (prp_ReleaseNotesMovementDocument_Type.Circulation == MovementDocument_Type.enm_CirculationTypes.Stocks
                    && ReleaseNote_Selected.DocumentDestination_Type == Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote.enm_DocumentDestination_Type.ReceiveNote)
                {
                    myEx.Message = "Nie je možné zmeniť tento doklad, pretože k nemu už bola vytvorená príjemka v cieľovom sklade '" + ReleaseNote_Selected.Document_BusinessPartner.Name + "'.";
                    ShowInfoPopup(myEx.Message);
                    return;
                }

                myEx = await Task.Run(() => _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Update(ReleaseNote_Selected, ref tmp_ResultValueOfRecordBase));
                if (!myEx.Result)
                {
                    ShowErrorPopup(myEx);
                    return;
                }
                else
                {
                    this.ShowSuccessToastPopup(myEx.Message, false, 3000);
                    await Application.Current.MainPage.Navigation.PopAsync();
                }
            }
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - SaveReleaseNote: {exception.Message}.");
        }
        finally
        {
            IsRunning = false;
        }
    }

    /// <summary>
    /// Toggles the search bar, and the icon color follows the new state.
    /// </summary>
    private void ShowHideSearchBar()
    {
        IsSearchBarVisible = !IsSearchBarVisible;
        OnPropertyChanged(nameof(IsSearchBarVisible));
        OnPropertyChanged(nameof(SearchIconColor));
    }

    /// <summary>
    /// Searches stock cards by SearchText_Popup for the note's partner on a worker. Several results
    /// open a picker page with models priced at the partner's price level for outgoing movement.
    /// One result becomes the selected card and is announced with a null StockCardPickedMessage,
    /// which StockCardPicked turns into a new item. No result ends as success with nothing opened.
    /// </summary>
    private async Task<ZalvonoException> StockCards_WSFind()
    {
        ZalvonoException myEx = ZalvonoException.GetDefault();

        try
        {
            string[] tmp_SearchTextArray = new string[] { SearchText_Popup };
            myEx = await Task.Run(() => _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find
            (
                tmp_SearchTextArray,
                _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.Document_BusinessPartner.IDNum
            ));

            if (!myEx.Result)
            {
                return myEx;
            }

            // Cleared before choosing, so no earlier card remains selected when the picker opens.
            if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;

            if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards.Count > 1)
            {
                ObservableCollection<StockCardModel> tmp_StockCardsCollection = new();

                myEx = _AppEngine.RunTimeData.StockCardsFeatures.StockCardModels_StockCardPicker_ReleaseNote(
                    ref tmp_StockCardsCollection,
                    ReleaseNote_Selected.Document_BusinessPartner.LS_Pricing_PriceLevel,
                    UnitInfo.enm_UnitMovementType.Outcoming);
                if (!myEx.Result)
                    return myEx;

                StockCardPickerPage tmp_StockCardPickerPage = new(tmp_StockCardsCollection);
                // Pushed through the main thread, because callers such as the scanner handler run
                // this method off it.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_StockCardPickerPage, false);
                });
            }
            else if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards.Count == 1)
            {
                _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected =
                    _AppEngine.RunTimeData.StockCardsFeatures.StockCards[0];
                WeakReferenceMessenger.Default.Send(new StockCardPickedMessage(null));
            }

            myEx.Result = true;
        }
        catch (Exception exception)
        {
            _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                $"{getClassName()} - StockCards_Find: {exception.Message}.");
            // Any exception becomes an error result carrying the exception message, which
            // FindStockCard shows.
            myEx = ZalvonoException.Get(String.Format("Chyba pri hľadaní skladovej karty. {0}", exception.Message), 0,
                ZalvonoException.enm_ExceptionTypes.Other);
        }

        return myEx;
    }

    /// <summary>
    /// Searches the items already on the note by SearchText_Popup, using the user's find method
    /// converted for that text. Empty text fails with a message. Several matches open an item
    /// picker page; one match is announced by RecordGUID with StockCardPickedMessage, which
    /// StockCardPicked stocks out; no match ends as success with nothing opened.
    /// </summary>
    private async Task<ZalvonoException> StockCards_FindExisting()
    {
        ZalvonoException myEx = ZalvonoException.GetDefault();

        // The lambda assigns myEx, which is returned once the awaited task finishes.
        await Task.Run(async () =>
        {
            try
            {
                if (string.IsNullOrEmpty(SearchText_Popup))
                {
                    myEx = ZalvonoException.Get("Zadajte text pre vyhľadávanie.", 0, ZalvonoException.enm_ExceptionTypes.Other);
                    return;
                }

                List<StockDocumentItem> tmp_StockDocumentItem = new();
                myEx = ReleaseNote_Selected.FindItem(SearchText_Popup, _AppEngine.RunTimeData.StockCardsFeatures.FindMethodConvert(SearchText_Popup,
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod), out tmp_StockDocumentItem);
                if (!myEx.Result)
                {
                    return;
                }

                // Cleared before choosing, so no earlier item stays selected.
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockDocumentItem_Selected != null)
                    _AppEngine.RunTimeData.StockCardsFeatures.StockDocumentItem_Selected = null;

                if (tmp_StockDocumentItem.Count() > 1)
                {
                    StockDocumentItemPickerPage tmp_StockDocumentItemPickerPage = new StockDocumentItemPickerPage(tmp_StockDocumentItem);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_StockDocumentItemPickerPage, false);
                    });
                }
                else if (tmp_StockDocumentItem.Count == 1)
                {
                    WeakReferenceMessenger.Default.Send(new StockCardPickedMessage(tmp_StockDocumentItem[0].ItemValues.RecordGUID));
                }

                myEx.Result = true;

                await Task.Delay(0);
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3,
                    $"{getClassName()} - StockCards_FindExisting: {exception.Message}.");
                myEx = ZalvonoException.Get(String.Format("Chyba pri hľadaní položky. {0}", exception.Message), 0,
                    ZalvonoException.enm_ExceptionTypes.Other);
            }
        });

        return myEx;
    }

    /// <summary>
    /// When disposing, it drops the note reference, removes every messenger subscription of this
    /// object, including the scanner one, and disposes the shipping page. The swiped row is cleared
    /// in both cases. Exceptions are swallowed, and the object is marked disposed either way, so
    /// later calls do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            try
            {
                if (disposing)
                {
                    ReleaseNote_Selected = null;
                    
                    // Detach message subscriptions.
                    WeakReferenceMessenger.Default.UnregisterAll(this);

                    if (tmp_ShippingPage != null)
                    {
                        tmp_ShippingPage.Dispose();
                        tmp_ShippingPage = null;
                    }
                }

                if (ReleaseNoteItemModel_Swiped != null)
                {
                    ReleaseNoteItemModel_Swiped = null;
                }
            }
            catch
            {
                // ignored
            }

            disposedValue = true;
        }
    }

    /// <summary>
    /// Calls the disposing overload, then tells the garbage collector that no finalizer work
    /// remains.
    /// </summary>
    public void Dispose()
    {
        // Nemeňte tento kód. V metóde Dispose(bool disposing) umiestnite kód na vyčistenie.
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Both circulation flags are false while no movement type is set, and at most one of them is
    /// true at a time.
    /// </summary>
    public bool IsCirculationTypeBusinessPartner =>
        ReleaseNotesMovementDocument_Type == null ? false :
        ReleaseNotesMovementDocument_Type.Circulation == MovementDocument_Type.enm_CirculationTypes.BusinessPartner;
    
    public bool IsCirculationTypeStocks =>
        ReleaseNotesMovementDocument_Type == null ? false :
        ReleaseNotesMovementDocument_Type.Circulation == MovementDocument_Type.enm_CirculationTypes.Stocks;

    #endregion
}
