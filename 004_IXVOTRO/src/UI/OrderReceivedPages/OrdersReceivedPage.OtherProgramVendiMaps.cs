/*
 * Runs a received-orders page: the constructor sets up a column caption, a 50-record paging window
 * and the picker state, then queues a refresh that calls LoadData on the main thread. OnAppearing,
 * tab changes and LoadMoreItems reload the orders list. When Configuration.MemoryUse is Low,
 * loading and picker resets happen only while tabObjeto1 is visible. FilterChanged uses the filter
 * index together with PickerItemType to decide which lists, grids and empty message are shown, and
 * can change PickerItemType itself. A PropertyChanged handler on dInfoBar fills its EntryText from
 * the selected value's code or text. pFilterToinho.Sender is kept equal to the campaign selected
 * in sfCampaigns.
 */
namespace IXVOTRO.UI.OrderReceivedPages
{
    using System;
    using Solletia.OBERON.Stock.UI;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using IXVOTRO.Models.OrderReceived;
    using IXVOTRO.Models.OrderReceived.OrdersReceived;
    using IXVOTRO.Models;
    using IXVOTRO.WebServiceConnector.Rest.OrderReceived;
    using IXVOTRO.Models.RestarautApiModel;
    using Solletia.OBERON.Shared.Datatypes;
    using System.Linq;
    using CommunityToolkit.Mvvm.ComponentModel;
    using Syncfusion.SfTabView.XForms;
    using System.ComponentModel;
    using IXVOTRO.Map;
    using System.Threading.Tasks;
    using IXVOTRO;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersReceivedPage : ContentPage, IDisposable
    {
        /// <summary>
        /// The setup order matters: controls exist only after InitializeComponent, and the paging
        /// fields are set before RefreshData queues the first load.
        /// </summary>
        public OrdersReceivedPage()
        {
            InitializeComponent();

            // A new map definition is built for each page instance, so the column added below
            // affects only this page's copy.
            this.vendiMapsDefinition = new Map.VendiMapsDefinition();

            this.displayInfoSelection.Clear();
            this.divSelectArt.IsVisible = false;

            // The column is added only when the key is absent, so a definition that already has
            // this column keeps its own caption.
            if (!this.vendiMapsDefinition.cStatColArticulos.ContainsKey("numeroPedidoFluido"))
                this.vendiMapsDefinition.cStatColArticulos.Add("numeroPedidoFluido", "CÓD. PEDIDO FL.");
            // Paging starts with records 0 to 50; LoadMoreItems moves these two fields forward in
            // steps of 50.
            this.skipRecords = 0;
            this.takeRecords = 50;
            this.PickerItemType = PickerItems.ReservationState;

            this.dEDTPedido.IsEnabled = false;

            // The blocking popup is enabled before the first load is queued.
            this.ucReservationEditor.EnableBlockingPopup();

            // RefreshData only queues the load on the main thread. When MemoryUse is not Low,
            // OnAppearing also calls LoadData, so the data can load twice.
            this.RefreshData();

            // The no-goods counter starts at zero and cannot be edited here; LoadData sets it back
            // to zero on every load.
            this.numNoGoods.IsReadOnly = true;
            this.numNoGoods.Value = 0;

            // The handler is attached before IsEditable and IsReadOnly are set. It acts only on
            // EntryText and SelectedValue changes, so those two assignments do not trigger its
            // work.
            this.dInfoBar.PropertyChanged += DiffusionInfoBase_PropertyChanged;
            this.dInfoBar.IsEditable = false;
            this.dInfoBar.IsReadOnly = false;
        }

        /// <summary>
        /// On Appearing
        /// </summary>
        protected override void OnAppearing()
        {
            // Both branches select the first tab. Low memory mode also resets the picker to
            // ReservationState, but only while tabObjeto1 is shown.
            if (Configuration.MemoryUse == MemoryUseType.Low)
            {
                this.tabOrdersList.SelectedIndex = 0;

                if (this.tabObjeto1.IsVisible)
                    this.PickerItemType = PickerItems.ReservationState;
            }
            else
            {
                this.tabOrdersList.SelectedIndex = 0;
            }

            // The vehicle button is hidden again each time the page appears, whatever it showed
            // before.
            this.btnGetVehicle.IsVisible = false;

            // In Low memory mode nothing is loaded here; loading then depends on the tab and
            // filter handlers.
            if (Configuration.MemoryUse != MemoryUseType.Low)
                this.LoadData();
        }

        /// <summary>
        /// On Disappearing
        /// </summary>
        protected override void OnDisappearing()
        {
        }

        #region Protected Overridden Methods

        /// <summary>
        /// Refresh Data with waiting Popup
        /// </summary>
        private void RefreshData()
        {
#pragma warning disable
            // The lambda is marked async but awaits nothing, so LoadData runs synchronously on the
            // main thread inside it.
            Device.InvokeOnMainThreadAsync(async () =>
            {
                // The popup object lives only for the synchronous LoadData call. The using block
                // disposes it when LoadData returns or throws.
                using (new LoadingPopup())
                {
                    this.LoadData();
                }
            });
#pragma warning restore
        }

        /// <summary>
        /// Load Data
        /// </summary>
        private void LoadData()
        {
            // Clearing the info bar first means no earlier order's data stays visible while the
            // lookups reload.
            this.dInfoBar.Clear();

            if (Configuration.MemoryUse == MemoryUseType.Low)
            {

                if (this.tabObjeto1.IsVisible)
                    this.PickerItemType = PickerItems.ReservationState;
            }
            
            // Each load re-enables the lines grid and the submit control, undoing any state left
            // from a previous order.
            this.numNoGoods.Value = 0;

            this.dgLineasPedido.IsEnabled = true;
            this.tSubmit.IsEnabled = true;

            // The three lookups load before the filter sender is read below, so Sender reflects
            // the campaign selection after LoadCampaigns has run.
            this.LoadCampaigns();
            this.LoadTypes();
            this.LoadReceivedReasons();

            // The as cast gives null when nothing is selected or the item is another type;
            // FilterChanged tolerates that through its ?. checks.
            this.pFilterToinho.Sender = this.sfCampaigns.SelectedItem as IXVOTRO.Models.ProductListGroupingModel;

            // Under Low memory the order list loads only while tabObjeto1 is visible; otherwise it
            // always reloads.
            if (Configuration.MemoryUse == MemoryUseType.Low)
            {
                if (this.tabObjeto1.IsVisible)
                    this.LoadOrdersReceivedList();
            }
            else
            {
                this.LoadOrdersReceivedList();
            }
        }

#endregion

#region UI Event Handlers

        /// <summary>
        /// Load More Items for receved orders
        /// </summary>
        /// <returns>Return a Task Refresh</returns>
        private async Task LoadMoreItems()
        {
            // Paging applies only to the received-orders request, not to tracking data.
            // ItemsSource must be an OberonObservableCollection of OrderReceivedModel; otherwise
            // the as cast yields null and reading ItemType throws.
            if ((this.dlsPedidos.ItemsSource as Solletia.OBERON.Shared.Datatypes.OberonObservableCollection<OrderReceivedModel>).ItemType == OrderReceivedMethods.ORDERS_RECEIVED_REQUEST)
            {
                // Trace: from skip 0 and take 50, the first call gives skip 50 and take 100; the
                // next call gives skip 100 and take 150.
                this.skipRecords = this.takeRecords;
                this.takeRecords = this.takeRecords + 50;
                this.LoadOrdersReceivedList();
            }
         }

        /// <summary>
        /// Changed selection Order
        /// </summary>
        /// <param name="sender">The object that invokes this event's</param>
        /// <param name="e">Event Args</param>
        private void ChangedSelectionOrder(object sender, EventArgs e)
        {
            // A null result covers both an empty selection and an item that is not an
            // OrderReceivedModel.
            var selectedOrder = this.dlsPedidos.SelectedItem as OrderReceivedModel;

            // With no order selected, the detail panels are hidden, the article selection is
            // emptied and the order editor is disabled.
            if (selectedOrder == null)
            {
                this.k1.IsVisible = false;
                this.k2.IsVisible = false;

                this.dInfoBar.Clear();
                // The handler is detached before it is attached, so repeated deselections keep
                // a single subscription.
                this.dInfoBar.Click -= this.DisplayInfoSelectionOnClick;
                this.dInfoBar.Click += this.DisplayInfoSelectionOnClick;

                this.displayInfoSelection.Clear();
                this.divSelectArt.IsVisible = false;

                this.dEDTPedido.IsEnabled = false;
            }
            else
            {
                // Convert.ToString turns the Id into text using the current culture.
                this.idTxb.Text = Convert.ToString(selectedOrder.Id);

                // Detail data loads only when the supplier code has text. An order with a blank
                // code still shows its Id and enables the editor, but keeps its previous details.
                if (!string.IsNullOrWhiteSpace(selectedOrder.CodigooSupplier))
                    this.SetDetailData(Configuration.IxvotroModel.CurrentSupplier, selectedOrder);

                this.dEDTPedido.IsEnabled = true;
            }
        }

        /// <summary>
        /// Change Tab Selection
        /// </summary>
        /// <param name="sender">The object that invokes this event's</param>
        /// <param name="e">Event Args</param>
        private async void ChangedTabSelection(object sender, EventArgs e)
        {
           
            // The sender must be an SfTabItem; otherwise the as cast gives null and reading Index
            // throws.
            switch ((sender as SfTabItem).Index)
            {
                // In Low memory mode the first tab only resets the picker state and does not
                // reload. In other modes it reloads the orders list.
                case 0:
                    if (Configuration.MemoryUse == MemoryUseType.Low)
                        this.PickerItemType = PickerItems.ReservationState;
                    else
                        this.LoadOrdersReceivedList();
                        
                    break;
                // Every tab other than the first shows tracking data.
                default:
                    this.LoadReceivedOrdersTrack();
                    break;
            }
        }

        /// <summary>
        /// Keeps the bar's EntryText in step with its selected value, showing either the value's
        /// code or its description.
        /// </summary>
        private void DiffusionInfoBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The direct cast throws if the sender is not a DiffusionInfoBase; in the code shown
            // the handler is attached only to dInfoBar.
            DiffusionInfoBase diffusionInfoBase = (DiffusionInfoBase)sender;

            // Property names are compared ignoring case, so EntryText and SelectedValue are
            // matched however the sender cases them.
            if ((string.Equals(e.PropertyName, "EntryText", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(e.PropertyName, "SelectedValue", StringComparison.OrdinalIgnoreCase)))
            {
                // The "..." text or a null selection resets the bar: all five lists are cleared
                // and EntryText is set to empty.
                if (diffusionInfoBase.EntryText == "..." || diffusionInfoBase.SelectedValue == null)
                {
                    diffusionInfoBase.SOList = null;
                    diffusionInfoBase.SMList = null;
                    diffusionInfoBase.SVList = null;
                    diffusionInfoBase.SWList = null;
                    diffusionInfoBase.VSList = null;
                    diffusionInfoBase.EntryText = string.Empty;
                }
                else
                {
                    if (diffusionInfoBase.SelectedValue != null)
                    {
                        // The nine type checks are separate if statements, so a value matching
                        // none of them leaves EntryText unchanged.
                        if (diffusionInfoBase.SelectedValue is Model)
                        {

                            Model m = (Model)diffusionInfoBase.SelectedValue;

                            // ActivoEditFromCodeAx chooses the shown text. For example, a Model
                            // with the flag true shows ModelCode, and with the flag false shows
                            // ModelText. Every type below follows the same rule.
                            if (m.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = m.ModelCode;
                            else
                                diffusionInfoBase.EntryText = m.ModelText;
                        }

                        if (diffusionInfoBase.SelectedValue is Color)
                        {
                            Color c = (Color)diffusionInfoBase.SelectedValue;

                            if (c.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = c.ColorCode;
                            else
                                diffusionInfoBase.EntryText = c.ColorText;
                        }

                        if (diffusionInfoBase.SelectedValue is Equipment)
                        {
                            Equipment e3 = (Equipment)diffusionInfoBase.SelectedValue;

                            if (e3.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = e3.EquipmentCode;
                            else
                                diffusionInfoBase.EntryText = e3.EquipmentText;
                        }

                        if (diffusionInfoBase.SelectedValue is Tapha)
                        {
                            Tapha t = (Tapha)diffusionInfoBase.SelectedValue;

                            if (t.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = t.TaphaCode;
                            else
                                diffusionInfoBase.EntryText = t.TaphaText;
                        }

                        // The SO group of types uses Description, not Text, as the fallback when
                        // the flag is false.
                        if (diffusionInfoBase.SelectedValue is Models.SO.IxvotroSO.SOModel)
                        {
                            Models.SO.IxvotroSO.SOModel t = (Models.SO.IxvotroSO.SOModel)diffusionInfoBase.SelectedValue;

                            if (t.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = t.SOCode;
                            else
                                diffusionInfoBase.EntryText = t.SODescription;
                        }

                        if (diffusionInfoBase.SelectedValue is Models.SO.IxvotroSO.SMModel)
                        {
                            Models.SO.IxvotroSO.SMModel t = (Models.SO.IxvotroSO.SMModel)diffusionInfoBase.SelectedValue;

                            if (t.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = t.SMCode;
                            else
                                diffusionInfoBase.EntryText = t.SMDescription;
                        }

                        if (diffusionInfoBase.SelectedValue is Models.SO.IxvotroSO.SVModel)
                        {
                            Models.SO.IxvotroSO.SVModel t = (Models.SO.IxvotroSO.SVModel)diffusionInfoBase.SelectedValue;

                            if (t.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = t.SVCode;
                            else
                                diffusionInfoBase.EntryText = t.SVDescription;
                        }

                        if (diffusionInfoBase.SelectedValue is Models.SO.IxvotroSO.SWModel)
                        {
                            Models.SO.IxvotroSO.SWModel t = (Models.SO.IxvotroSO.SWModel)diffusionInfoBase.SelectedValue;

                            if (t.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = t.SWCode;
                            else
                                diffusionInfoBase.EntryText = t.SWDescription;
                        }

                        if (diffusionInfoBase.SelectedValue is Models.SO.IxvotroSO.VSModel)
                        {
                            Models.SO.IxvotroSO.VSModel t = (Models.SO.IxvotroSO.VSModel)diffusionInfoBase.SelectedValue;

                            if (t.ActivoEditFromCodeAx)
                                diffusionInfoBase.EntryText = t.VSCode;
                            else
                                diffusionInfoBase.EntryText = t.VSDescription;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Filter Changed
        /// </summary>
        /// <param name="sender">The object that invokes this event's</param>
        /// <param name="e">Event Arguments</param>
        private void FilterChanged(object sender, EventArgs e)
        {
            // The Low and non-Low branches differ in which list controls they touch. In both,
            // index -1 means no filter is selected, and a remap by index happens only while
            // PickerItemType is OrderLinesList.
            if (Configuration.MemoryUse == MemoryUseType.Low)
            {
                // Index -1 means no filter is selected. Pedido lines are then hidden and the empty
                // message is shown. A null pFilterToinho.Sender, left when no campaign was
                // selected, counts as any other state.
                if (this.pFilterToinho.SelectedIndex == -1)
                {
                    if (this.pFilterToinho.Sender?.Estado == "FINALIZADO" || this.pFilterToinho.Sender?.Estado == "ENVIADO")
                    {
                        this.tHLineasPedido.IsVisible = false;
                        this.dgLineasPedido.IsVisible = false;
                        this.eLineasPedido.IsVisible = true;
                        this.tMDElimina.IsVisible = false;
                    }
                    else
                    {
                        this.tHLineasPedido.IsVisible = false;
                        this.dgLineasPedido.IsVisible = false;
                        this.eLineasPedido.IsVisible = true;
                        this.tMDElimina.IsVisible = false;
                    }

                    if (Configuration.MemoryUse == MemoryUseType.Low)
                    {
                        if (this.tabObjeto1.IsVisible)
                            this.PickerItemType = PickerItems.ReservationState;
                    }
                }
                else
                {
                    // The grouping is copied once per pending change and the flag is cleared.
                    // Later filter events leave CurrentProductListGrouping alone until the flag is
                    // set again. SelectedItem is not null here because the index is not -1.
                    if (this.pFilterToinho.SelectedItem.SelectedValueObject.SelectedChanged)
                    {
                        this.pFilterToinho.SelectedItem.SelectedValueObject.CurrentProductListGrouping = this.pFilterToinho.Sender;
                        this.pFilterToinho.SelectedItem.SelectedValueObject.SelectedChanged = false;
                    }
                    // Each index from 1 to 3 moves PickerItemType away from OrderLinesList. The
                    // next FilterChanged then takes the else branch and shows the no-results
                    // message. Index values above 3 change nothing.
                    if (this.PickerItemType == PickerItems.OrderLinesList)
                    {
                        // Index 0 shows the lines header, grid and delete control and keeps the
                        // OrderLinesList state.
                        if (this.pFilterToinho.SelectedIndex == 0)
                        {
                            this.tHLineasPedido.IsVisible = true;
                            this.dgLineasPedido.IsVisible = true;
                            this.eLineasPedido.IsVisible = false;
                            this.tMDElimina.IsVisible = true;

                            this.PickerItemType = PickerItems.OrderLinesList;

                        }
                        else if (this.pFilterToinho.SelectedIndex == 1)
                        {
                            // Index 1 shows the orders list again and returns the picker to
                            // ReservationState.
                            this.dlsPedidos.IsVisible = true;
                            this.gDefinition.IsVisible = true;
                            this.k3.IsVisible = false;
                            this.k4.IsVisible = false;
                            this.k5.IsVisible = false;

                            this.PickerItemType = PickerItems.ReservationState;
                        }
                        else if (this.pFilterToinho.SelectedIndex == 2)
                        {
                            // Indexes 2 and 3 hide the orders list but keep gDefinition shown, and
                            // select the finished or sent state.
                            this.dlsPedidos.IsVisible = false;
                            this.gDefinition.IsVisible = true;
                            this.k3.IsVisible = false;
                            this.k4.IsVisible = false;
                            this.k5.IsVisible = false;
                            this.PickerItemType = PickerItems.FinishedStatePickerItem;
                        }
                        else if (this.pFilterToinho.SelectedIndex == 3)
                        {
                            this.dlsPedidos.IsVisible = false;
                            this.gDefinition.IsVisible = true;
                            this.k3.IsVisible = false;
                            this.k4.IsVisible = false;
                            this.k5.IsVisible = false;
                            this.PickerItemType = PickerItems.SendedStatePickerItem;
                        }
                    }
                    else
                    {
                        // All list views are hidden here, and only the empty-lines panel remains,
                        // with a no-results message.
                        this.dlsPedidos.IsVisible = false;
                        this.gDefinition.IsVisible = false;
                        this.k3.IsVisible = false;
                        this.k4.IsVisible = false;
                        this.k5.IsVisible = false;

                        var dataToRead = ((this.dlsPedidos.ItemsSource as Solletia.OBERON.Shared.Datatypes.OberonObservableCollection<OrderReceivedModel>).ItemType == OrderReceivedMethods.ORDERS_RECEIVED_REQUEST) ? "OrdersReceived" : Utilidades.Regionalization.SharedResources.orderTrackingLoc;

                        this.tHLineasPedido.IsVisible = false;
                        this.dgLineasPedido.IsVisible = false;
                        this.eLineasPedido.IsVisible = true;
                        this.tMDElimina.IsVisible = false;
                        // The message is always the shared no-results text, whatever kind of list
                        // is loaded.
                        this.eLineasPedido.Message = Utilidades.Regionalization.Regionalization.FormatString(Utilidades.Regionalization.SharedResources.noResultsFoundLoc);
                    }
                }
            }
            else
            {
                // Without Low memory and with no filter selected, the lines grid is hidden in
                // every case. For states other than "FINALIZADO" and "ENVIADO", the orders list
                // and gDefinition are also shown.
                if (this.pFilterToinho.SelectedIndex == -1)
                {
                    if (this.pFilterToinho.Sender?.Estado == "FINALIZADO" || this.pFilterToinho.Sender?.Estado == "ENVIADO")
                    {
                        this.tHLineasPedido.IsVisible = false;
                        this.dgLineasPedido.IsVisible = false;
                        this.eLineasPedido.IsVisible = true;
                        this.tMDElimina.IsVisible = false;
                    }
                    else
                    {
                        this.dlsPedidos.IsVisible = true;
                        this.gDefinition.IsVisible = true;
                        this.tHLineasPedido.IsVisible = false;
                        this.dgLineasPedido.IsVisible = false;
                        this.eLineasPedido.IsVisible = true;
                        this.tMDElimina.IsVisible = false;
                        this.k3.IsVisible = false;
                        this.k4.IsVisible = false;
                        this.k5.IsVisible = false;
                    }
                }
                else
                {
                    // This block uses the same index mapping as the Low memory branch, including
                    // the move away from OrderLinesList for indexes 1 to 3.
                    if (this.PickerItemType == PickerItems.OrderLinesList)
                    {
                        if (this.pFilterToinho.SelectedIndex == 0)
                        {
                            this.eLineasPedido.IsVisible = false;
                            this.tHLineasPedido.IsVisible = true;
                            this.dgLineasPedido.IsVisible = true;
                            this.tMDElimina.IsVisible = true;

                            this.PickerItemType = PickerItems.OrderLinesList;

                        }
                        else if (this.pFilterToinho.SelectedIndex == 1)
                        {
                            this.dlsPedidos.IsVisible = true;
                            this.gDefinition.IsVisible = true;
                            this.k3.IsVisible = false;
                            this.k4.IsVisible = false;
                            this.k5.IsVisible = false;

                            this.PickerItemType = PickerItems.ReservationState;
                        }
                        else if (this.pFilterToinho.SelectedIndex == 2)
                        {
                            this.dlsPedidos.IsVisible = false;
                            this.gDefinition.IsVisible = true;
                            this.k3.IsVisible = false;
                            this.k4.IsVisible = false;
                            this.k5.IsVisible = false;

                            this.PickerItemType = PickerItems.FinishedStatePickerItem;
                        }
                        else if (this.pFilterToinho.SelectedIndex == 3)
                        {
                            this.dlsPedidos.IsVisible = false;
                            this.gDefinition.IsVisible = true;
                            this.k3.IsVisible = false;
                            this.k4.IsVisible = false;
                            this.k5.IsVisible = false;

                            this.PickerItemType = PickerItems.SendedStatePickerItem;
                        }
                    }
                    else
                    {
                        // Every list control and the three detail panels are hidden here, so only
                        // the empty-lines message remains.
                        this.dlsPedidos.IsVisible = false;
                        this.gDefinition.IsVisible = false;
                        this.tHLineasPedido.IsVisible = false;
                        this.dgLineasPedido.IsVisible = false;
                        this.eLineasPedido.IsVisible = true;
                        this.tMDElimina.IsVisible = false;
                        this.k3.IsVisible = false;
                        this.k4.IsVisible = false;
                        this.k5.IsVisible = false;

                        var dataToRead = ((this.dlsPedidos.ItemsSource as Solletia.OBERON.Shared.Datatypes.OberonObservableCollection<OrderReceivedModel>).ItemType == OrderReceivedMethods.ORDERS_RECEIVED_REQUEST) ? OrdersReceivedLocalization.NoFilterOrdersReceivedText : OrdersReceivedLocalization.NotTrackingBranch;

                        this.eLineasPedido.Message = Utilidades.Regionalization.Regionalization.FormatString(Utilidades.Regionalization.SharedResources.noResultsFoundLoc);
                    }
                }
            }
        }

        /// <summary>
        /// Filter Sender Changed
        /// </summary>
        private void FilterSenderChanged()
        {
            // The as cast leaves Sender null when no campaign is selected or the item is another
            // type.
            this.pFilterToinho.Sender = this.sfCampaigns.SelectedItem as IXVOTRO.Models.ProductListGroupingModel;
        }

        /// <summary>
        /// Order contact and price template
        /// </summary>
        /// <returns>Template bound to a received order</returns>
        private static DataTemplate CreateOrderContactTemplate()
        {
            // The template builds four new labels for each item it creates and binds them by
            // property name to the item's binding context. Because of nameof, renaming those
            // OrderReceivedModel properties breaks the build rather than the bindings.
            return new DataTemplate(() =>
            {
                var phoneLabel = new Label();
                phoneLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedModel.PhoneContacts));

                var emailLabel = new Label();
                emailLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedModel.EmailContact));

                var priceWithoutVatLabel = new Label();
                priceWithoutVatLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedModel.PriceWithoutVAT));

                var totalPriceLabel = new Label();
                totalPriceLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedModel.TotalPrice));

                // The labels stack in this order: phone, email, price without VAT, total.
                return new StackLayout
                {
                    Children = { phoneLabel, emailLabel, priceWithoutVatLabel, totalPriceLabel }
                };
            });
        }

        /// <summary>
        /// Picker Items
        /// </summary>
        public enum PickerItems
        {
            /// <summary>
            /// The page holds the current value in PickerItemType. Only OrderLinesList lets
            /// FilterChanged map the filter index to a new state.
            /// </summary>
            ReservationState, OrderLinesList, FinishedStatePickerItem, SendedStatePickerItem,
        }

#endregion
    }
}
