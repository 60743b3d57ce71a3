/*
 * Drives the release-note screens end to end through the real view models, pages and navigation,
 * with the app running on a test host and talking to the fixture's server, whose store the tests
 * both read and change. Every test reaches the list page through z_OpenReleaseNotes, which builds
 * one engine on its first call and keeps it for the rest, then resets the state a test may leave
 * on each later call. The helpers below make a new note, open or add an item, choose a partner,
 * send, reopen and swipe a row; each of them runs UI work through CoreHost.Run and polls with
 * CoreHost.WaitFor for the page or view-model state that step leads to. Most changes a test makes
 * to the server store, the settings or the preferences are put back in finally blocks, so the next
 * test, sharing the same engine and server, starts from the same data.
 */
using System.Linq;
using IXVOTRO.Tests.Core;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Resources.Language;
using IXVOTRO.UI.CommonPages;
using IXVOTRO.UI.CommonPages.Popup;
using IXVOTRO.UI.CommonPages.SerialNumbers;
using IXVOTRO.UI.CommonPages.Shipping;
using IXVOTRO.UI.CommonViewModels.DocumentItemPricePicker;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;
using IXVOTRO.UI.CommonViewModels.Shipping;
using IXVOTRO.UI.ReleaseNotePages;
using IXVOTRO.UI.ReleaseNoteViewModels;
using IXVOTRO.UI.SettingsPages;
using IXVOTRO.UI.SettingsViewModels;
using Rg.Plugins.Popup.Services;
using Syncfusion.SfNumericUpDown.XForms;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.UI.ReleaseNote
{
    /// <summary>The release-note module behind the licence check: the app started on the host, logged in against the
    /// OBERON stand-in, the company data loaded, then the module page opened as the main menu opens it.</summary>
    [Collection("Core")]
    public class ReleaseNoteTests
    {
        /// <summary>
        /// The fixture shared by the Core collection. Its Server gives the base address the engine
        /// connects to and the store the asserts read and the tests change.
        /// </summary>
        private readonly CoreServerFixture prp_Fixture;

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so the host is started before
        /// every test and before any helper here runs.
        /// </summary>
        public ReleaseNoteTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        /// <summary>One engine for these tests, as the program has one: its navigation disposes the note pages (and
        /// their view models' message registrations) that a later visit replaces.</summary>
        private static AppEngine.AppEngine s_Engine;

        /// <summary>
        /// Returns the shared engine with the release-note list shown. The first call builds it:
        /// the chosen release type is saved into the configuration before connecting, then connect,
        /// login and data load must each succeed, or the test fails there. Later calls skip that
        /// and only reset the state a test may have left: open popups, the host's app, the company
        /// data, the stock-out mode, the stock and the branch, and the page.
        /// </summary>
        private AppEngine.AppEngine z_OpenReleaseNotes()
        {
            if (s_Engine == null)
            {
                AppEngine.AppEngine lc_New = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
                // Saved before connecting, so a new note's type is a name the store holds. The
                // first test clears this preference and puts back this same name.
                lc_New.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.MovementTypeName_Selected = "V-Hotovosť";
                lc_New.AppConfigurationIXVOTRO.Save();
                // The first Result blocks on the connect task; the second is the call's own
                // success flag.
                Assert.True(lc_New.Connect().Result.Result);
                Assert.True(lc_New.Login("1234").Result);
                Assert.True(lc_New.AppDataLoad(true, true).Result);
                // Kept only after all three steps passed, so a failed setup is tried again by the
                // next test instead of leaving a half-built engine.
                s_Engine = lc_New;
            }
            AppEngine.AppEngine lc_Engine = s_Engine;
            // Popups left by an earlier test, a message or a question, would otherwise stay on top
            // of the pages this one opens.
            CoreHost.ClosePopups();
            CoreHost.Load(lc_Engine);
            // the company data as after a login (a new App reloads the configuration)
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            // the stock-out mode is kept on the phone: each test begins in the editing mode
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save_ReleaseNoteStockOutMode(false);
            var lc_Settings = lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings;
            // First throws if the loaded stock list has no stock of that name, so a missing stock
            // fails here rather than later on a note. The branch is looked up the same way.
            lc_Settings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            lc_Settings.Branch = lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.First(x => x.BranchName == "Centrála");
            // Wait blocks on the navigation task, but the page may still be built after it, so the
            // next line polls until the current page is the list.
            lc_Engine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.ReleaseNotes, false).Wait();
            CoreHost.WaitFor(() => z_Current() is ReleaseNotesPage, "the release notes");
            return lc_Engine;
        }

        /// <summary>
        /// The main page must be a NavigationPage; the cast throws if it is another kind of page.
        /// </summary>
        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        /// <summary>
        /// Read on the UI thread through CoreHost.Run. The cast throws if the current page's
        /// binding context is not of the type asked for, so a wrong page fails at once.
        /// </summary>
        private static T z_VM<T>() => CoreHost.Run(() => (T)z_Current().BindingContext);

        /// <summary>
        /// Waits until at least one popup is on the stack, then reads the description of the last
        /// one pushed. Callers close the popups afterwards so the next test does not find this one.
        /// </summary>
        private static string z_Message()
        {
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "a message");
            return CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description);
        }

        [Fact]
        public void NewReleaseNote_ItemFoundByBarcode_PartnerChosen_ListedWithPartnerAndTotal_OpensWithItsItem()
        {
            // the type of a new install (the settings' default, which this OBERON does not have), once the engine is made:
            // the note shows the first release type
            z_OpenReleaseNotes();
            // Cleared only after the engine is opened, since building it on the first call saves
            // the type again. The finally puts back the name the other tests expect.
            Xamarin.Essentials.Preferences.Set("ReleaseNote.MovementTypeName_Selected", null);
            try
            {
                ReleaseNoteViewModel lc_Note = z_NewNote();
                Assert.Equal("V-Hotovosť", lc_Note.ReleaseNotesMovementDocument_Type.Name);

                // Typed into the search, not scanned, then confirmed with 3 pieces on the item
                // page.
                z_AddItem(lc_Note, "8580000000102", 3);
                Assert.Equal("Matica M6", lc_Note.ReleaseNoteItemModel_List[0].Name);
                Assert.Equal(3, lc_Note.ReleaseNoteItemModel_List[0].Amount_Unit);
                // The partner is chosen after the item, on the same unsaved note.
                z_ChoosePartner(lc_Note, "Horák");

                // z_Send returns the note as the server stores it, so the type checked next is the
                // one that reached the server.
                var lc_OnServer = z_Send(lc_Note);
                Assert.Equal("V-Hotovosť", lc_OnServer.MovementDocumentType);
                ReleaseNotesViewModel lc_Listed = z_VM<ReleaseNotesViewModel>();
                // The list loads after the navigation back, so the test polls until a row with the
                // server's number appears before taking it with Single.
                CoreHost.WaitFor(() => lc_Listed.ReleaseNote_List.Any(x => x.Document_Number == lc_OnServer.Number), "the saved note in the list");
                var lc_Row = CoreHost.Run(() => lc_Listed.ReleaseNote_List.Single(x => x.Document_Number == lc_OnServer.Number));
                Assert.Equal("Stavebniny Horák s.r.o.", lc_Row.BusinessPartner_Name);
                // 3 pieces at the card's 0.06 with VAT, which the item-page test reads for this
                // code, make 0.18. The total is text with a comma separator from the app's
                // culture, and StartsWith lets any currency text follow the number.
                Assert.StartsWith("0,18", lc_Row.TotalPrice);
                // the row the list makes for it shows them
                var lc_Shown = CoreHost.Run(() =>
                {
                    // The CollectionView's item template builds a fresh row outside the list;
                    // bound to the row model, it shows what the list renders without depending on
                    // whether the list has already realised that row.
                    View lc_View = (View)CoreHost.All<CollectionView>(z_Current()).Single().ItemTemplate.CreateContent();
                    lc_View.BindingContext = lc_Row;
                    // A label may show plain Text or FormattedText; taking either gives the
                    // strings the row shows, with null for a label that has neither.
                    return CoreHost.All<Label>(lc_View).Select(l => l.Text ?? l.FormattedText?.ToString()).ToList();
                });
                Assert.Contains(lc_OnServer.Number, lc_Shown);
                Assert.Contains("Stavebniny Horák s.r.o.", lc_Shown);
                Assert.Contains(lc_Row.TotalPrice, lc_Shown);

                // Reopening loads the note's items after the page is shown, so the next line waits
                // for exactly one.
                ReleaseNoteViewModel lc_Opened = z_OpenFromList(lc_OnServer.Number);
                CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List.Count == 1, "its item");
                // Name and amount compared as one tuple; 3m keeps the expected amount a decimal
                // like Amount_Unit.
                Assert.Equal(("Matica M6", 3m), (lc_Opened.ReleaseNoteItemModel_List[0].Name, lc_Opened.ReleaseNoteItemModel_List[0].Amount_Unit));
            }
            finally { Xamarin.Essentials.Preferences.Set("ReleaseNote.MovementTypeName_Selected", "V-Hotovosť"); }
        }

        [Fact]
        public void MovementTypeAndCurrency_PickedOnANewNote_AreThoseOfTheNextNewNote()
        {
            // a second release type and a second currency, as OBERON keeps them
            var lc_Type = new OBERONServiceGen2.MovementDocumentType { Name = "V-Faktúra", MovementType = 1 };
            // The added type and currency are read from the store when a note is made, so both
            // must be in the store before z_NewNote runs.
            var lc_Usd = new OBERONServiceGen2.CurrencyInfo { Code = "USD", Name = "Americký dolár", Amount = 1 };
            prp_Fixture.Server.Store.MovementDocumentTypes.Add(lc_Type);
            prp_Fixture.Server.Store.Currencies.Add(lc_Usd);
            try
            {
                ReleaseNoteViewModel lc_Note = z_NewNote();
                Assert.Equal("V-Hotovosť", lc_Note.ReleaseNotesMovementDocument_Type.Name);
                CoreHost.Run(() =>
                {
                    // Both values are taken from the note's own lists, so they are the objects the
                    // pickers hold; setting SelectedItem runs the page's handlers as a tap on the
                    // picker would.
                    z_Current().FindByName<Picker>("fro_Picker_MovementType").SelectedItem = lc_Note.ReleaseNotesMovementDocument_Type_List.First(x => x.Name == "V-Faktúra");
                    z_Current().FindByName<Picker>("fro_Picker_ForeignCurrency").SelectedItem = lc_Note.ForeignCurrency_List.First(x => x.Code == "USD");
                    return true;
                });
                // A second new note starts from the remembered choices, so this asserts they were
                // kept, not only shown on the first note.
                ReleaseNoteViewModel lc_Next = z_NewNote();
                Assert.Equal(("V-Faktúra", "USD"), (lc_Next.ReleaseNotesMovementDocument_Type.Name, lc_Next.ForeignCurrency.Code));
            }
            finally
            {
                // The store entries and both preferences are reset so later notes start with the
                // names the other tests expect.
                prp_Fixture.Server.Store.MovementDocumentTypes.Remove(lc_Type);
                prp_Fixture.Server.Store.Currencies.Remove(lc_Usd);
                Xamarin.Essentials.Preferences.Set("ReleaseNote.MovementTypeName_Selected", "V-Hotovosť");
                Xamarin.Essentials.Preferences.Set("ReleaseNote.ForeignCurrency_LastTimeSelected", "EUR");
            }
        }

        [Fact]
        public void ItemPage_ShowsTheCardsPriceWithTheDecimalsOfItsRounding()
        {
            // The item is opened but never saved; the price is checked before any amount is
            // entered.
            z_OpenItem(z_NewNote(), "8580000000102");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
            // The price is filled in while the page is busy loading, so it waits until it is idle.
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");

            // the card's 0.06 with VAT, rounded as the company rounds unit prices with VAT (2 decimals)
            Assert.Equal(string.Format("{0:0.00}", 0.06m), CoreHost.Run(() => lc_Item.PriceFormatted));
        }

        [Fact]
        public void Items_FilteredFromTheHeadersSearchIcon_ByAPartOfTheName()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            // Two items so the filter has one to drop.
            z_AddItem(lc_Note, "8580000000102", 1);
            z_AddItem(lc_Note, "8580000000103", 1);

            // The header's search icon is a label showing the ⌕ glyph; its first gesture
            // recognizer is a tap whose command shows the search bar, run here as a tap would.
            CoreHost.Run(() => { ((TapGestureRecognizer)CoreHost.All<Label>(z_Current()).Single(x => x.Text == "⌕").GestureRecognizers[0]).Command.Execute(null); return true; });
            Assert.True(lc_Note.IsSearchBarVisible);
            var lc_Shown = CoreHost.Run(() =>
            {
                ((SearchBar)z_Current().FindByName("fro_SearchBar_ItemsFilter")).Text = "Vŕt";
                // After the filter text is set, the list's ItemsSource holds only the lines whose
                // names match; the cast to the item model throws if it holds anything else.
                return ((Syncfusion.ListView.XForms.SfListView)z_Current().FindByName("fro_SfListView_ReleaseNoteItems")).ItemsSource.Cast<Models.ReleaseNote.ReleaseNotePage.ReleaseNoteItemModel>().Select(x => x.Name).ToList();
            });
            // Assert.Single also fails if the filter matched none or more than one.
            Assert.Equal("Vŕtačka príklepová 710 W", Assert.Single(lc_Shown));
            // the filter cleared, an item added then gets its row
            CoreHost.Run(() => ((SearchBar)z_Current().FindByName("fro_SearchBar_ItemsFilter")).Text = "");
            z_AddItem(lc_Note, "8580000000101", 1);
            // The rows are counted in the list's inner StackLayout, the ContentViews it generates,
            // not in the model list. 3 means the item added after the filter was cleared got a row
            // of its own next to the two earlier ones.
            Assert.Equal(3, CoreHost.Run(() => ((StackLayout)((ScrollView)((Syncfusion.ListView.XForms.SfListView)z_Current().FindByName("fro_SfListView_ReleaseNoteItems")).Content).Content).Children.Count));
        }

        [Fact]
        public void ItemRows_TheExtendedLayoutSetting_ShowsTheRowWithTheVATRate()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            var lc_Settings = s_Engine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings;
            // Changed on the shared engine after the note page is open but before the item is
            // added, so the new row is the one built in the extended layout; the finally sets it
            // back.
            lc_Settings.ReleaseNote_ExtendedItemLayout = true;
            try
            {
                z_AddItem(lc_Note, "8580000000102", 2);
                // z_Row finds the row bound to the line's model; its labels must include both the
                // name and the rate text.
                var lc_Shown = CoreHost.Run(() => CoreHost.All<Label>(z_Row(lc_Note.ReleaseNoteItemModel_List[0])).Select(x => x.Text).ToList());
                Assert.Contains("Matica M6", lc_Shown);
                Assert.Contains("23 %", lc_Shown);
            }
            finally { lc_Settings.ReleaseNote_ExtendedItemLayout = false; }
        }

        /// <summary>A new note with 2 nuts, the rate of the company's list chosen on the item page, as the phone taps its
        /// segment, the item saved and the note sent; returns the rate of the line as the server got it.</summary>
        private decimal z_RateChosenAndSent(decimal u_Rate)
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            z_OpenItem(lc_Note, "8580000000102");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
            // 2 pieces, so the line has an amount the save accepts.
            z_Amount(lc_Item, 2);

            CoreHost.Run(() =>
            {
                // The rate segment is enabled first. Its buttons are found inside the named
                // segment control by the text the rate makes, so 5 looks for "5 %". The decimal is
                // turned into text with the current culture, so a fractional rate's button text
                // must match that formatting.
                lc_Item.VATSelectionEnableCommand.Execute(null);
                CoreHost.All<Button>((Element)z_Current().FindByName("fro_Segment_DPHRate")).Single(x => x.Text == u_Rate + " %").Command.Execute(null);
                return true;
            });
            // The tap updates the item asynchronously, so it polls until the item's values carry
            // the rate and the page is idle.
            CoreHost.WaitFor(() => lc_Item.ReleaseNoteItem_Selected.ItemValues.VAT_Rate == u_Rate && !lc_Item.IsRunning, "the rate on the item");
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });
            // The save navigates back, so both the page and the line count are waited for.
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage && lc_Note.ReleaseNoteItemModel_List.Count == 1, "the item on the note");
            // Single throws unless the server got exactly one line.
            return Assert.Single(z_Send(lc_Note).Items).VatRate;
        }

        [Fact]
        public void ItemPage_ARateChosen_IsSavedWithTheItem()
        {
            // 5 is the value the fractional test puts back into the company's second reduced rate;
            // the button lookup fails if no segment shows it.
            Assert.Equal(5, z_RateChosenAndSent(5));
        }

        [Fact]
        public void ItemPage_AFractionalRateOfTheCompanyChosen_IsSavedWithTheItem()
        {
            OBERONServiceGen2.CompanySettings lc_Company = prp_Fixture.Server.Store.CompanySettings;
            // Changed in the server store before the note is opened, so the segment offers 5.5;
            // the finally puts 5 back.
            lc_Company.VATRateReduced2 = 5.5m;
            try
            {
                Assert.Equal(5.5m, z_RateChosenAndSent(5.5m));
            }
            finally
            {
                lc_Company.VATRateReduced2 = 5m;
            }
        }

        [Fact]
        public void ItemPage_UnitChangedOnADiscountedItemWithNoPricePicked_KeepsItsDiscountAndLinePrice()
        {
            OBERONServiceGen2.StockCard lc_Card = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 101);
            // Changed in the store before the item opens, so the page loads the extra unit: a
            // package of 100 base units, whole amounts only.
            lc_Card.UnitOthers = new[] { new OBERONServiceGen2.UnitInfo { UnitName = "bal", UnitCoeficient = 100, OnlyIntegerAmount = true, PackageMode = 0, UnitMovementType = 3 } };
            try
            {
                z_OpenItem(z_NewNote(), "8580000000101");
                ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
                var lc_Units = CoreHost.Run(() => z_Current().FindByName<Syncfusion.XForms.ComboBox.SfComboBox>("fro_combobox_Units"));
                CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
                // The piece unit is picked first, so the 200 typed next is in pieces.
                CoreHost.Run(() => lc_Units.SelectedItem = "ks");
                z_Amount(lc_Item, 200);
                // the line carries a discount of its own, no price picked for it; then the package unit picked and the piece again
                var lc_Values = lc_Item.ReleaseNoteItem_Selected.ItemValues;
                // On the UI thread: a discount of 10 set straight on the line and the picked-price
                // index set to -1, so no picked price exists for a unit change to recompute from.
                // The price with VAT read after them is the value both unit changes must keep.
                decimal lc_Price = CoreHost.Run(() => { lc_Values.Discount = 10; s_Engine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = -1; return lc_Values.Price_WithVAT; });
                // Package first, then the piece again. Each change must leave the unit shown, the
                // amount of 200, the discount of 10 and the line price as they were before.
                foreach (string lc_Unit in new[] { "bal", "ks" })
                {
                    CoreHost.Run(() => lc_Units.SelectedItem = lc_Unit);
                    // Each unit change makes the page busy while it recomputes, so the checks wait
                    // for it.
                    CoreHost.WaitFor(() => !lc_Item.IsRunning, "the unit taken");
                    Assert.Equal((lc_Unit, 200m, 10m, lc_Price), (lc_Item.Unit, lc_Values.Amount_Unit, lc_Values.Discount, lc_Values.Price_WithVAT));
                }
            }
            finally
            {
                // Sets the extra units back to null so later tests open the card without the
                // package unit.
                lc_Card.UnitOthers = null;
            }
        }

        /// <summary>The screws in packages with the partner's discount (CoreServerFixture.DiscountedScrewsInPackages): a new
        /// note for him with a package of them, its page with the discounted price, the price given without VAT. Returns
        /// the item page's view model; u_Undo puts the partner, the card and the price type back.</summary>
        private ReleaseNoteItemViewModel z_DiscountedPackageWithoutVAT(out System.Action u_Undo)
        {
            // The fixture applies the partner's discount and the package data to the store and
            // returns the undo for them. The selected price type is captured before the note is
            // made, so it can be put back too.
            System.Action lc_Undo = prp_Fixture.DiscountedScrewsInPackages();
            ReleaseNoteViewModel lc_Note = z_NewNote();
            var lc_Type = s_Engine.RunTimeData.ReleaseNoteItemFeatures.ItemSelectedPriceType;
            // Chains the fixture's undo with restoring the engine's selected price type.
            u_Undo = () => { lc_Undo(); s_Engine.RunTimeData.ReleaseNoteItemFeatures.ItemSelectedPriceType = lc_Type; };

            // The partner is chosen first so the item opens with that partner's discount.
            z_ChoosePartner(lc_Note, "Horák");
            z_OpenItem(lc_Note, "8580000000101");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            // the unit and the price type picked, as the phone picks them
            CoreHost.Run(() => z_Current().FindByName<Syncfusion.XForms.ComboBox.SfComboBox>("fro_combobox_Units").SelectedItem = "bal");
            // Waits for the unit to be taken before the price type is set, because the unit change
            // recomputes the price.
            CoreHost.WaitFor(() => lc_Item.Unit == "bal" && !lc_Item.IsRunning, "the package unit");
            // The price-type combo is the one bound to the view model's PriceTypes; setting it to
            // the without-VAT label makes the price shown on the page one without VAT.
            CoreHost.Run(() => CoreHost.All<Syncfusion.XForms.ComboBox.SfComboBox>(z_Current()).Single(x => x.DataSource == lc_Item.PriceTypes).SelectedItem = AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT);
            // The partner's discount of 10 must already be on the line, or the later price checks
            // have no discount to keep.
            Assert.Equal(10m, lc_Item.ReleaseNoteItem_Selected.ItemValues.Discount);
            return lc_Item;
        }

        [Fact]
        public void ItemPage_ADiscountedPricePickedWithoutVAT_InThePackageUnit_IsThePriceThePickerShowed()
        {
            ReleaseNoteItemViewModel lc_Item = z_DiscountedPackageWithoutVAT(out System.Action lc_Undo);
            try
            {
                // CoreHost.PickPrice opens the picker through the command and picks the price with
                // a discount of 10; it returns the price the picker showed, which the item must
                // then hold.
                decimal lc_Picked = CoreHost.PickPrice(lc_Item.PriceSelectedCommand, 10m);
                CoreHost.WaitFor(() => z_Current() is ReleaseNoteItemPage && !lc_Item.IsRunning, "the item again");

                // a package: 100 pieces at 10.00 less 10 %, shown without VAT as the picker showed it
                var lc_Values = lc_Item.ReleaseNoteItem_Selected.ItemValues;
                CoreHost.WaitFor(() => lc_Item.Price == lc_Picked, "the picked price on the item");
                // 100 pieces at 10.00 are 1000.00, and 10 % less gives the package's 900.00 with
                // VAT, while the discount stays 10.
                Assert.Equal((10m, 900.00m), CoreHost.Run(() => (lc_Values.Discount, lc_Values.Price_WithVAT)));
            }
            finally
            {
                lc_Undo();
            }
        }

        [Fact]
        public void ItemPage_UnitChangedWithADiscountedPriceWithoutVAT_ThePriceStaysWithoutVAT()
        {
            ReleaseNoteItemViewModel lc_Item = z_DiscountedPackageWithoutVAT(out System.Action lc_Undo);
            try
            {
                var lc_Values = lc_Item.ReleaseNoteItem_Selected.ItemValues;
                // a package of 100 pieces at 10.00 less 10 %: 900.00, that is 731.71 without VAT, a piece 7.3171
                CoreHost.Run(() => z_Current().FindByName<Syncfusion.XForms.ComboBox.SfComboBox>("fro_combobox_Units").SelectedItem = "ks");
                // The unit change recomputes asynchronously, so both the unit and an idle page are
                // waited for.
                CoreHost.WaitFor(() => lc_Item.Unit == "ks" && !lc_Item.IsRunning, "the unit taken");
                // 900.00 divided by 1.23 is 731.707…, shown as 731.71; a hundredth of that is
                // 7.31707…, kept to four decimals as 7.3171. So the piece price is still without
                // VAT while the line total with VAT and the discount are unchanged.
                Assert.Equal((10m, 900.00m, 7.3171m), CoreHost.Run(() => (lc_Values.Discount, lc_Values.Price_WithVAT, lc_Item.Price)));
            }
            finally
            {
                lc_Undo();
            }
        }

        /// <summary>
        /// Goes back to a fresh list on each call, leaving any note an earlier step opened; the
        /// view model returned is the new note page's.
        /// </summary>
        private ReleaseNoteViewModel z_NewNote()
        {
            z_OpenReleaseNotes();
            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the new release note");
            return z_VM<ReleaseNoteViewModel>();
        }

        /// <summary>Adds the stock card with this code (typed in the search, or read by the hardware scanner) with the
        /// amount, as the item page confirms it.</summary>
        private static void z_AddItem(ReleaseNoteViewModel u_Note, string u_Code, decimal u_Amount, bool u_Scan = false)
        {
            // The count before the add is the target: the wait passes only once the list has one
            // more line.
            int lc_Count = u_Note.ReleaseNoteItemModel_List.Count;
            z_OpenItem(u_Note, u_Code, u_Scan);
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
            z_Amount(lc_Item, u_Amount);
            // The save navigates back to the note, so the wait checks both the page and the count.
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage && u_Note.ReleaseNoteItemModel_List.Count == lc_Count + 1, "the item on the note");
        }

        private static void z_OpenItem(ReleaseNoteViewModel u_Note, string u_Code, bool u_Scan = false)
        {
            if (u_Scan)
            {
                // the note page listens to the scanner once it is shown
                CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<DecodedBarcodeMessage>(u_Note), "the note page shown");
                CoreHost.Scan(u_Code);
            }
            else
                CoreHost.Run(() => { u_Note.SearchText_Popup = u_Code; u_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNoteItemPage, "the new item");
        }

        /// <summary>Types the amount into the item page's amount field (the page takes input once it is not busy).</summary>
        private static void z_Type(ReleaseNoteItemViewModel u_Item, decimal u_Amount)
        {
            // The field takes input only once the page is idle, so it waits before setting Value
            // and again after, for the page to take the amount.
            CoreHost.WaitFor(() => !u_Item.IsRunning, "the item page");
            CoreHost.Run(() => z_Current().FindByName<SfNumericUpDown>("fro_NumericUpDown_PhysicalAmount").Value = u_Amount);
            CoreHost.WaitFor(() => !u_Item.IsRunning, "the amount taken");
        }

        private static void z_Amount(ReleaseNoteItemViewModel u_Item, decimal u_Amount)
        {
            z_Type(u_Item, u_Amount);
            // Checks the typed amount reached the view model, so the save that follows acts on it.
            Assert.Equal(u_Amount, u_Item.Amount);
        }

        /// <summary>Saves the note and waits for the list; returns the note as the server holds it.</summary>
        private OBERONServiceGen2.ReleaseNote z_Send(ReleaseNoteViewModel u_Note)
        {
            // The count before the send picks out a new note: it must be the only one added after
            // that position in the store's list.
            int lc_Before = prp_Fixture.Server.Store.ReleaseNotes.Count;
            // Read before the send. An existing note's number comes from the note itself; a new
            // one has none until the server makes it.
            string lc_Number = s_Engine.RunTimeData.ReleaseNoteFeatures.IsNew ? null : u_Note.ReleaseNote_Selected.Document_Number;
            CoreHost.Run(() => { u_Note.SendReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotesPage, "the list again");
            // Single throws if the send added no note or more than one, or if the existing number
            // is not found exactly once.
            return lc_Number == null ? prp_Fixture.Server.Store.ReleaseNotes.Skip(lc_Before).Single() : prp_Fixture.Server.Store.ReleaseNotes.Single(x => x.Number == lc_Number);
        }

        /// <summary>Opens the note with this number from the list.</summary>
        private static ReleaseNoteViewModel z_OpenFromList(string u_Number)
        {
            ReleaseNotesViewModel lc_Listed = z_VM<ReleaseNotesViewModel>();
            // The list loads its rows after it is shown, so it waits for the row; the selected
            // command gets the row model itself, as a tap passes it.
            CoreHost.WaitFor(() => lc_Listed.ReleaseNote_List.Any(x => x.Document_Number == u_Number), "the saved note in the list");
            CoreHost.Run(() => { lc_Listed.ReleaseNoteSelectedCommand.Execute(lc_Listed.ReleaseNote_List.First(x => x.Document_Number == u_Number)); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the opened note");
            return z_VM<ReleaseNoteViewModel>();
        }

        private static ContentView z_Row(object u_Item)
        {
            var lc_List = (Syncfusion.ListView.XForms.SfListView)z_Current().FindByName("fro_SfListView_ReleaseNoteItems");
            // SfListView lays its rows out as ContentViews in a StackLayout inside its ScrollView.
            // The row is the one bound to the given model, and Single throws if the list has not
            // built it yet.
            return ((StackLayout)((ScrollView)lc_List.Content).Content).Children.Cast<ContentView>().Single(x => x.BindingContext == u_Item);
        }

        /// <summary>Swipes the item's row on the note page and taps the tile it shows (a swipe to the left shows the
        /// right tile: delete, or in the stock-out mode nothing picked; to the right the left tile: the stock-out
        /// popup).</summary>
        private static void z_SwipeAndTap(ReleaseNoteViewModel u_Note, int u_Index, SwipeDirection u_Direction)
        {
            // The line model is read on the UI thread first, since the row is found by its binding
            // context and the wait compares against it.
            var lc_Item = CoreHost.Run(() => u_Note.ReleaseNoteItemModel_List[u_Index]);
            // Runs the row's swipe recognizer for that direction, which marks the line as the
            // note's swiped one.
            CoreHost.Run(() => { z_Row(lc_Item).GestureRecognizers.OfType<SwipeGestureRecognizer>().Single(x => x.Direction == u_Direction).Command.Execute(null); return true; });
            CoreHost.WaitFor(() => u_Note.ReleaseNoteItemModel_Swiped == lc_Item && !u_Note.IsRunning, "the swiped row");
            CoreHost.Run(() =>
            {
                // the tile stands on the side the row was swiped from
                var lc_Tap = ((Grid)z_Row(lc_Item).Content).Children.Single(x => Grid.GetColumn(x) == (u_Direction == SwipeDirection.Left ? 1 : 0)).GestureRecognizers.OfType<TapGestureRecognizer>().Single();
                lc_Tap.Command.Execute(lc_Tap.CommandParameter);
                return true;
            });
        }

        [Fact]
        public void SavedNote_ALineWithAFractionalRate_IsOpenedWithThatRate()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            z_AddItem(lc_Note, "8580000000102", 2);
            var lc_OnServer = z_Send(lc_Note);
            // the line's rate as OBERON keeps it
            Assert.Single(lc_OnServer.Items).VatRate = 5.5m;

            ReleaseNoteViewModel lc_Opened = z_OpenFromList(lc_OnServer.Number);
            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List.Count == 1, "its item");
            // 5.5 must come through unrounded onto the opened note's line.
            Assert.Equal(5.5m, Assert.Single(lc_Opened.ReleaseNote_Selected.Items).ItemValues.VAT_Rate);
        }

        [Fact]
        public void SavedNote_Opened_ItemAddedByTheScanner_AnotherDeleted_SavedAgain()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            z_AddItem(lc_Note, "8580000000101", 2);
            string lc_Number = z_Send(lc_Note).Number;

            ReleaseNoteViewModel lc_Opened = z_OpenFromList(lc_Number);
            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List.Count == 1, "its item");
            // Added by the scanner on the reopened note, after the line saved earlier.
            z_AddItem(lc_Opened, "8580000000102", 5, true);
            // Index 0 is the first line, the one saved before the note was reopened, so deleting
            // it must leave the scanned 5 pieces.
            z_SwipeAndTap(lc_Opened, 0, SwipeDirection.Left);
            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List.Count == 1 && !lc_Opened.IsRunning, "one item left");
            var lc_OnServer = z_Send(lc_Opened);

            var lc_Item = Assert.Single(lc_OnServer.Items);
            // The server's copy after the second send holds only the scanned line.
            Assert.Equal(("Matica M6", 5m), (lc_Item.Name, lc_Item.Amount));
        }

        [Fact]
        public void StockOut_TakenBack_TheScannedItemPickedInFull_ThenTheAmountTypedInThePopup()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            z_AddItem(lc_Note, "8580000000101", 3);
            string lc_Number = z_Send(lc_Note).Number;
            ReleaseNoteViewModel lc_Opened = z_OpenFromList(lc_Number);
            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List.Count == 1, "its item");
            // Reads the stored line on each call, so every check sees the server after the latest
            // change.
            OBERONServiceGen2.ReleaseNoteItem z_OnServer() => prp_Fixture.Server.Store.ReleaseNotes.Single(x => x.Number == lc_Number).Items.Single();

            // The stock-out label's first gesture recognizer toggles the mode; the same call turns
            // it on here and off at the end.
            void z_StockOutMode() => CoreHost.Run(() => { ((TapGestureRecognizer)((Label)z_Current().FindByName("fro_Label_StockOut")).GestureRecognizers[0]).Command.Execute(null); return true; });
            z_StockOutMode();
            Assert.True(lc_Opened.ReleaseNoteModel.StockOutMode);
            // a new line is saved as picked in full: the right tile takes the picking back
            z_SwipeAndTap(lc_Opened, 0, SwipeDirection.Left);
            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List[0].AmountStockOut == 0 && !lc_Opened.IsRunning, "nothing picked");
            // The stored line already shows 0, so the taking back reaches the server without a
            // send of the note.
            Assert.Equal(0, z_OnServer().AmountStockOut);

            // Scanning in the stock-out mode picks the line, and the page must have registered for
            // the scanner before the scan.
            CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<DecodedBarcodeMessage>(lc_Opened), "the note page shown");
            CoreHost.Scan("8580000000101");
            // The scanned line is picked in its whole amount of 3, again stored on the server at
            // once.
            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List[0].AmountStockOut == 3 && !lc_Opened.IsRunning, "the item picked in full");
            Assert.Equal(3, z_OnServer().AmountStockOut);

            // A swipe to the right taps the left tile, which opens the stock-out popup.
            z_SwipeAndTap(lc_Opened, 0, SwipeDirection.Right);
            CoreHost.WaitFor(() => ((SfPopupLayout)z_Current().FindByName("fro_Popup_StockOut")).IsOpen, "the stock-out popup");
            CoreHost.Run(() =>
            {
                // The popup's content is a StackLayout holding one Grid with the amount field and
                // the buttons.
                Grid lc_Popup = ((StackLayout)((SfPopupLayout)z_Current().FindByName("fro_Popup_StockOut")).PopupView.Content).Children.OfType<Grid>().Single();
                // 2 of the line's 3 pieces.
                lc_Popup.FindByName<SfNumericUpDown>("fro_NumericUpDown_PhysicalAmount").Value = 2;
                // the stock-out button (the other one, set and stock out, shows with the warning only)
                ((System.Windows.Input.ICommand)lc_Popup.Children.OfType<Label>().Single(x => Grid.GetRow(x) == 3 && Grid.GetColumn(x) == 1).GetValue(Xamarin.CommunityToolkit.Effects.TouchEffect.CommandProperty)).Execute(null);
                return true;
            });

            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List[0].AmountStockOut == 2, "the typed amount");
            // The typed amount replaces the full picking on the server as well.
            Assert.Equal(2, z_OnServer().AmountStockOut);
            // the default row of a partly stocked-out item shows the counts still required and entered
            var lc_Counts = CoreHost.Run(() => CoreHost.All<Label>(z_Row(lc_Opened.ReleaseNoteItemModel_List[0])).Where(x => x.Text == "1" || x.Text == "2").Select(x => (x.Text, ((View)x.Parent.Parent).IsVisible)).ToList());
            // The order is the row's own: the "1" label comes before the "2".
            Assert.Equal(new[] { ("1", true), ("2", true) }, lc_Counts);
            Assert.False(CoreHost.Run(() => ((SfPopupLayout)z_Current().FindByName("fro_Popup_StockOut")).IsOpen));
            z_StockOutMode();
            // The mode is left off again.
            Assert.False(lc_Opened.ReleaseNoteModel.StockOutMode);
        }

        /// <summary>Chooses the partner found by this name on the partner page, as the note's partner label opens it.</summary>
        private static void z_ChoosePartner(ReleaseNoteViewModel u_Note, string u_Name)
        {
            // The note's partner command opens the partner page.
            CoreHost.Run(() => { u_Note.OpenBussinessPartnerPageCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is BusinessPartnerPage, "the partner page");
            BusinessPartnerViewModel lc_Partner = z_VM<BusinessPartnerViewModel>();
            // Searches by a part of the name; the wait requires the found partner's name to
            // contain it.
            CoreHost.Run(() => { lc_Partner.SearchText = u_Name; lc_Partner.SearchBusinessPartnerCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_Partner.Document_BusinessPartner?.Name?.Contains(u_Name) == true && !lc_Partner.IsRunning, "the partner found");
            CoreHost.Run(() => { lc_Partner.SaveBussinessPartnerCommand.Execute(null); return true; });
            // Back on the note, the note's partner model must carry the chosen name.
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage && u_Note.ReleaseNoteModel.BusinessPartnerModel.Name.Contains(u_Name), "the partner on the note");
            // the partner's free credit limit is asked from the server when it is chosen (the stand-in's partner: 1000)
            CoreHost.WaitFor(() => u_Note.ReleaseNote_Selected.Document_BusinessPartner.CreditLimit_Test_FreeValue == 1000, "the credit limit");
        }

        [Fact]
        public void BusinessPartner_ChosenWithItsCreditLimit_AnItemOverTheLimitAsksFirst()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            z_ChoosePartner(lc_Note, "Horák");

            z_OpenItem(lc_Note, "8580000000101");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
            // 9000 pieces: at the 0.12 sell price the price test reads for this code, 1080, above
            // the free limit of 1000, so the save must ask first.
            z_Amount(lc_Item, 9000);
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });

            // The question is an Android alert dialog recorded on the host activity; the last one
            // shown is taken.
            CoreHost.WaitFor(() => CoreHost.Activity.Dialogs.Count > 0, "the question");
            Xamarin.Forms.Platform.Android.AlertDialog lc_Question = CoreHost.Run(() => CoreHost.Activity.Dialogs.Last());
            Assert.Contains("kredit limit vo výške 1000", lc_Question.Message);
            // The last button is chosen; the asserts below show it leaves the item unsaved on its
            // page.
            CoreHost.Run(() => { lc_Question.Choose(lc_Question.Buttons.Last()); return true; });
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the answer");
            Assert.IsType<ReleaseNoteItemPage>(CoreHost.Run(z_Current));
            Assert.Empty(lc_Note.ReleaseNoteItemModel_List);
        }

        [Fact]
        public void Price_ThePartnersDiscountFromThePriceEngine_TheSellPricePicked_TotalWithVAT()
        {
            // the partner's discount as OBERON keeps it
            var lc_Horak = prp_Fixture.Server.Store.BusinessPartners.Single(x => x.IDNum == 11);
            // The partner's discount is kept and set back in the finally; 10 is set in the store
            // before the partner is chosen, so the engine gets it.
            var lc_Kept = lc_Horak.LSDiscountPercent;
            lc_Horak.LSDiscountPercent = 10;
            try
            {
                ReleaseNoteViewModel lc_Note = z_NewNote();
                z_ChoosePartner(lc_Note, "Horák");
                z_OpenItem(lc_Note, "8580000000101");
                ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
                // the price engine offers the partner's discounted price first
                Assert.Equal(10, lc_Item.ReleaseNoteItem_Selected.ItemValues.Discount);
                // 10 % off the 0.12 sell price gives 0.108, so the unit price with VAT must be
                // under 0.12.
                Assert.True(lc_Item.ReleaseNoteItem_Selected.ItemValues.Price_WithVAT_Unit < 0.12m);

                CoreHost.Run(() => { lc_Item.PriceSelectedCommand.Execute(null); return true; });
                CoreHost.WaitFor(() => z_Current() is DocumentItemPricePickerPage, "the price picker");
                DocumentItemPricePickerViewModel lc_Picker = z_VM<DocumentItemPricePickerViewModel>();
                // The picker lists the price-engine prices; the undiscounted sell price of 0.12 is
                // taken from it, and Single fails if none or several match.
                var lc_SellPrice = lc_Picker.DocumentItemPricePickerModel.PriceEnginePrice_List.Single(x => x.Price == 0.12m && x.Discount == 0);
                // The picker's CollectionView is a non-public instance field of the page, read by
                // reflection; setting its SelectedItem is what a tap on a price does.
                CoreHost.Run(() => ((CollectionView)z_Current().GetType().GetField("fro_ListView_PricePicker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(z_Current())).SelectedItem = lc_SellPrice);
                CoreHost.WaitFor(() => lc_Picker.Price == 0.12m && !lc_Picker.IsRunning, "the picked price");
                CoreHost.Run(() => { lc_Picker.SaveDocumentItemPriceCommand.Execute(null); return true; });
                // Saving returns to the item page; the picked price has no discount, so the wait
                // is for the line's discount to become 0.
                CoreHost.WaitFor(() => z_Current() is ReleaseNoteItemPage && lc_Item.ReleaseNoteItem_Selected.ItemValues.Discount == 0, "the price on the item");
                Assert.Equal(0.12m, lc_Item.ReleaseNoteItem_Selected.ItemValues.Price_WithVAT_Unit);

                z_Amount(lc_Item, 10);
                CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });
                CoreHost.WaitFor(() => z_Current() is ReleaseNotePage && lc_Note.ReleaseNoteItemModel_List.Count == 1, "the item on the note");
                // 10 pieces at 0.12 give 1.20, checked on the note and then on the note the server
                // stores.
                Assert.Equal(1.20m, lc_Note.ReleaseNote_Selected.PriceValues.PriceTotal);
                Assert.Equal(1.20m, z_Send(lc_Note).DocumentTotal.PriceTotal);
            }
            finally { lc_Horak.LSDiscountPercent = lc_Kept; }
        }

        [Fact]
        public void SerialNumbers_TheCardNeedsThem_PickedFromTheAvailableList_SavedWithTheItem()
        {
            // the drill's serial numbers in stock, as OBERON keeps them
            var lc_Drill = prp_Fixture.Server.Store.StockCards.Single(x => x.IDNum == 103);
            var lc_Kept = lc_Drill.SerialNumbers;
            // Two numbers in stock, each of amount 1; the card's previous numbers are put back in
            // the finally.
            lc_Drill.SerialNumbers = new[] { new OBERONServiceGen2.SerialNumber { Number = "SN-A", Amount = 1 }, new OBERONServiceGen2.SerialNumber { Number = "SN-B", Amount = 1 } };
            try
            {
                ReleaseNoteViewModel lc_Note = z_NewNote();
                z_OpenItem(lc_Note, "8580000000103");
                ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
                // The item page's only menu item opens the serial numbers; Single fails if the
                // page shows more than one.
                CoreHost.Run(() => { lc_Item.MenuItemPressedCommand.Execute(lc_Item.MenuItems.Single()); return true; });
                CoreHost.WaitFor(() => z_Current() is SerialNumbersPage, "the serial numbers");
                SerialNumbersViewModel lc_Numbers = z_VM<SerialNumbersViewModel>();
                // the page takes the picked numbers once it is shown
                CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<IXVOTRO.Messages.Common.SerialNumbers.SerialNumberEditMessage>(lc_Numbers), "the serial numbers shown");
                // The page must be registered for the edit message before the new-number command,
                // or the picked number has no page to arrive at.
                CoreHost.Run(() => { lc_Numbers.NewSerialNumberCommand.Execute(null); return true; });
                CoreHost.WaitFor(() => z_Current() is SerialNumberAvailableListPage, "the available numbers");
                SerialNumberAvailableListViewModel lc_Available = z_VM<SerialNumberAvailableListViewModel>();
                // Picking SN-B from the available numbers sends it back to the serial-numbers
                // page, which must then list one number.
                CoreHost.Run(() => { lc_Available.ItemSelectedCommand.Execute(lc_Available.SerialNumberModels.Single(x => x.SerialNumber == "SN-B")); return true; });
                CoreHost.WaitFor(() => z_Current() is SerialNumbersPage && lc_Numbers.SerialNumberModels.Count == 1, "the picked number");
                CoreHost.Run(() => { lc_Numbers.SaveSerialNumbersCommand.Execute(null); return true; });
                // Saving the numbers returns to the item page with one selected number counted.
                CoreHost.WaitFor(() => z_Current() is ReleaseNoteItemPage && lc_Item.SerialNumbers_SelectedCount == 1, "the number on the item");

                CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });
                CoreHost.WaitFor(() => z_Current() is ReleaseNotePage && lc_Note.ReleaseNoteItemModel_List.Count == 1, "the item on the note");
                var lc_OnServer = Assert.Single(z_Send(lc_Note).Items);
                // Only SN-B reaches the server, on the note's only line.
                Assert.Equal("SN-B", Assert.Single(lc_OnServer.SerialNumbers).SerialNumber);
            }
            finally { lc_Drill.SerialNumbers = lc_Kept; }
        }

        [Fact]
        public void ItemPage_ItsNumbersRowOpensTheSerialNumbers_ATypedNoticeIsSavedWithTheItem()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            z_OpenItem(lc_Note, "8580000000103");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            // The item page is kept so the test can check that going back returns to this same
            // page object.
            Page lc_Page = CoreHost.Run(z_Current);

            // the row of the serial numbers, as a finger taps it
            CoreHost.Run(() =>
            {
                View lc_Row = CoreHost.All<Syncfusion.XForms.EffectsView.SfEffectsView>(lc_Page).Single();
                // The serial-numbers row is the page's only SfEffectsView; SendTapped fires its
                // tap recognizer with the row as sender, as a finger would.
                lc_Row.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(lc_Row);
                return true;
            });
            CoreHost.WaitFor(() => z_Current() is SerialNumbersPage, "the serial numbers");
            // Back without choosing numbers: the item page and its view model must come back
            // unchanged.
            s_Engine.IXVOTRONavigation.GoBack(false).Wait();
            CoreHost.WaitFor(() => z_Current() == lc_Page && !lc_Item.IsRunning, "the item again");
            // The page's only Editor is the notice field; its text must reach the saved line.
            CoreHost.Run(() => CoreHost.All<Editor>(lc_Page).Single().Text = "Balené v kartóne");
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });

            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage && lc_Note.ReleaseNoteItemModel_List.Count == 1, "the item on the note");
            Assert.Equal("Balené v kartóne", Assert.Single(z_Send(lc_Note).Items).Notice);
        }

        [Fact]
        public void List_Refreshed_FilteredByNumber_AndASettingKept()
        {
            AppEngine.AppEngine lc_Engine = z_OpenReleaseNotes();
            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            // the list's first load has ended: a refresh asked for while a load runs is dropped
            CoreHost.WaitFor(() => !lc_List.PullToRefreshIsRunning, "the first load");
            var lc_Features = lc_Engine.RunTimeData.ReleaseNoteFeatures;
            Assert.True(lc_Features.ReleaseNote_New().Result);
            OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_Saved = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
            // A note is made and added through the engine's features, not the UI, so the list does
            // not have it until refreshed. ReleaseNote_Add fills the result passed by ref, whose
            // data value is the new number.
            Assert.True(lc_Features.ReleaseNote_Add(lc_Features.ReleaseNote_Selected, ref lc_Saved).Result);
            string lc_Number = lc_Saved.data.Value;

            CoreHost.Run(() => { lc_List.RefreshCommand.Execute(null); return true; });
            // The refresh command reloads the list; the wait passes once the new number is in it.
            CoreHost.WaitFor(() => lc_List.ReleaseNote_List.Any(x => x.Document_Number == lc_Number), "the new note after a refresh");
            // The last five characters of the number are the search text; Substring throws if the
            // number is shorter than five.
            CoreHost.Run(() => { lc_List.SearchText = lc_Number.Substring(lc_Number.Length - 5); return true; });
            var lc_Shown = CoreHost.Run(() => ((CollectionView)z_Current().FindByName("fro_SfListView_ReleaseNotes")).ItemsSource.Cast<Models.ReleaseNote.ReleaseNotes.ReleaseNoteModel>().ToList());
            // The CollectionView's items after the search must be only the new note.
            Assert.Equal(lc_Number, Assert.Single(lc_Shown).Document_Number);

            CoreHost.Run(() => { lc_List.OpenReleaseNotesSettingsCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotesSettingsPage, "the settings");
            ReleaseNotesSettingsViewModel lc_Settings = z_VM<ReleaseNotesSettingsViewModel>();
            // The settings item with ID 5 is the switch whose value the view model's
            // FastStockOutMode follows.
            var lc_Fast = lc_Settings.MenuItems.Single(x => x.ID == 5);
            // Flipped from its current value, so the test works whichever way an earlier run left
            // it; it is not set back.
            bool lc_New = !lc_Fast.SwitchCheckedBool;
            // The switch's value set and then the toggle command run with the item, as the
            // switch's handler does.
            CoreHost.Run(() => { lc_Fast.SwitchCheckedBool = lc_New; lc_Settings.SwitchToggleCommand.Execute(lc_Fast); return true; });
            CoreHost.WaitFor(() => lc_Settings.FastStockOutMode == lc_New && !lc_Settings.IsRunning, "the switch");
            // A new settings object loaded from storage shows whether the value was saved, not
            // only held in memory.
            var lc_Reloaded = new AppEngine.AppConfiguration.ReleaseNoteSettings(lc_Engine);
            lc_Reloaded.Load();
            Assert.Equal(lc_New, lc_Reloaded.ReleaseNote_FastStockOutMode);
        }

        [Fact]
        public void Amount_TypedOnTheItemPage_IsSavedWhileTheFieldKeepsTheFocus()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            z_OpenItem(lc_Note, "8580000000102");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            // typed, as a user does, and the save tapped (again while the page is busy) before the field loses its focus
            CoreHost.Run(() => CoreHost.All<Entry>(z_Current().FindByName<SfNumericUpDown>("fro_NumericUpDown_PhysicalAmount")).Single().Text = "7");
            CoreHost.WaitFor(() =>
            {
                // Each poll runs the save while the item page is shown and idle, so a save refused
                // while the page is busy is tried again; polling stops once the note page shows
                // one line.
                if (z_Current() is ReleaseNoteItemPage && !lc_Item.IsRunning) lc_Item.SaveItemCommand.Execute(null);
                return z_Current() is ReleaseNotePage && lc_Note.ReleaseNoteItemModel_List.Count == 1;
            }, "the item on the note");
            // The 7 reached the line though the field never lost its focus.
            Assert.Equal(7, lc_Note.ReleaseNoteItemModel_List[0].Amount_Unit);
        }

        [Fact]
        public void StoreToStore_ANewNoteWithNoTargetStore_IsReported_AndNotSent()
        {
            // a store-to-store type, the last one the user chose: a new note of it has no target store yet
            var lc_Type = new OBERONServiceGen2.MovementDocumentType { Name = "V-Prevod", MovementType = 2, Circulation = 1 };
            // The type is added to the store and chosen in the settings, then saved, so the next
            // new note uses it.
            prp_Fixture.Server.Store.MovementDocumentTypes.Add(lc_Type);
            var lc_Settings = z_OpenReleaseNotes().AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings;
            lc_Settings.MovementTypeName_Selected = "V-Prevod";
            lc_Settings.Save();
            try
            {
                ReleaseNoteViewModel lc_Note = z_NewNote();
                // A new note of this type has no target store yet, so StockInto is null.
                Assert.Equal(("V-Prevod", null), (lc_Note.ReleaseNotesMovementDocument_Type.Name, lc_Note.StockInto));
                z_AddItem(lc_Note, "8580000000102", 1);
                int lc_Before = prp_Fixture.Server.Store.ReleaseNotes.Count;

                // No wait after the command: z_Message polls for the popup.
                CoreHost.Run(() => { lc_Note.SendReleaseNoteCommand.Execute(null); return true; });

                Assert.Equal("Je potrebné vybrať cieľový sklad.", z_Message());
                Assert.IsType<ReleaseNotePage>(CoreHost.Run(z_Current));
                // The note page stays and the store holds no more notes than before the send.
                Assert.Equal(lc_Before, prp_Fixture.Server.Store.ReleaseNotes.Count);
                // The message popup is closed before the finally puts the type back.
                CoreHost.ClosePopups();
            }
            finally
            {
                // The type is removed from the store and the settings get back the name the other
                // tests expect.
                prp_Fixture.Server.Store.MovementDocumentTypes.Remove(lc_Type);
                lc_Settings.MovementTypeName_Selected = "V-Hotovosť";
                lc_Settings.Save();
            }
        }

        [Fact]
        public void ZeroAmount_IsReported_AndTheItemStaysOpen()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();
            z_OpenItem(lc_Note, "8580000000101");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();

            // z_Type, not z_Amount: the 0 is set without asserting what the view model took.
            z_Type(lc_Item, 0);
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });

            Assert.Equal("Je potrebné zadať množstvo.", z_Message());
            Assert.IsType<ReleaseNoteItemPage>(CoreHost.Run(z_Current));
            // The item page stays and the note gains no line.
            Assert.Empty(lc_Note.ReleaseNoteItemModel_List);
            CoreHost.ClosePopups();
        }

        [Fact]
        public void UnknownNumber_IsReported_AndNothingIsAdded()
        {
            ReleaseNoteViewModel lc_Note = z_NewNote();

            // A code the store has no card for; the message text is only checked to be non-empty.
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "999999999"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });

            Assert.False(string.IsNullOrEmpty(z_Message()));
            Assert.Empty(lc_Note.ReleaseNoteItemModel_List);
            CoreHost.ClosePopups();
        }

        [Fact]
        public void Shipping_PackageAdded_Edited_Removed_WithTheCount()
        {
            // The engine is kept, since the later checks read the selected note's packages from
            // it.
            AppEngine.AppEngine lc_Engine = z_OpenReleaseNotes();
            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the new release note");
            ReleaseNoteViewModel lc_Note = z_VM<ReleaseNoteViewModel>();

            // The note's only menu item opens shipping; Single fails if there are more.
            CoreHost.Run(() => { lc_Note.MenuItemPressedCommand.Execute(lc_Note.MenuItems.Single()); return true; });
            CoreHost.WaitFor(() => z_Current() is ShippingPage, "the shipping page");
            ShippingViewModel lc_Shipping = z_VM<ShippingViewModel>();
            // the page takes the edited packages once it is shown
            CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<IXVOTRO.Messages.Common.Shipping.PackageEditMessage>(lc_Shipping), "the shipping page shown");

            CoreHost.Run(() => { lc_Shipping.NewPackageCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is PackageEditPage, "a new package");
            PackageEditViewModel lc_Edit = z_VM<PackageEditViewModel>();
            // The package type picked by name from the edit page's list, weight 12.5, and saved on
            // the UI thread.
            CoreHost.Run(() => { lc_Edit.PackageType_Selected = lc_Edit.PackageTypeList.Single(x => x.Name == "Paleta"); lc_Edit.Weight = 12.5m; lc_Edit.SavePackageCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ShippingPage && lc_Shipping.Package_Count == 1, "one package");
            Assert.Equal("Paleta", lc_Shipping.PackageModelList[0].PackageType);
            // The package is also in the selected note's packaging on the engine, not only on the
            // page.
            Assert.Single(lc_Engine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages);

            // Selecting the package in the list opens it for editing, so a new edit view model is
            // read from the new page.
            CoreHost.Run(() => { ((CollectionView)z_Current().FindByName("fro_CollectionView_Packages")).SelectedItem = lc_Shipping.PackageModelList[0]; return true; });
            CoreHost.WaitFor(() => z_Current() is PackageEditPage, "the package to edit");
            lc_Edit = z_VM<PackageEditViewModel>();
            // The edit page opens with the saved weight.
            Assert.Equal(12.5m, lc_Edit.Weight);
            CoreHost.Run(() => { lc_Edit.Weight = 20; lc_Edit.SavePackageCommand.Execute(null); return true; });
            // The weight is shown as text, so 20 shows as "20".
            CoreHost.WaitFor(() => z_Current() is ShippingPage && lc_Shipping.PackageModelList[0].Weight == "20", "the edited package");
            // Editing kept the count at 1 instead of adding a second package.
            Assert.Equal(1, lc_Shipping.Package_Count);

            CoreHost.Run(() => { lc_Shipping.DeletePackageCommand.Execute(lc_Shipping.PackageModelList[0]); return true; });
            CoreHost.WaitFor(() => lc_Shipping.Package_Count == 0, "no package");
            // Deleting empties both the page's count and the note's packaging.
            Assert.Empty(lc_Engine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages);
        }
    }
}
