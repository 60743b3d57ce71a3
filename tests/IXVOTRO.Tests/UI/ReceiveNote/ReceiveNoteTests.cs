using System.Linq;
using IXVOTRO.Tests.Core;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.ReceiveNotePages;
using IXVOTRO.UI.ReceiveNoteViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.UI.ReceiveNote
{
    /// <summary>The receive-note module behind the licence check: the app started on the host, logged in against the
    /// OBERON stand-in, the company data loaded, then the module page opened as the main menu opens it.</summary>
    [Collection("Core")]
    public class ReceiveNoteTests
    {
        private readonly CoreServerFixture prp_Fixture;

        public ReceiveNoteTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        private static AppEngine.AppEngine s_Engine;

        private AppEngine.AppEngine z_OpenReceiveNotes()
        {
            if (s_Engine == null)
            {
                AppEngine.AppEngine lc_New = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
                var lc_NoteSettings = lc_New.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings;
                lc_NoteSettings.MovementTypeName_LastTimeSelected = "P-Faktúra";
                lc_NoteSettings.ReceiveNoteMovementType_List = new System.Collections.Generic.List<string> { "P-Faktúra" };
                Assert.True(lc_New.Connect().Result.Result);
                Assert.True(lc_New.Login("1234").Result);
                Assert.True(lc_New.AppDataLoad(true, true).Result);
                s_Engine = lc_New;
            }
            AppEngine.AppEngine lc_Engine = s_Engine;
            CoreHost.Run(() => { PopupNavigation.Instance.PopupStack.ToList().ForEach(p => PopupNavigation.Instance.RemovePage(p)); return true; });
            CoreHost.Run(() => { CoreHost.Activity.Load(new App(lc_Engine, "Normal")); return true; });
            // the company data as after a login (a new App reloads the configuration)
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            var lc_Settings = lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings;
            lc_Settings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            lc_Settings.Branch = lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.First(x => x.BranchName == "Centrála");
            lc_Engine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.ReceiveNotes, false).Wait();
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesPage, "the receive notes");
            return lc_Engine;
        }

        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        private static T z_VM<T>() => CoreHost.Run(() => (T)z_Current().BindingContext);

        private static string z_Message()
        {
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "a message");
            return CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description);
        }

        /// <summary>A new note opened from the list, out of stock-in mode.</summary>
        private static ReceiveNoteViewModel z_NewNote()
        {
            ReceiveNotesViewModel lc_List = z_VM<ReceiveNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReceiveNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage, "the new receive note");
            ReceiveNoteViewModel lc_Note = z_VM<ReceiveNoteViewModel>();
            CoreHost.Run(() => { lc_Note.ReceiveNoteModel.StockInMode = false; return true; });
            return lc_Note;
        }

        /// <summary>Finds the stock card with this code (as scanned into the find-item popup) and saves it with the amount.</summary>
        private static void z_AddItem(ReceiveNoteViewModel u_Note, string u_Code, decimal u_Amount)
        {
            int lc_Count = u_Note.ReceiveNoteItemModel_List.Count;
            CoreHost.Run(() => { u_Note.SearchText_Popup = u_Code; u_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the new item");
            z_SetAmountAndSave(u_Amount);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && u_Note.ReceiveNoteItemModel_List.Count == lc_Count + 1, "the item on the note");
        }

        private static void z_SetAmountAndSave(decimal u_Amount)
        {
            ReceiveNoteItemViewModel lc_Item = z_VM<ReceiveNoteItemViewModel>();
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the item page");
            // the page ignores input while it is busy (IsRunning), as a user would type again once it is not
            CoreHost.WaitFor(() =>
            {
                if (lc_Item.Amount != u_Amount && !lc_Item.IsRunning) lc_Item.AmountChangedCommand.Execute(u_Amount);
                return lc_Item.Amount == u_Amount && !lc_Item.IsRunning;
            }, "the amount");
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });
        }

        /// <summary>Saves the note and waits for the list to show it; returns its number on the server.</summary>
        private string z_SaveAndFindInList(ReceiveNoteViewModel u_Note, int u_CountBefore)
        {
            CoreHost.Run(() => { u_Note.SendReceiveNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesPage, "the list again");
            Assert.Equal(u_CountBefore + 1, prp_Fixture.Server.Store.ReceiveNotes.Count);
            string lc_Number = prp_Fixture.Server.Store.ReceiveNotes.Last().Number;
            ReceiveNotesViewModel lc_Listed = z_VM<ReceiveNotesViewModel>();
            CoreHost.WaitFor(() => lc_Listed.ReceiveNote_List.Any(x => x.Document_Number == lc_Number), "the saved note in the list");
            return lc_Number;
        }

        [Fact]
        public void NewReceiveNote_ItemFoundByBarcode_SavedIntoTheListAndOnTheServer()
        {
            z_OpenReceiveNotes();
            int lc_Before = prp_Fixture.Server.Store.ReceiveNotes.Count;
            ReceiveNoteViewModel lc_Note = z_NewNote();

            z_AddItem(lc_Note, "8580000000101", 5);
            Assert.Equal("Skrutka M6x20", lc_Note.ReceiveNoteItemModel_List[0].Name);
            Assert.Equal(5, lc_Note.ReceiveNoteItemModel_List[0].Amount_Unit);

            string lc_Number = z_SaveAndFindInList(lc_Note, lc_Before);
            var lc_OnServer = prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Number);
            Assert.Equal(5, Assert.Single(lc_OnServer.Items).Amount);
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
            CoreHost.WaitFor(() => lc_Opened.ReceiveNoteItemModel_List.Count == 2, "its two items");
            CoreHost.Run(() => { lc_Opened.ReceiveNoteModel.StockInMode = false; return true; });

            // change an item on its page
            CoreHost.Run(() => { lc_Opened.ReceiveNoteItemClickedCommand.Execute(lc_Opened.ReceiveNoteItemModel_List.First(x => x.Name == "Matica M6")); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNoteItemPage, "the item page");
            z_SetAmountAndSave(7);
            CoreHost.WaitFor(() => z_Current() is ReceiveNotePage && lc_Opened.ReceiveNoteItemModel_List.Any(x => x.Name == "Matica M6" && x.Amount_Unit == 7), "the changed amount");

            // delete the other one by its right swipe
            CoreHost.Run(() => { lc_Opened.ReceiveNoteItemModel_Swiped = lc_Opened.ReceiveNoteItemModel_List.First(x => x.Name == "Skrutka M6x20"); lc_Opened.RightSwipeTapCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_Opened.ReceiveNoteItemModel_List.Count == 1 && !lc_Opened.IsRunning, "one item left");

            // receive part of it through the stock-in popup
            CoreHost.Run(() => { lc_Opened.ReceiveNoteItemModel_Swiped = lc_Opened.ReceiveNoteItemModel_List.Single(); lc_Opened.StockInPopupNumericUpDownValue = 4; lc_Opened.StockInButtonPressedPopupCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_Opened.ReceiveNoteItemModel_List.Single().AmountStockIn == 4 && !lc_Opened.IsRunning, "the stock-in amount");

            CoreHost.Run(() => { lc_Opened.SendReceiveNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReceiveNotesPage, "the list again");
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

            CoreHost.Run(() => { lc_Item.AmountChangedCommand.Execute(0m); return true; });
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the amount");
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });

            Assert.Equal("Je potrebné zadať množstvo.", z_Message());
            Assert.IsType<ReceiveNoteItemPage>(CoreHost.Run(z_Current));
            Assert.Empty(lc_Note.ReceiveNoteItemModel_List);
        }

        [Fact]
        public void UnknownBarcode_IsReported_AndNothingIsAdded()
        {
            z_OpenReceiveNotes();
            ReceiveNoteViewModel lc_Note = z_NewNote();

            CoreHost.Run(() => { lc_Note.SearchText_Popup = "9999999999999"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });

            Assert.Contains("9999999999999", z_Message());
            Assert.Empty(lc_Note.ReceiveNoteItemModel_List);
        }
    }
}
