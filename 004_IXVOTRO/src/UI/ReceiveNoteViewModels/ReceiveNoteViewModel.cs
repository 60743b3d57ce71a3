/*
 * View model of the page that edits one receive note. It loads the note held in
 * ReceiveNoteFeatures.ReceiveNote_Selected into bindable properties and ReceiveNoteItemModel rows,
 * and writes header edits straight back to that note. Commands created in the constructor start
 * the search, scan, new-item, stock-in, partner and save flows. Answers from picker pages come
 * back as messages subscribed through RegisterAll. Several handlers refuse to start while
 * IsRunning is set, and NotifyReceiveNoteChanged sets IsReceiveNoteChanged, which makes GoBack ask
 * before leaving. Much state passes between flows through _AppEngine.RunTimeData (the selected
 * card, barcode and note item), so the order in which the flows set it matters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using static IXVOTRO.AppEngine.AppConfiguration.SearchSettings;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Helpers;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Messages.IxvotroPopup;
using IXVOTRO.Messages.HardwareScanner;

using Xamarin.Forms;
using Command = Xamarin.Forms.Command;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;
using SwipeEndedEventArgs = Syncfusion.ListView.XForms.SwipeEndedEventArgs;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Devices.Barcode;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;

using Rg.Plugins.Popup.Pages;
using Syncfusion.ListView.XForms;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.StockCardPickerPage;
using IXVOTRO.Messages.StockCardVariantPickerPage;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Document;
using IXVOTRO.Messages.Common.ScrollToItem;
using ZXing.Mobile;
using ZXing;
using IXVOTRO.UI.CommonPages.StockCard;
using CommunityToolkit.Mvvm.Input;
using IXVOTRO.Messages.ReceiveNote;
using IXVOTRO.Messages.BusinessPartner;
using IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage;
using Syncfusion.XForms.PopupLayout;
using System.Windows.Input;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using IXVOTRO.UI.CommonPages.StockDocumentItemPicker;
using IXVOTRO.Helpers.Sound;
using IXVOTRO.Resources.Language;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public partial class ReceiveNoteViewModel : BaseViewModel,
        IDisposable,
        IRecipient<StockCardPickedMessage>,
        IRecipient<StockCardVariantPickedOnDocumentMessage>,
        IRecipient<ReceiveNoteItemsUpdateMessage>,
        IRecipient<BusinessPartnerSelectedMessage>

    {
        #region Constants
        /// <summary>
        /// Payload of the Yes answer in GoBack's confirmation popup. The PopupMessage handler in
        /// RegisterMessages compares against it before leaving without saving.
        /// </summary>
        private const string CLOSE_Receive_NOTE_MESSAGE = "CloseReceiveNoteMessageReceiveNoteViewModel";
        #endregion
        
        #region Properties

        #region Commands

        ICommand _BackCommand;
        /// <summary>
        /// Every command property here follows the same pattern: a backing field, and a setter that
        /// ignores an equal value and raises PropertyChanged otherwise. All of them are assigned in
        /// InitializeCommands.
        /// </summary>
        public ICommand BackCommand
        {
            get { return _BackCommand; }
            private set
            {
                if (_BackCommand == value) return;
                _BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        ICommand _SearchNewStockCardCommand;
        /// <summary>
        /// Runs FindStockCard on the current popup search text, the same search a hardware scan
        /// starts.
        /// </summary>
        public ICommand SearchNewStockCardCommand
        {
            get { return _SearchNewStockCardCommand; }
            private set
            {
                if (_SearchNewStockCardCommand == value) return;
                _SearchNewStockCardCommand = value;
                OnPropertyChanged(nameof(SearchNewStockCardCommand));
            }
        }

        ICommand _SearchNewStockCardPhotoScanCommand;
        /// <summary>
        /// Scans with the camera, then feeds the decoded text into FindStockCard.
        /// </summary>
        public ICommand SearchNewStockCardPhotoScanCommand
        {
            get { return _SearchNewStockCardPhotoScanCommand; }
            private set
            {
                if (_SearchNewStockCardPhotoScanCommand == value) return;
                _SearchNewStockCardPhotoScanCommand = value;
                OnPropertyChanged(nameof(SearchNewStockCardPhotoScanCommand));
            }
        }

        ICommand _AddNonStockItemCommand;
        public ICommand AddNonStockItemCommand
        {
            get { return _AddNonStockItemCommand; }
            private set
            {
                if (_AddNonStockItemCommand == value) return;
                _AddNonStockItemCommand = value;
                OnPropertyChanged(nameof(AddNonStockItemCommand));
            }
        }

        ICommand _ReceiveNoteItemClickedCommand;
        public ICommand ReceiveNoteItemClickedCommand
        {
            get { return _ReceiveNoteItemClickedCommand; }
            private set
            {
                if (_ReceiveNoteItemClickedCommand == value) return;
                _ReceiveNoteItemClickedCommand = value;
                OnPropertyChanged(nameof(ReceiveNoteItemClickedCommand));
            }
        }
        
        ICommand _OpenNewItemSearchCommand;
        public ICommand OpenNewItemSearchCommand
        {
            get { return _OpenNewItemSearchCommand; }
            private set
            {
                if (_OpenNewItemSearchCommand == value) return;
                _OpenNewItemSearchCommand = value;
                OnPropertyChanged(nameof(OpenNewItemSearchCommand));
            }
        }

        ICommand _SendReceiveNoteCommand;
        public ICommand SendReceiveNoteCommand
        {
            get { return _SendReceiveNoteCommand; }
            private set
            {
                if (_SendReceiveNoteCommand == value) return;
                _SendReceiveNoteCommand = value;
                OnPropertyChanged(nameof(SendReceiveNoteCommand));
            }
        }
        
        ICommand _OpenBussinessPartnerPageCommand;
        public ICommand OpenBussinessPartnerPageCommand
        {
            get { return _OpenBussinessPartnerPageCommand; }
            private set
            {
                if (_OpenBussinessPartnerPageCommand == value) return;
                _OpenBussinessPartnerPageCommand = value;
                OnPropertyChanged(nameof(OpenBussinessPartnerPageCommand));
            }
        }
        
        /// <summary>
        /// This command and the next two have public setters, unlike the other commands here.
        /// </summary>
        ICommand _ShowSearchBarCommand;
        public ICommand ShowSearchBarCommand
        {
            get { return _ShowSearchBarCommand; }
            set
            {
                if (_ShowSearchBarCommand == value) return;
                _ShowSearchBarCommand = value;
                OnPropertyChanged(nameof(ShowSearchBarCommand));
            }
        }

        ICommand _SfListViewSwipeEndedCommand;
        public ICommand SfListViewSwipeEndedCommand
        {
            get { return _SfListViewSwipeEndedCommand; }
            set
            {
                if (_SfListViewSwipeEndedCommand == value) return;
                _SfListViewSwipeEndedCommand = value;
                OnPropertyChanged(nameof(SfListViewSwipeEndedCommand));
            }
        }
        
        ICommand _RightSwipeTapCommand;
        public ICommand RightSwipeTapCommand
        {
            get { return _RightSwipeTapCommand; }
            set
            {
                if (_RightSwipeTapCommand == value) return;
                _RightSwipeTapCommand = value;
                OnPropertyChanged(nameof(RightSwipeTapCommand));
            }
        }
        
        ICommand _LeftSwipeTapCommand;
        public ICommand LeftSwipeTapCommand
        {
            get { return _LeftSwipeTapCommand; }
            private set
            {
                if (_LeftSwipeTapCommand == value) return;
                _LeftSwipeTapCommand = value;
                OnPropertyChanged(nameof(LeftSwipeTapCommand));
            }
        }
        
        ICommand _MenuItemPressedCommand;
        public ICommand MenuItemPressedCommand
        {
            get { return _MenuItemPressedCommand; }
            private set
            {
                if (_MenuItemPressedCommand == value) return;
                _MenuItemPressedCommand = (value);
                OnPropertyChanged(nameof(MenuItemPressedCommand));
            }
        }
        
        ICommand _SwitchToggleCommand;
        public ICommand SwitchToggleCommand
        {
            get { return _SwitchToggleCommand; }
            private set
            {
                if (_SwitchToggleCommand == value) return;
                _SwitchToggleCommand = (value);
                OnPropertyChanged(nameof(SwitchToggleCommand));
            }
        }

        /// <summary>
        /// Bound to the same handler as LeftSwipeTapCommand. It opens the stock-in popup only in
        /// stock-in mode; otherwise it opens the stock card detail.
        /// </summary>
        ICommand _OpenStockInPopUpCommand;
        public ICommand OpenStockInPopUpCommand
        {  
            get { return _OpenStockInPopUpCommand; }
            private set
            {
                if (_OpenStockInPopUpCommand == value) return;
                _OpenStockInPopUpCommand = value;
                OnPropertyChanged(nameof(OpenStockInPopUpCommand));
            }
        }

        ICommand _StockInButtonPressedPopupCommand;
        public ICommand StockInButtonPressedPopupCommand
        {
            get { return _StockInButtonPressedPopupCommand; }
            private set
            {
                if (_StockInButtonPressedPopupCommand == value) return;
                _StockInButtonPressedPopupCommand = value;
                OnPropertyChanged(nameof(StockInButtonPressedPopupCommand));
            }

        }

        ICommand _StockInToolbarButtonComand;
        /// <summary>
        /// Flips the page's stock-in mode and its button colour. See StockInToolbarButtonPressed.
        /// </summary>
        public ICommand StockInToolbarButtonComand
        {
            get { return _StockInToolbarButtonComand; }
            private set
            {
                if (_StockInToolbarButtonComand == value) return;
                _StockInToolbarButtonComand = value;
                OnPropertyChanged(nameof(StockInToolbarButtonComand));
            }
        }

        ICommand _StockInAndUpdateNoteButtonPressedPopupCommand;
        /// <summary>
        /// Writes the entered amount into the note line's amount and then stocks it in. See
        /// StockInAndUpdateNoteButtonPressed.
        /// </summary>
        public ICommand StockInAndUpdateNoteButtonPressedPopupCommand
        {
            get { return _StockInAndUpdateNoteButtonPressedPopupCommand; }
            private set
            {
                if (_StockInAndUpdateNoteButtonPressedPopupCommand == value) return;
                _StockInAndUpdateNoteButtonPressedPopupCommand = value;
                OnPropertyChanged(nameof(StockInAndUpdateNoteButtonPressedPopupCommand));
            }
        }

        /// <summary>
        /// Row of the last swipe, set by SfListViewSwipeEnded. The swipe buttons, the stock-in
        /// popup properties and the stock-in commands read it without a null check, so a swipe has
        /// to come before them.
        /// </summary>
        public ReceiveNoteItemModel ReceiveNoteItemModel_Swiped;

        #endregion

        // Text získaný z kamery
        private string lc_PhotoScanText = string.Empty;

        /// <summary>
        /// Read from ReceiveNoteFeatures each time. SaveReceiveNote uses the same flag to choose
        /// between adding and updating.
        /// </summary>
        public bool IsNew { get { return _AppEngine.RunTimeData.ReceiveNoteFeatures.IsNew; } }

        // Pohyby v rámci obchodného partnera
        public bool IsCirculationTypeBusinessPartner
        {
            get
            {
                // Without a movement type there is nothing to compare, so the answer is false.
                if (ReceiveNotesMovementDocument_Type == null) return false;
                return ReceiveNotesMovementDocument_Type.Circulation == MovementDocument_Type.enm_CirculationTypes.BusinessPartner;
            }
        }
        
        MovementDocument_Type prp_ReceiveNotesMovementDocument_Type;
        /// <summary>
        /// Movement type chosen on the page. Setting it also writes the type's Name into the note
        /// and refreshes the properties that depend on it.
        /// </summary>
        public MovementDocument_Type ReceiveNotesMovementDocument_Type
        {

            get => prp_ReceiveNotesMovementDocument_Type;
            set
            {

                // The static Equals handles null on either side, so assigning the current type
                // again does nothing.
                if (Equals(prp_ReceiveNotesMovementDocument_Type, value)) return;

                try
                {

                    // A null type is ignored and the old one stays.
                    if (value == null) return;

                    // The first assignment, made while loading, does not mark the note as changed
                    // nor save the type as the last one chosen; only later switches by the user do.
                    if (prp_ReceiveNotesMovementDocument_Type != null)
                    {
                        // dáme vedieť formulárom že prišlo k zmene
                        NotifyReceiveNoteChanged();

                        // iba pri zmene používateľom sa nastaví hodnota nastavovacej metódy v configu
                        _AppEngine.RunTimeData.ReceiveNoteFeatures.MovementDocument_Type_Selected = value;
                    }

                    // uložíme aktuálne vybraný pohyb
                    prp_ReceiveNotesMovementDocument_Type = value;

                    OnPropertyChanged(nameof(IsCirculationTypeBusinessPartner));

                    // pohyb do receiveNote
                    ReceiveNote_Selected.MovementDocumentType = value.Name;

                    // ShowForeignCurrency is raised because its getter returns the type's
                    // ForeignCurrency flag.
                    OnPropertyChanged(nameof(ReceiveNotesMovementDocument_Type));
                    OnPropertyChanged(nameof(ShowForeignCurrency));
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: {nameof(ReceiveNotesMovementDocument_Type)} {e.Message}.");
                }

            }

        }

        public ObservableCollection<MovementDocument_Type> ReceiveNotesMovementDocument_Type_List
        {
            // Read from ReceiveNoteFeatures on every access; no copy is kept here.
            get => _AppEngine.RunTimeData.ReceiveNoteFeatures.MovementDocument_Type_List;
        }

        cls_ForeignCurrencyInfo prp_ForeignCurrency;
        public cls_ForeignCurrencyInfo ForeignCurrency
        {

            get => prp_ForeignCurrency;
            set
            {

                // An equal currency, or one null on both sides, returns without touching the note.
                if (Equals(prp_ForeignCurrency, value)) return;

                try
                {

                    // A null currency is ignored and the old one stays.
                    if (value == null) return;

                    // As with the movement type, the first assignment does not mark the note
                    // changed. z_LoadProperties also sets the backing field directly, so loading
                    // never runs this branch.
                    if (prp_ForeignCurrency != null)
                    {
                        // dáme vedieť formulárom že prišlo k zmene
                        NotifyReceiveNoteChanged();
                    }

                    // iba pri zmenách v property sa nastaví hodnota nastavovacej metódy v receiveNoteFeatures
                    if (value != prp_ForeignCurrency) _AppEngine.RunTimeData.ReceiveNoteFeatures.ForeignCurrency_Selected = value;

                    // uložíme aktuálne vybranú menu
                    prp_ForeignCurrency = value;

                    // The note stores only the currency's Code, not the object.
                    ReceiveNote_Selected.PriceValues.FC_Code = value.Code;
                    
                    OnPropertyChanged(nameof(ForeignCurrency));

                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: {nameof(ForeignCurrency)} {e.Message}.");
                }

            }

        }

        public ObservableCollection<cls_ForeignCurrencyInfo> ForeignCurrency_List
        {
            // A new collection is built from the configured currency list on every read, so two
            // reads return two instances.
            get => new ObservableCollection<cls_ForeignCurrencyInfo>(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Currency_List);
        }

        public bool ShowForeignCurrency
        {
            get
            {

                // nie je vybraný typ pohybu
                if (prp_ReceiveNotesMovementDocument_Type == null) return false;

                // načítame posledú uloženú
                if (ReceiveNote_Selected.PriceValues.FC_Code == null)
                {
                    // Side effect of a getter: when the note has no currency code yet, the last
                    // currency the user chose is written into it, and ForeignCurrency is set from
                    // the note's currency object. That setter marks the note changed if a currency
                    // was already set.
                    ReceiveNote_Selected.PriceValues.FC_Code = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ForeignCurrency_LastTimeSelected;
                    ForeignCurrency = ReceiveNote_Selected.ForeignCurrency_Object;
                }

                // The answer comes only from the movement type's flag. The currency default above
                // is applied first, whatever that flag is.
                return prp_ReceiveNotesMovementDocument_Type.ForeignCurrency;

            }
        }

        private ReceiveNote receiveNote_Selected;
        public ReceiveNote ReceiveNote_Selected
        {
            get { return receiveNote_Selected; }
            set
            {
                if (Equals(receiveNote_Selected, value)) return;

                receiveNote_Selected = value;
                // Raises the values derived from the note. Header strings such as ExternalDocument
                // are copied from the note only in z_LoadProperties.
                OnPropertyChanged(nameof(ShowForeignCurrency));
                OnPropertyChanged(nameof(lbl_TitleItems));
                OnPropertyChanged(nameof(BusinessPartnerType));
                OnPropertyChanged(nameof(ReceiveNote_Selected));
            }
        }

        private ReceiveNoteModel receiveNoteModel;
        public ReceiveNoteModel ReceiveNoteModel
        {
            get { return receiveNoteModel; }
            set
            {
                if (Equals(receiveNoteModel, value)) return;

                receiveNoteModel = value;
                // StockInButtonColor reads ReceiveNoteModel.StockInMode, so a new model also
                // refreshes the button colour.
                OnPropertyChanged(nameof(StockInButtonColor));
                OnPropertyChanged(nameof(ReceiveNoteModel));
            }
        }

        private ObservableCollection<ReceiveNoteItemModel> receiveNoteItemModel_List;
        public ObservableCollection<ReceiveNoteItemModel> ReceiveNoteItemModel_List
        {
            get { return receiveNoteItemModel_List; }
            set
            {
                // Replacing the collection raises this property. Edits made in place rely on
                // ObservableCollection's own notifications.
                if (Equals(receiveNoteItemModel_List, value)) return;

                receiveNoteItemModel_List = value;
                OnPropertyChanged(nameof(ReceiveNoteItemModel_List));
            }
        }

        List<MenuItem> menuItems;
        public List<MenuItem> MenuItems
        {
            get { return menuItems; }
            set
            {
                if (Equals(menuItems, value)) return;

                menuItems = value;
                OnPropertyChanged(nameof(MenuItems));

            }
        }

        private string _SearchText;
        public string SearchText
        {
            get { return _SearchText; }

            set
            {
                if (_SearchText == value) return;

                _SearchText = value;
                // SearchIconColor depends on whether SearchText is empty, so it is refreshed with
                // the text.
                OnPropertyChanged(nameof(SearchIconColor));
                OnPropertyChanged(nameof(SearchText));

            }
        }

        /// <summary>
        /// RegisterDecodedBarcodeMessage writes this field directly and raises SearchText_Popup
        /// itself once the final text is known.
        /// </summary>
        private string _SearchText_Popup;

        /// <summary>
        /// Text of the new-item search popup, filled by typing, by a hardware scan or by the camera
        /// scan. FindStockCard and both lookups read it, and StockCardPicked and NewReceiveNoteItem
        /// clear it after use.
        /// </summary>
        public string SearchText_Popup
        {
            get { return _SearchText_Popup; }

            set
            {
                if (_SearchText_Popup == value) return;

                _SearchText_Popup = value;
                OnPropertyChanged(nameof(SearchText_Popup));

            }
        }

        public string lbl_TitleItems
        {
            // The resource label followed by the item count in brackets; for example, a note with
            // 7 items shows the label and [7]. Without a note, the count is 0.
            get { return $"{AppResources.lbl_ReleaseNote_Items} [{(ReceiveNote_Selected == null ? 0 : ReceiveNote_Selected.Items.Count)}]"; }
        }

        // Chceck pre zobrazenie vyskladnovacej ikony pre príjemky
        bool prp_IsStockInIconVisible;
        public bool IsStockInIconVisible
        {
            get => prp_IsStockInIconVisible;
            set
            {
                if (prp_IsStockInIconVisible == value) return;
                prp_IsStockInIconVisible = value;
                OnPropertyChanged(nameof(IsStockInIconVisible));
            }
        }

        public string BusinessPartnerType
        {
            get
            {
                string result = "";

                if (ReceiveNote_Selected == null) return result;
                if ((ReceiveNote_Selected.Document_BusinessPartner.IdentificationNumber !=null
                    || ReceiveNote_Selected.Document_BusinessPartner.IdentificationNumber?.ToString().Length<1)) return "Y";
                return result;
            }
               
        }

        // Vyhľadávací panel
        bool prp_IsSearchBarVisible;
        /// <summary>
        /// Toggled by ShowHideSearchBar. The setter also refreshes SearchIconColor.
        /// </summary>
        public bool IsSearchBarVisible
        {
            get => prp_IsSearchBarVisible;
            set
            {
                if (prp_IsSearchBarVisible == value) return;
                prp_IsSearchBarVisible = value;
                OnPropertyChanged(nameof(SearchIconColor));
                OnPropertyChanged(nameof(IsSearchBarVisible));
            }
        }

        // Ikona pre zobrazenia SearchBaru
        public Color SearchIconColor
        {
            get
            {
                // Three cases in order of priority: an open search bar, then non-empty SearchText,
                // then neither. Each case returns a fixed colour.
                if (IsSearchBarVisible)
                {
                    return Color.FromHex("#DDDDDD");
                }

                if (SearchText != null && SearchText.Length > 0)
                {
                    return Color.FromHex("#519A25");
                }
                else
                {
                    return Color.FromHex("#A1A1A1");
                }
            }
        }

        // Testkuje či nastali zmeny v príjemke
        bool prp_IsReceiveNoteChanged;
        /// <summary>
        /// Set by NotifyReceiveNoteChanged and by some stock-in handlers. GoBack reads it to decide
        /// whether to ask before leaving.
        /// </summary>
        public bool IsReceiveNoteChanged
        {
            get => prp_IsReceiveNoteChanged;
            set
            {
                if (prp_IsReceiveNoteChanged == value) return;
                prp_IsReceiveNoteChanged = value;
                OnPropertyChanged(nameof(IsReceiveNoteChanged));
            }
        }

        public int ScrollToIndex
        {
            // Kept in ReceiveNoteFeatures, where SetItemScrollPosition also writes it, so both
            // read the same position.
            get => _AppEngine.RunTimeData.ReceiveNoteFeatures.ItemScrollPosition;
            set
            {

                if (ScrollToIndex == value) return;

                _AppEngine.RunTimeData.ReceiveNoteFeatures.ItemScrollPosition = value;
                OnPropertyChanged(nameof(ScrollToIndex));

            }
        }

        bool prp_IsSearchPopupOpen;
        /// <summary>
        /// FindStockCard sets this to false before each search, closing the popup.
        /// </summary>
        public bool IsSearchPopupOpen
        {
            get => prp_IsSearchPopupOpen;
            set
            {
                if (prp_IsSearchPopupOpen == value) return;
                prp_IsSearchPopupOpen = value;
                OnPropertyChanged(nameof(IsSearchPopupOpen));
            }
        }

        public List<string> PreferredSearchKey_List
        {
            get
            {
                try
                {
                    return _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey_List;
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(PreferredSearchKey_List)}: Property {e.Message}.");
                    // If the settings can't be read, an empty list is returned so the picker still
                    // has something to bind.
                    return new List<string>();
                }

            }
        }

        string _SelectedSearchKey;
        public string SelectedSearchKey
        {
            get { return _SelectedSearchKey; }
            set
            {
                if (_SelectedSearchKey == value) return;

                _SelectedSearchKey = value;

                // Each change is saved to the search settings at once. This includes the
                // assignment in z_LoadProperties, which saves the stored value back unless it is
                // null.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.Save();

                OnPropertyChanged(nameof(SelectedSearchKey));

            }
        }

        // Naskladnenie položiek za účelom naplnenia položiek. Nadpis popupu
        public string StockInPopupTitle
        {
            get => $"{AppResources.lbl_StockIn}  {ReceiveNoteItemModel_Swiped.Name}";
        }

        public string AmountTitle
        {
            get
            {
                try
                {
                    // On any error, for example when no row has been swiped yet, the failure is
                    // logged and the title is empty.
                    var unitName = ReceiveNoteItemModel_Swiped.Unit.FormatUnitString();
                    return $"{AppResources.lbl_Amount} {unitName}";
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(InitializeCommands)}: {e.Message}.");
                }

                return "";
            }
        }

        public bool IsWarningOnStockInVisible
        {
            // The warning shows whenever the entered amount differs from the line's Amount_Unit;
            // for example, 8 entered against a line of 10.
            get { return ReceiveNoteItemModel_Swiped.Amount_Unit != ReceiveNoteItemModel_Swiped.AmountStockIn_UserEntered; }
        }

        public decimal StockInPopupNumericUpDownValue
        {
            get => ReceiveNoteItemModel_Swiped.AmountStockIn_UserEntered;
            set
            {
                // The value lives in the swiped row's AmountStockIn_UserEntered, so each row keeps
                // its own entry between swipes.
                if (decimal.Equals(StockInPopupNumericUpDownValue, value)) return;

                ReceiveNoteItemModel_Swiped.AmountStockIn_UserEntered = value;
                OnPropertyChanged("AmountToStockIn");
                // The warning is refreshed together with the value, because it compares this value
                // with Amount_Unit.
                OnPropertyChanged(nameof(IsWarningOnStockInVisible));
                OnPropertyChanged(nameof(StockInPopupNumericUpDownValue));
            }
        }

        public string StockInPopupWarning
        {
            // Both popup texts insert the line's Amount_Unit and its formatted unit into a
            // resource string.
            get => string.Format(AppResources.lbl_StockIn_Popup_Alert, $"{ReceiveNoteItemModel_Swiped.Amount_Unit} {ReceiveNoteItemModel_Swiped.Unit.FormatUnitString()}");
        }

        public string StockInPopupAmountLabel
        {
            get => string.Format(AppResources.lbl_StockIn_Popup_Amount, $"{ReceiveNoteItemModel_Swiped.Amount_Unit} {ReceiveNoteItemModel_Swiped.Unit.FormatUnitString()}");
        }

        public Color StockInButtonColor
        {
            get
            {
                // Depends on ReceiveNoteModel.StockInMode. StockInToolbarButtonPressed raises this
                // property after flipping the mode.
                if (ReceiveNoteModel.StockInMode)
                {
                    return Color.FromHex("#519A25");
                }
                else
                {
                    return Color.FromHex("#353535");

                }
            }
        }

        string prp_ExternalDocument = "";
        public string ExternalDocument
        {
            get => prp_ExternalDocument;
            set
            {
                if (prp_ExternalDocument == value) return;
                prp_ExternalDocument = value;
                OnPropertyChanged(nameof(ExternalDocument));
                // The note is marked changed only when its stored value differs. The load in
                // z_LoadProperties copies the note's own value, so it does not count as an edit.
                if (ReceiveNote_Selected.ExternalDocument != value) NotifyReceiveNoteChanged();
                ReceiveNote_Selected.ExternalDocument = value;
            }
        }

        string prp_EntryOrderNumber = "";
        /// <summary>
        /// Same pattern as ExternalDocument: the change flag is set only when the note held a
        /// different value.
        /// </summary>
        public string EntryOrderNumber
        {
            get => prp_EntryOrderNumber;
            set
            {
                if (prp_EntryOrderNumber == value) return;
                prp_EntryOrderNumber = value;
                OnPropertyChanged(nameof(EntryOrderNumber));
                if (ReceiveNote_Selected.EntryOrderNumber != value) NotifyReceiveNoteChanged();
                ReceiveNote_Selected.EntryOrderNumber = value;
            }
        }

        string prp_DeliveryNoteNumber = "";
        /// <summary>
        /// Same pattern as ExternalDocument.
        /// </summary>
        public string DeliveryNoteNumber
        {
            get => prp_DeliveryNoteNumber;
            set
            {
                if (prp_DeliveryNoteNumber == value) return;
                prp_DeliveryNoteNumber = value;
                OnPropertyChanged(nameof(DeliveryNoteNumber));
                if (ReceiveNote_Selected.DeliveryNoteNumber != value) NotifyReceiveNoteChanged();
                ReceiveNote_Selected.DeliveryNoteNumber = value;
            }
        }

        public string FindItemPopupTitle
        {
            get
            {
                // Chosen from the user setting, not from ReceiveNoteModel.StockInMode, matching
                // FindStockCard, which also branches on the setting.
                return _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_StockInMode ? AppResources.lbl_StockDocumentFind : AppResources.lbl_AddNewItem;
            }
        }
        #endregion
        
        #region Inicialize

        public ReceiveNoteViewModel()
        {
            // err: Trieda: ReceiveNoteViewModel, Komponenta: Constructor
            try
            {
                // The order matters. Commands come first, then z_LoadProperties sets the note and
                // rows that the message handlers use, then the subscriptions, then the menu. One
                // try covers all four steps, so a failure skips the later ones and is only logged.
                InitializeCommands();
                z_LoadProperties();
                RegisterMessages();
                Create_Menu();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: Constructor {e.Message}.");
            }
        }

        // Sem vkladaj všetky inicializačné príkazy
        private void InitializeCommands()
        {
            // err: Trieda: ReceiveNoteViewModel, Komponenta: InitializeCommands
            try
            {
                #region FillCommands
                
                // Goes through the GoBack override, so the confirmation for a changed note
                // applies.
                BackCommand = new Command(async () => await GoBack());
                // The tapped row is passed on to ReceiveNoteItemClick.
                ReceiveNoteItemClickedCommand = new Command<ReceiveNoteItemModel>(async (ReceiveNoteItemModel) => await ReceiveNoteItemClick(ReceiveNoteItemModel));
                SearchNewStockCardCommand = new Command(async () => await FindStockCard());
                SearchNewStockCardPhotoScanCommand = new Command(async () => await z_PhotoScanDecode());
                OpenNewItemSearchCommand = new Command(async () => await OpenNewItemSearchPopup());
                // A new non-stock item: the item selected before (the last one opened) is not the one to edit.
                AddNonStockItemCommand = new Command(async () => { _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected = null; await AddNonStockItem(); });
                SendReceiveNoteCommand = new Command(async () => await SaveReceiveNote());
                OpenBussinessPartnerPageCommand = new Command(async () => await OpenBussinesPartnerPage());
                ShowSearchBarCommand = new Command(() => ShowHideSearchBar());
                SfListViewSwipeEndedCommand = new Command<SwipeEndedEventArgs>(async (SwipeEndedEventArgs) => await SfListViewSwipeEnded(SwipeEndedEventArgs));
                RightSwipeTapCommand = new Command(async () => await RightSwipeTaped());
                LeftSwipeTapCommand = new Command(async () => await LeftSwipeTapedAsync());
                // Only the item's ID is passed to MenuItemPress.
                MenuItemPressedCommand = new Command<MenuItem>(async (MenuItem) => await MenuItemPress(MenuItem.ID));
                SwitchToggleCommand = new Command<MenuItem>(async (q) => await SwitchToggled(q));
                OpenStockInPopUpCommand = new Command(async () => await LeftSwipeTapedAsync());
                // These three commands run their handlers synchronously on the calling thread,
                // unlike the awaited ones above.
                StockInToolbarButtonComand = new Command(() => StockInToolbarButtonPressed());
                StockInButtonPressedPopupCommand = new Command(() => StockInButtonPressed());
                StockInAndUpdateNoteButtonPressedPopupCommand = new Command(() => StockInAndUpdateNoteButtonPressed());

                #endregion

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(InitializeCommands)}: {e.Message}.");
            }

        }

        private void z_LoadProperties()
        {
            // err: Trieda: ReceiveNoteViewModel, Komponenta: z_LoadProperties
            try
            {
                // Restored first. Its setter also saves the search settings.
                SelectedSearchKey = _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey;

                // Edits made later through this view model go to the note object returned here.
                ReceiveNote_Selected = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected;
                ReceiveNoteModel = new ReceiveNoteModel();
                ReceiveNoteModel.From_ReceiveNote(ReceiveNote_Selected);

                // vyberie typ pohybu podľa nastavenia v ReceiveNotesMovementDocument_Type_List
                ReceiveNotesMovementDocument_Type = ReceiveNote_Selected.MovementDocument_Type_Object;

                // ak má byť mena vybraná tak sa vyberie
                if (ReceiveNotesMovementDocument_Type.ForeignCurrency)
                {
                    // Written to the backing field, bypassing the ForeignCurrency setter. Loading
                    // therefore neither marks the note changed nor saves the currency as last
                    // selected. A type without the ForeignCurrency flag leaves it null.
                    prp_ForeignCurrency = ReceiveNote_Selected.ForeignCurrency_Object;
                }

                // These setters copy the note's own values, so they leave IsReceiveNoteChanged
                // untouched.
                ExternalDocument = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.ExternalDocument;
                EntryOrderNumber = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.EntryOrderNumber;
                DeliveryNoteNumber = _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.DeliveryNoteNumber;

                // One row model per note item. A null Items gives an empty list.
                ReceiveNoteItemModel_List = new ObservableCollection<ReceiveNoteItemModel>();
                foreach (var item in ReceiveNote_Selected.Items ?? Enumerable.Empty<ReceiveNoteItem>())
                {
                    ReceiveNoteItemModel model = new ReceiveNoteItemModel();
                    model.From_ReceiveNoteItem(item);
                    ReceiveNoteItemModel_List.Add(model);
                }

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(z_LoadProperties)} ReceiveNote: {e.Message}.");
            }
        }

        #endregion

        #region Message Receive

        /// <summary>
        /// These Receive methods are what RegisterAll subscribes, and each one only forwards to its
        /// handler. Because this one is async void, the messenger's Send returns as soon as
        /// StockCardPicked first awaits.
        /// </summary>
        async void IRecipient<StockCardPickedMessage>.Receive(StockCardPickedMessage msg)
        {
            await StockCardPicked(msg);
        }

        void IRecipient<StockCardVariantPickedOnDocumentMessage>.Receive(StockCardVariantPickedOnDocumentMessage msg)
        {
            // StockCardVariantPicked is async void and is started without being awaited.
            StockCardVariantPicked(msg);
        }

        void IRecipient<ReceiveNoteItemsUpdateMessage>.Receive(ReceiveNoteItemsUpdateMessage msg)
        {
            ReceiveNoteItemsUpdate();
        }

        void IRecipient<BusinessPartnerSelectedMessage>.Receive(BusinessPartnerSelectedMessage msg)
        {
            BusinessPartnerSelected(msg);
        }
        
        private void RegisterMessages()

        {

            // err: Trieda: ReceiveNoteViewModel, Komponenta: RegisterMessages
            try
            {

                // RegisterAll subscribes this instance once for each IRecipient interface it
                // implements. The messenger holds it weakly, and Dispose unregisters it.
                WeakReferenceMessenger.Default.RegisterAll(this);

                // PopupMessage is not among the IRecipient interfaces, so it needs its own
                // handler. Only a message whose Value equals the close constant does anything.
                WeakReferenceMessenger.Default.Register<PopupMessage>(this, (sender, PopupMessage) =>
                {
                    if (CLOSE_Receive_NOTE_MESSAGE.Equals(PopupMessage.Value))
                    {
                        // Calls base.GoBack, not the override, so leaving after Yes is not asked
                        // about again.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            //  Stlačenie btn x a tak zrušíme spracovanie dokladu a odcestujeme späť. Už nič nerobíme.
                            base.GoBack();
                        });
                    }
                });

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(RegisterMessages)}: {e.Message}.");
            }

        }

        #endregion

        #region Public methods

        // Override base method
        public override async Task GoBack()
        {
            // err: Trieda: ReceiveNoteViewModel, Komponenta: GoBack
            if (IsReceiveNoteChanged)
            {
                // The popup receives a PopupMessage carrying the close constant for the first
                // button and one with a null Value for the second. The RegisterMessages handler
                // acts only on the constant.
                Device.BeginInvokeOnMainThread(() =>
                {
                    ShowTwoButtonPopup(AppResources.msg_ReceiveNote_GoBack, AppResources.msgBox_Yes, AppResources.msgBox_No, new PopupMessage(CLOSE_Receive_NOTE_MESSAGE), new PopupMessage(null), true);
                });
            }
            else
            {
                // An unchanged note leaves at once.
                await base.GoBack();
            }
        }

        /// <summary>
        /// Metoda pre registráciu správ pre SDK UHFRFID
        /// </summary>
        public void RegisterDecodedBarcodeMessage()
        {

            try
            {

                // The hardware-scanner message is subscribed only on Android; elsewhere this does
                // nothing. Registering again without UnregisterDecodedBarcodeMessage in between
                // makes WeakReferenceMessenger throw, and the catch logs that.
                if (Device.RuntimePlatform == "Android")
                {
                    WeakReferenceMessenger.Default.Register<DecodedBarcodeMessage>(this, (sender, DecodedBarcodeMessage) =>
                    {

                        ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                        // An empty barcode is dropped before any state changes.
                        if (string.IsNullOrEmpty(DecodedBarcodeMessage.Value.BarCode)) return;
                        
                        // Written to the backing field without notification, because a weight code
                        // may replace the text below. The change is raised once, after the
                        // branches.
                        _SearchText_Popup = DecodedBarcodeMessage.Value.BarCode;
                        
                        // Ak je to BLUETOOTH2D tak uložíme informáciu o tom aký to bol bárkód
                        if (DecodedBarcodeMessage.Value.BarCodeType == BarcodeCommon.enm_BarCodeType.DataBar)
                        {
                            // Kept in StockFeatures.Barcode_Selected, which NewReceiveNoteItem
                            // later reads to fill the new item from the DataBar.
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = DecodedBarcodeMessage.Value;
                        }
                        // Ak sa jedná o EAN kód v ktorom sa uchováva vážený tovar tak musíme naplniť náš systém atribútmi Barcode_Selected
                        else if (DecodedBarcodeMessage.Value.BarCodeType == BarcodeCommon.enm_BarCodeType.WeightCode)
                        {

                            // Stored so that NewReceiveNoteItem can set the item's amount from
                            // WeightGram.
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = DecodedBarcodeMessage.Value;

                            // akceptujeme len CashRegisterCode kód ktorý neobsahuje variant
                            if (!string.IsNullOrEmpty(DecodedBarcodeMessage.Value.CashRegisterCode))
                            {
                                // A weight code is searched by its CashRegisterCode when it has
                                // one. Otherwise the raw barcode stays as the search text.
                                SearchText_Popup = DecodedBarcodeMessage.Value.CashRegisterCode;
                            }

                        }
                        else
                        {
                            // Any other barcode type clears the stored barcode, so values from an
                            // earlier DataBar or weight scan are not applied to the next item.
                            _AppEngine.RunTimeData.StockFeatures.Barcode_Selected = null;
                        }

                        // The search is then started on a thread-pool thread without awaiting.
                        // FindStockCard's IsRunning check drops a scan that arrives while another
                        // flow is busy.
                        OnPropertyChanged(nameof(SearchText_Popup));

                        // Hľadáme skladovú položku
                        Task.Run(async () => await FindStockCard());

                    });
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(RegisterDecodedBarcodeMessage)}: {e.Message}.");
            }

        }
        
        /// <summary>
        /// Metoda pre zrušenie registrácie správ pre SDK UHFRFID
        /// </summary>
        public void UnregisterDecodedBarcodeMessage()
        {

            try
            {

                if (Device.RuntimePlatform == "Android")
                {
                    // Removes only the barcode subscription. The RegisterAll subscriptions and the
                    // popup handler stay.
                    WeakReferenceMessenger.Default.Unregister<DecodedBarcodeMessage>(this);
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(UnregisterDecodedBarcodeMessage)}: {e.Message}.");
            }

        }

        #endregion

        #region Private methods

        async Task FindStockCard()
        {

            // A call made while another flow holds IsRunning returns at once, so such a scan or
            // search is dropped, not queued.
            if (IsRunning) return;

            // The search popup closes before the lookup; an error popup may follow.
            IsSearchPopupOpen = false;

            // err: Trieda: ReceiveNoteViewModel, Komponenta: FindStockCard
            try
            {

                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                IsRunning = true;
                

                // The user's stock-in setting picks the lookup: among the items already on the
                // note, or the stock card search for new items.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_StockInMode)
                {
                    cls_ZalvonoException = await StockCards_FindExisting();
                    if (!cls_ZalvonoException.Result)
                    {
                        ShowErrorPopup(cls_ZalvonoException);
                        return;
                    }
                }
                else
                {
                    cls_ZalvonoException = await StockCards_WSFind();
                    if (!cls_ZalvonoException.Result)
                    {
                        ShowErrorPopup(cls_ZalvonoException);
                        return;
                    }
                }

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(FindStockCard)}: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

        }

        async Task OpenNewItemSearchPopup()
        {

            if (IsRunning) return;

            // err: Trieda: ReceiveNoteViewModel, Komponenta: OpenNewItemSearchPopup
            try
            {

                IsRunning = true;

                // SfPopupLayout
                SfPopupLayout tmp_Popup = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName("fro_Popup_NewItem") as SfPopupLayout;
                
                // Both the popup and its search bar are found by name on the page at the top of
                // the navigation stack.
                SearchBar tmp_SearchBar = tmp_Popup.FindByName("fro_SearchBar_NewItem") as SearchBar;

                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (tmp_Popup != null)
                    {
                        // Shown on the UI thread. The search bar focus is queued as a further
                        // UI-thread call, so it runs after the popup is shown.
                        tmp_Popup.Show(false);

                        // focus searchbaru
                        if (tmp_SearchBar != null) z_Focus_SearchBar_Popup();
                        await Task.Delay(0);
                    }

                });

                await Task.Delay(0);
                return;

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(OpenNewItemSearchPopup)}: {e.Message}.");
            }
            finally
            {
                // IsRunning drops as soon as the show is queued, before the popup is on screen.
                IsRunning = false;
            }

        }

        async Task AddNonStockItem()
        {
            // err: Trieda: ReceiveNoteViewModel, Komponenta: AddNonStockItem
            try
            {
                // No IsRunning check here: ReceiveNoteItemClick calls this while it already holds
                // IsRunning, and the finally below clears the flag for both.
                IsRunning = true;
                // The page opens with whatever ReceiveNoteItem_Selected holds: null after the add
                // command, or the tapped item after ReceiveNoteItemClick.
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReceiveNoteAddNonStockItemPage, true);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(AddNonStockItem)}: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        // Otvorenie popupu pre naskladnenie položky
        async Task OpenStockInPopup()
        {

            if (IsRunning) return;

            await Task.Run(async () =>
            {

                try
                {

                    IsRunning = true;

                    // Waits the engine's busy-indicator time before the popup is looked up and
                    // shown.
                    await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

                    // Found by name on the top page. If it is missing, the null-conditional below
                    // skips showing it.
                    SfPopupLayout tmp_Popup = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName("fro_Popup_StockIn") as SfPopupLayout;

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(0);
                        tmp_Popup?.Show(false);
                    });

                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - GoBack: {e.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);

            });

        }

        // Otvorenie stránky obchodného partnera
        async Task OpenBussinesPartnerPage()
        {

            if (IsRunning) return;

            // err: Trieda: ReceiveNoteViewModel, Komponenta: OpenBussinesPartnerPage
            try
            {

                IsRunning = true;

                // The note's current partner is placed in the shared selection before the partner
                // page opens. A partner chosen later is applied by BusinessPartnerSelected when
                // its message arrives.
                _AppEngine.RunTimeData.BusinessPartnerFeatures.Document_BusinessPartner_Selected = ReceiveNote_Selected.Document_BusinessPartner;
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.BusinessPartner, true);

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(OpenBussinesPartnerPage)}: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

        }

        // Odoslanie príjemky
        async Task SaveReceiveNote()
        {

            if (IsRunning) return;

            // err: Trieda: ReceiveNoteViewModel, Komponenta: SaveReceiveNote
            try
            {

                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                IsRunning = true;

                // Filled through ref by ReceiveNote_Add or ReceiveNote_Update. Nothing here reads
                // it afterwards.
                OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE tmp_ResultValueOfRecordBase = null;

                // IsNew chooses between adding a new note and updating an existing one. Both calls
                // run on a thread-pool thread.
                if (_AppEngine.RunTimeData.ReceiveNoteFeatures.IsNew)
                {
                    // nová príjemka
                    cls_ZalvonoException = await Task.Run(() => _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Add(ReceiveNote_Selected, ref tmp_ResultValueOfRecordBase));
                    if (!cls_ZalvonoException.Result)
                    {
                        // Error number 9177 from the add call is treated as success: a fixed
                        // message is shown and the page closes, as after a normal save.
                        if (cls_ZalvonoException.ErrNumber == 9177)
                        {
                            cls_ZalvonoException.Message = "Príjemka bola úspešne odoslaná a uložená.";
                            ShowSuccessToastPopup(cls_ZalvonoException.Message, false, 3000);
                            await Application.Current.MainPage.Navigation.PopAsync();
                            return;
                        }

                        ShowErrorPopup(cls_ZalvonoException);
                        return;
                    }

                    // On success, the toast shows the message returned with the result, and the
                    // page is popped.
                    ShowSuccessToastPopup(cls_ZalvonoException.Message, false, 3000);
                    await Application.Current.MainPage.Navigation.PopAsync();
                    return;
                }

                // aktualizácia existujúcej príjemky
                cls_ZalvonoException = await Task.Run(() => _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Update(ReceiveNote_Selected, ref tmp_ResultValueOfRecordBase));
                // A failed update keeps the page open with an error popup, so the user can try
                // again.
                if (!cls_ZalvonoException.Result)
                {
                    ShowErrorPopup(cls_ZalvonoException);
                    return;
                }

                ShowSuccessToastPopup(cls_ZalvonoException.Message, false, 3000);
                await Application.Current.MainPage.Navigation.PopAsync();

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(SaveReceiveNote)}: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

        }

        // Zobrazenie / skrytie vyhľadávacieho panelu
        void ShowHideSearchBar()
        {
            // The setter already raises both properties; the two calls below raise them again.
            IsSearchBarVisible = !IsSearchBarVisible;
            OnPropertyChanged(nameof(IsSearchBarVisible));
            OnPropertyChanged(nameof(SearchIconColor));
        }

        // Otvorenie detailu skladovej karty
        async Task OpenStockCardDetailAsync()
        {

            // Called from LeftSwipeTapedAsync, which does not set IsRunning, so this check blocks
            // only when another flow is busy.
            if (IsRunning) return;

            try
            {

                IsRunning = true;

                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardDetail, true);

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - OpenSettingsAsync: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

        }

        void z_Focus_SearchBar_Popup()
        {

            try
            {

                // Queued on the UI thread. When called from inside the popup's UI-thread lambda,
                // it runs after Show.
                Device.BeginInvokeOnMainThread(async () =>
                {

                    // Looked up by name on the top page each time it runs.
                    SearchBar searchBar = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName("fro_SearchBar_NewItem") as SearchBar;
                    searchBar.Focus();
                    await Task.Delay(0);

                });

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(z_Focus_SearchBar_Popup)}: {e.Message}.");
            }

        }

        void z_RefreshProperties()
        {

            // err: Trieda: ReceiveNoteViewModel, Komponenta: z_RefreshProperties
            try
            {

                // Only the title count and the note binding are raised.
                OnPropertyChanged(nameof(lbl_TitleItems));
                OnPropertyChanged(nameof(ReceiveNote_Selected));

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(z_RefreshProperties)}: {e.Message}.");
            }

        }

        async Task<ZalvonoException> NewReceiveNoteItem(StockCardVariantModel u_Variant = null)
        {

            // Created inside the try and disposed in finally on every exit, early returns
            // included.
            PriceEngine cls_PriceEngine = null;

            // err: Trieda: ReceiveNoteViewModel, Komponenta: NewReceiveNoteItem
            try
            {

                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                // Naplnenie nazov položky
                ReceiveNoteItem cls_ReceiveNoteItem = new ReceiveNoteItem(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);

                // Naplnenie základných atribútov
                cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteItemFeatures.From_StockCard(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected, ref cls_ReceiveNoteItem);
                // The item is filled from the shared StockCard_Selected, so that card has to be
                // set before the call, as the pick handlers do.
                if (!cls_ZalvonoException.Result) return cls_ZalvonoException;

                // zapamätáme si vybraný variant. v prípade že sa nevybral vynecháme, zvyšok ostane neprítomný v prílemke
                if (u_Variant != null)
                {
                    cls_ReceiveNoteItem.ItemValues.IDNum_StockCardVariant = u_Variant.IDNum;
                    cls_ReceiveNoteItem.ItemValues.VariantName = u_Variant.Name;
                }

                // Prepočítame/nastavíme ceny
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.Clear();
                // The price list in DocumentItemPriceFeatures is cleared before a new engine is
                // filled for the selected card, with the argument 1.
                cls_PriceEngine = new PriceEngine();

                ReceiveNote_Selected.PriceEngineSet(ref cls_PriceEngine, _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected, 1);
                // The engine gives its prices in the item's input mode, and they are set below as
                // prices without VAT (a new item starts in the with-VAT mode).
                cls_ReceiveNoteItem.ItemValues._Price_UserInput_VATMode = DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                ReceiveNote_Selected.PriceEngineSetOutputMode(ref cls_PriceEngine, cls_ReceiveNoteItem.ItemValues);

                // A negative index means no default price, and the item keeps the price
                // From_StockCard gave it. Otherwise, the index is also stored in
                // DocumentItemPriceFeatures.
                int intPriceIndex = cls_PriceEngine.GetDefaultPriceIndex();
                if (intPriceIndex >= 0)
                {

                    // našli sme vhodnú cenu zoznamu cien, zoznam cien sa využije v PriceForm na zostavenie zoznamu cien
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = intPriceIndex;

                    // väzbená jednotka
                    if (cls_ReceiveNoteItem.ItemValues.IsUnitOther)
                    {
                        // Without a discount, the engine's Price is set for UnitOther's name.
                        if (cls_PriceEngine.Prices[intPriceIndex].Discount == 0)
                        {
                            // doklad nemá zľavu
                            cls_ReceiveNoteItem.ItemValues.PriceSET(cls_PriceEngine.Prices[intPriceIndex].Price, cls_ReceiveNoteItem.ItemValues.UnitOther.Name, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT);
                        }
                        else
                        {
                            // doklad má zľavu, použijeme cenu bez zľavy
                            cls_ReceiveNoteItem.ItemValues.PriceSET(cls_PriceEngine.Prices[intPriceIndex].PriceBeforeDiscount, cls_ReceiveNoteItem.ItemValues.Unit, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT);
                            // With a discount, PriceBeforeDiscount is entered as the price and the
                            // Discount is stored separately, so the item holds the undiscounted
                            // price plus the discount rather than the already discounted Price.
                            cls_ReceiveNoteItem.ItemValues.Discount = cls_PriceEngine.Prices[intPriceIndex].Discount;
                        }
                    }
                    else
                    {
                        // základné jednotka
                        if (cls_PriceEngine.Prices[intPriceIndex].Discount == 0)
                        {
                            // doklad nemá zľavu
                            cls_ReceiveNoteItem.ItemValues.PriceSET(cls_PriceEngine.Prices[intPriceIndex].Price, cls_ReceiveNoteItem.ItemValues.Unit, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT);
                        }
                        else
                        {
                            // doklad má zľavu, použijeme cenu bez zľavy
                            cls_ReceiveNoteItem.ItemValues.PriceSET(cls_PriceEngine.Prices[intPriceIndex].PriceBeforeDiscount, cls_ReceiveNoteItem.ItemValues.Unit, DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT);
                            // Same split of price and discount for the base unit.
                            cls_ReceiveNoteItem.ItemValues.Discount = cls_PriceEngine.Prices[intPriceIndex].Discount;
                        }
                    }

                }

                // refresh properties of this view
                z_RefreshProperties();

                // určí sa ako aktuálna položka do zoznamu na ďalšie spracovanie
                _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected = cls_ReceiveNoteItem;

                // vymazanie aktuálnej hodnoty z SearctText
                SearchText_Popup = string.Empty;

                // Ak je to EAN kód tak hu naplníme
                if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected != null)
                {
                    // A DataBar scan fills further item values from the decoded barcode. If that
                    // fails, the method returns before the item is added or its page opens.
                    if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected.BarCodeType == BarcodeCommon.enm_BarCodeType.DataBar)
                    {
                        cls_ZalvonoException = cls_ReceiveNoteItem.FromDataBar(_AppEngine.RunTimeData.StockFeatures.Barcode_Selected);
                        if (!cls_ZalvonoException.Result) return cls_ZalvonoException;
                    }
                    else if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected.BarCodeType == BarcodeCommon.enm_BarCodeType.WeightCode)
                    {
                        // A weight code sets the amount in grams from WeightGram, except when it
                        // is 0. It is applied through ReceiveNoteItem_Selected, which at this
                        // point is the new item.
                        if (_AppEngine.RunTimeData.StockFeatures.Barcode_Selected != null && _AppEngine.RunTimeData.StockFeatures.Barcode_Selected.WeightGram != 0)
                        {
                            _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected?.ItemValues.Amount_SET(_AppEngine.RunTimeData.StockFeatures.Barcode_Selected.WeightGram, "g");
                        }
                    }
                }

                // Incremental mode adds the item straight to the note. Otherwise, the item page
                // opens with the item as ReceiveNoteItem_Selected and nothing is added here.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_IncrementalMode)
                {
                    try
                    {
                        // An item in the NotSent state starts fully stocked in: AmountStockIn
                        // takes Amount_Unit as it stands after the barcode steps above.
                        if (cls_ReceiveNoteItem.SynchroState == ReceiveNoteItem.enm_SynchroState.NotSent) cls_ReceiveNoteItem.AmountStockIn = cls_ReceiveNoteItem.ItemValues.Amount_Unit;
                        cls_ZalvonoException = await _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.AddItem_Async(cls_ReceiveNoteItem);
                        if (!cls_ZalvonoException.Result) return cls_ZalvonoException;

                        // zaktualizuje zoznam v stránke
                        z_UpdateReceiveNoteModelList();
                        // Once the list is rebuilt, the scroll position is computed from the new
                        // item's GUID and broadcast so the list moves to it.
                        _AppEngine.RunTimeData.ReceiveNoteFeatures.SetItemScrollPosition(cls_ReceiveNoteItem.ItemValues.RecordGUID);
                        WeakReferenceMessenger.Default.Send(new ScrollToItemMessage(_AppEngine.RunTimeData.ReceiveNoteFeatures.ItemScrollPosition));
                    }
                    catch(Exception e)
                    {
                        // Errors while adding are logged here and do not change the result
                        // returned below.
                        _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - Incremental mode receive note: {e.Message}.");
                    }
                }
                else
                {
                    await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReceiveNoteItem, true);
                }

                // Forced to success for both modes once no step has returned early.
                cls_ZalvonoException.Result = true;

                // Only the local reference is dropped. The item is still held as
                // ReceiveNoteItem_Selected and is not disposed here.
                cls_ReceiveNoteItem = null;

                return cls_ZalvonoException;

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(NewReceiveNoteItem)}: {e.Message}.");
                return ZalvonoException.Get($"Chyba pri vytváraní novej položky príjemky. '{e.Message}'");
            }
            finally
            {
                if (cls_PriceEngine != null)
                {
                    cls_PriceEngine.Dispose();
                    cls_PriceEngine = null;
                }
            }

        }

        void NotifyReceiveNoteChanged()
        {

            // dáme vedieť formulárom že prišlo k zmene
            IsReceiveNoteChanged = true;

            // Also raised explicitly, because the setter returns early when the flag is already
            // true.
            OnPropertyChanged(nameof(IsReceiveNoteChanged));

        }

        /// <summary>
        /// Metóda pre updatnutie NaskladnenéhoMnožstva
        /// </summary>
        void StockInToolbarButtonPressed()
        {

            try
            {

                // Flips the page flag that the swipe and tap handlers read. This is separate from
                // the ReceiveNote_StockInMode setting that FindStockCard reads.
                ReceiveNoteModel.StockInMode = !ReceiveNoteModel.StockInMode;

                // The last swiped row, if there is one, is rebuilt from its note item.
                if (ReceiveNoteItemModel_Swiped != null)
                {
                    // do receive note model
                    Refresh_ReceiveNoteModel(ReceiveNoteItemModel_Swiped.RecordGUID);
                }

                OnPropertyChanged(nameof(ReceiveNoteItemModel_List));

                OnPropertyChanged(nameof(StockInButtonColor));
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(StockInToolbarButtonPressed)}: {e.Message}.");
            }

        }

        void Refresh_ReceiveNoteModel(string u_RecordGUID)
        {

            try
            {

                // An empty GUID is ignored.
                if (string.IsNullOrEmpty(u_RecordGUID)) return;

                // nájde vo viemodeli index položky v kolekcií pre modifikáciu
                int ModelIndex = ReceiveNoteItemModel_List.IndexOf(ReceiveNoteItemModel_List.Where(ReceiveNoteItemModel => ReceiveNoteItemModel.RecordGUID == u_RecordGUID).FirstOrDefault());
                // Both lookups match on RecordGUID. FirstOrDefault gives null when nothing matches
                // and IndexOf(null) gives -1, so a GUID missing from either list changes nothing.
                if (ModelIndex != -1)
                {

                    // našiel vo viemodeli index
                    int ReceiveNoteItemIndex = ReceiveNote_Selected.Items.IndexOf(ReceiveNote_Selected.Items.Where(ReceiveNoteItem => ReceiveNoteItem.ItemValues.RecordGUID == u_RecordGUID).FirstOrDefault());
                    if (ReceiveNoteItemIndex != -1)
                    {
                        // pre daný index vyskladnenej familky urobí nanovo nový zoznam v kolekcii ReceiveNoteItemModel_List
                        ReceiveNoteItemModel ReceiveNoteItemModel = new ReceiveNoteItemModel();
                        ReceiveNoteItemModel.From_ReceiveNoteItem(ReceiveNote_Selected.Items[ReceiveNoteItemIndex]);
                        // The row is replaced, not edited, so the ObservableCollection raises a
                        // replace notification for that index.
                        ReceiveNoteItemModel_List[ModelIndex] = ReceiveNoteItemModel;
                    }
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(Refresh_ReceiveNoteModel)}: {e.Message}.");
            }

        }

        /// <summary>
        /// Nastavenie množstva pre naskladnnenie na atribúty v ReceiveNoteItemModel
        /// </summary>
        void StockInButtonPressed()
        {

            try
            {

                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                SfPopupLayout tmp_Popup = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().FindByName("fro_Popup_StockIn") as SfPopupLayout;

                IsRunning = true;
                // The popup closes first, so it closes even when the update then fails.
                tmp_Popup.IsOpen = false;

                // The entered amount becomes the stocked-in amount, in the row's UnitName.
                cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.StockInAmountUpdate(ReceiveNoteItemModel_Swiped.RecordGUID, StockInPopupNumericUpDownValue, ReceiveNoteItemModel_Swiped.UnitName, false);
                if (!cls_ZalvonoException.Result)
                {
                    ShowErrorPopup(cls_ZalvonoException);
                    return;
                }

                // The row model is updated and then rebuilt from the note item, so the list shows
                // the stored values.
                ReceiveNoteItemModel_Swiped.SetStockInModel(StockInPopupNumericUpDownValue);

                // aktualiácia zoznamu
                if (ReceiveNoteItemModel_Swiped != null)
                {
                    Refresh_ReceiveNoteModel(ReceiveNoteItemModel_Swiped.RecordGUID);
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(StockInButtonPressed)}: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

        }

        void StockInAndUpdateNoteButtonPressed()
        {
            ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

            try
            {

                IsRunning = true;

                // An IDNum of 0 stops this action with an error popup; the update below runs only
                // for rows that have one.
                if(ReceiveNoteItemModel_Swiped.IDNum == 0)
                {
                    cls_ZalvonoException = ZalvonoException.Get("Nie je možné vyskladňovať položku, ktorá ešte nebola odoslaná do OBERON-u.");
                    ShowErrorPopup(cls_ZalvonoException);
                    return;
                }

                // The note line's amount is set to the entered value first; for example, 8 instead
                // of 10. The same 8 then becomes the stocked-in amount through
                // StockInButtonPressed.
                cls_ZalvonoException = ReceiveNote_Selected.UpdateItemAmount(ReceiveNoteItemModel_Swiped.RecordGUID, ReceiveNoteItemModel_Swiped.UnitName, StockInPopupNumericUpDownValue);
                if (!cls_ZalvonoException.Result)
                {
                    ShowErrorPopup(cls_ZalvonoException);
                    return;
                }

                ReceiveNoteItemModel_Swiped.Amount_Unit = StockInPopupNumericUpDownValue;

                // upozornenie formulárov že nastala v príjemke nejaká zmena
                NotifyReceiveNoteChanged();

                // StockInButtonPressed closes the popup and updates the stocked-in amount. Its own
                // finally clears IsRunning before this method's finally does.
                StockInButtonPressed();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(StockInAndUpdateNoteButtonPressed)}: {e.Message}.");
            }
            finally
            {
                IsRunning = false;
            }

        }
        
        // Aktualizuje zoznam v celkov a jednotlivých položiek "Položky [N]" a zobrazuje ich count (počet)
        void z_UpdateReceiveNoteModelList()
        {

            // err: Trieda: ReceiveNoteViewModel, Komponenta: UpdateReceiveNoteModelList
            try
            {

                // Vyčistenie pred doplnením hodnotami
                receiveNoteItemModel_List.Clear();

                // The existing collection is cleared and refilled, not replaced, so the bound list
                // keeps the same instance. A null Items leaves it empty.
                foreach (var item in ReceiveNote_Selected.Items ?? Enumerable.Empty<ReceiveNoteItem>())
                {
                    ReceiveNoteItemModel model = new ReceiveNoteItemModel();
                    model.From_ReceiveNoteItem(item);
                    ReceiveNoteItemModel_List.Add(model);
                }

                // dáme vedieť formulárom že prišlo k zmene
                NotifyReceiveNoteChanged();
                OnPropertyChanged(nameof(ReceiveNoteItemModel_List));
                OnPropertyChanged(nameof(lbl_TitleItems));

            }
            catch (Exception e)
            {

                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(z_UpdateReceiveNoteModelList)}: {e.Message}.");

            }

        }

        async Task ReceiveNoteItemClick(ReceiveNoteItemModel u_ReceiveNoteItemModel)
        {

            if (IsRunning) return;

            ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

            ReceiveNoteItem tmp_Found_ReceiveNoteItem = null;

            try
            {

                IsRunning = true;

                // The tapped row is resolved to its note item by GUID.
                cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.GetReceiveNoteItem_FromSelectedReceiveNote_GUID(u_ReceiveNoteItemModel.RecordGUID, out tmp_Found_ReceiveNoteItem);
                if (!cls_ZalvonoException.Result)
                {
                    ShowErrorPopup(cls_ZalvonoException);
                    return;
                }

                //err: Trieda: ReceiveNoteViewModel, Komponenta: RegisterMessages:Handler StockCardPickedMessage >> vyskladnenie jednej položky v rézime vyskladnovania
                if (ReceiveNoteModel.StockInMode)
                {
                    // In stock-in mode, items with IDNum_StockCard 0 are refused with an error
                    // popup.
                    if (tmp_Found_ReceiveNoteItem.ItemValues.IDNum_StockCard == 0)
                    {
                        cls_ZalvonoException = ZalvonoException.Get("Naskladnenie je možné iba pre skladové položky.");
                        ShowErrorPopup(cls_ZalvonoException);
                        return;
                    }

                    // Fast stock-in sets the stocked-in amount to the row's whole Amount_Unit with
                    // a single tap. Without it, a tap in stock-in mode changes nothing.
                    if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_FastStockInMode)
                    {
                        cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.StockInAmountUpdate(tmp_Found_ReceiveNoteItem.ItemValues.RecordGUID, u_ReceiveNoteItemModel.Amount_Unit, u_ReceiveNoteItemModel.UnitName, false);
                        if (!cls_ZalvonoException.Result)
                        {
                            ShowErrorPopup(cls_ZalvonoException);
                            return;
                        }

                        u_ReceiveNoteItemModel.SetStockInModel(u_ReceiveNoteItemModel.Amount_Unit);

                        if (!IsReceiveNoteChanged) IsReceiveNoteChanged = true;
                    }
                    // In stock-in mode the item page never opens.
                    return;
                }


                // uloží sa aktuálna položka do receive note features
                _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected = tmp_Found_ReceiveNoteItem;

                // Ak nebola zadaná skladová karta
                if (_AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected.IDNum_StockCard == 0)
                {
                // An item with IDNum_StockCard 0 opens the non-stock item page instead.
                // AddNonStockItem clears IsRunning in its own finally.
                await AddNonStockItem();
                return;
                }

                // načítanie stránky
                await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.ReceiveNoteItem, true);

                return;

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(ReceiveNoteItemClick)}: {e.Message}.");
            }
            finally
            {
                IsRunning = false;

                if (tmp_Found_ReceiveNoteItem != null)
                {
                    tmp_Found_ReceiveNoteItem.Dispose();
                    tmp_Found_ReceiveNoteItem = null;
                }

            }

        }

        async Task z_PhotoScanDecode()
        {

            try
            {

                // Vytvorenie inštancie pre návrat chyby
                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                // Otvorí camera skener pre získanie EAN kódu
                await z_PhotoScan();

                // Jestvliže získame text z kamery tak text vložíme do Entry a preberieme k interpretácii ako Enter v otvorenom Entry
                if (!string.IsNullOrEmpty(lc_PhotoScanText))
                {

                    // The scanned text goes through the notifying setter, then follows the same
                    // FindStockCard path as a typed search or a hardware scan.
                    SearchText_Popup = lc_PhotoScanText;

                    // Vyvoláme simuláciu stlačenia tlačítka Enter ktoré naplni vyhlaďavací formulár, v prípade, že nebola správa rozpoznaná
                    await FindStockCard();
                }

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 1, $"{getClassName()} - {nameof(z_PhotoScanDecode)}: {e.Message}.");
            }

        }

        async Task z_PhotoScan()
        {

            try
            {

                // Cleared first, so a cancelled or failed scan does not leave text from an earlier
                // scan.
                lc_PhotoScanText = string.Empty;

                // Vytvorenie scanner a konfigurácie
                MobileBarcodeScanningOptions ScanningOptions = new MobileBarcodeScanningOptions
                {
                    PossibleFormats = new List<BarcodeFormat>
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

                MobileBarcodeScanner cls_MobileBarcodeScanner = new MobileBarcodeScanner();

                cls_MobileBarcodeScanner.CancelButtonText = "Spať";
                cls_MobileBarcodeScanner.AutoFocus();

                // Scans the code (requests for permissions etc too)
                var result = await cls_MobileBarcodeScanner.Scan(ScanningOptions);

                // A null result, as after cancelling, leaves the text empty and skips the
                // vibration.
                if (result != null)
                {

                    // Získanie textu
                    lc_PhotoScanText = result.ToString();

                    _AppEngine.ThisDevice.Vibrate();

                }

                await Task.Delay(0);

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - z_ScanQRCode: {e.Message}.");
            }

        }

        #endregion

        #region Dispose
        bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {

            // Runs only once; disposedValue stops a second call from doing the work again.
            if (!disposedValue)
            {

                try
                {

                    if (disposing)
                    {
                        // The note is dropped without the setter's notifications: the disposed page still binds
                        // ShowForeignCurrency, whose getter reads the note.
                        receiveNote_Selected = null;
                        // Removes every subscription of this instance, including the popup and
                        // barcode handlers registered on their own.
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }

                    if (ReceiveNoteItemModel_Swiped != null)
                    {
                        ReceiveNoteItemModel_Swiped = null;
                    }
                }
                catch (Exception)
                {

                }

                disposedValue = true;

            }
        }

        public void Dispose()
        {

            Dispose(true);
            GC.SuppressFinalize(this);

        }
        #endregion
    }

}
