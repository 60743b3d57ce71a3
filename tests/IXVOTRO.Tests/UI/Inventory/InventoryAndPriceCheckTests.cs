/*
 * Drives the inventory and price check pages end to end against the server fixture shared by the
 * "Core" collection. z_Open builds an engine, connects, logs in, loads data, resets the user
 * settings these pages read, and then navigates as the main menu does. The tests then act through
 * view model commands, scans, list selections or template rows, and wait on view model flags or on
 * counts in the server's store. Tests that change store cards or saved settings undo this in
 * finally blocks, because the fixture and the saved configuration outlive each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Models.Inventory.StockCardInventoryPickerPage;
using IXVOTRO.Models.Inventory.StockCardInventoryVariantPickerPage;
using IXVOTRO.Tests.Core;
using IXVOTRO.UI.CommonPages.StockCard;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.InventoryPages;
using IXVOTRO.UI.InventoryViewModels;
using IXVOTRO.UI.PricesCheckPages;
using IXVOTRO.UI.PricesCheckViewModels;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using static IXVOTRO.AppEngine.AppNavigation;

namespace IXVOTRO.Tests.UI.Inventory
{
    /// <summary>Inventory and price check as the main menu opens them: logged in to the OBERON stand-in and the
    /// data loaded (behind the licence check), then AppNavigation.GoPage to the module page.</summary>
    [Collection("Core")]
    public class InventoryAndPriceCheckTests
    {
        /// <summary>
        /// The fixture is shared by every test in the "Core" collection, so changes to its Store
        /// carry over to later tests unless they are undone.
        /// </summary>
        private readonly CoreServerFixture prp_Fixture;

        /// <summary>
        /// xUnit creates a new instance for each fact, so CoreHost.Start runs before every test.
        /// </summary>
        public InventoryAndPriceCheckTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        /// <summary>
        /// The order matters. Connect, login and the data load must each succeed before the stock
        /// can be picked from the loaded list. The settings are reset before u_Before runs, so a
        /// test's own settings survive, and before navigation, so the page reads them when it
        /// opens. The page is fetched and cast on the UI thread through CoreHost.Run.
        /// </summary>
        private T z_Open<T>(enm_IXVOTRO_PageNumbers u_Page, Action<AppEngine.AppEngine> u_Before = null) where T : Page
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            lc_Engine.AppConfigurationIXVOTRO.Save();
            // Clears popups left by an earlier test, because z_Message reads whatever popup is on
            // top of the stack.
            CoreHost.ClosePopups();
            CoreHost.Load(lc_Engine);
            // The outer Result blocks on the task and the inner Result is the connect outcome; a
            // failure stops the test before login.
            Assert.True(lc_Engine.Connect().Result.Result);
            Assert.True(lc_Engine.Login("1234").Result);
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            // First throws if no loaded stock has this exact name, so the test fails before any
            // page opens.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            // the settings the pages read, as they stand after a fresh install (another test may have saved others)
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod = AppEngine.AppConfiguration.SearchSettings.enm_FindMethod.Automatic;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.IncrementMode_Enabled = false;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled = false;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPriceKey = "Automaticky najvyššiu cenu";
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPrice = AppEngine.AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.Automatic;
            // Runs after the resets, so a test can override a default or prepare something such as
            // a Bluetooth connection before the page opens.
            u_Before?.Invoke(lc_Engine);
            lc_Engine.IXVOTRONavigation.GoPage(u_Page, false).Wait();
            // Waiting until a page of type T is current keeps the cast on the next line from
            // hitting the previous page while navigation is still in progress.
            CoreHost.WaitFor(() => z_Current() is T, typeof(T).Name);
            return CoreHost.Run(() => (T)z_Current());
        }

        /// <summary>
        /// Assumes MainPage is a NavigationPage; the cast throws otherwise.
        /// </summary>
        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        /// <summary>Scans once the shown page's view model listens to the scanner (the page has appeared).</summary>
        private static void z_Scan(object u_VM, string u_Code)
        {
            // A scan sent before the view model registers for DecodedBarcodeMessage would find no
            // listener, so this waits on the messenger registration first.
            CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<DecodedBarcodeMessage>(u_VM), "the page listening to the scanner");
            CoreHost.Scan(u_Code);
        }


        private static string z_Message()
        {
            // Waits for any popup, then reads the Description of the topmost one; the cast throws
            // if that popup's binding context is not an IxvotroPopupViewModel.
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "a message");
            return CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description);
        }

        /// <summary>A tap on a view of the settings row the list shows for the first menu item that fits (an SfSwitch
        /// toggles, an SfEffectsView runs its command).</summary>
        private static void z_TapRow<TView>(Func<Helpers.MenuItem.MenuItem, bool> u_Item) where TView : View
        {
            // The row is built from the list's item template instead of being found on screen, so
            // no realized row is needed. It taps the first TView in the row, whose first gesture
            // recognizer must be a TapGestureRecognizer.
            CoreHost.Run(() =>
            {
                CollectionView lc_List = CoreHost.All<CollectionView>(z_Current()).First();
                View lc_Row = (View)lc_List.ItemTemplate.CreateContent();
                lc_Row.BindingContext = lc_List.ItemsSource.Cast<Helpers.MenuItem.MenuItem>().First(u_Item);
                ((TapGestureRecognizer)CoreHost.All<TView>(lc_Row).First().GestureRecognizers[0]).Command.Execute(null);
                return true;
            });
        }

        /// <summary>Picks the first item that fits in the picker page's list, as the user taps it.</summary>
        private static void z_Pick<TModel>(Func<TModel, bool> u_Item)
        {
            // Setting SelectedItem is what a user's tap does to the list; First throws if no item
            // fits.
            CoreHost.Run(() => { CollectionView lc_List = CoreHost.All<CollectionView>(z_Current()).First(); lc_List.SelectedItem = lc_List.ItemsSource.Cast<TModel>().First(u_Item); return true; });
        }

        /// <summary>The count the server holds for a card of the main stock (or for one of its variants).</summary>
        private decimal z_Counted(long u_Card, string u_Variant = "") => prp_Fixture.Server.Store.InventoryAmounts.TryGetValue("1/" + u_Card + u_Variant, out decimal lc_Amount) ? lc_Amount : 0;

        /// <summary>
        /// Searches by barcode, saves a count of 7, waits until the server holds it, and then
        /// searches again to check that the count is read back from the server.
        /// </summary>
        [Fact]
        public void Inventory_CountedAmountSavedToTheServer_AndShownWhenTheCardIsFoundAgain()
        {
            InventoryViewModel lc_VM = (InventoryViewModel)z_Open<InventoryPage>(enm_IXVOTRO_PageNumbers.Inventory).BindingContext;
            CoreHost.Run(() => { lc_VM.SearchText = "8580000000102"; lc_VM.SearchCommand.Execute(null); return true; });
            // Requiring IsRunning to be false makes sure the search has finished, not just that an
            // older card is still visible.
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the stock card");
            Assert.Equal("Matica M6", lc_VM.StockCardInventoryModel.Name);

            CoreHost.Run(() => { lc_VM.AmountPhysical = 7; lc_VM.PhysicalAmountReturnCommand.Execute(null); return true; });
            // z_Counted reads the store key "1/" + card + variant, giving 0 when the key is
            // absent; card 102 gives key "1/102".
            CoreHost.WaitFor(() => z_Counted(102) == 7, "the counted amount on the server");

            // Waits for the save to finish so the second search starts from an idle view model.
            CoreHost.WaitFor(() => !lc_VM.IsRunning, "the save");
            CoreHost.Run(() => { lc_VM.SearchText = "8580000000102"; lc_VM.SearchCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the stock card again");
            Assert.Equal(7, lc_VM.StockCardInventory_Selected.AmountPhysical);
            CoreHost.ClosePopups();
        }

        /// <summary>The inventory page showing the card of a scanned code.</summary>
        private InventoryPage z_InventoryScanned(string u_Code)
        {
            InventoryPage lc_Page = z_Open<InventoryPage>(enm_IXVOTRO_PageNumbers.Inventory);
            InventoryViewModel lc_VM = (InventoryViewModel)lc_Page.BindingContext;
            z_Scan(lc_VM, u_Code);
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the scanned card");
            return lc_Page;
        }

        [Fact]
        public void Inventory_ACardWithoutAPicture_ShowsThePlaceholder_WhichOpensItsDetail()
        {
            // Scans card 101, which has no picture of its own.
            InventoryPage lc_Page = z_InventoryScanned("8580000000101");
            // the card has no picture of its own: the placeholder is shown, and a tap on it opens the detail
            Image lc_Picture = CoreHost.Run(() => CoreHost.All<Image>(lc_Page).First());
            // Only checks that some source is set, not which image it is.
            Assert.NotNull(CoreHost.Run(() => lc_Picture.Source));
            // The tap is made by executing the TouchEffect command attached to the image.
            CoreHost.Run(() => { Xamarin.CommunityToolkit.Effects.TouchEffect.GetCommand(lc_Picture).Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is StockCardDetailPage, "the card's detail");
        }

        [Fact]
        public void Inventory_TheSaveButton_StoresTheTypedCount()
        {
            InventoryPage lc_Page = z_InventoryScanned("8580000000101");
            CoreHost.Run(() =>
            {
                // Sets the entry control's value as typing would, then clicks the button whose
                // text equals the save label; Single throws if no button, or more than one, has
                // that text.
                lc_Page.FindByName<Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox>("fro_Entry_PhysicalAmount").Value = 12;
                CoreHost.All<Button>(lc_Page).Single(x => x.Text == IXVOTRO.Resources.Language.AppResources.lbl_Inventory_SaveCapital).SendClicked();
                return true;
            });
            Assert.Equal(IXVOTRO.Resources.Language.AppResources.lbl_Inventory_SuccessUpdate, z_Message());
            // The success message appears before the count is checked on the server, and that wait
            // covers the store being updated a little later.
            CoreHost.WaitFor(() => z_Counted(101) == 12, "the count on the server");
            CoreHost.ClosePopups();
        }

        [Fact]
        public void Inventory_CardFoundByAScan_ByATypedNameThroughThePicker_AndAnUnknownScanReported()
        {
            InventoryViewModel lc_VM = (InventoryViewModel)z_Open<InventoryPage>(enm_IXVOTRO_PageNumbers.Inventory).BindingContext;
            z_Scan(lc_VM, "8580000000101");
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the scanned card");
            // A scan leaves its code in SearchText as well as showing the card.
            Assert.Equal(("Skrutka M6x20", "8580000000101"), (lc_VM.StockCardInventoryModel.Name, lc_VM.SearchText));

            // "M6" names two cards of the stock: the picker lists both, the one picked is shown.
            CoreHost.Run(() => { lc_VM.SearchText = "m6"; lc_VM.SearchCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is StockCardInventoryPickerPage, "the card picker");
            // Reads the picker list on the UI thread and expects exactly two cards.
            Assert.Equal(2, CoreHost.Run(() => CoreHost.All<CollectionView>(z_Current()).First().ItemsSource.Cast<StockCardInventoryPickerModel>().Count()));
            z_Pick<StockCardInventoryPickerModel>(x => x.Name == "Matica M6");
            CoreHost.WaitFor(() => z_Current() is InventoryPage && lc_VM.IsStockCardVisible, "the picked card");
            Assert.Equal("Matica M6", lc_VM.StockCardInventoryModel.Name);

            // An unknown code must produce a message that contains the code and must leave no card
            // shown.
            z_Scan(lc_VM, "9999999999999");
            Assert.Contains("9999999999999", z_Message());
            Assert.False(lc_VM.IsStockCardVisible);
            CoreHost.ClosePopups();
        }

        [Fact]
        public void InventorySettings_IncrementAndSendAfterScan_AreKept_AndAScanThenCountsOneMore()
        {
            // Opens the inventory settings from the inventory page, toggles two rows, checks they
            // were persisted, and goes back to check the effect of a scan.
            InventoryViewModel lc_VM = (InventoryViewModel)z_Open<InventoryPage>(enm_IXVOTRO_PageNumbers.Inventory).BindingContext;
            CoreHost.Run(() => { lc_VM.OpenInventorySettingsCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is InventorySettingsPage, "the inventory settings");
            InventorySettingsViewModel lc_Settings = CoreHost.Run(() => (InventorySettingsViewModel)z_Current().BindingContext);
            try
            {
                // The waits that follow show that row ID 3 switches incremental mode and row ID 4
                // switches send after scan.
                z_TapRow<Syncfusion.XForms.Buttons.SfSwitch>(x => x.ID == 3);
                CoreHost.WaitFor(() => lc_Settings.IncrementMode_Enabled && !lc_Settings.IsRunning, "incremental mode on");
                z_TapRow<Syncfusion.XForms.Buttons.SfSwitch>(x => x.ID == 4);
                CoreHost.WaitFor(() => lc_Settings.Autosend_Enabled && !lc_Settings.IsRunning, "send after scan on");
                // A new InventorySettings loaded from storage shows that the toggles were saved,
                // not only held in the view model.
                AppEngine.AppConfiguration.InventorySettings lc_Saved = new AppEngine.AppConfiguration.InventorySettings(lc_VM._AppEngine);
                lc_Saved.Load();
                Assert.True(lc_Saved.IncrementMode_Enabled && lc_Saved.Autosend_Enabled);

                CoreHost.Run(() => { lc_Settings.BackCommand.Execute(null); return true; });
                CoreHost.WaitFor(() => z_Current() is InventoryPage, "the inventory page");
                // The count is read first because earlier tests may already have counted card 101.
                // With both modes on, a scan adds one, so 12 becomes 13.
                decimal lc_Before = z_Counted(101);
                z_Scan(lc_VM, "8580000000101");
                CoreHost.WaitFor(() => z_Counted(101) == lc_Before + 1, "one more counted on the server");
                Assert.Equal(IXVOTRO.Resources.Language.AppResources.lbl_Inventory_SuccessUpdate, z_Message());
            }
            finally
            {
                // Turns both modes off and saves them even after a failed assertion, so the saved
                // settings don't carry them into other tests.
                lc_VM._AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.IncrementMode_Enabled = false;
                lc_VM._AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled = false;
                lc_VM._AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Save();
                CoreHost.ClosePopups();
            }
        }

        [Fact]
        public void Inventory_CountedInAPackageUnit_IsSavedInTheCardsUnit_AndShownInThePackageUnitAgain()
        {
            // Gives card 101 in the server's store a second unit "bal" with a coefficient of 100;
            // the finally block removes it.
            OBERONServiceGen2.StockCard lc_Card = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 101);
            lc_Card.UnitOthers = new[] { new OBERONServiceGen2.UnitInfo { UnitName = "bal", UnitCoeficient = 100, OnlyIntegerAmount = true, PackageMode = 0, UnitMovementType = 0 } };
            try
            {
                InventoryPage lc_Page = z_Open<InventoryPage>(enm_IXVOTRO_PageNumbers.Inventory);
                InventoryViewModel lc_VM = (InventoryViewModel)lc_Page.BindingContext;
                Syncfusion.XForms.ComboBox.SfComboBox lc_Units = lc_Page.FindByName<Syncfusion.XForms.ComboBox.SfComboBox>("fro_combobox_Units");
                CoreHost.Run(() => { lc_VM.SearchText = "101"; lc_VM.SearchCommand.Execute(null); return true; });
                // Also waits for AvailableUnit_Selected, because the unit list arrives with the
                // card and is used on the next lines.
                CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning && lc_VM.AvailableUnit_Selected != null, "the card in its unit");
                Assert.Equal(new[] { "ks", "bal" }, lc_VM.StockCardInventoryModel.AvailableUnits.Select(x => x.UnitName));

                // A count of 2 in "bal", whose coefficient is 100, is saved in the card's own
                // unit: 2 × 100 = 200 ks.
                CoreHost.Run(() => { lc_Units.SelectedItem = lc_VM.StockCardInventoryModel.AvailableUnits[1]; lc_VM.AmountPhysical = 2; lc_VM.PhysicalAmountReturnCommand.Execute(null); return true; });
                CoreHost.WaitFor(() => z_Counted(101) == 200, "200 ks counted on the server");
                CoreHost.WaitFor(() => !lc_VM.IsRunning, "the save");
                CoreHost.ClosePopups();

                CoreHost.Run(() => { lc_VM.SearchText = "101"; lc_VM.SearchCommand.Execute(null); return true; });
                // The card is shown again in its own unit, so the count reads 200.
                CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning && lc_VM.AmountPhysical == 200, "the card again");
                // Switching to "bal" converts the count back: 200 / 100 = 2.
                CoreHost.Run(() => { lc_Units.SelectedItem = lc_VM.StockCardInventoryModel.AvailableUnits[1]; return true; });
                Assert.Equal(2, lc_VM.AmountPhysical);
                // the unit is shown by its name
                Assert.Equal("bal", CoreHost.Run(() => CoreHost.All<Label>(lc_Units).First().Text));
            }
            finally
            {
                // Removes the extra unit again, even if an assertion failed.
                lc_Card.UnitOthers = null;
            }
        }

        [Fact]
        public void Inventory_ACardWithVariants_IsCountedPerVariantPicked_AndTheCountShownForTheVariantAgain()
        {
            OBERONServiceGen2.StockCard lc_Card = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 102);
            // Gives card 102 two variants with IDs 10201 and 10202; the finally block removes
            // them.
            lc_Card.Variants = new[] { new OBERONServiceGen2.StockCard_Variant { IDNum = 10201, Name = "pozinkovaná", Amount = 500, SortOrder = 1 },
                new OBERONServiceGen2.StockCard_Variant { IDNum = 10202, Name = "nerezová", Amount = 300, SortOrder = 2 } };
            try
            {
                InventoryViewModel lc_VM = (InventoryViewModel)z_Open<InventoryPage>(enm_IXVOTRO_PageNumbers.Inventory).BindingContext;
                CoreHost.Run(() => { lc_VM.SearchText = "102"; lc_VM.SearchCommand.Execute(null); return true; });
                // Counts 10202 with 30 first and then 10201 with 50. The loop waits for the
                // variant picker each time, because a search for a card with variants opens the
                // picker.
                foreach ((string lc_Variant, decimal lc_Amount) in new[] { ("nerezová", 30m), ("pozinkovaná", 50m) })
                {
                    CoreHost.WaitFor(() => z_Current() is StockCardInventoryVariantPickerPage, "the variant picker");
                    z_Pick<VariantModel>(x => x.Name == lc_Variant);
                    CoreHost.WaitFor(() => z_Current() is InventoryPage && lc_VM.StockCardInventoryModel.Variant_Selected?.Name == lc_Variant, lc_Variant);
                    CoreHost.Run(() => { lc_VM.AmountPhysical = lc_Amount; lc_VM.PhysicalAmountReturnCommand.Execute(null); return true; });
                    // asked whether to count another variant: yes after the first, no after the second
                    Assert.Equal(IXVOTRO.Resources.Language.AppResources.lbl_Inventory_VariantsSuccessUpdate, z_Message());
                    IxvotroPopupViewModel lc_Question = CoreHost.Run(() => (IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext);
                    // LeftButtonCommand is used only after the first variant, so the flow returns
                    // to the picker once; the right button after the second variant ends the flow.
                    CoreHost.Run(() => { (lc_Variant == "nerezová" ? lc_Question.LeftButtonCommand : lc_Question.RightButtonCommand).Execute(null); return true; });
                }
                // Once counting ends, the card is cleared and no popup is left.
                CoreHost.WaitFor(() => !lc_VM.IsStockCardVisible && PopupNavigation.Instance.PopupStack.Count == 0, "the page cleared");
                // Each variant has its own key, so "1/102/10202" is 30 and "1/102/10201" is 50,
                // and the card key "1/102" holds their sum, 30 + 50 = 80.
                Assert.Equal((30m, 50m, 80m), (z_Counted(102, "/10202"), z_Counted(102, "/10201"), z_Counted(102)));

                CoreHost.Run(() => { lc_VM.SearchText = "102"; lc_VM.SearchCommand.Execute(null); return true; });
                CoreHost.WaitFor(() => z_Current() is StockCardInventoryVariantPickerPage, "the variant picker again");
                z_Pick<VariantModel>(x => x.Name == "nerezová");
                // Picking the same variant again must show its stored count of 30.
                CoreHost.WaitFor(() => z_Current() is InventoryPage && lc_VM.IsStockCardVisible && lc_VM.AmountPhysical == 30, "the variant's count");
            }
            finally
            {
                lc_Card.Variants = null;
            }
        }

        [Fact]
        public void PriceCheck_PricesOfTheCardTypedOnThePage_AndAnUnknownCodeReported()
        {
            PricesCheckMainPage lc_Page = z_Open<PricesCheckMainPage>(enm_IXVOTRO_PageNumbers.PricesCheckMain);
            PricesCheckMainViewModel lc_VM = (PricesCheckMainViewModel)lc_Page.BindingContext;
            SearchBar lc_Search = CoreHost.Run(() => CoreHost.All<SearchBar>(lc_Page).First());
            // Sets the text and raises the search-button press through ISearchBarController, as
            // the keyboard's search key would.
            CoreHost.Run(() => { lc_Search.Text = "8580000000103"; ((ISearchBarController)lc_Search).OnSearchButtonPressed(); return true; });
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the stock card");
            string[] lc_Shown = CoreHost.Run(() => CoreHost.All<Label>(lc_Page).Select(x => x.Text).ToArray());
            Assert.Contains("Vŕtačka príklepová 710 W", lc_Shown);
            // The formatted price must appear among the page's label texts, not only in the view
            // model.
            Assert.Contains(CoreHost.Run(() => lc_VM.StockCardModel.Show_PriceWithVAT), lc_Shown);
            // The raw price of card 103 in the fixture's data is 80.
            Assert.Equal(80m, lc_VM.StockCardModel.PriceWithVAT);

            CoreHost.Run(() => { lc_Search.Text = "9999999999999"; ((ISearchBarController)lc_Search).OnSearchButtonPressed(); return true; });
            // For an unknown code, this test only requires that some message is shown.
            Assert.False(string.IsNullOrEmpty(z_Message()));
            Assert.False(lc_VM.IsStockCardVisible);
            CoreHost.ClosePopups();
        }

        [Fact]
        public void PriceCheck_EachUnitOfTheCard_IsARowOfItsAmountAndPriceWithVAT()
        {
            // Gives card 102 a "bal" unit with a coefficient of 100; the finally block removes it.
            OBERONServiceGen2.StockCard lc_Card = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 102);
            lc_Card.UnitOthers = new[] { new OBERONServiceGen2.UnitInfo { UnitName = "bal", UnitCoeficient = 100, OnlyIntegerAmount = true } };
            try
            {
                PricesCheckMainPage lc_Page = z_Open<PricesCheckMainPage>(enm_IXVOTRO_PageNumbers.PricesCheckMain);
                PricesCheckMainViewModel lc_VM = (PricesCheckMainViewModel)lc_Page.BindingContext;
                z_Scan(lc_VM, "8580000000102");
                CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the scanned card");
                // Each row is built from the item template and its label texts are joined with
                // spaces. With 800 ks at 0.06 EUR, "bal" gives 800 / 100 = 8 at 0.06 × 100 = 6.00
                // EUR. The commas are replaced so that the comparison holds whichever decimal
                // separator the culture uses.
                string[] lc_Rows = CoreHost.Run(() =>
                {
                    CollectionView lc_Units = CoreHost.All<CollectionView>(lc_Page).First();
                    return lc_Units.ItemsSource.Cast<object>().Select(x => { View lc_Row = (View)lc_Units.ItemTemplate.CreateContent(); lc_Row.BindingContext = x; return string.Join(" ", CoreHost.All<Label>(lc_Row).Select(l => l.Text)); }).ToArray();
                });
                // the stock in each unit and the unit's price with VAT
                Assert.Equal(new[] { "800.00 ks 0.06 EUR", "8.00 bal 6.00 EUR" }, lc_Rows.Select(x => x.Replace(',', '.')));
            }
            finally
            {
                lc_Card.UnitOthers = null;
            }
        }

        [Fact]
        public void PriceCheck_ScannedCard_ShowsThePreferredPriceChosenInTheSettings_WhichIsKept()
        {
            // Adds a second price of 95 to card 103. With the Automatic preferred price, 95 is
            // shown instead of the 80 that appears once Price1 is chosen.
            OBERONServiceGen2.StockCardPricesInfo lc_Prices = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 103).PricesInfo;
            lc_Prices.PriceWithVAT2 = 95m;
            PricesCheckMainViewModel lc_VM = (PricesCheckMainViewModel)z_Open<PricesCheckMainPage>(enm_IXVOTRO_PageNumbers.PricesCheckMain).BindingContext;
            try
            {
                z_Scan(lc_VM, "8580000000103");
                CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the scanned card");
                Assert.Equal(("Vŕtačka príklepová 710 W", 95m), (lc_VM.StockCardModel.Name, lc_VM.StockCardModel.PriceWithVAT));

                CoreHost.Run(() => { lc_VM.OpenSettingsCommand.Execute(null); return true; });
                CoreHost.WaitFor(() => z_Current() is PricesCheckSettingsPage, "the price check settings");
                // Taps the settings row whose ValueInt is the preferred price picker's page
                // number, which runs that row's effects-view command.
                z_TapRow<Syncfusion.XForms.EffectsView.SfEffectsView>(x => x.ValueInt == (int)enm_IXVOTRO_PageNumbers.PriceCheckPreferredPricePicker);
                CoreHost.WaitFor(() => z_Current() is PriceCheckPreferredPricePickerPage, "the preferred price picker");
                PriceCheckPreferredPricePickerPage lc_Picker = CoreHost.Run(() => (PriceCheckPreferredPricePickerPage)z_Current());
                // Choosing the "Cena 1" item is expected to save PreferredPrice as Price1, which a
                // freshly loaded PriceCheckSettings then confirms.
                CoreHost.Run(() => { lc_Picker.FindByName<Picker>("fro_Picker_Price").SelectedItem = "Cena 1"; return true; });
                AppEngine.AppConfiguration.PriceCheckSettings lc_Saved = new AppEngine.AppConfiguration.PriceCheckSettings(lc_VM._AppEngine);
                lc_Saved.Load();
                Assert.Equal(AppEngine.AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.Price1, lc_Saved.PreferredPrice);

                // The first back press returns from the picker to the settings page and the second
                // returns to the price check page. The second press needs no wait, because z_Scan
                // waits until the view model is listening again.
                CoreHost.Run(() => { CoreHost.Activity.OnBackPressed(); return true; });
                CoreHost.WaitFor(() => z_Current() is PricesCheckSettingsPage, "the price check settings again");
                CoreHost.Run(() => { CoreHost.Activity.OnBackPressed(); return true; });
                z_Scan(lc_VM, "8580000000103");
                // With Price1 preferred, the same card now shows 80.
                CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning && lc_VM.StockCardModel.PriceWithVAT == 80m, "the card at price 1");
            }
            finally
            {
                // Removes the second price and saves the default preferred-price key, even after a
                // failure.
                lc_Prices.PriceWithVAT2 = null;
                lc_VM._AppEngine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPriceKey = "Automaticky najvyššiu cenu";
                lc_VM._AppEngine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.Save();
            }
        }

        [Fact]
        public void PriceCheck_ACodeFromTheBluetoothScanner_FindsTheCardAsAScanDoes()
        {
            // Turns the adapter state on and adds a device to its list that has one service with
            // one characteristic; scanned codes arrive through that characteristic.
            BluetoothLE lc_Phone = (BluetoothLE)CrossBluetoothLE.Current;
            lc_Phone.State = BluetoothState.On;
            BleCharacteristic lc_Measure = new BleCharacteristic { Id = new Guid("00002aa1-0000-1000-8000-00805f9b34fb") };
            BleService lc_Service = new BleService { Id = new Guid("0000feea-0000-1000-8000-00805f9b34fb") };
            lc_Service.Characteristics.Add(lc_Measure);
            BleDevice lc_Scanner = new BleDevice { Id = new Guid("00000000-0000-0000-1234-56789abcdef0"), NativeDevice = "AA:BB:CC:DD:EE:FF" };
            lc_Scanner.Services.Add(lc_Service);
            lc_Phone.BleAdapter.Devices.Add(lc_Scanner);
            // The engine resolves the native-device implementation through DependencyService, so
            // BluetoothTests.AddressRecognizer is registered for it.
            DependencyService.Register<IXVOTRO.Interfaces.Bluetooth.IBluetoothNativeDevice, BluetoothTests.AddressRecognizer>();
            // Remembers how many phone messages have been shown, so that only later messages are
            // searched.
            int lc_Shown = CoreHost.PhoneMessages.Shown.Count;
            PricesCheckMainViewModel lc_VM = null;
            try
            {
                // The scanner paired and connected in the settings before; the page connects to it again.
                lc_VM = (PricesCheckMainViewModel)z_Open<PricesCheckMainPage>(enm_IXVOTRO_PageNumbers.PricesCheckMain, e =>
                {
                    e.AppConfigurationIXVOTRO.UserSettings.BTDevice_Identifier = "12-34-56-78-9A-BC-DE-F0";
                    e.AppConfigurationIXVOTRO.UserSettings.BTDevice_Address = "AA:BB:CC:DD:EE:FF";
                    // Runs after z_Open has reset the settings and before navigation, with the
                    // saved device identifier and address set first; the connection must succeed.
                    Assert.True(e.BTEngine.ConnectToPairedDevice().Result.Result);
                }).BindingContext;
                // Waits for a newly shown message that contains the string "obnovené".
                CoreHost.WaitFor(() => CoreHost.PhoneMessages.Shown.Skip(lc_Shown).Any(x => x.Contains("obnovené")), "the scanner connected again");

                // Writes the code as UTF-8 bytes followed by a carriage return, and the page is
                // expected to handle them as a scan of that code.
                lc_Measure.SetValue(System.Text.Encoding.UTF8.GetBytes("8580000000102\r"));
                CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the card of the code");
                Assert.Equal(("Matica M6", "8580000000102"), (lc_VM.StockCardModel.Name, lc_VM.SearchText));
            }
            finally
            {
                // lc_VM stays null if z_Open threw, hence the null-conditional. The device is
                // taken off the adapter list in every case, so later tests don't see it.
                lc_VM?._AppEngine.BTEngine.Dispose();
                lc_Phone.BleAdapter.Devices.Remove(lc_Scanner);
            }
        }
    }
}
