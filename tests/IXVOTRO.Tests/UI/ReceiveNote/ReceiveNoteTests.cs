/*
 * Drives the receive-note module end to end through its view models and pages, with every UI touch
 * run through CoreHost, and checks results both on screen and in the server fixture's store of
 * receive notes. Every test opens the module through z_OpenReceiveNotes, directly or through a
 * helper. That method logs one engine in the first time it is needed, keeps it in a static field,
 * and then resets stock, branch, list filter, price type and search settings before showing the
 * list page, so no test inherits another's choices. The helpers chain the usual flow: z_NewNote
 * opens a blank note, z_AddItem or z_ItemWithAmount with z_SaveItem put an item on it, and
 * z_SaveAndFindInList sends the note and returns the number the server gave it. Commands finish
 * asynchronously, so nearly every step polls with CoreHost.WaitFor. Tests that alter shared
 * fixture data undo it in finally blocks.
 */
using System.Linq;
using IXVOTRO.Tests.Core;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.ReceiveNotePages;
using IXVOTRO.UI.ReceiveNoteViewModels;
using Rg.Plugins.Popup.Services;
using IXVOTRO.Models.MultiselectList;
using IXVOTRO.Resources.Language;
using IXVOTRO.UI.CommonPages.SerialNumbers;
using IXVOTRO.UI.CommonPages.StockCard;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;
using IXVOTRO.UI.CommonViewModels.StockCard;
using IXVOTRO.UI.SettingsPages;
using IXVOTRO.UI.SettingsViewModels;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.UI.ReceiveNote
{
    /// <summary>The receive-note module behind the licence check: the app started on the host, logged in against the
    /// OBERON stand-in, the company data loaded, then the module page opened as the main menu opens it.</summary>
    [Collection("Core")]
    public class ReceiveNoteTests
    {
        /// <summary>
        /// The fixture shared by the "Core" collection. Tests read and change its Store directly,
        /// so every change to cards, currencies or company settings must be undone before the test
        /// ends.
        /// </summary>
        private readonly CoreServerFixture prp_Fixture;

        /// <summary>
        /// xUnit builds a new instance for every test, so CoreHost.Start runs before each one and
        /// the fixture is handed in each time.
        /// </summary>
        public ReceiveNoteTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        /// <summary>
        /// Static because instances live for only one test. Connecting, logging in and loading data
        /// therefore happen once, and later tests reuse this engine's session and its saved
        /// settings. That reuse is why z_OpenReceiveNotes writes the settings back to known values
        /// on every call.
        /// </summary>
        private static AppEngine.AppEngine s_Engine;

        private AppEngine.AppEngine z_OpenReceiveNotes()
        {
            // Only the first call builds the engine. If any step below fails, the assert stops
            // that test and s_Engine stays null, so the next test tries again.
            if (s_Engine == null)
            {
                AppEngine.AppEngine lc_New = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
                // The outer Result blocks on the task; the inner Result is the connection outcome,
                // which must be true.
                Assert.True(lc_New.Connect().Result.Result);
                Assert.True(lc_New.Login("1234").Result);
                Assert.True(lc_New.AppDataLoad(true, true).Result);
                s_Engine = lc_New;
            }
            AppEngine.AppEngine lc_Engine = s_Engine;
            // Popups are closed before the engine is loaded, so a message left by an earlier test
            // cannot cover the pages of this one.
            CoreHost.ClosePopups();
            CoreHost.Load(lc_Engine);
            // the company data as after a login (a new App reloads the configuration)
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            var lc_Settings = lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings;
            // First throws if the fixture has no stock or branch of that name, so those names must
            // exist in the server data. Save stores the choice where the module reads it.
            lc_Settings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            lc_Settings.Branch = lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.First(x => x.BranchName == "Centrála");
            lc_Settings.Save();
            // the list filter, price and search settings as the module starts with them (a test may change them)
            var lc_NoteSettings = lc_Engine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings;
            // The filter test changes the movement types and period, and the price test changes
            // the price type, so all four are written back here and saved.
            lc_NoteSettings.MovementTypeName_LastTimeSelected = "P-Faktúra";
            lc_NoteSettings.ReceiveNotesMovementDocument_Type = "[\"P-Faktúra\"]";
            lc_NoteSettings.ReceiveNotesPeriod_Key = "lbl_ReleaseNote_Period_Month";
            lc_NoteSettings.SelectedPriceType = IXVOTRO.AppEngine.AppConfiguration.ReceiveNoteSettings.enm_ReceiveNoteItem_VATType.With_VAT;
            lc_NoteSettings.Save();
            // Reset with its own Save because search settings are a separate settings object from
            // the receive-note ones.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey = "Automaticky";
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.Save();
            // GoPage is awaited with Wait, but the page change lands on the UI thread, so the list
            // page is still waited for.
            lc_Engine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.ReceiveNotes, false).Wait();
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesPage, "the receive notes");
            return lc_Engine;
        }

        /// <summary>
        /// Assumes the main page is a NavigationPage; the cast throws otherwise. WaitFor predicates
        /// call this repeatedly until the page they expect is on top.
        /// </summary>
        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        /// <summary>
        /// Reads the binding context on the UI thread. The cast throws if the top page belongs to
        /// another view model, which makes a test fail at the step that went wrong.
        /// </summary>
        private static T z_VM<T>() => CoreHost.Run(() => (T)z_Current().BindingContext);

        private static string z_Message()
        {
            // Waits for any popup, then reads the description of the top one, which is the last in
            // the stack. The cast fails if that popup is not an IxvotroPopupViewModel.
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "a message");
            return CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description);
        }

        /// <summary>A new note opened from the list, out of stock-in mode.</summary>
        private static ReceiveNoteViewModel z_NewNote()
        {
            // The list page must be on top, as z_OpenReceiveNotes leaves it.
            ReceiveNotesViewModel lc_List = z_VM<ReceiveNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReceiveNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage, "the new receive note");
            ReceiveNoteViewModel lc_Note = z_VM<ReceiveNoteViewModel>();
            // Turned off on the UI thread right after the note appears. A saved note opened from
            // the list has to be switched the same way before its items are clicked, as the edit
            // and notice tests do.
            CoreHost.Run(() => { lc_Note.ReceiveNoteModel.StockInMode = false; return true; });
            return lc_Note;
        }

        /// <summary>Finds the stock card with this code (as scanned into the find-item popup) and saves it with the amount.</summary>
        private static void z_AddItem(ReceiveNoteViewModel u_Note, string u_Code, decimal u_Amount)
        {
            // Counted first so the final wait can recognise exactly one new row.
            int lc_Count = u_Note.ReceiveNoteItemModel_List.Count;
            // The search text must be set before the command runs, because the command reads it. A
            // code that matches several cards opens the stock card picker instead, as the scanner
            // test shows, so this helper fits only codes of a single card.
            CoreHost.Run(() => { u_Note.SearchText_Popup = u_Code; u_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the new item");
            z_SetAmountAndSave(u_Amount);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && u_Note.ReceiveNoteItemModel_List.Count == lc_Count + 1, "the item on the note");
        }

        /// <summary>The amount typed on the open item page.</summary>
        private static ReceiveNoteItemViewModel z_ItemWithAmount(decimal u_Amount)
        {
            // Taken from whichever item page is on top, which is the one the caller just opened.
            ReceiveNoteItemViewModel lc_Item = z_VM<ReceiveNoteItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            // the page ignores input while it is busy (IsRunning), as a user would type again once it is not
            CoreHost.WaitFor(() =>
            {
                // Typed again only while the page is idle and the value differs. The predicate is
                // true only once the amount holds and the page is idle, so a recalculation that
                // overwrites the value triggers one more attempt on the next poll.
                if (lc_Item.Amount != u_Amount && !lc_Item.IsRunning) lc_Item.AmountChangedCommand.Execute(u_Amount);
                return lc_Item.Amount == u_Amount && !lc_Item.IsRunning;
            }, "the amount");
            return lc_Item;
        }

        /// <summary>
        /// Used when nothing else on the item page needs changing between typing the amount and
        /// saving.
        /// </summary>
        private static void z_SetAmountAndSave(decimal u_Amount) => z_SaveItem(z_ItemWithAmount(u_Amount));

        /// <summary>Saves the open item page: a tap while the page is busy is ignored, so it is tapped again, as a user
        /// would, until the page has closed.</summary>
        private static void z_SaveItem(ReceiveNoteItemViewModel u_Item)
        {
            // Remembered so the loop can tell when saving has closed this page. If validation
            // keeps the page open, the loop waits until WaitFor gives up, which is why the
            // zero-amount test taps Save only once.
            Page lc_Page = CoreHost.Run(z_Current);
            CoreHost.WaitFor(() =>
            {
                // Execute runs only when the page is idle, so a tap ignored while the page was
                // busy is simply repeated on the next poll.
                if (z_Current() == lc_Page && !u_Item.IsRunning) u_Item.SaveItemCommand.Execute(null);
                return z_Current() != lc_Page;
            }, "the item saved");
        }

        /// <summary>Saves the note and waits for the list to show it; returns its number on the server.</summary>
        private string z_SaveAndFindInList(ReceiveNoteViewModel u_Note, int u_CountBefore)
        {
            // Sending returns the app to the list page once the server has the note.
            CoreHost.Run(() => { u_Note.SendReceiveNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesPage, "the list again");
            // Exactly one note must have been added to the server, measured from the count the
            // caller took before creating the note.
            Assert.Equal(u_CountBefore + 1, prp_Fixture.Server.Store.ReceiveNotes.Count);
            // Relies on the store appending new notes, so the newest note is the last one.
            string lc_Number = prp_Fixture.Server.Store.ReceiveNotes.Last().Number;
            ReceiveNotesViewModel lc_Listed = z_VM<ReceiveNotesViewModel>();
            // The list reloads on its own after the save; this waits until the new number appears
            // in it.
            CoreHost.WaitFor(() => lc_Listed.ReceiveNote_List.Any(x => x.Document_Number == lc_Number), "the saved note in the list");
            return lc_Number;
        }

        /// <summary>A new note with one item, set on its page by u_OnPage once the amount is typed, saved; its number.</summary>
        private string z_SavedWithItem(System.Action<Page> u_OnPage)
        {
            // The server count is taken after the module opens and before the note is created, so
            // only this note's save is counted.
            z_OpenReceiveNotes();
            int lc_Before = prp_Fixture.Server.Store.ReceiveNotes.Count;
            ReceiveNoteViewModel lc_Note = z_NewNote();
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "8580000000101"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the new item");
            ReceiveNoteItemViewModel lc_Item = z_ItemWithAmount(2);
            // The callback gets the item page itself and runs on the UI thread, after the amount
            // of 2 is in place.
            CoreHost.Run(() => { u_OnPage(z_Current()); return true; });
            // Whatever the callback started must finish before saving, or the save tap would be
            // ignored.
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            z_SaveItem(lc_Item);
            // A count of exactly 1 shows the one item has reached the note.
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Note.ReceiveNoteItemModel_List.Count == 1, "the item on the note");
            return z_SaveAndFindInList(lc_Note, lc_Before);
        }

        [Fact]
        public void VATRate_ChosenOnTheItemPage_IsSavedWithTheItem()
        {
            // The callback first shows the rate buttons, then taps the one whose text is "5 %".
            // Single fails if there is no such button or more than one.
            string lc_Number = z_SavedWithItem(p =>
            {
                ((ReceiveNoteItemViewModel)p.BindingContext).VATSelectionEnableCommand.Execute(null);
                CoreHost.All<Button>(p).Single(x => x.Text == "5 %").Command.Execute(null);
            });
            // The rate is checked on the one item of the saved note as the server stores it.
            Assert.Equal(5, Assert.Single(prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number).Items).VatRate);
        }

        [Fact]
        public void VATRate_AFractionalRateOfTheCompany_ChosenOnTheItemPage_IsSavedWithTheItem()
        {
            // Changed directly in the server's store, so the module must read it when it loads
            // company data at open.
            OBERONServiceGen2.CompanySettings lc_Company = prp_Fixture.Server.Store.CompanySettings;
            lc_Company.VATRateReduced2 = 5.5m;
            try
            {
                string lc_Number = z_SavedWithItem(p =>
                {
                    ((ReceiveNoteItemViewModel)p.BindingContext).VATSelectionEnableCommand.Execute(null);
                    // The button text is built with the current culture's decimal format. It
                    // matches only if the page writes the rate in the same culture.
                    CoreHost.All<Button>(p).Single(x => x.Text == 5.5m + " %").Command.Execute(null);
                });
                Assert.Equal(5.5m, Assert.Single(prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number).Items).VatRate);
            }
            finally
            {
                // Set back to 5 so later tests see the company's usual reduced rate.
                lc_Company.VATRateReduced2 = 5m;
            }
        }

        [Fact]
        public void SavedNote_ALineWithAFractionalRate_IsOpenedWithThatRate()
        {
            z_OpenReceiveNotes();
            int lc_Before = prp_Fixture.Server.Store.ReceiveNotes.Count;
            ReceiveNoteViewModel lc_Note = z_NewNote();
            // Five pieces of the card with code 8580000000102.
            z_AddItem(lc_Note, "8580000000102", 5);
            string lc_Number = z_SaveAndFindInList(lc_Note, lc_Before);
            // the line's rate as OBERON keeps it
            Assert.Single(prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number).Items).VatRate = 5.5m;

            ReceiveNotesViewModel lc_List = z_VM<ReceiveNotesViewModel>();
            // Opens the note from its list row, as a tap on it would.
            CoreHost.Run(() => { lc_List.ReceiveNoteSelectedCommand.Execute(lc_List.ReceiveNote_List.First(x => x.Document_Number == lc_Number)); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage, "the opened note");
            ReceiveNoteViewModel lc_Opened = z_VM<ReceiveNoteViewModel>();
            // Items load after the page appears, so the count is waited for.
            CoreHost.WaitFor(() => lc_Opened.ReceiveNoteItemModel_List.Count == 1, "its item");
            // Checked on the view model's item values, where the reopened note keeps the rate.
            Assert.Equal(5.5m, Assert.Single(lc_Opened.ReceiveNote_Selected.Items).ItemValues.VAT_Rate);
        }

        [Fact]
        public void Amount_TypedOnTheItemPage_IsSavedWhileTheFieldKeepsTheFocus()
        {
            z_OpenReceiveNotes();
            ReceiveNoteViewModel lc_Note = z_NewNote();
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "8580000000102"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the new item");
            ReceiveNoteItemViewModel lc_Item = z_VM<ReceiveNoteItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            // typed, as a user does, and the save tapped before the field loses its focus
            CoreHost.Run(() => CoreHost.All<Entry>(z_Current().FindByName<Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown>("fro_NumericUpDown_PhysicalAmount")).Single().Text = "7");
            z_SaveItem(lc_Item);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Note.ReceiveNoteItemModel_List.Count == 1, "the item on the note");
            // The note's row must carry 7, the typed value, and not the control's earlier value.
            Assert.Equal(7, lc_Note.ReceiveNoteItemModel_List[0].Amount_Unit);
        }

        /// <summary>A new note with 2 bal (the card's unit for receipts, given it) of 100 screws, 200 x 0.06 less 10 % a line
        /// of its own (0.05 a piece), no price picked; returns the item page's view model.</summary>
        private ReceiveNoteItemViewModel z_DiscountedPackagesWithNoPricePicked()
        {
            AppEngine.AppEngine lc_Engine = z_OpenReceiveNotes();
            ReceiveNoteViewModel lc_Note = z_NewNote();
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "8580000000101"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the new item");
            ReceiveNoteItemViewModel lc_Item = z_ItemWithAmount(2);
            // Both values are set on the UI thread after the amount of 2 is typed. An index of -1
            // leaves no price selected, so the line's own discount and price are what a later unit
            // change must keep.
            CoreHost.Run(() => { lc_Item.ReceiveNoteItem_Selected.ItemValues.Discount = 10; lc_Engine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = -1; return true; });
            return lc_Item;
        }

        [Fact]
        public void Unit_ChangedOnADiscountedItemWithoutVAT_ThePriceStaysWithoutVAT()
        {
            OBERONServiceGen2.StockCard lc_Card = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 101);
            // Gives card 101 one extra unit "bal" worth 100 pieces. The finally block clears it
            // again, because the card is shared with other tests.
            lc_Card.UnitOthers = new[] { new OBERONServiceGen2.UnitInfo { UnitName = "bal", UnitCoeficient = 100, OnlyIntegerAmount = true, PackageMode = 0, UnitMovementType = 3 } };
            try
            {
                ReceiveNoteItemViewModel lc_Item = z_DiscountedPackagesWithNoPricePicked();
                var lc_Values = lc_Item.ReceiveNoteItem_Selected.ItemValues;
                // the price type picked as the phone picks it
                CoreHost.Run(() => CoreHost.All<Picker>(z_Current()).Single(x => x.ItemsSource == lc_Item.PriceTypes).SelectedItem = AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT);
                // 10.00 with VAT, 8.13 without: a piece 0.0407
                CoreHost.Run(() => CoreHost.All<Picker>(z_Current()).First().SelectedItem = "ks");
                // The unit, discount, line price with VAT and shown unit price are read together
                // on the UI thread and compared as one tuple.
                Assert.Equal(("ks", 10m, 10.00m, 0.0407m), CoreHost.Run(() => (lc_Item.Unit, lc_Values.Discount, lc_Values.Price_WithVAT, lc_Item.Price)));
            }
            finally
            {
                lc_Card.UnitOthers = null;
            }
        }

        [Fact]
        public void Unit_ChangedOnADiscountedItemWithNoPricePicked_KeepsItsDiscountAndLinePrice()
        {
            OBERONServiceGen2.StockCard lc_Card = prp_Fixture.Server.Store.StockCards.First(x => x.IDNum == 101);
            lc_Card.UnitOthers = new[] { new OBERONServiceGen2.UnitInfo { UnitName = "bal", UnitCoeficient = 100, OnlyIntegerAmount = true, PackageMode = 0, UnitMovementType = 3 } };
            try
            {
                ReceiveNoteItemViewModel lc_Item = z_DiscountedPackagesWithNoPricePicked();
                var lc_Values = lc_Item.ReceiveNoteItem_Selected.ItemValues;
                // Switching to pieces and then back to packages, each pick must leave the amount,
                // discount and line price as they were.
                foreach (string lc_Unit in new[] { "ks", "bal" })
                {
                    // The foreach variable is new on every pass, so the lambda sets the unit of
                    // the current pass.
                    CoreHost.Run(() => CoreHost.All<Picker>(z_Current()).First().SelectedItem = lc_Unit);
                    // The amount stays 200 for both units, so the tuple compares the same four
                    // numbers after each pick.
                    Assert.Equal((lc_Unit, 200m, 10m, 10.00m), (lc_Item.Unit, lc_Values.Amount_Unit, lc_Values.Discount, lc_Values.Price_WithVAT));
                }
            }
            finally
            {
                lc_Card.UnitOthers = null;
            }
        }

        [Fact]
        public void ItemNotice_TypedOnTheItemPage_IsThereWhenTheItemIsOpenedAgain()
        {
            // The note text is typed into the single Editor on the item page before it is saved.
            string lc_Number = z_SavedWithItem(p => CoreHost.All<Editor>(p).Single().Text = "Poškodený obal");

            ReceiveNotesViewModel lc_List = z_VM<ReceiveNotesViewModel>();
            CoreHost.Run(() => { lc_List.ReceiveNoteSelectedCommand.Execute(lc_List.ReceiveNote_List.First(x => x.Document_Number == lc_Number)); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage, "the opened note");
            ReceiveNoteViewModel lc_Opened = z_VM<ReceiveNoteViewModel>();
            CoreHost.WaitFor(() => lc_Opened.ReceiveNoteItemModel_List.Count == 1, "its item");
            // Stock-in mode is turned off first, as z_NewNote does for a new note, then the saved
            // item is clicked.
            CoreHost.Run(() => { lc_Opened.ReceiveNoteModel.StockInMode = false; lc_Opened.ReceiveNoteItemClickedCommand.Execute(lc_Opened.ReceiveNoteItemModel_List[0]); return true; });
            // The pattern variable reaches the page's view model so the wait lasts until the page
            // has finished loading.
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage lc_Page && !((ReceiveNoteItemViewModel)lc_Page.BindingContext).IsRunning, "the item page");
            // The text is read from the Editor on screen, not from the model.
            Assert.Equal("Poškodený obal", CoreHost.Run(() => CoreHost.All<Editor>(z_Current()).Single().Text));
        }

        [Fact]
        public void Items_FilteredByAPartOfTheName_TypedWithItsAccents()
        {
            z_OpenReceiveNotes();
            ReceiveNoteViewModel lc_Note = z_NewNote();
            // Two items are added so the filter has a row to hide.
            z_AddItem(lc_Note, "8580000000102", 1);
            z_AddItem(lc_Note, "8580000000103", 1);

            var lc_Shown = CoreHost.Run(() =>
            {
                ((SearchBar)z_Current().FindByName("fro_SearchBar_Items")).Text = "Vŕt";
                // Reads the list view's items source, which holds only the rows left by the
                // filter.
                return ((Syncfusion.ListView.XForms.SfListView)z_Current().FindByName("fro_SfListView_ReceiveNoteItems")).ItemsSource.Cast<IXVOTRO.Models.ReceiveNote.ReceiveNotePage.ReceiveNoteItemModel>().Select(x => x.Name).ToList();
            });
            Assert.Equal("Vŕtačka príklepová 710 W", Assert.Single(lc_Shown));
            // the filter cleared, an item added then gets its row
            CoreHost.Run(() => ((SearchBar)z_Current().FindByName("fro_SearchBar_Items")).Text = "");
            z_AddItem(lc_Note, "8580000000101", 1);
            // Counts the rows the list view actually lays out inside its inner StackLayout, not
            // the model list, so all three items must have a drawn row once the filter is cleared.
            Assert.Equal(3, CoreHost.Run(() => ((StackLayout)((ScrollView)((Syncfusion.ListView.XForms.SfListView)z_Current().FindByName("fro_SfListView_ReceiveNoteItems")).Content).Content).Children.Count));
        }

        [Fact]
        public void NewReceiveNote_ItemFoundByBarcode_SavedIntoTheListAndOnTheServer()
        {
            z_OpenReceiveNotes();
            int lc_Before = prp_Fixture.Server.Store.ReceiveNotes.Count;
            ReceiveNoteViewModel lc_Note = z_NewNote();

            z_AddItem(lc_Note, "8580000000101", 5);
            Assert.Equal("Skrutka M6x20", lc_Note.ReceiveNoteItemModel_List[0].Name);
            // Amount_Unit holds the typed 5 in the card's own unit.
            Assert.Equal(5, lc_Note.ReceiveNoteItemModel_List[0].Amount_Unit);

            string lc_Number = z_SaveAndFindInList(lc_Note, lc_Before);
            var lc_OnServer = prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number);
            Assert.Equal(5, Assert.Single(lc_OnServer.Items).Amount);
            // the card's supply price 0.05 with 23 % VAT, as the default (with VAT) setting gives it
            Assert.Equal(0.06m, lc_OnServer.Items[0].PriceWithVATUnit);

            // a week later it is still listed under the period a fresh install sets (the last month)
            lc_OnServer.DateDocument = System.DateTime.Now.AddDays(-7).ToString("s");
            // Reopening reloads the list from the server, so the changed date is what decides
            // whether the note is listed.
            z_OpenReceiveNotes();
            ReceiveNotesViewModel lc_List = z_VM<ReceiveNotesViewModel>();
            CoreHost.WaitFor(() => lc_List.ReceiveNote_List.Any(x => x.Document_Number == lc_Number), "the note of last week");
        }

        [Fact]
        public void MovementTypeAndCurrency_PickedOnANewNote_AreThoseOfTheNextNewNote()
        {
            // a second currency, as OBERON keeps it
            var lc_Usd = new OBERONServiceGen2.CurrencyInfo { Code = "USD", Name = "Americký dolár", Amount = 1 };
            // The currency is added before the module opens, so it is in ForeignCurrency_List when
            // the note loads.
            prp_Fixture.Server.Store.Currencies.Add(lc_Usd);
            try
            {
                z_OpenReceiveNotes();
                ReceiveNoteViewModel lc_Note = z_NewNote();
                Assert.Equal("P-Faktúra", lc_Note.ReceiveNotesMovementDocument_Type.Name);
                CoreHost.Run(() =>
                {
                    // Both are chosen through their pickers, so the page's handlers store the
                    // choices.
                    z_Current().FindByName<Picker>("fro_Picker_MovementType").SelectedItem = lc_Note.ReceiveNotesMovementDocument_Type_List.First(x => x.Name == "P-Hotovosť");
                    z_Current().FindByName<Picker>("fro_Picker_ForeignCurrency").SelectedItem = lc_Note.ForeignCurrency_List.First(x => x.Code == "USD");
                    return true;
                });
                // The note is left unsaved; the picks must still carry over to the next new note.
                z_Back();
                ReceiveNoteViewModel lc_Next = z_NewNote();
                Assert.Equal(("P-Hotovosť", "USD"), (lc_Next.ReceiveNotesMovementDocument_Type.Name, lc_Next.ForeignCurrency.Code));
            }
            finally
            {
                prp_Fixture.Server.Store.Currencies.Remove(lc_Usd);
                // Picking a currency is remembered under this preference key, so it is set back to
                // EUR. Otherwise later new notes would open in USD.
                Xamarin.Essentials.Preferences.Set("ReceiveNote.ForeignCurrency_LastTimeSelected", "EUR");
            }
        }

        [Fact]
        public void SavedNote_Opened_ItemChanged_OneDeletedBySwipe_StockedIn_SavedAgain()
        {
            z_OpenReceiveNotes();
            int lc_Before = prp_Fixture.Server.Store.ReceiveNotes.Count;
            ReceiveNoteViewModel lc_Note = z_NewNote();
            z_AddItem(lc_Note, "8580000000101", 2);
            z_AddItem(lc_Note, "8580000000102", 5);
            string lc_Number = z_SaveAndFindInList(lc_Note, lc_Before);

            ReceiveNotesViewModel lc_List = z_VM<ReceiveNotesViewModel>();
            CoreHost.Run(() => { lc_List.ReceiveNoteSelectedCommand.Execute(lc_List.ReceiveNote_List.First(x => x.Document_Number == lc_Number)); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage, "the opened note");
            ReceiveNoteViewModel lc_Opened = z_VM<ReceiveNoteViewModel>();
            // Both saved items must load before either is touched.
            CoreHost.WaitFor(() => lc_Opened.ReceiveNoteItemModel_List.Count == 2, "its two items");
            // Stock-in mode is turned off first, so clicking an item opens its item page.
            CoreHost.Run(() => { lc_Opened.ReceiveNoteModel.StockInMode = false; return true; });

            // change an item on its page
            CoreHost.Run(() => { lc_Opened.ReceiveNoteItemClickedCommand.Execute(lc_Opened.ReceiveNoteItemModel_List.First(x => x.Name == "Matica M6")); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the item page");
            // The item page is reopened on an existing item, and its amount is changed from 5 to
            // 7.
            z_SetAmountAndSave(7);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Opened.ReceiveNoteItemModel_List.Any(x => x.Name == "Matica M6" && x.Amount_Unit == 7), "the changed amount");

            // delete the other one by its right swipe
            CoreHost.Run(() => { lc_Opened.ReceiveNoteItemModel_Swiped = lc_Opened.ReceiveNoteItemModel_List.First(x => x.Name == "Skrutka M6x20"); lc_Opened.RightSwipeTapCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_Opened.ReceiveNoteItemModel_List.Count == 1 && !lc_Opened.IsRunning, "one item left");

            // receive part of it through the stock-in popup
            CoreHost.Run(() => { lc_Opened.ReceiveNoteItemModel_Swiped = lc_Opened.ReceiveNoteItemModel_List.Single(); lc_Opened.StockInPopupNumericUpDownValue = 4; lc_Opened.StockInButtonPressedPopupCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_Opened.ReceiveNoteItemModel_List.Single().AmountStockIn == 4 && !lc_Opened.IsRunning, "the stock-in amount");

            // This note was already on the server, so sending it updates that note and does not
            // add one; no count is checked.
            CoreHost.Run(() => { lc_Opened.SendReceiveNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesPage, "the list again");
            // Single checks that the deletion reached the server as well as the screen.
            var lc_Item = Assert.Single(prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number).Items);
            Assert.Equal("Matica M6", lc_Item.Name);
            Assert.Equal(7, lc_Item.Amount);
            Assert.Equal(4, lc_Item.AmountStockIn);
        }

        [Fact]
        public void ZeroAmount_IsReported_AndTheItemStaysOpen()
        {
            z_OpenReceiveNotes();
            ReceiveNoteViewModel lc_Note = z_NewNote();
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "8580000000101"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the new item");
            ReceiveNoteItemViewModel lc_Item = z_VM<ReceiveNoteItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");

            // Zero is typed directly, because z_ItemWithAmount would keep retyping until the
            // amount equals the value it was given.
            CoreHost.Run(() => { lc_Item.AmountChangedCommand.Execute(0m); return true; });
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the amount");
            // One tap only: z_SaveItem would keep tapping until the page closed, and this page
            // must stay open.
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });

            // The app's Slovak message for a missing amount.
            Assert.Equal("Je potrebné zadať množstvo.", z_Message());
            Assert.IsType<ReceiveNoteItemPage>(CoreHost.Run(z_Current));
            Assert.Empty(lc_Note.ReceiveNoteItemModel_List);
        }

        [Fact]
        public void UnknownBarcode_IsReported_AndNothingIsAdded()
        {
            z_OpenReceiveNotes();
            ReceiveNoteViewModel lc_Note = z_NewNote();

            // A code that matches no card.
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "9999999999999"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });

            // The message must name the scanned code.
            Assert.Contains("9999999999999", z_Message());
            Assert.Empty(lc_Note.ReceiveNoteItemModel_List);
        }

        [Fact]
        public void OpenNote_HardwareScanAddsTheItem_ANameOfTwoCardsOffersTheStockCardPicker()
        {
            z_OpenReceiveNotes();
            ReceiveNoteViewModel lc_Note = z_NewNote();

            // the note page listens to the scanner once it is shown
            CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<DecodedBarcodeMessage>(lc_Note), "the note page shown");
            // Delivered as a hardware scan, not typed into the search popup.
            CoreHost.Scan("8580000000102");
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the scanned item");
            z_SetAmountAndSave(3);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Note.ReceiveNoteItemModel_List.Count == 1, "the scanned item on the note");
            Assert.Equal("Matica M6", lc_Note.ReceiveNoteItemModel_List[0].Name);

            // "M6" matches the names of two cards, so the search must open the stock card picker.
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "M6"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is StockCardPickerPage, "the stock card picker");
            CoreHost.Run(() =>
            {
                Page lc_Picker = z_Current();
                var lc_Cards = ((StockCardPickerViewModel)lc_Picker.BindingContext).StockCardModel_List;
                Assert.Equal(2, lc_Cards.Count);
                // Setting SelectedItem on the CollectionView picks the card as a tap would.
                lc_Picker.FindByName<CollectionView>("fro_ListView_StockcardPicker").SelectedItem = lc_Cards.First(x => x.Name == "Skrutka M6x20");
                return true;
            });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the picked card's item");
            z_SetAmountAndSave(4);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Note.ReceiveNoteItemModel_List.Count == 2, "the picked item on the note");
            // The picked card is added as a second item, with the amount of 4 typed on its page.
            Assert.Equal(4, lc_Note.ReceiveNoteItemModel_List.Single(x => x.Name == "Skrutka M6x20").Amount_Unit);
        }

        /// <summary>A receive note put straight into the server's book (another user's, from another day or stock).</summary>
        private string z_ServerNote(string u_Type, string u_Stock, string u_Branch, int u_DaysAgo)
        {
            // Built directly in the server's store, so the app sees it only when the list reloads.
            OBERONServiceGen2.ReceiveNote lc_Note = new OBERONServiceGen2.ReceiveNote
            {
                IDNum = prp_Fixture.Server.Store.NextIDNum(), RecordGUID = System.Guid.NewGuid().ToString(), MovementDocumentType = u_Type,
                StockName = u_Stock, BranchName = u_Branch, BusinessPartner = new OBERONServiceGen2.DocumentBusinessPartner { Address = new OBERONServiceGen2.Address() },
                DateDocument = System.DateTime.Now.AddDays(-u_DaysAgo).ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                DocumentTotal = new OBERONServiceGen2.DocumentTotal { VatRates = new OBERONServiceGen2.DocumentTotal.VatRateValues(), VatTotals = new OBERONServiceGen2.DocumentTotal.VatTotalValues() }, Items = new OBERONServiceGen2.ReceiveNoteItem[0],
            };
            // The number is unique per note because it is built from the fixture's next ID.
            lc_Note.Number = "PRX" + lc_Note.IDNum;
            prp_Fixture.Server.Store.ReceiveNotes.Add(lc_Note);
            return lc_Note.Number;
        }

        /// <summary>Taps the entry of the receive-note settings page that opens this page.</summary>
        private static void z_SettingsMenu(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers u_Number, System.Type u_Page)
        {
            // The settings page must be on top and idle before its menu is used.
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesSettingsPage, "the receive note settings");
            ReceiveNotesSettingsViewModel lc_Settings = z_VM<ReceiveNotesSettingsViewModel>();
            CoreHost.WaitFor(() => !lc_Settings.IsRunning, "the settings page");
            // Picks the menu item whose ValueInt equals the page number. Single fails if no entry,
            // or more than one, opens that page.
            CoreHost.Run(() => { lc_Settings.MenuItemPressedCommand.Execute(lc_Settings.MenuItems.Single(x => x.ValueInt == (int)u_Number)); return true; });
            // Waits for a page of the given type, using the type's name to describe the wait.
            CoreHost.WaitFor(() => u_Page.IsInstanceOfType(z_Current()), u_Page.Name);
        }

        private static void z_Back()
        {
            Page lc_Page = CoreHost.Run(z_Current);
            // Pops without animation, as the back button would.
            CoreHost.Run(() => { Application.Current.MainPage.Navigation.PopAsync(false); return true; });
            // The wait ends when a different page is on top, so a pop that did nothing would time
            // out here.
            CoreHost.WaitFor(() => z_Current() != lc_Page, "the page closed");
        }

        /// <summary>Which of these numbers the list shows (read on the main thread).</summary>
        private static string[] z_Listed(ReceiveNotesViewModel u_List, string[] u_Numbers)
        {
            // Keeps only this test's numbers, so notes left by other tests don't matter, and sorts
            // them so comparisons don't depend on the list's order.
            return u_List.ReceiveNote_List.Select(x => x.Document_Number).Where(u_Numbers.Contains).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void ListFilter_MovementTypeDatesBranchAndStock_ChosenOnTheSettingsPages_AndKept()
        {
            AppEngine.AppEngine lc_Engine = z_OpenReceiveNotes();
            // Each note differs from the defaults set in z_OpenReceiveNotes in exactly one way:
            // the cash type, an age of 200 days, another branch, or another stock.
            string lc_Cash = z_ServerNote("P-Hotovosť", "Hlavný sklad", "Centrála", 0);
            string lc_Old = z_ServerNote("P-Faktúra", "Hlavný sklad", "Centrála", 200);
            string lc_Branch = z_ServerNote("P-Faktúra", "Hlavný sklad", "Pobočka Žilina", 0);
            string lc_Shop = z_ServerNote("P-Faktúra", "Predajňa", "Centrála", 0);
            string[] lc_All = { lc_Cash, lc_Old, lc_Branch, lc_Shop };
            ReceiveNotesViewModel lc_List = z_VM<ReceiveNotesViewModel>();
            CoreHost.WaitFor(() => !lc_List.PullToRefreshIsRunning, "the list");
            // With P-Faktúra only, the last month, Hlavný sklad and Centrála, none of the four may
            // be listed.
            Assert.Empty(CoreHost.Run(() => z_Listed(lc_List, lc_All)));

            CoreHost.Run(() => { lc_List.OpenReceiveNotesSettingsCommand.Execute(null); return true; });
            z_SettingsMenu(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.ReceiveNoteFilterSettings, typeof(ReceiveNoteFilterSettingsPage));
            ReceiveNoteFilterSettingsViewModel lc_Filter = z_VM<ReceiveNoteFilterSettingsViewModel>();
            // The period is set to all dates before the movement-type picker opens.
            CoreHost.Run(() => { lc_Filter.ReceiveNotesPeriod_Selected = lc_Filter.ReceiveNotesPeriod_Array.First(x => x.Key == "lbl_ReleaseNote_Period_All"); lc_Filter.OpenReceiveNoteMovementTypePickerPage.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteMovementTypePickerPage, "the movement types");
            ReceiveNoteMovementTypePickerViewModel lc_Types = z_VM<ReceiveNoteMovementTypePickerViewModel>();
            // the picker takes a ticked type once it is shown (it listens from when it appears)
            CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<IXVOTRO.Messages.Settings.MultiselectListItemMessage>(lc_Types), "the movement types shown");
            // The picker offers both movement types, in this order.
            Assert.Equal(new[] { "P-Hotovosť", "P-Faktúra" }, lc_Types.MovementType_List.Cast<MultiselectListItemModel>().Select(x => x.Name));
            // Ticking P-Hotovosť adds it to the P-Faktúra already chosen.
            CoreHost.Run(() => { lc_Types.MovementType_List.Cast<MultiselectListItemModel>().First(x => x.Name == "P-Hotovosť").SelectItemCommand.Execute(null); return true; });
            // Two steps back: from the picker to the filter page, then to the settings page.
            z_Back();
            z_Back();
            z_SettingsMenu(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.BranchSettings, typeof(BranchSettingsPage));
            BranchSettingsViewModel lc_Branches = z_VM<BranchSettingsViewModel>();
            // The last branch entry is the all-branches item, as the check on the kept settings
            // below shows.
            CoreHost.Run(() => { lc_Branches.SelectedBranch = lc_Branches.Branch_List.Last(); return true; });
            z_Back();
            z_Back();
            // Three notes must show: the cash, old and other-branch notes. The shop note is still
            // left out, because the stock is still Hlavný sklad.
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesPage && !lc_List.PullToRefreshIsRunning && z_Listed(lc_List, lc_All).Length == 3, "the notes of every branch, date and both types");
            Assert.Equal(new[] { lc_Cash, lc_Old, lc_Branch }.OrderBy(x => x), CoreHost.Run(() => z_Listed(lc_List, lc_All)));

            CoreHost.Run(() => { lc_List.OpenReceiveNotesSettingsCommand.Execute(null); return true; });
            z_SettingsMenu(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.StockSettings, typeof(StockSettingsPage));
            StockSettingsViewModel lc_Stocks = z_VM<StockSettingsViewModel>();
            // Switching the stock to Predajňa leaves only the shop note, since every branch, date
            // and both types are still allowed.
            CoreHost.Run(() => { lc_Stocks.SelectedStock = lc_Stocks.Stock_List.First(x => x.Name == "Predajňa"); return true; });
            z_Back();
            z_Back();
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesPage && !lc_List.PullToRefreshIsRunning && z_Listed(lc_List, lc_All).Length == 1, "the notes of the shop");
            Assert.Equal(new[] { lc_Shop }, CoreHost.Run(() => z_Listed(lc_List, lc_All)));

            // kept: read back as at the next start
            var lc_Kept = lc_Engine.AppConfigurationIXVOTRO.UserSettings;
            // Load reads the settings back from storage, as at the next start, so the checks below
            // test what was saved and not what is held in memory.
            lc_Kept.ReceiveNoteSettings.Load();
            lc_Kept.StockSettings.Load();
            Assert.Equal(new[] { "P-Faktúra", "P-Hotovosť" }, lc_Kept.ReceiveNoteSettings.ReceiveNoteMovementType_List.OrderBy(x => x));
            Assert.Equal("lbl_ReleaseNote_Period_All", lc_Kept.ReceiveNoteSettings.ReceiveNotesPeriod_Key);
            Assert.Equal("Predajňa", lc_Kept.StockSettings.Stock.Name);
            Assert.Equal("*** Všetky prevádzky ***", lc_Kept.StockSettings.Branch.BranchName);
            // The stock pick is set back through the page.
            CoreHost.Run(() => { lc_Stocks.SelectedStock = lc_Stocks.Stock_List.First(x => x.Name == "Hlavný sklad"); return true; });
        }

        [Fact]
        public void NonStockItem_AfterAStockItem_NeedsItsBarcode_ThenAddedAndSavedWithoutACard()
        {
            z_OpenReceiveNotes();
            int lc_Before = prp_Fixture.Server.Store.ReceiveNotes.Count;
            ReceiveNoteViewModel lc_Note = z_NewNote();
            z_AddItem(lc_Note, "8580000000101", 1);
            // The stock item is already on the note before the non-stock item is added.
            CoreHost.Run(() => { lc_Note.AddNonStockItemCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteAddNonStockItemPage, "the non-stock item");
            ReceiveNoteAddNonStockItemViewModel lc_Item = z_VM<ReceiveNoteAddNonStockItemViewModel>();

            // Saving with a name but no barcode must be refused with a message.
            CoreHost.Run(() => { lc_Item.Name = "Paleta EUR"; lc_Item.SaveCommand.Execute(null); return true; });
            Assert.Equal("Je potrebné zadať EAN neskladovej položky.", z_Message());
            // The message popup is closed before the item page is used again.
            CoreHost.ClosePopups();

            // Barcode and amount are both set before saving again, so this save must succeed.
            CoreHost.Run(() => { lc_Item.Barcode = "2999000000017"; lc_Item.Amount = 2; lc_Item.SaveCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Note.ReceiveNoteItemModel_List.Count == 2, "the non-stock item on the note");
            string lc_Number = z_SaveAndFindInList(lc_Note, lc_Before);
            var lc_Saved = prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number).Items.Single(x => x.Name != "Skrutka M6x20");
            // An IDNum_StockCard of 0 shows the item was saved without a stock card.
            Assert.Equal(("Paleta EUR", 2m, 0L), (lc_Saved.Name, lc_Saved.Amount, lc_Saved.IDNum_StockCard));
        }

        [Fact]
        public void PriceWithoutVAT_AsTheSettingsSay_TheNoteTotalsInTheList()
        {
            AppEngine.AppEngine lc_Engine = z_OpenReceiveNotes();
            // Changed in memory after the module opens, without Save, and before the new note is
            // created, so the note's items pick it up.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.SelectedPriceType = IXVOTRO.AppEngine.AppConfiguration.ReceiveNoteSettings.enm_ReceiveNoteItem_VATType.Without_VAT;
            int lc_Before = prp_Fixture.Server.Store.ReceiveNotes.Count;
            ReceiveNoteViewModel lc_Note = z_NewNote();
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "8580000000101"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the new item");
            ReceiveNoteItemViewModel lc_Item = z_ItemWithAmount(10);
            // The item page must open with the price type without VAT and the card's price 0.05.
            Assert.Equal((AppResources.lbl_ReleaseNote_PriceUnit_WithoutVAT, 0.05m), (lc_Item.PriceType, lc_Item.Price));
            z_SaveItem(lc_Item);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Note.ReceiveNoteItemModel_List.Count == 1, "the item on the note");
            z_AddItem(lc_Note, "8580000000102", 10);

            string lc_Number = z_SaveAndFindInList(lc_Note, lc_Before);
            // Item prices are listed in the order the items were added.
            Assert.Equal(new[] { 0.05m, 0.02m }, prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number).Items.Select(x => x.PriceWithoutVATUnit));
            ReceiveNotesViewModel lc_List = z_VM<ReceiveNotesViewModel>();
            var lc_Row = CoreHost.Run(() => lc_List.ReceiveNote_List.First(x => x.Document_Number == lc_Number));
            // 10 x 0.05 + 10 x 0.02 without VAT; with 23 % VAT per line 0.62 + 0.25
            System.Globalization.CultureInfo lc_SK = System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK");
            // Worked numbers: 10 × 0.05 + 10 × 0.02 = 0.70 without VAT. The total with VAT sums
            // the rounded lines, 0.615 → 0.62 and 0.246 → 0.25, giving 0.87.
            Assert.Equal((0.87m.ToString("C2", lc_SK), 0.70m.ToString("C2", lc_SK)), (lc_Row.TotalPrice, lc_Row.PriceWithoutVAT));
        }

        [Fact]
        public void AnotherModuleOpened_TheNotePageLeftIsDisposed_AndNoErrorIsLogged()
        {
            AppEngine.AppEngine lc_Engine = z_OpenReceiveNotes();
            // The note page is left open, so going to another module has to dispose of it.
            z_NewNote();
            // File logging runs until its stop time, so the stop time is set an hour ahead before
            // ToggleFileLogger is called.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime = System.DateTime.Now.AddHours(1);
            lc_Engine.ToggleFileLogger();
            // Counted before navigating, so only errors logged during the switch would change the
            // number.
            int lc_Before = z_LoggedErrors(lc_Engine);
            try
            {
                // Opens the release notes module, replacing the receive-note pages.
                lc_Engine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.ReleaseNotes, false).Wait();
                CoreHost.WaitFor(() => z_Current() is IXVOTRO.UI.ReleaseNotePages.ReleaseNotesPage, "the release notes");
            }
            finally
            {
                // The stop time is cleared and logging toggled again even if the navigation fails.
                lc_Engine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime = System.DateTime.MinValue;
                lc_Engine.ToggleFileLogger();
            }
            Assert.Equal(lc_Before, z_LoggedErrors(lc_Engine));
        }

        /// <summary>How often the app's file log holds a binding's error (BaseViewModel.OnPropertyChanged).</summary>
        private static int z_LoggedErrors(AppEngine.AppEngine u_Engine)
        {
            // Counts matches of the literal text in every file of the log directory whose name
            // contains IXVOTROAppLog. The text has no regex special characters, so Regex.Matches
            // finds it exactly.
            return new System.IO.DirectoryInfo(u_Engine.LogDirectory).GetFiles("*IXVOTROAppLog*")
                .Sum(f => System.Text.RegularExpressions.Regex.Matches(System.IO.File.ReadAllText(f.FullName), "OnPropertyChanged error").Count);
        }

        [Fact]
        public void SerialNumberCard_TheItemTakesItsScannedNumbers_SavedWithTheNote()
        {
            z_OpenReceiveNotes();
            int lc_Before = prp_Fixture.Server.Store.ReceiveNotes.Count;
            ReceiveNoteViewModel lc_Note = z_NewNote();
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "8580000000103"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the new item");
            ReceiveNoteItemViewModel lc_Item = z_ItemWithAmount(2);
            // The card with code 8580000000103 tracks serial numbers, so the item page offers the
            // serial numbers menu item.
            Assert.True(lc_Item.Show_SerialNumbers);

            // Opened through the item page's menu entry whose caption is the serial numbers label.
            CoreHost.Run(() => { lc_Item.MenuItemPressedCommand.Execute(lc_Item.MenuItems.Single(x => x.Caption == AppResources.lbl_SerialNumbers)); return true; });
            CoreHost.WaitFor(() => z_Current() is SerialNumbersPage, "the serial numbers");
            SerialNumbersViewModel lc_Numbers = z_VM<SerialNumbersViewModel>();
            // the page listens to the scanner once it is shown
            CoreHost.WaitFor(() => WeakReferenceMessenger.Default.IsRegistered<HardwareScannerCodeScannedMessage>(lc_Numbers), "the serial numbers shown");
            CoreHost.Scan("SN-1001");
            CoreHost.Scan("SN-1002");
            // Both scans must arrive before the numbers are saved.
            CoreHost.WaitFor(() => lc_Numbers.SerialNumberModels.Count == 2, "two numbers");
            CoreHost.Run(() => { lc_Numbers.SaveSerialNumbersCommand.Execute(null); return true; });
            // Saving returns to the item page, which must then count the two selected numbers.
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage && lc_Item.SerialNumbers_SelectedCount == 2, "the numbers on the item");

            z_SaveItem(lc_Item);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Note.ReceiveNoteItemModel_List.Count == 1, "the item on the note");
            string lc_Number = z_SaveAndFindInList(lc_Note, lc_Before);
            var lc_Saved = Assert.Single(prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number).Items);
            // Sorted, because the server may store the numbers in any order.
            Assert.Equal(new[] { "SN-1001", "SN-1002" }, lc_Saved.SerialNumbers.Select(x => x.SerialNumber).OrderBy(x => x));
        }
    }
}
