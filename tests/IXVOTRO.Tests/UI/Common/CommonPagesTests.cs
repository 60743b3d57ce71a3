/*
 * Drives the shared pages end to end on the host's UI thread. z_Start connects a new engine to the
 * fixture's server, logs in, loads the data and sets the main stock. Helpers then select a stock
 * card, push or navigate to a page and wait until it is shown. The tests act through view models,
 * named controls, scanner input, dialogs and messenger messages, and watch the page stack for the
 * result. The static s_Engine is set by z_Start and read by the static helpers, so each test calls
 * z_Start first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Messages.IxvotroPopup;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using IXVOTRO.Tests.Core;
using IXVOTRO.UI.CommonPages;
using IXVOTRO.UI.CommonPages.SerialNumbers;
using IXVOTRO.UI.CommonPages.StockCard;
using IXVOTRO.UI.CommonViewModels.DocumentItemPricePicker;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;
using IXVOTRO.UI.CommonViewModels.StockCard;
using Rg.Plugins.Popup.Services;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.SerialNumbers;
using Solletia.OBERON.Stock.StockCards;
using Xamarin.Forms;
using Xunit;
using static IXVOTRO.AppEngine.AppNavigation;
using static Solletia.OBERON.Shared.Stock.MovementDocument_Type;

namespace IXVOTRO.Tests.UI.Common
{
    /// <summary>The common pages as the modules open them: the app started on the phone's main thread, logged in
    /// to the OBERON stand-in and its data loaded (behind the licence check), then the page pushed or opened by
    /// AppNavigation as the document pages and the stock card list do.</summary>
    [Collection("Core")]
    public class CommonPagesTests
    {
        /// <summary>
        /// Set by every z_Start and read by the static helpers. It holds the engine of the test
        /// that ran z_Start last.
        /// </summary>
        private static AppEngine.AppEngine s_Engine;
        private readonly CoreServerFixture prp_Fixture;

        /// <summary>
        /// xUnit makes a new instance for each test, so the host is started before every test.
        /// </summary>
        public CommonPagesTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        /// <summary>
        /// The configuration is saved and leftover popups are closed before the engine is loaded
        /// into the host. Connect, Login and AppDataLoad must then each succeed, and First throws
        /// if no stock is named "Hlavný sklad".
        /// </summary>
        private AppEngine.AppEngine z_Start()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            lc_Engine.AppConfigurationIXVOTRO.Save();
            CoreHost.ClosePopups();
            CoreHost.Load(lc_Engine);
            Solletia.Basic.Exceptions.ZalvonoException lc_Result = lc_Engine.Connect().Result;
            Assert.True(lc_Result.Result, lc_Result.Message);
            lc_Result = lc_Engine.Login("1234");
            Assert.True(lc_Result.Result, lc_Result.Message);
            lc_Result = lc_Engine.AppDataLoad(true, true);
            Assert.True(lc_Result.Result, lc_Result.Message);
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            s_Engine = lc_Engine;
            return lc_Engine;
        }

        private static INavigation z_Nav() => Application.Current.MainPage.Navigation;
        /// <summary>
        /// Casts MainPage to NavigationPage, so this throws when the main page is anything else.
        /// CurrentPage is the top of the stack.
        /// </summary>
        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        /// <summary>Finds the card as the document search does and makes it the selected one.</summary>
        private static StockCard z_SelectCard(string u_Search, long u_IDNum)
        {
            // The search runs first; then the card is read by IDNum from the cache and made the
            // selected card. Tests call this again after a save to read the saved barcode and
            // location.
            Assert.True(s_Engine.RunTimeData.StockCardsFeatures.StockCards_Find(new[] { u_Search }).Result);
            StockCard lc_Card = new StockCard(s_Engine.AppConfigurationIXVOTRO._AppConfiguration);
            s_Engine.RunTimeData.StockCardsFeatures.GetStockCard_FromCache(u_IDNum, ref lc_Card);
            s_Engine.RunTimeData.StockCardsFeatures.StockCard_Selected = lc_Card;
            return lc_Card;
        }

        /// <summary>Pushes the page as the document pages do and waits until it is shown: it has appeared, so its view
        /// model listens to the scanner and to the pages it opens (a scan or a return before that is lost).</summary>
        private static void z_Show(Page u_Page)
        {
            bool lc_Shown = false;
            // Appearing is hooked on the UI thread before PushAsync, so the event can't fire
            // before anyone listens. The push task is not awaited; WaitFor polls until the page
            // has appeared and is on top.
            CoreHost.Run(() => { u_Page.Appearing += (s, e) => lc_Shown = true; z_Nav().PushAsync(u_Page); return true; });
            CoreHost.WaitFor(() => lc_Shown && z_Current() == u_Page, u_Page.GetType().Name + " shown");
        }

        private static void z_Open(enm_IXVOTRO_PageNumbers u_Page, System.Type u_Type)
        {
            // Even after GoPage's task completes, WaitFor keeps polling until the top page is an
            // instance of u_Type.
            s_Engine.IXVOTRONavigation.GoPage(u_Page).Wait();
            CoreHost.WaitFor(() => u_Type.IsInstanceOfType(z_Current()), u_Type.Name);
        }

        private static void z_Scan(string u_Code)
        {
            // Sends the code through the host as scanner input. The page's view model has to be
            // listening already, which z_Show makes sure of.
            CoreHost.Scan(u_Code);
        }

        [Fact]
        public void StockCardPicker_TheSearchResultsListed_ThePickedCardIsSelectedAndThePageCloses()
        {
            AppEngine.AppEngine lc_Engine = z_Start();
            // "M6" matches two cards in the fixture's data, which the count of 2 below checks.
            Assert.True(lc_Engine.RunTimeData.StockCardsFeatures.StockCards_Find(new[] { "M6" }).Result);
            ObservableCollection<StockCardModel> lc_Models = new ObservableCollection<StockCardModel>();
            Assert.True(lc_Engine.RunTimeData.StockCardsFeatures.StockCardModels_StockCardPicker_Common(ref lc_Models).Result);
            Assert.Equal(2, lc_Models.Count);

            // The page is built on the UI thread through CoreHost.Run, and every read of view
            // models and controls below goes the same way.
            StockCardPickerPage lc_Page = CoreHost.Run(() => new StockCardPickerPage(lc_Models));
            z_Show(lc_Page);
            Assert.Equal("[2]", CoreHost.Run(() => ((StockCardPickerViewModel)lc_Page.BindingContext).StockCard_Count));

            // Setting SelectedItem on the named list stands for the user's tap. The picker then
            // selects the card and closes, which the wait and the IDNum check confirm.
            CoreHost.Run(() => lc_Page.FindByName<CollectionView>("fro_ListView_StockcardPicker").SelectedItem = lc_Models[1]);

            CoreHost.WaitFor(() => z_Current() != lc_Page, "the picker closed");
            Assert.Equal(lc_Models[1].IDNum, lc_Engine.RunTimeData.StockCardsFeatures.StockCard_Selected.IDNum);
        }

        [Fact]
        public void StockCardPicker_ACardOnPromotion_ShowsItsDiscountPriceAndName()
        {
            // Card 102 in the server's store gets a promotion text, a discount of 20 and a gross
            // price of 0.05 before z_Start loads the data. The finally block clears all three,
            // because later tests share the fixture.
            OBERONServiceGen2.StockCardPricesInfo lc_Prices = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 102).PricesInfo;
            (lc_Prices.PriceInActionText, lc_Prices.PriceInActionDiscount, lc_Prices.PriceInActionWithVAT) = ("Akcia zima", 20m, 0.05m);
            try
            {
                AppEngine.AppEngine lc_Engine = z_Start();
                Assert.True(lc_Engine.RunTimeData.StockCardsFeatures.StockCards_Find(new[] { "M6" }).Result);
                ObservableCollection<StockCardModel> lc_Models = new ObservableCollection<StockCardModel>();
                Assert.True(lc_Engine.RunTimeData.StockCardsFeatures.StockCardModels_StockCardPicker_PriceCheck(ref lc_Models).Result);
                // Commas are turned into points so the check holds for either decimal separator.
                // The text holds the discount, then the price with the euro sign, then the
                // promotion text.
                Assert.Equal(" 20%  0.05 € Akcia zima", lc_Models.Single(x => x.IDNum == 102).PriceInActionWithVATWithDiscount.Replace(',', '.'));
            }
            finally
            {
                (lc_Prices.PriceInActionText, lc_Prices.PriceInActionDiscount, lc_Prices.PriceInActionWithVAT) = (null, null, null);
            }
        }

        [Fact]
        public void StockCardVariantPicker_ThePickedVariantReturnsToTheItem()
        {
            AppEngine.AppEngine lc_Engine = z_Start();
            StockCard lc_Card = z_SelectCard("Matica", 102);
            // The two variants are set on the selected card object itself, so the picker's count
            // reads "[2]".
            lc_Card.Variants = new List<StockCard_Variant> { new StockCard_Variant { IDNum = 1, Name = "Zinok", Amount = 300 }, new StockCard_Variant { IDNum = 2, Name = "Nerez", Amount = 500 } };
            lc_Engine.RunTimeData.StockCardsFeatures.VariantSelectMode = IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses.StockCardsFeatures.enm_VariantSelectMode.OnItem;
            object lc_Picked = null;
            object lc_Recipient = new object();
            // The handler records the picked variant. UnregisterAll at the end of the test removes
            // it again, so messages from later tests are not caught here.
            WeakReferenceMessenger.Default.Register<IXVOTRO.Messages.StockCardVariantPickerPage.StockCardVariantPickedMessage>(lc_Recipient, (r, m) => lc_Picked = m.Value);

            z_Open(enm_IXVOTRO_PageNumbers.StockCardVariantPicker, typeof(StockCardVariantPickerPage));
            StockCardVariantPickerViewModel lc_VM = CoreHost.Run(() => (StockCardVariantPickerViewModel)z_Current().BindingContext);
            Assert.Equal("[2]", lc_VM.VariantCount);
            // Choosing the second variant must both send the message and close the picker, and
            // WaitFor waits for both.
            CoreHost.Run(() => FindCollection((ContentPage)z_Current()).SelectedItem = lc_VM.StockCardVariantModels[1]);

            CoreHost.WaitFor(() => lc_Picked != null && !(z_Current() is StockCardVariantPickerPage), "the variant returned");
            Assert.Equal("Nerez", ((IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage.StockCardVariantModel)lc_Picked).Name);
            WeakReferenceMessenger.Default.UnregisterAll(lc_Recipient);
        }

        /// <summary>
        /// Expects the page's Content to be a Layout&lt;View&gt; with exactly one CollectionView
        /// among its direct children; Single throws otherwise.
        /// </summary>
        private static CollectionView FindCollection(ContentPage u_Page) => ((Layout<View>)u_Page.Content).Children.OfType<CollectionView>().Single();

        [Fact]
        public void StockCardDetail_ShowsTheCardsDataAndPrices_BarcodeAndLocationSavedToTheServerAndSeenOnReopen()
        {
            z_Start();
            z_SelectCard("Matica", 102);

            z_Open(enm_IXVOTRO_PageNumbers.StockCardDetail, typeof(StockCardDetailPage));
            StockCardDetailViewModel lc_Detail = CoreHost.Run(() => (StockCardDetailViewModel)z_Current().BindingContext);
            Assert.Equal("Matica M6", lc_Detail.StockCardDetailModel.Name);
            Assert.Equal("000102", lc_Detail.StockCardDetailModel.Number);
            // The separator is turned into a comma before the price is searched for 0,06.
            Assert.Contains("0,06", lc_Detail.StockCardDetailModel.Price1Model.PriceWithVAT.Replace('.', ','));
            s_Engine.IXVOTRONavigation.GoBack(false).Wait();

            z_Open(enm_IXVOTRO_PageNumbers.StockCardBarcode, typeof(StockCardBarcodePage));
            StockCardBarcodeViewModel lc_Barcodes = CoreHost.Run(() => (StockCardBarcodeViewModel)z_Current().BindingContext);
            // Adding and saving run in one UI-thread call. The save is expected to close the page,
            // and the new barcode is then read back from a freshly found card.
            CoreHost.Run(() => { lc_Barcodes.Barcode = "8580000000777"; lc_Barcodes.AddBarcodeCommand.Execute(null); lc_Barcodes.SaveBarcodeCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => !(z_Current() is StockCardBarcodePage), "the barcode page closed");
            Assert.Contains("8580000000777", z_SelectCard("Matica", 102).BarCodes);

            z_Open(enm_IXVOTRO_PageNumbers.StockCardLocation, typeof(StockCardLocationPage));
            StockCardLocationViewModel lc_Locations = CoreHost.Run(() => (StockCardLocationViewModel)z_Current().BindingContext);
            CoreHost.Run(() => { lc_Locations.Location = "C-07"; lc_Locations.AddLocationCommand.Execute(null); lc_Locations.SaveLocationCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => !(z_Current() is StockCardLocationPage), "the location page closed");

            // The existing location A-02 stays, and the new one is appended after a comma.
            Assert.Equal("A-02,C-07", z_SelectCard("Matica", 102).Location);
        }

        [Fact]
        public void StockCardDetail_AWarrantyInYears_IsShownInYears()
        {
            // Sets the warranty unit and value of card 102 in the store before loading. The
            // finally block resets both to null for the tests that share the fixture.
            OBERONServiceGen2.StockCard lc_Card = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 102);
            (lc_Card.Guarantee_Period_Unit, lc_Card.Guarantee_Period_Value) = (3, 2m);
            try
            {
                z_Start();
                z_SelectCard("Matica", 102);
                z_Open(enm_IXVOTRO_PageNumbers.StockCardDetail, typeof(StockCardDetailPage));
                Assert.Equal("2 roky", CoreHost.Run(() => ((StockCardDetailViewModel)z_Current().BindingContext).StockCardDetailModel.Waranty));
                s_Engine.IXVOTRONavigation.GoBack(false).Wait();
            }
            finally
            {
                (lc_Card.Guarantee_Period_Unit, lc_Card.Guarantee_Period_Value) = (null, null);
            }
        }

        [Fact]
        public void SerialNumbers_AddedByScan_ARepeatedNumberAddsToItsAmount_RemovedFromTheList()
        {
            z_Start();
            StockCard lc_Card = z_SelectCard("Vŕtačka", 103);
            // The page gets the card's serial numbers, or an empty list when the card has none,
            // plus no items and the Communicate movement.
            SerialNumbersPage lc_Page = CoreHost.Run(() => new SerialNumbersPage(lc_Card.SerialNumbers ?? new List<SerialNumber>(), new List<SerialNumberItem>(), enm_MovementTypes.Communicate, 3));
            z_Show(lc_Page);
            SerialNumbersViewModel lc_VM = CoreHost.Run(() => (SerialNumbersViewModel)lc_Page.BindingContext);

            z_Scan("SN-0001");
            z_Scan("SN-0002");
            // The lower-case repeat counts toward SN-0001. So two rows remain, and the first has
            // an amount of 2.
            z_Scan("sn-0001");

            CoreHost.WaitFor(() => lc_VM.SerialNumberModels.Count == 2 && lc_VM.SerialNumberModels[0].Amount == 2, "two numbers, the first twice");
            // Deleting first asks a question. Choosing the app's YES label in the last dialog
            // confirms it.
            CoreHost.Run(() => { lc_VM.DeleteItemCommand.Execute(lc_VM.SerialNumberModels[1]); return true; });
            CoreHost.WaitFor(() => CoreHost.Activity.Dialogs.Count > 0, "the delete question");
            CoreHost.Run(() => { CoreHost.Activity.Dialogs.Last().Choose(IXVOTRO.Resources.Language.AppResources.lbl_YES); return true; });
            // The remaining number is upper-cased before comparing, so the check holds whichever
            // scan's spelling was kept.
            CoreHost.WaitFor(() => lc_VM.SerialNumberModels.Count == 1 && lc_VM.SerialNumberModels[0].SerialNumber.ToUpper() == "SN-0001", "one number left");
        }

        /// <summary>A serial-number list of the drill (incoming), then its + opens the edit page of a new number.</summary>
        private (SerialNumbersPage, SerialNumbersViewModel, Page, SerialNumberEditViewModel) z_NewSerialNumber()
        {
            z_Start();
            StockCard lc_Card = z_SelectCard("Vŕtačka", 103);
            // With the Communicate movement, the + opens the edit page for a new number. In
            // SerialNumbersOut_PickedFromTheAvailableList, the Expenditure movement opens the
            // available list instead.
            SerialNumbersPage lc_List = CoreHost.Run(() => new SerialNumbersPage(lc_Card.SerialNumbers ?? new List<SerialNumber>(), new List<SerialNumberItem>(), enm_MovementTypes.Communicate, 1));
            z_Show(lc_List);
            SerialNumbersViewModel lc_ListVM = CoreHost.Run(() => (SerialNumbersViewModel)lc_List.BindingContext);

            CoreHost.Run(() => { lc_ListVM.NewSerialNumberCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is SerialNumberEditPage, "the edit page");
            // The edit page is returned too, so the tests can find its named controls.
            Page lc_Edit = CoreHost.Run(z_Current);
            return (lc_List, lc_ListVM, lc_Edit, CoreHost.Run(() => (SerialNumberEditViewModel)lc_Edit.BindingContext));
        }

        [Fact]
        public void SerialNumberEdit_ATypedNumberWithItsProductionDateReturnsToTheList()
        {
            (SerialNumbersPage lc_List, SerialNumbersViewModel lc_ListVM, Page lc_Edit, SerialNumberEditViewModel lc_VM) = z_NewSerialNumber();
            CoreHost.Run(() =>
            {
                lc_VM.SerialNumber = "SN-0009";
                ((IButtonController)lc_Edit.FindByName<Button>("fro_btn_DateProduction")).SendClicked();
                // The date button is tapped first to show the picker. Its date is then set, and
                // the only Button in its StackLayout content is clicked, after which
                // DateProduction holds the date.
                Syncfusion.XForms.Pickers.SfDatePicker lc_Picker = lc_Edit.FindByName<Syncfusion.XForms.Pickers.SfDatePicker>("fro_DatePicker_Production");
                lc_Picker.Date = new System.DateTime(2026, 3, 1);
                ((IButtonController)((StackLayout)lc_Picker.Content).Children.OfType<Button>().Single()).SendClicked();
                return true;
            });
            Assert.Equal(new System.DateTime(2026, 3, 1), CoreHost.Run(() => lc_VM.DateProduction));
            // Saving returns to the list page, which then holds the one number with its production
            // date.
            CoreHost.Run(() => { lc_VM.SaveItemCommand.Execute(null); return true; });

            CoreHost.WaitFor(() => z_Current() == lc_List && lc_ListVM.SerialNumberModels.Count == 1, "the number in the list");
            Assert.Equal("SN-0009", lc_ListVM.SerialNumberModels[0].SerialNumber);
            Assert.Equal(new System.DateTime(2026, 3, 1), lc_ListVM.SerialNumberModels[0].Date_Production);
        }

        [Fact]
        public void SerialNumberEdit_TheTypedAmountIsTheNumbersAmount()
        {
            (SerialNumbersPage lc_List, SerialNumbersViewModel lc_ListVM, Page lc_Edit, SerialNumberEditViewModel lc_VM) = z_NewSerialNumber();
            // The amount goes into the Entry's Text and not into the view model, so the binding
            // carries the "3" over. The list's total then reads "3".
            CoreHost.Run(() => { lc_VM.SerialNumber = "SN-2000"; lc_Edit.FindByName<Entry>("fro_Entry_Amount").Text = "3"; lc_VM.SaveItemCommand.Execute(null); return true; });

            CoreHost.WaitFor(() => z_Current() == lc_List && lc_ListVM.SerialNumberModels.Count == 1, "the number in the list");
            Assert.Equal("3", lc_ListVM.SerialNumberAmount);
        }

        /// <summary>The list's row for the item (made from the list's template, as the list makes it) and the tap of its
        /// swipe tile that shows this text.</summary>
        private static SwipeView z_Row(Page u_Page, object u_Item) => CoreHost.Run(() =>
        {
            // The row is built from the list's own ItemTemplate, which must produce a SwipeView,
            // and bound to the item the way the list binds it.
            SwipeView lc_Row = (SwipeView)u_Page.FindByName<CollectionView>("fro_ListView_SerialNumbers").ItemTemplate.CreateContent();
            lc_Row.BindingContext = u_Item;
            return lc_Row;
        });

        private static void z_TapTile(SwipeView u_Row, string u_Text) => CoreHost.Run(() =>
        {
            // RightItems must hold exactly one element. Among its Frames, the one whose single
            // Label shows u_Text is picked, and its tap command runs directly with its
            // CommandParameter.
            TapGestureRecognizer lc_Tap = CoreHost.All<Frame>((Element)u_Row.RightItems.Single()).Single(f => CoreHost.All<Label>(f).Single().Text == u_Text).GestureRecognizers.OfType<TapGestureRecognizer>().Single();
            lc_Tap.Command.Execute(lc_Tap.CommandParameter);
            return true;
        });

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SerialAndProductionNumbers_ARowShowsItsAmount_ItsSwipeTilesEditAndDeleteIt(bool u_Production)
        {
            z_Start();
            z_SelectCard("Vŕtačka", 103);
            ContentPage lc_Page = CoreHost.Run(() => u_Production
                ? new ProductionNumbersPage(new List<SerialNumber>(), new List<SerialNumberItem>(), enm_MovementTypes.Communicate, 2)
                : (ContentPage)new SerialNumbersPage(new List<SerialNumber>(), new List<SerialNumberItem>(), enm_MovementTypes.Communicate, 2));
            z_Show(lc_Page);
            // dynamic lets the same code read SerialNumberModels from either view model type.
            dynamic lc_VM = CoreHost.Run(() => lc_Page.BindingContext);
            z_Scan("SN-0001");
            z_Scan("SN-0002");
            CoreHost.WaitFor(() => lc_VM.SerialNumberModels.Count == 2, "two numbers");

            SwipeView lc_Second = z_Row(lc_Page, lc_VM.SerialNumberModels[1]);
            // A row shows the number and then its amount.
            Assert.Equal(new[] { "SN-0002", "1" }, CoreHost.Run(() => CoreHost.All<Label>(lc_Second).Select(x => x.Text).ToArray()));
            // The tile "K" opens the edit page for that row's number. Going back returns to the
            // list before the next tile is tapped.
            z_TapTile(lc_Second, "K");
            CoreHost.WaitFor(() => z_Current() is SerialNumberEditPage lc_Edit && ((SerialNumberEditViewModel)lc_Edit.BindingContext).SerialNumber == "SN-0002", "the number to edit");
            s_Engine.IXVOTRONavigation.GoBack(false).Wait();

            // The tile "D" asks before deleting, and the answer YES removes the first number.
            z_TapTile(z_Row(lc_Page, lc_VM.SerialNumberModels[0]), "D");
            CoreHost.WaitFor(() => CoreHost.Activity.Dialogs.Count > 0, "the delete question");
            CoreHost.Run(() => { CoreHost.Activity.Dialogs.Last().Choose(IXVOTRO.Resources.Language.AppResources.lbl_YES); return true; });
            CoreHost.WaitFor(() => lc_VM.SerialNumberModels.Count == 1 && lc_VM.SerialNumberModels[0].SerialNumber == "SN-0002", "the first number deleted");
        }

        [Fact]
        public void StockCardDetailAndSerialNumbers_ShowTheirCaptions_TheAddButtonItsGlyph()
        {
            z_Start();
            StockCard lc_Card = z_SelectCard("Vŕtačka", 103);
            z_Open(enm_IXVOTRO_PageNumbers.StockCardDetail, typeof(StockCardDetailPage));
            string[] lc_Shown = CoreHost.Run(() => CoreHost.All<Label>(z_Current()).Select(x => x.Text).ToArray());
            // Subset passes when all these captions appear among the page's label texts; the page
            // may show more.
            Assert.Subset(new HashSet<string>(lc_Shown), new HashSet<string> { "Detail skladovej karty", "Aktuálne množstvo", "Ceny", "Cena s DPH", "Varianty", "Doklady" });
            s_Engine.IXVOTRONavigation.GoBack(false).Wait();

            SerialNumbersPage lc_List = CoreHost.Run(() => new SerialNumbersPage(lc_Card.SerialNumbers ?? new List<SerialNumber>(), new List<SerialNumberItem>(), enm_MovementTypes.Communicate, 1));
            z_Show(lc_List);
            // The list page must hold exactly one SfButton, the add button showing "+". Clicking
            // it opens the edit page.
            Button lc_Add = CoreHost.Run(() => CoreHost.All<Syncfusion.XForms.Buttons.SfButton>(lc_List).Single());
            Assert.Equal("+", CoreHost.Run(() => lc_Add.Text));
            CoreHost.Run(() => { ((IButtonController)lc_Add).SendClicked(); return true; });
            CoreHost.WaitFor(() => z_Current() is SerialNumberEditPage, "the edit page");
            Assert.Contains("Dátum výroby", CoreHost.Run(() => CoreHost.All<Label>(z_Current()).Select(x => x.Text).ToArray()));
        }

        [Fact]
        public void SerialNumbersOut_PickedFromTheAvailableList()
        {
            z_Start();
            z_SelectCard("Vŕtačka", 103);
            List<SerialNumber> lc_InStock = new List<SerialNumber> { new SerialNumber { Number = "SN-A", Amount = 1 }, new SerialNumber { Number = "SN-B", Amount = 1 } };
            // Expenditure with two numbers in stock: here the + opens a list of the available
            // numbers instead of the edit page.
            SerialNumbersPage lc_List = CoreHost.Run(() => new SerialNumbersPage(lc_InStock, new List<SerialNumberItem>(), enm_MovementTypes.Expenditure, 1));
            z_Show(lc_List);
            SerialNumbersViewModel lc_ListVM = CoreHost.Run(() => (SerialNumbersViewModel)lc_List.BindingContext);

            CoreHost.Run(() => { lc_ListVM.NewSerialNumberCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is SerialNumberAvailableListPage, "the available list");
            SerialNumberAvailableListViewModel lc_VM = CoreHost.Run(() => (SerialNumberAvailableListViewModel)z_Current().BindingContext);
            Assert.Equal(new[] { "SN-A", "SN-B" }, lc_VM.SerialNumberModels.Select(x => x.SerialNumber));
            // Picking the second entry brings SN-B back to the list as its only number.
            CoreHost.Run(() => { lc_VM.ItemSelectedCommand.Execute(lc_VM.SerialNumberModels[1]); return true; });

            CoreHost.WaitFor(() => z_Current() == lc_List && lc_ListVM.SerialNumberModels.Count == 1, "the picked number in the list");
            Assert.Equal("SN-B", lc_ListVM.SerialNumberModels[0].SerialNumber);
        }

        [Fact]
        public void ProductionNumbers_ARepeatedNumberIsRefusedWithItsMessage()
        {
            z_Start();
            z_SelectCard("Vŕtačka", 103);
            ProductionNumbersPage lc_Page = CoreHost.Run(() => new ProductionNumbersPage(new List<SerialNumber>(), new List<SerialNumberItem>(), enm_MovementTypes.Communicate, 2));
            z_Show(lc_Page);
            ProductionNumbersViewModel lc_VM = CoreHost.Run(() => (ProductionNumbersViewModel)lc_Page.BindingContext);

            z_Scan("P-01");
            // The repeat scan is sent only after the first number has been added.
            CoreHost.WaitFor(() => lc_VM.SerialNumberModels.Count == 1, "the number added");
            z_Scan("P-01");

            // The refusal comes as a popup: its view model's Description holds the message, and
            // the list still has one number. The next z_Start closes this popup.
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "the refusal");
            Assert.Equal("Výrobné číslo 'P-01' už v zozname existuje.", CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description));
            Assert.Equal(1, CoreHost.Run(() => lc_VM.SerialNumberModels.Count));
        }

        [Fact]
        public void StockDocumentItemPicker_ListsTheDocumentsItems_PickingOneClosesIt()
        {
            AppEngine.AppEngine lc_Engine = z_Start();
            List<Solletia.OBERON.Stock.StockDocumentItems.StockDocumentItem> lc_Items = new List<Solletia.OBERON.Stock.StockDocumentItems.StockDocumentItem>();
            // Cards 101 and 102 both match "M6". Each item gets its card and a new DocumentItem
            // from the app configuration, and card 102 is left as the selected card.
            foreach (long lc_IDNum in new long[] { 101, 102 })
                lc_Items.Add(new Solletia.OBERON.Stock.StockDocumentItems.StockDocumentItem { StockCard = z_SelectCard("M6", lc_IDNum), ItemValues = new DocumentItem(lc_Engine.AppConfigurationIXVOTRO._AppConfiguration) });
            IXVOTRO.UI.CommonPages.StockDocumentItemPicker.StockDocumentItemPickerPage lc_Page = CoreHost.Run(() => new IXVOTRO.UI.CommonPages.StockDocumentItemPicker.StockDocumentItemPickerPage(lc_Items));
            z_Show(lc_Page);
            IXVOTRO.UI.CommonViewModels.StockDocumentItemPicker.StockDocumentItemPickerViewModel lc_VM = CoreHost.Run(() => (IXVOTRO.UI.CommonViewModels.StockDocumentItemPicker.StockDocumentItemPickerViewModel)lc_Page.BindingContext);
            // The picker's count shows both items.
            Assert.Equal("[2]", lc_VM.StockDocumentItem_Count);

            CoreHost.Run(() => FindCollection(lc_Page).SelectedItem = lc_VM.StockDocumentItemPickerModel_List[1]);

            CoreHost.WaitFor(() => z_Current() != lc_Page, "the item picker closed");
        }

        [Fact]
        public void DocumentItemPricePicker_ListsThePriceEnginesPrices_ThePickedOneReturnsToTheItem()
        {
            AppEngine.AppEngine lc_Engine = z_Start();
            PriceEngine lc_Prices = new PriceEngine();
            // The engine is built by hand with two prices, and PriceItem is set to the first one
            // before the page opens.
            lc_Prices.Prices.Add(new PriceEngine.stc_PriceItem { Name = "Cena 1", Price = 0.12m });
            lc_Prices.Prices.Add(new PriceEngine.stc_PriceItem { Name = "Cena 2", Price = 0.10m });
            lc_Engine.RunTimeData.DocumentItemPriceFeatures.PriceEngine = lc_Prices;
            lc_Engine.RunTimeData.DocumentItemPriceFeatures.PriceItem = lc_Prices.Prices[0];
            object lc_Picked = null;
            object lc_Recipient = new object();
            WeakReferenceMessenger.Default.Register<IXVOTRO.Messages.DocumentItemPricePickedMessage.DocumentItemPricePickedMessage>(lc_Recipient, (r, m) => lc_Picked = m.Value);

            z_Open(enm_IXVOTRO_PageNumbers.DocumentItemPricePicker, typeof(DocumentItemPricePickerPage));
            DocumentItemPricePickerViewModel lc_VM = CoreHost.Run(() => (DocumentItemPricePickerViewModel)z_Current().BindingContext);
            Assert.Equal(new[] { 0.12m, 0.10m }, lc_VM.DocumentItemPricePickerModel.PriceEnginePrice_List.Select(x => x.Price));
            // The list control is a non-public instance field of the page, so it is reached by
            // reflection. Setting SelectedItem updates the view model's Price, and WaitFor checks
            // that before saving.
            CoreHost.Run(() => ((CollectionView)z_Current().GetType().GetField("fro_ListView_PricePicker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(z_Current())).SelectedItem = lc_VM.DocumentItemPricePickerModel.PriceEnginePrice_List[1]);
            CoreHost.WaitFor(() => lc_VM.Price == 0.10m, "the picked price");
            CoreHost.Run(() => { lc_VM.SaveDocumentItemPriceCommand.Execute(null); return true; });

            CoreHost.WaitFor(() => lc_Picked != null && !(z_Current() is DocumentItemPricePickerPage), "the price returned");
            // The message carries the stc_PriceItem itself, whose Price is the picked 0.10.
            Assert.Equal(0.10m, ((PriceEngine.stc_PriceItem)lc_Picked).Price);
            WeakReferenceMessenger.Default.UnregisterAll(lc_Recipient);
        }

        [Fact]
        public void DocumentItemPricePicker_SaveTappedTwice_ReturnsThePriceOnce_ThePageBelowStays()
        {
            AppEngine.AppEngine lc_Engine = z_Start();
            PriceEngine lc_Prices = new PriceEngine();
            lc_Prices.Prices.Add(new PriceEngine.stc_PriceItem { Name = "Cena 1", Price = 0.12m });
            lc_Engine.RunTimeData.DocumentItemPriceFeatures.PriceEngine = lc_Prices;
            lc_Engine.RunTimeData.DocumentItemPriceFeatures.PriceItem = lc_Prices.Prices[0];
            int lc_Picked = 0;
            object lc_Recipient = new object();
            // Interlocked keeps the count exact even if the handler runs on another thread.
            WeakReferenceMessenger.Default.Register<IXVOTRO.Messages.DocumentItemPricePickedMessage.DocumentItemPricePickedMessage>(lc_Recipient, (r, m) => System.Threading.Interlocked.Increment(ref lc_Picked));
            ContentPage lc_Below = CoreHost.Run(() => new ContentPage());
            // A blank page is pushed below the picker, so a second GoBack would pop it and change
            // what is on top.
            z_Show(lc_Below);
            z_Open(enm_IXVOTRO_PageNumbers.DocumentItemPricePicker, typeof(DocumentItemPricePickerPage));
            DocumentItemPricePickerViewModel lc_VM = CoreHost.Run(() => (DocumentItemPricePickerViewModel)z_Current().BindingContext);

            CoreHost.Run(() => { lc_VM.SaveDocumentItemPriceCommand.Execute(null); lc_VM.SaveDocumentItemPriceCommand.Execute(null); return true; });

            CoreHost.WaitFor(() => !(z_Current() is DocumentItemPricePickerPage), "the picker closed");
            // a second save would go back once more a moment later
            System.Threading.Thread.Sleep(500);
            // Idle lets queued UI work finish before the checks: exactly one message, and the
            // blank page still on top.
            CoreHost.Idle();
            Assert.Equal(1, lc_Picked);
            Assert.Same(lc_Below, CoreHost.Run(z_Current));
            WeakReferenceMessenger.Default.UnregisterAll(lc_Recipient);
        }

        [Fact]
        public void Popup_ATwoButtonQuestionReturnsTheAnswer()
        {
            z_Start();
            object lc_Answer = null;
            object lc_Recipient = new object();
            WeakReferenceMessenger.Default.Register<PopupMessage>(lc_Recipient, (r, m) => lc_Answer = m.Value);
            // The view model is created on the UI thread only to show the question. The left
            // button carries the message "NO" and the right one "YES".
            CoreHost.Run(() => { new StockCardDetailViewModel().ShowTwoButtonPopup("Uložiť?", "Nie", "Áno", new PopupMessage("NO"), new PopupMessage("YES")); return true; });
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "the question");

            // The right button's command sends the YES message, and the handler records its Value.
            CoreHost.Run(() => { ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).RightButtonCommand.Execute(null); return true; });

            CoreHost.WaitFor(() => lc_Answer != null, "the answer");
            Assert.Equal("YES", lc_Answer);
            WeakReferenceMessenger.Default.UnregisterAll(lc_Recipient);
        }
    }
}
