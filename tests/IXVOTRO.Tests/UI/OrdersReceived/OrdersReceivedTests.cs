/*
 * Runs the orders-received screens end to end through their view models, pages and controls
 * against the fixture's server, then checks what reached the server's store and what the user
 * settings kept. Each test starts from z_OpenList, which builds a fresh engine, writes the
 * module's settings, connects, logs in, loads data and navigates to the list. z_OpenOrder,
 * z_NewOrderItem, z_NewDiscountedItemWithoutVAT and z_AddPackage go on from there. UI work goes
 * through CoreHost.Run, and results are polled with CoreHost.WaitFor because commands return
 * before their work ends. The "Core" collection shares one server and the kept settings, so
 * several tests restore what they changed in a finally block.
 */
using System.Linq;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;
using IXVOTRO.Resources.Language;
using IXVOTRO.Tests.Core;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.OrderReceivedPages;
using IXVOTRO.UI.OrderReceivedViewModels;
using IXVOTRO.UI.CommonPages.Shipping;
using IXVOTRO.UI.CommonViewModels.Shipping;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.UI.OrdersReceived
{
    /// <summary>The orders-received module behind the licence check: the list from the OBERON stand-in and its filter,
    /// an order opened, its amounts verified by the scanned code and by a typed amount and read back from the server,
    /// a new order with an edited item, and a package shipped with an order.</summary>
    [Collection("Core")]
    public class OrdersReceivedTests
    {
        /// <summary>
        /// A JSON array of the three order states. Written as the serialized state filter, it
        /// leaves every state ticked; the filter test expects to untick the first one from this
        /// starting point.
        /// </summary>
        private const string CONST_AllStates = "[\"Nová objednávka\",\"Vybavuje sa\",\"Vybavená\"]";
        /// <summary>
        /// The collection's fixture. Each engine connects to its server's BaseAddress, and tests
        /// read and change the server's Store directly.
        /// </summary>
        private readonly CoreServerFixture prp_Fixture;

        /// <summary>
        /// xUnit builds a new instance for each test method, so CoreHost.Start runs before every
        /// test.
        /// </summary>
        public OrdersReceivedTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        /// <summary>
        /// Casts the current page's binding context on the UI thread. If another page is still on
        /// top, the cast throws, so callers first wait for the page type.
        /// </summary>
        private static T z_VM<T>() => CoreHost.Run(() => (T)z_Current().BindingContext);

        /// <summary>
        /// Assumes MainPage is a NavigationPage. CurrentPage is the top of its stack, so this is
        /// the page the user would see.
        /// </summary>
        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        /// <summary>App started, logged in and loaded as LoginViewModel does, then the module's list page.</summary>
        private OrdersReceivedViewModel z_OpenList(bool u_VerifyMode)
        {
            // A fresh engine aimed at the fixture's server, so settings kept by earlier tests are
            // read from storage again.
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            // The verify mode is saved and the incremental mode is set from the same flag. The
            // scan test passes true and then expects a single scan to verify one piece.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save_OrderReceivedVerifyMode(u_VerifyMode);
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_IncrementalMode = u_VerifyMode;
            // every state picked, whatever an earlier test kept
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedStateList_Serialized = CONST_AllStates;
            // The settings above are saved while the engine is still unloaded, so the load and
            // navigation below start from them.
            lc_Engine.AppConfigurationIXVOTRO.Save();
            // Closes popups an earlier test may have left open, so later checks on
            // PopupStack.Count start from an empty stack.
            CoreHost.ClosePopups();
            CoreHost.Load(lc_Engine);
            // Connect's task wraps a result that has its own Result. Blocking on it and asserting
            // true stops the test here if the server can't be reached.
            Assert.True(lc_Engine.Connect().Result.Result);
            Assert.True(lc_Engine.Login("1234").Result);
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            // Stock and branch are picked by name only after AppDataLoad has filled the lists.
            // First throws if the fixture has no such entry.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Branch = lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.First(x => x.BranchName == "Centrála");
            // The period key for all orders, whose picker choice the sort test finds as "Všetky",
            // so the list isn't narrowed by date.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedPeriod_Key = "lbl_ReleaseNote_Period_All";
            // Wait blocks until the navigation task ends. The page check below still polls because
            // loading can go on afterwards.
            lc_Engine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.OrdersReceived, false).Wait();
            CoreHost.WaitFor(() => z_Current() is OrdersReceivedPage, "the orders-received list");
            OrdersReceivedViewModel lc_VM = CoreHost.Run(() => (OrdersReceivedViewModel)z_Current().BindingContext);
            // The list loads asynchronously. Waiting for OP202600001 makes sure the order every
            // helper and test opens is there.
            CoreHost.WaitFor(() => lc_VM.OrderReceived_List != null && lc_VM.OrderReceived_List.Any(x => x.Number == "OP202600001"), "the order from the server");
            return lc_VM;
        }

        /// <summary>
        /// Opens an order from the list the way a tap on its row does, and returns the order page's
        /// view model once its items are loaded.
        /// </summary>
        private static OrderReceivedViewModel z_OpenOrder(OrdersReceivedViewModel u_List, string u_Number)
        {
            // The selection command gets the list's own model instance, found by number. First
            // throws if the number isn't listed.
            CoreHost.Run(() => { u_List.OrderReceivedSelectedCommand.Execute(u_List.OrderReceived_List.First(x => x.Number == u_Number)); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedPage, "the order page");
            OrderReceivedViewModel lc_VM = CoreHost.Run(() => (OrderReceivedViewModel)z_Current().BindingContext);
            // Two is the fixture order's line count. If the order's items change on the server,
            // this wait times out.
            CoreHost.WaitFor(() => lc_VM.OrderReceivedItemModel_List != null && lc_VM.OrderReceivedItemModel_List.Count == 2, "the order's items");
            return lc_VM;
        }

        [Fact]
        public void List_FromTheServer_SearchedByPartner()
        {
            OrdersReceivedViewModel lc_VM = z_OpenList(false);

            // The test expects this lower-case text without the accent to match the partner's
            // name, which has a capital and an accent.
            CoreHost.Run(() => { lc_VM.SearchText = "horak"; return true; });

            // Reads the rows from the page's private CollectionView by reflection, so the check
            // covers what the view shows after the search.
            var lc_Shown = CoreHost.Run(() => (System.Collections.Generic.IEnumerable<Models.OrderReceived.OrdersReceived.OrderReceivedModel>)((CollectionView)typeof(OrdersReceivedPage)
                .GetField("fro_SfListView_OrdersReceived", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(z_Current())).ItemsSource);
            Assert.NotEmpty(lc_Shown);
            // Every shown row must belong to the searched partner. NotEmpty above keeps All from
            // passing on an empty list.
            Assert.All(lc_Shown, x => Assert.Equal("Stavebniny Horák s.r.o.", x.BusinessPartner_Name));
            // the order's total as the server gives it, with its VAT: 86.00 of which 69.92 without VAT
            Assert.Equal(69.92m.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK")), lc_Shown.Single(x => x.Number == "OP202600001").PriceWithoutVAT);
        }

        [Fact]
        public void Order_TypedAmountVerified_IsSentAndReadBackOnReopen()
        {
            OrdersReceivedViewModel lc_List = z_OpenList(false);
            OrderReceivedViewModel lc_VM = z_OpenOrder(lc_List, "OP202600001");
            OrderReceivedItemModel lc_Item = lc_VM.OrderReceivedItemModel_List.First(x => x.Number == "000101");
            Assert.Equal(50m, lc_Item.Amount_Unit);

            CoreHost.Run(() =>
            {
                // Setting the swiped item does what the swipe gesture does: it tells the verify
                // popup command which line to use.
                lc_VM.OrderReceivedItemModel_Swiped = lc_Item;
                lc_VM.VerifyPopupNumericUpDownValue = 30m;
                lc_VM.VerifyButtonPressedPopupCommand.Execute(null);
                return true;
            });
            // IsRunning going off marks the end of the verify, including the call to the server.
            CoreHost.WaitFor(() => !lc_VM.IsRunning, "the verify");

            // Leaving an order with changes asks a question first. The left button is the one that
            // leaves, as the wait for the list shows.
            CoreHost.Run(() => { lc_VM.BackCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "the leave question");
            CoreHost.Run(() => { ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).LeftButtonCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrdersReceivedPage, "the list again");
            // Reopening reloads the order, so AmountVerify of 30 shows the verified amount was
            // sent and read back rather than kept in memory.
            OrderReceivedViewModel lc_Reopened = z_OpenOrder(lc_List, "OP202600001");
            Assert.Equal(30m, lc_Reopened.OrderReceivedItemModel_List.First(x => x.Number == "000101").AmountVerify);
        }

        [Fact]
        public void Order_AmountTypedInTheVerifyPopup_IsVerifiedWhileTheFieldKeepsTheFocus()
        {
            OrderReceivedViewModel lc_VM = z_OpenOrder(z_OpenList(false), "OP202600001");
            CoreHost.Run(() =>
            {
                lc_VM.OrderReceivedItemModel_Swiped = lc_VM.OrderReceivedItemModel_List.First(x => x.Number == "000101");
                // The verify popup is found by its name in the page's markup and opened, so its
                // numeric control and the Entry inside it exist.
                var lc_Popup = z_Current().FindByName<Syncfusion.XForms.PopupLayout.SfPopupLayout>("fro_Popup_Verify");
                lc_Popup.IsOpen = true;
                // typed, as a user does, and the verify tapped before the field loses its focus
                CoreHost.All<Entry>(CoreHost.All<Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown>(lc_Popup).Single()).Single().Text = "20";
                lc_VM.VerifyButtonPressedPopupCommand.Execute(null);
                return true;
            });
            CoreHost.WaitFor(() => !lc_VM.IsRunning, "the verify");

            // Checked on the order model's item: 20 there means the typed text reached the verify
            // even without the focus change.
            Assert.Equal(20m, CoreHost.Run(() => lc_VM.OrderReceived_Selected.Items.First(x => x.ItemValues.Number == "000101").AmountVerified));
        }

        [Fact]
        public void Order_ACurrencyPicked_IsKeptAsTheLastOneSelected()
        {
            // a second currency, as OBERON keeps it
            var lc_Usd = new OBERONServiceGen2.CurrencyInfo { Code = "USD", Name = "Americký dolár", Amount = 1 };
            // The extra currency is added to the server's store before the order opens, so the
            // order's currency list can offer it. The finally block removes it again.
            prp_Fixture.Server.Store.Currencies.Add(lc_Usd);
            try
            {
                OrderReceivedViewModel lc_VM = z_OpenOrder(z_OpenList(false), "OP202600001");
                // as a currency picker bound to the order sets it
                CoreHost.Run(() => lc_VM.ForeignCurrency = lc_VM.ForeignCurrency_List.First(x => x.Code == "USD"));
            }
            finally { prp_Fixture.Server.Store.Currencies.Remove(lc_Usd); }

            // A new engine reads the settings from storage, so the assertion proves the choice was
            // saved, not just held by the view model.
            var lc_Kept = CoreEngine.New(false, prp_Fixture.Server.BaseAddress).AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings;
            try { Assert.Equal("USD", lc_Kept.ForeignCurrency_LastTimeSelected); }
            finally
            {
                // Sets the kept currency back to EUR so later tests start from it.
                lc_Kept.ForeignCurrency_LastTimeSelected = "EUR";
                lc_Kept.Save();
            }
        }

        [Fact]
        public void Order_ScannedCodeVerifiesOnePiece_AnUnknownCodeIsReported()
        {
            OrderReceivedViewModel lc_VM = z_OpenOrder(z_OpenList(true), "OP202600001");

            // the order page listens to the scanner once it is shown
            CoreHost.WaitFor(() => !lc_VM.IsRunning && WeakReferenceMessenger.Default.IsRegistered<Messages.HardwareScanner.DecodedBarcodeMessage>(lc_VM), "the order shown");
            CoreHost.Scan("8580000000103");
            // the page ignores a scan while it is busy (IsRunning): the next scan waits until it is not, as a user would
            CoreHost.WaitFor(() => (lc_VM.OrderReceived_Selected.Items.First(x => x.ItemValues.Number == "000103").AmountVerified == 1m && !lc_VM.IsRunning) || PopupNavigation.Instance.PopupStack.Count > 0, "one piece verified");
            // Asserts on the list of descriptions rather than the count, so a failure prints what
            // the popup said.
            Assert.Empty(CoreHost.Run(() => PopupNavigation.Instance.PopupStack.Select(p => ((IxvotroPopupViewModel)p.BindingContext).Description).ToList()));

            // A code the test expects to be rejected: it must raise a popup with a non-empty
            // description.
            CoreHost.Scan("0000000000000");
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "the message");
            Assert.False(string.IsNullOrEmpty(CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description)));
            // Closes the message so the next test doesn't see it on PopupStack.
            CoreHost.ClosePopups();
        }

        [Fact]
        public void Filter_AStateUntickedInThePicker_HidesItsOrders_TheFilterAndSettingsAreKept()
        {
            OrdersReceivedViewModel lc_List = z_OpenList(false);
            CoreHost.Run(() => { lc_List.OpenOrdersReceivedSettingsCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrdersReceivedSettingsPage, "the settings");
            OrdersReceivedSettingsViewModel lc_Settings = z_VM<OrdersReceivedSettingsViewModel>();
            // The assertion and finally block below show that menu item 7 is the fast verify
            // switch. Its flag is set first because the toggle command receives the item and reads
            // it.
            CoreHost.Run(() => { Helpers.MenuItem.MenuItem m = lc_Settings.MenuItems.Single(x => x.ID == 7); m.SwitchCheckedBool = false; lc_Settings.SwitchToggleCommand.Execute(m); return true; });
            CoreHost.WaitFor(() => !lc_Settings.IsRunning, "the switch saved");
            // The filter page is found as the menu item whose ValueInt is that page's navigation
            // number.
            CoreHost.Run(() => { lc_Settings.MenuItemPressedCommand.Execute(lc_Settings.MenuItems.Single(x => x.ValueInt == (int)AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.OrderReceivedFilterSettings)); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedFilterSettingsPage, "the filter");
            OrderReceivedFilterSettingsViewModel lc_Filter = z_VM<OrderReceivedFilterSettingsViewModel>();
            // The period is set to all before the state picker opens. The assertion below expects
            // this key to be kept.
            CoreHost.Run(() => { lc_Filter.OrdersReceivedPeriod_Selected = lc_Filter.OrdersReceivedPeriod_Array.Single(x => x.Key == "lbl_ReleaseNote_Period_All"); lc_Filter.OpenOrderStatePickerPage.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedStatePickerPage, "the state picker");
            OrderReceivedStatePickerViewModel lc_States = z_VM<OrderReceivedStatePickerViewModel>();
            // the picker takes a ticked state once it is shown (it listens from when it appears)
            CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<Messages.Settings.MultiselectListItemMessage>(lc_States), "the state picker shown");
            Models.MultiselectList.MultiselectListItemModel lc_New = CoreHost.Run(() => lc_States.OrderState_List.Cast<Models.MultiselectList.MultiselectListItemModel>().Single(x => x.Name == "Nová objednávka"));
            // Ticked because z_OpenList wrote all three states into the settings.
            Assert.True(lc_New.IsSelected);
            // The item's own command toggles it, as a tap does, which sends the message the picker
            // listens for.
            CoreHost.Run(() => { lc_New.SelectItemCommand.Execute(null); return true; });

            // Going back three times should show these pages in this order. Each back waits for
            // its page before the next one.
            foreach (System.Type lc_Page in new[] { typeof(OrderReceivedFilterSettingsPage), typeof(OrdersReceivedSettingsPage), typeof(OrdersReceivedPage) })
            {
                // BackCommand is fetched by reflection because each page has a different view
                // model type. It always runs on the page currently shown.
                CoreHost.Run(() => { ((System.Windows.Input.ICommand)z_Current().BindingContext.GetType().GetProperty("BackCommand").GetValue(z_Current().BindingContext)).Execute(null); return true; });
                CoreHost.WaitFor(() => lc_Page.IsInstanceOfType(z_Current()), lc_Page.Name);
            }
            // The list reloads with the filter. OP202600001 leaving it shows the unticked state is
            // the one this order has.
            CoreHost.WaitFor(() => !lc_List.OrderReceived_List.Any(x => x.Number == "OP202600001"), "the list without the new orders");

            var lc_Kept = CoreEngine.New(false, prp_Fixture.Server.BaseAddress).AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings;
            try
            {
                // The two states still ticked, in their original order.
                Assert.Equal(new[] { "Vybavuje sa", "Vybavená" }, lc_Kept.OrderStateSelected_List);
                Assert.Equal("lbl_ReleaseNote_Period_All", lc_Kept.OrdersReceivedPeriod_Key);
                Assert.False(lc_Kept.OrderReceived_FastVerifyMode);
            }
            finally
            {
                // the settings' defaults again for the tests after this one
                lc_Kept.OrdersReceivedStateList_Serialized = CONST_AllStates;
                lc_Kept.OrdersReceivedPeriod_Key = "lbl_ReleaseNote_Period_Month";
                lc_Kept.OrderReceived_FastVerifyMode = true;
                lc_Kept.Save();
            }
        }

        [Fact]
        public void NewOrder_ItemFoundByBarcode_AmountAndPriceEdited_ZeroAmountReported_SavedToTheServer()
        {
            OrdersReceivedViewModel lc_List = z_OpenList(false);
            // The store's order count before, so the assertion at the end sees exactly one new
            // order.
            int lc_Before = prp_Fixture.Server.Store.OrdersReceived.Count;
            CoreHost.Run(() => { lc_List.NewOrderReceivedCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedPage, "the new order");
            OrderReceivedViewModel lc_Order = z_VM<OrderReceivedViewModel>();
            // The new order command opens the same page type as an existing order does. IsNew
            // tells the two apart.
            Assert.True(lc_Order.IsNew);
            // The search text is the code of the card numbered 000101, as the saved item shows at
            // the end.
            CoreHost.Run(() => { lc_Order.SearchText_Popup = "8580000000101"; lc_Order.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedItemPage, "the new item");
            OrderReceivedItemViewModel lc_Item = z_VM<OrderReceivedItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");

            // a zero changes nothing on the page: the busy indicator going off tells it was taken
            int lc_Taken = 0;
            // Counts each time IsRunning turns false. It is hooked up before the command runs so
            // the change isn't missed.
            lc_Item.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(lc_Item.IsRunning) && !lc_Item.IsRunning) lc_Taken++; };
            CoreHost.Run(() => { lc_Item.AmountChangedCommand.Execute(0m); return true; });
            CoreHost.WaitFor(() => lc_Taken > 0, "the zero amount");
            // Saving with a zero amount must raise a popup instead of going back to the order.
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "the message");
            // The exact message for a missing amount, taken from the app's Slovak resources.
            Assert.Equal("Je potrebné zadať množstvo.", CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description));
            CoreHost.ClosePopups();

            // the page ignores input while it is busy (IsRunning): typed again once it is not, as a user would
            CoreHost.WaitFor(() =>
            {
                // The amount is typed again on each poll while it isn't 12 and the page is idle,
                // because input arriving while busy is dropped.
                if (lc_Item.Amount != 12m && !lc_Item.IsRunning) lc_Item.AmountChangedCommand.Execute(12m);
                return lc_Item.Amount == 12m && !lc_Item.IsRunning;
            }, "the amount");
            CoreHost.Run(() => { lc_Item.PriceSelectedCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is IXVOTRO.UI.CommonPages.DocumentItemPricePickerPage, "the price picker");
            var lc_Prices = z_VM<IXVOTRO.UI.CommonViewModels.DocumentItemPricePicker.DocumentItemPricePickerViewModel>();
            // the item starts at the partner's default (sale) price
            Assert.Equal(0.12m, CoreHost.Run(() => lc_Prices.Price));
            // Picks the 0.06 price by setting SelectedItem on the picker page's private
            // CollectionView, as a tap does. First throws if the engine offers no such price.
            CoreHost.Run(() => { ((CollectionView)z_Current().GetType().GetField("fro_ListView_PricePicker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(z_Current())).SelectedItem = lc_Prices.DocumentItemPricePickerModel.PriceEnginePrice_List.First(x => x.Price == 0.06m); return true; });
            CoreHost.WaitFor(() => lc_Prices.Price == 0.06m, "the picked price");
            CoreHost.Run(() => { lc_Prices.SaveDocumentItemPriceCommand.Execute(null); return true; });
            // Saving the price returns to the item page. The wait checks both the page and that
            // the item took 0.06.
            CoreHost.WaitFor(() => z_Current() is OrderReceivedItemPage && lc_Item.Price == 0.06m, "the price on the item");

            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });
            // Saving the item returns to the order, which then holds this single line.
            CoreHost.WaitFor(() => z_Current() is OrderReceivedPage && lc_Order.OrderReceivedItemModel_List.Count == 1, "the item on the order");
            CoreHost.Run(() => { lc_Order.SendOrderReceivedCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrdersReceivedPage, "the list again");
            // Sending the new order adds exactly one order to the server's store.
            Assert.Equal(lc_Before + 1, prp_Fixture.Server.Store.OrdersReceived.Count);
            // Last assumes the store appends new orders. Single fails if the order arrived with
            // more than one line.
            var lc_Saved = prp_Fixture.Server.Store.OrdersReceived.Last().Items.Single();
            // Compared as one tuple, so a failure shows number, amount and price together.
            Assert.Equal(("000101", 12m, 0.06m), (lc_Saved.Number, lc_Saved.Amount, lc_Saved.PriceWithVATUnit));
            CoreHost.ClosePopups();
        }

        [Fact]
        public void Order_ShowsItsBusinessPartner()
        {
            z_OpenOrder(z_OpenList(false), "OP202600001");

            // Collects the text of every Label on the order page. The partner name must be among
            // them.
            Assert.Contains("Stavebniny Horák s.r.o.", CoreHost.Run(() => CoreHost.All<Label>(z_Current()).Select(x => x.Text).ToList()));
        }

        [Fact]
        public void Order_VerifyIconTapped_AScanVerifiesALine()
        {
            OrdersReceivedViewModel lc_List = z_OpenList(false);
            // a piece a scan: the line of 50 stays to verify (shown) for the other tests, whatever they verified of it
            DependencyService.Resolve<AppEngine.AppEngine>().AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderReceived_IncrementalMode = true;
            OrderReceivedViewModel lc_VM = z_OpenOrder(lc_List, "OP202600001");
            // the header's verify icon, as the phone shows it
            Label lc_Icon = CoreHost.Run(() => CoreHost.All<Label>(z_Current()).Single(x => x.GetValue(Xamarin.CommunityToolkit.Effects.TouchEffect.CommandProperty) == lc_VM.VerifyToolbarButtonCommand));
            Assert.True(CoreHost.Run(() => lc_Icon.IsVisible));

            CoreHost.Run(() => { lc_VM.VerifyToolbarButtonCommand.Execute(null); return true; });
            // Waits until the order model is in verify mode and the page is idle, so the scan
            // below isn't ignored.
            CoreHost.WaitFor(() => lc_VM.OrderReceivedModel.VerifyMode && !lc_VM.IsRunning, "the verify mode");
            Solletia.OBERON.Stock.OrderReceived.OrderReceivedItem lc_Line = lc_VM.OrderReceived_Selected.Items.First(x => x.ItemValues.Number == "000101");
            // Earlier tests may have verified part of this line, so only the change from this
            // value is checked.
            decimal lc_Before = lc_Line.AmountVerified;
            CoreHost.Scan("8580000000101");
            // With incremental mode on, a single scan must add exactly one piece.
            CoreHost.WaitFor(() => lc_Line.AmountVerified == lc_Before + 1m, "one piece verified");
        }

        [Fact]
        public void Filter_SortPicked_IsKept_PeriodShown()
        {
            z_OpenList(false);
            // Opens the filter page directly through the app's navigation rather than through the
            // settings menu.
            CoreHost.Run(() => { DependencyService.Resolve<AppEngine.AppEngine>().IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.OrderReceivedFilterSettings, false); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedFilterSettingsPage, "the filter");
            // Pickers in the page's order: index 0 is the period and index 2 the sort. The test
            // depends on that layout.
            var lc_Pickers = CoreHost.Run(() => CoreHost.All<Picker>(z_Current()).ToList());
            // the period picker lists its choices and shows the kept one
            Assert.Contains("Všetky", CoreHost.Run(() => lc_Pickers[0].Items.ToList()));
            Assert.NotNull(CoreHost.Run(() => lc_Pickers[0].SelectedItem));

            // the sort picker's choice, as the picker's dialog makes it
            CoreHost.Run(() => lc_Pickers[2].SelectedIndex = lc_Pickers[2].Items.IndexOf("Cena"));
            // A new engine reading the kept settings shows that the sort key is saved as soon as
            // it is picked.
            var lc_Kept = CoreEngine.New(false, prp_Fixture.Server.BaseAddress).AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings;
            try
            {
                Assert.Equal("lbl_ReleaseNote_Sort_Price", lc_Kept.OrdersReceivedSortBy_Key);
            }
            finally
            {
                // Puts the sort back to number for later tests.
                lc_Kept.OrdersReceivedSortBy_Key = "lbl_ReleaseNote_Sort_Number";
                lc_Kept.Save();
            }
        }

        [Fact]
        public void OrderItem_VATRateChosen_IsSetOnTheItem()
        {
            OrderReceivedViewModel lc_Order = z_OpenOrder(z_OpenList(false), "OP202600001");
            CoreHost.Run(() => { lc_Order.OrderReceivedItemClickedCommand.Execute(lc_Order.OrderReceivedItemModel_List.First(x => x.Number == "000101")); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedItemPage, "the item");
            OrderReceivedItemViewModel lc_Item = z_VM<OrderReceivedItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");

            // Turning VAT selection on makes the segmented control with the rates available on the
            // item page.
            CoreHost.Run(() => { lc_Item.VATSelectionEnableCommand.Execute(null); return true; });
            // the rate's segment tapped, as the phone taps it
            CoreHost.Run(() => { CoreHost.All<Button>(CoreHost.All<Syncfusion.XForms.Buttons.SfSegmentedControl>(z_Current()).Single()).Single(x => x.Text == "5 %").Command.Execute(null); return true; });
            // The rate must reach the item's values, and the page must go idle afterwards.
            CoreHost.WaitFor(() => lc_Item.OrderReceivedItem_Selected.ItemValues.VAT_Rate == 5m && !lc_Item.IsRunning, "the rate on the item");
        }

        /// <summary>A new order with the stock card of this code found for its new item; returns the item page's view model.</summary>
        private OrderReceivedItemViewModel z_NewOrderItem(string u_Code)
        {
            OrdersReceivedViewModel lc_List = z_OpenList(false);
            CoreHost.Run(() => { lc_List.NewOrderReceivedCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedPage, "the new order");
            OrderReceivedViewModel lc_Order = z_VM<OrderReceivedViewModel>();
            CoreHost.Run(() => { lc_Order.SearchText_Popup = u_Code; lc_Order.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedItemPage, "the new item");
            OrderReceivedItemViewModel lc_Item = z_VM<OrderReceivedItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            return lc_Item;
        }

        [Fact]
        public void OrderItem_AFractionalRateOfTheCompanyChosen_IsSetOnTheItem()
        {
            OBERONServiceGen2.CompanySettings lc_Company = prp_Fixture.Server.Store.CompanySettings;
            // Changes the company's second reduced rate on the server before the item page reads
            // the company settings. The finally block sets it back to 5.
            lc_Company.VATRateReduced2 = 5.5m;
            try
            {
                OrderReceivedItemViewModel lc_Item = z_NewOrderItem("8580000000102");
                CoreHost.Run(() => { lc_Item.VATSelectionEnableCommand.Execute(null); return true; });
                // the rate's segment tapped, as the phone taps it
                CoreHost.Run(() => { CoreHost.All<Button>(CoreHost.All<Syncfusion.XForms.Buttons.SfSegmentedControl>(z_Current()).Single()).Single(x => x.Text == 5.5m + " %").Command.Execute(null); return true; });
                CoreHost.WaitFor(() => lc_Item.OrderReceivedItem_Selected.ItemValues.VAT_Rate == 5.5m && !lc_Item.IsRunning, "the rate on the item");
            }
            finally
            {
                lc_Company.VATRateReduced2 = 5m;
            }
        }

        [Fact]
        public void Order_ALineWithAFractionalRate_IsOpenedWithThatRate()
        {
            var lc_Line = prp_Fixture.Server.Store.OrdersReceived.Single(x => x.Number == "OP202600001").Items.Single(x => x.Number == "000101");
            // Changes the fixture order's stored line before the order is loaded, so the app reads
            // 5.5 from the server. The finally block restores 23.
            lc_Line.VatRate = 5.5m;
            try
            {
                OrderReceivedViewModel lc_Order = z_OpenOrder(z_OpenList(false), "OP202600001");
                Assert.Equal(5.5m, lc_Order.OrderReceived_Selected.Items.Single(x => x.ItemValues.Number == "000101").ItemValues.VAT_Rate);
            }
            finally
            {
                lc_Line.VatRate = 23m;
            }
        }

        [Fact]
        public void OrderItem_AmountTyped_IsSavedWhileTheFieldKeepsTheFocus()
        {
            OrderReceivedViewModel lc_Order = z_OpenOrder(z_OpenList(false), "OP202600001");
            CoreHost.Run(() => { lc_Order.OrderReceivedItemClickedCommand.Execute(lc_Order.OrderReceivedItemModel_List.First(x => x.Number == "000101")); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedItemPage, "the item");
            OrderReceivedItemViewModel lc_Item = z_VM<OrderReceivedItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            // typed, as a user does, and the save tapped (again while the page is busy) before the field loses its focus
            CoreHost.Run(() => CoreHost.All<Entry>(z_Current().FindByName<Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown>("fro_NumericUpDown_PhysicalAmount")).Single().Text = "40");
            CoreHost.WaitFor(() =>
            {
                // Save is sent again on each poll while the item page is still shown and idle,
                // because a save tapped while busy is ignored. The loop stops once the order page
                // is back.
                if (z_Current() is OrderReceivedItemPage && !lc_Item.IsRunning) lc_Item.SaveItemCommand.Execute(null);
                return z_Current() is OrderReceivedPage;
            }, "the order again");
            // The order's line must hold the typed 40, read from the order model rather than from
            // the item page.
            Assert.Equal(40m, CoreHost.Run(() => lc_Order.OrderReceived_Selected.Items.First(x => x.ItemValues.Number == "000101").ItemValues.Amount_Unit));
        }

        [Fact]
        public void OrderItem_UnitChangedOnADiscountedItemWithNoPricePicked_KeepsItsDiscountAndLinePrice()
        {
            OBERONServiceGen2.StockCard lc_Card = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 101);
            // Gives card 101 a second unit of 100 pieces for this test only. The finally block
            // clears it again.
            lc_Card.UnitOthers = new[] { new OBERONServiceGen2.UnitInfo { UnitName = "bal", UnitCoeficient = 100, OnlyIntegerAmount = true, PackageMode = 0, UnitMovementType = 3 } };
            try
            {
                OrderReceivedItemViewModel lc_Item = z_NewOrderItem("8580000000101");
                // Starts in the piece unit so the amount of 200 below is in pieces.
                CoreHost.Run(() => CoreHost.All<Picker>(z_Current()).First().SelectedItem = "ks");
                CoreHost.WaitFor(() =>
                {
                    if (lc_Item.Amount != 200m && !lc_Item.IsRunning) lc_Item.AmountChangedCommand.Execute(200m);
                    return lc_Item.Amount == 200m && !lc_Item.IsRunning;
                }, "the amount");
                // the line carries a discount of its own, no price picked for it; then the package unit picked and the piece again
                var lc_Values = lc_Item.OrderReceivedItem_Selected.ItemValues;
                // On the UI thread, gives the line a 10 % discount and sets the price index to -1
                // (no price picked), then records the line price these produce.
                decimal lc_Price = CoreHost.Run(() => { lc_Values.Discount = 10; DependencyService.Resolve<AppEngine.AppEngine>().RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = -1; return lc_Values.Price_WithVAT; });
                // Switches to the package and back. These checks run right after each pick without
                // waiting, so the unit change must happen synchronously.
                foreach (string lc_Unit in new[] { "bal", "ks" })
                {
                    CoreHost.Run(() => CoreHost.All<Picker>(z_Current()).First().SelectedItem = lc_Unit);
                    // After each switch, the amount, the discount and the line price with VAT must
                    // all match their values from before the switch.
                    Assert.Equal((lc_Unit, 200m, 10m, lc_Price), (lc_Item.Unit, lc_Values.Amount_Unit, lc_Values.Discount, lc_Values.Price_WithVAT));
                }
            }
            finally
            {
                lc_Card.UnitOthers = null;
            }
        }

        /// <summary>The screws in packages with the partner's discount (CoreServerFixture.DiscountedScrewsInPackages): a new
        /// item of them on his order, its page opened in the package unit with the discounted price, the price given
        /// without VAT. Returns the item page's view model; u_Undo puts the partner and the card back.</summary>
        private OrderReceivedItemViewModel z_NewDiscountedItemWithoutVAT(out System.Action u_Undo)
        {
            // The fixture returns the action that undoes its changes. Callers must run it in a
            // finally block.
            u_Undo = prp_Fixture.DiscountedScrewsInPackages();
            OrderReceivedViewModel lc_Order = z_OpenOrder(z_OpenList(false), "OP202600001");
            CoreHost.Run(() => { lc_Order.SearchText_Popup = "8580000000101"; lc_Order.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedItemPage, "the new item");
            OrderReceivedItemViewModel lc_Item = z_VM<OrderReceivedItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            // The item must open in the package unit with the partner's 10 % discount already
            // applied.
            Assert.Equal(("bal", 10m), (lc_Item.Unit, lc_Item.OrderReceivedItem_Selected.ItemValues.Discount));
            // the price type picked, as the phone picks it
            CoreHost.Run(() => CoreHost.All<Picker>(z_Current()).Single(x => x.ItemsSource == lc_Item.PriceTypes).SelectedItem = AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT);
            return lc_Item;
        }

        [Fact]
        public void OrderItem_ADiscountedPricePickedWithoutVAT_InThePackageUnit_IsThePriceThePickerShowed()
        {
            OrderReceivedItemViewModel lc_Item = z_NewDiscountedItemWithoutVAT(out System.Action lc_Undo);
            try
            {
                // PickPrice runs the item's price command with 10 and returns the price picked.
                // The check below compares the item against it.
                decimal lc_Picked = CoreHost.PickPrice(lc_Item.PriceSelectedCommand, 10m);
                CoreHost.WaitFor(() => z_Current() is OrderReceivedItemPage && !lc_Item.IsRunning, "the item again");

                // a package: 100 pieces at 10.00 less 10 %, shown without VAT as the picker showed it
                var lc_Values = lc_Item.OrderReceivedItem_Selected.ItemValues;
                CoreHost.WaitFor(() => lc_Item.Price == lc_Picked, "the picked price on the item");
                // A package of 100 pieces at 10.00 is 1000.00; less 10 % that gives 900.00, the
                // line price with VAT.
                Assert.Equal((10m, 900.00m), CoreHost.Run(() => (lc_Values.Discount, lc_Values.Price_WithVAT)));
            }
            finally
            {
                lc_Undo();
            }
        }

        [Fact]
        public void OrderItem_UnitChangedWithADiscountedPriceWithoutVAT_ThePriceStaysWithoutVAT()
        {
            OrderReceivedItemViewModel lc_Item = z_NewDiscountedItemWithoutVAT(out System.Action lc_Undo);
            try
            {
                var lc_Values = lc_Item.OrderReceivedItem_Selected.ItemValues;
                // a package of 100 pieces at 10.00 less 10 %: 900.00, that is 731.71 without VAT, a piece 7.3171
                CoreHost.Run(() => CoreHost.All<Picker>(z_Current()).First().SelectedItem = "ks");
                CoreHost.WaitFor(() => lc_Item.Unit == "ks" && !lc_Item.IsRunning, "the unit taken");
                // 900.00 / 1.23 = 731.707…, so 731.71 without VAT. Divided by 100 pieces, that
                // gives 7.3171. The discount and the line price stay unchanged.
                Assert.Equal((10m, 900.00m, 7.3171m), CoreHost.Run(() => (lc_Values.Discount, lc_Values.Price_WithVAT, lc_Item.Price)));
            }
            finally
            {
                lc_Undo();
            }
        }

        /// <summary>Opens the order's shipping page and saves a new package of this type and weight there; returns the
        /// page's view model, and in u_Before how many packages it had.</summary>
        private static ShippingViewModel z_AddPackage(OrderReceivedViewModel u_Order, string u_Type, decimal u_Weight, out int u_Before)
        {
            // The order page's only menu item opens shipping. Single fails if the menu ever has
            // more than one.
            CoreHost.Run(() => { u_Order.MenuItemPressedCommand.Execute(u_Order.MenuItems.Single()); return true; });
            CoreHost.WaitFor(() => z_Current() is ShippingPage, "the shipping page");
            ShippingViewModel lc_Shipping = z_VM<ShippingViewModel>();
            // The count before the new package is returned through u_Before and used to wait for
            // exactly one more.
            int lc_Before = u_Before = CoreHost.Run(() => lc_Shipping.Package_Count);
            CoreHost.Run(() => { lc_Shipping.NewPackageCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is PackageEditPage, "a new package");
            PackageEditViewModel lc_Edit = z_VM<PackageEditViewModel>();
            // Picks the package type by name, sets the weight and saves, all in one UI call, so
            // the save sees both values.
            CoreHost.Run(() => { lc_Edit.PackageType_Selected = lc_Edit.PackageTypeList.Single(x => x.Name == u_Type); lc_Edit.Weight = u_Weight; lc_Edit.SavePackageCommand.Execute(null); return true; });
            // Waits for the shipping page and for the count to grow by one, showing the package
            // was added.
            CoreHost.WaitFor(() => z_Current() is ShippingPage && lc_Shipping.Package_Count == lc_Before + 1, "the new package");
            return lc_Shipping;
        }

        [Fact]
        public void Shipping_APackageAddedToTheOrder_IsSavedWithItOnTheServer()
        {
            OrderReceivedViewModel lc_Order = z_OpenOrder(z_OpenList(false), "OP202600001");
            ShippingViewModel lc_Shipping = z_AddPackage(lc_Order, "Paleta", 12.5m, out _);

            CoreHost.Run(() => { lc_Shipping.BackCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrderReceivedPage, "the order again");
            CoreHost.Run(() => { lc_Order.SendOrderReceivedCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is OrdersReceivedPage, "the list again");
            // Single assumes this is the only package the stored order has. A package sent to it
            // earlier would make it fail.
            var lc_Package = prp_Fixture.Server.Store.OrdersReceived.Single(x => x.Number == "OP202600001").ShippingInfo.Packaging.Single();
            // Weight and type must arrive on the server exactly as entered on the package page.
            Assert.Equal((12.5m, "Paleta"), (lc_Package.WeightTotal, lc_Package.PackageType));
            CoreHost.ClosePopups();
        }

        [Fact]
        public void Shipping_APackageDeleted_TheShownCountFollows()
        {
            ShippingViewModel lc_Shipping = z_AddPackage(z_OpenOrder(z_OpenList(false), "OP202600001"), "Krabica", 2.5m, out int lc_Before);
            // the count in the page's header, as the phone shows it
            Label lc_Count = CoreHost.Run(() => CoreHost.All<Label>(z_Current()).Single(x => x.Text == (lc_Before + 1).ToString()));

            // Deletes the package just added, the last in the list.
            CoreHost.Run(() => { lc_Shipping.DeletePackageCommand.Execute(lc_Shipping.PackageModelList.Last()); return true; });
            CoreHost.WaitFor(() => lc_Shipping.PackageModelList.Count == lc_Before && !lc_Shipping.IsRunning, "the package deleted");
            // The same label instance must now show the old count, so the header follows the list
            // instead of being rebuilt.
            Assert.Equal(lc_Before.ToString(), CoreHost.Run(() => lc_Count.Text));
        }
    }
}
