/*
 * Code-behind for a Xamarin.Forms page that lists the items of a received order in a Syncfusion
 * list view, with swipe actions, a quantity-verification popup, a new-item popup and a text
 * filter. The constructor builds the row, swipe and popup templates in code, creates the view
 * model and binds the page to it, then subscribes to scroll-to-item messages. Appearing and
 * disappearing pair up to register and unregister the view model's barcode messages, so scans
 * reach it only while the page is visible. Back navigation is handled by hand so that unsaved
 * changes can be confirmed. Disposing releases the view model and every messenger subscription
 * held by the page.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.DataTemplateSelectors;
using IXVOTRO.Messages.Common.ScrollToItem;
using IXVOTRO.Resources.Language;
using IXVOTRO.UI.OrderReceivedViewModels;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic;
using Solletia.OBERON.Stock;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
        public partial class OrderReceivedPage : ContentPage, IDisposable
    {
        #region Variables locales.
        private const string CONST_ClassName = "OrderReceivedPage";

        private readonly AppEngine.AppEngine _AppEngine;
        private readonly OrderReceivedViewModel _VM;
        #endregion

        #region Constructor.
        /// <summary>
        /// Constructor por Defecto.
        /// </summary>
        public OrderReceivedPage()
        {
            try
            {
                InitializeComponent();
                // Šablóny zoznamu položiek a okna overenia množstva sú postavené v kóde; riadok s umiestnením (OrderReceivedPage.ItemWithLocationTemplate.cs)
                // vyberá OrderReceivedItemsSelector podľa nastavení rozšíreného zobrazenia a triedenia položiek
                DataTemplate lc_Row = new DataTemplate(CreateOrderReceivedItemView);
                // The location row template receives this page through parentValues, so the rows
                // it builds can reach the page.
                DataTemplate lc_LocationRow = new DataTemplate(new ItemWithLocationTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
                // The plain row serves as both the default and the extended template, and the
                // location row as both location variants, so the selector only chooses between two
                // layouts.
                fro_SfListView_OrderReceivedItems.ItemTemplate = new OrderReceivedItemsSelector { DefaultTemplate = lc_Row, ExtendedTemplate = lc_Row, ShowLocationTemplate = lc_LocationRow, ExtendedWithLocationTemplate = lc_LocationRow };
                // The verify popup content is built by VerifyPopupTemplate, which is given this
                // page.
                fro_Popup_Verify.ContentTemplate = new DataTemplate(new VerifyPopupTemplate(this).LoadDataTemplate);
                // Dlaždice potiahnutia položiek (OrderReceivedPage.RightSwipeTemplate.cs a .LeftSwipeTemplate.cs); potiahnutá položka ide do view modelu
                fro_SfListView_OrderReceivedItems.LeftSwipeTemplate = CreateLeftSwipeTemplate();
                fro_SfListView_OrderReceivedItems.RightSwipeTemplate = CreateRightSwipeTemplate();
                // The view model's command receives the raw swipe event arguments, so it decides
                // what the finished swipe does.
                fro_SfListView_OrderReceivedItems.SwipeEnded += (sender, e) => _VM.SfListViewSwipeEndedCommand.Execute(e);

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _VM = new OrderReceivedViewModel();
                // Stránka nemá záložky, vždy ukazuje položky: overenie je dostupné ako na záložke položiek
                _VM.IsVerifyIconVisible = true;
                // The binding context is set only after the verify icon flag, so the first binding
                // pass already sees the icon as visible.
                BindingContext = _VM;

                RegisterMessages();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }
        #endregion

        #region Métodos.
        /// <summary>
        /// Registro de mensajes.
        /// </summary>
        private void RegisterMessages()
        {
            try
            {
                // The received message's Value is used as a row index in the list.
                WeakReferenceMessenger.Default.Register<ScrollToItemMessage>(this, (r, Index) =>
                {
                    // Scrolling is marshalled to the main thread because the message may be sent
                    // from another thread; it aligns the row to the top without animation.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        fro_SfListView_OrderReceivedItems.LayoutManager.ScrollToRowIndex(Index.Value, Syncfusion.ListView.XForms.ScrollToPosition.Start, false);
                    });
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - RegisterMessages: {ex.Message}.");
            }
        }
        #endregion

        #region Metodos.
        protected override bool OnBackButtonPressed()
        {
            // Returning true below blocks the default back action, and this callback does the
            // popping itself, after the method has already returned.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    if (_VM.IsOrderReceivedChanged)
                    {
                        // The accept button is labelled NO and the cancel button YES, so
                        // DisplayAlert returns false when the user taps YES, and only then is the
                        // page popped; tapping NO keeps the user on the page with the changes.
                        if (!await Application.Current.MainPage.DisplayAlert("IXVOTRO", AppResources.msg_OrderReceived_GoBack, AppResources.lbl_NO, AppResources.lbl_YES))
                        {
                            await Navigation.PopAsync();
                        }
                    }
                    else
                    {
                        await Navigation.PopAsync();
                    }
                }
            });

            return true;
        }

        /// <summary>
        /// OnAppearing()
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // The items title is raised again on every appearance so that it reflects any
                // change made while another page was on top.
                _VM.OnPropertyChanged(nameof(_VM.lbl_TitleItems));
                // A stored index is restored only when it is greater than 2; -1, meaning none, and
                // the first rows are skipped because those rows are already in view.
                if (_VM.ScrollToIndex >= 0 && _VM.ScrollToIndex > 2)
                {
                    fro_SfListView_OrderReceivedItems.LayoutManager.ScrollToRowIndex(_VM.ScrollToIndex, false);
                }
                // The barcode subscription made here is undone in OnDisappearing, so scans go to
                // this view model only while the page is shown.
                _VM.RegisterDecodedBarcodeMessage();
                // Resetting to -1 makes a stored position apply to one appearance only.
                _VM.ScrollToIndex = -1;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnAppearing - {ex.Message}.");
            }
        }

        /// <summary>
        /// OnDisappearing()
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                _VM.UnregisterDecodedBarcodeMessage();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnDisappearing - {ex.Message}.");
            }
        }

        /// <summary>
        /// fro_TabView_OrderReceived_SelectionChanged()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fro_TabView_OrderReceived_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            switch (e.Index)
            {
                // On tab 0 the displayed order model is reloaded from the selected order before
                // the view is told it changed.
                case 0:
                    _VM.IsVerifyIconVisible = false;
                    _VM.OrderReceivedModel.From_OrderReceived(_VM.OrderReceived_Selected);
                    _VM.OnPropertyChanged(nameof(_VM.OrderReceivedModel));
                    break;

                case 1:
                    _VM.IsVerifyIconVisible = true;
                    break;

                default:
                    _VM.IsVerifyIconVisible = false;
                    break;
            }

            // Raised once after the switch, so every branch's icon value reaches the view.
            _VM.OnPropertyChanged(nameof(_VM.IsVerifyIconVisible));
        }

        /// <summary>
        /// fro_Popup_NewItem_Opened()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fro_Popup_NewItem_Opened(object sender, EventArgs e)
        {
            try
            {
                // The popup's native object and its content grid are reached by reflection on
                // member names; if either member is absent, FirstOrDefault yields null, the
                // following GetValue call throws, and the error is logged instead of the search
                // bar getting focus.
                var popupViewProperty = fro_Popup_NewItem.GetType().GetRuntimeProperties().FirstOrDefault(x => x.Name.Equals("NativeObject"));
                var popupView = popupViewProperty.GetValue(fro_Popup_NewItem);

                var popupViewContentProperty = popupView.GetType().GetRuntimeFields().FirstOrDefault(x => x.Name.Equals("formsPopupViewContentTemplate"));
                var popupViewContent = popupViewContentProperty.GetValue(popupView) as Grid;

                // The search bar is focused only if the content grid holds an element with that
                // name.
                popupViewContent.FindByName<SearchBar>("fro_SearchBar_NewItem")?.Focus();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_Popup_NewItem_Opened - {ex.Message}.");
            }
        }

        /// <summary>
        /// fro_Popup_Verify_Closed()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fro_Popup_Verify_Closed(object sender, EventArgs e)
        {
            try
            {
                // When the popup closes, the amount entered for the swiped item is passed to that
                // item's SetStockVerifyModel; if no item has been swiped, the call throws and the
                // error is logged.
                _VM.OrderReceivedItemModel_Swiped.SetStockVerifyModel(_VM.OrderReceivedItemModel_Swiped.AmountVerify);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_Popup_Verify_Closed - {ex.Message}.");
            }
        }
        #endregion

        #region...Disposable...
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        _VM.Dispose();
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                // The flag is set even when the cleanup threw, so a failed dispose is not retried.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// fro_SearchBar_ItemsFilter_TextChanged()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fro_SearchBar_ItemsFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Diacritics are stripped from the typed text and from the names it is matched with.
                string keyword = e.NewTextValue.RemoveDiacriticalsEx();
                ObservableCollection<Models.OrderReceived.OrderReceivedPage.OrderReceivedItemModel> items = _VM.OrderReceivedItemModel_List;

                // Input that parses as an int is matched against item numbers without removing
                // diacritics; for example "12" keeps items whose Number contains "12". Any other
                // text is matched against names with diacritics removed from both sides, ignoring
                // case.
                if (int.TryParse(keyword, out _))
                {
                    // The list gets a Where query over the view model's collection, so it is
                    // evaluated when the list enumerates it.
                    fro_SfListView_OrderReceivedItems.ItemsSource = items.Where(item => item.Number.Contains(keyword, StringComparison.CurrentCultureIgnoreCase));
                }
                else
                {
                    // Empty text does not parse as an int, and every name contains the empty
                    // string, so clearing the search bar shows all items again.
                    fro_SfListView_OrderReceivedItems.ItemsSource = items.Where(item => item.Name.RemoveDiacriticalsEx().Contains(keyword, StringComparison.CurrentCultureIgnoreCase));
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_SearchBar_NewItem_TextChanged - {ex.Message}.");
            }
        }
        #endregion
    }
}
