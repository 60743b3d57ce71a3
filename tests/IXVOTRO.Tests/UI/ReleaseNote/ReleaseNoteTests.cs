using System.Linq;
using IXVOTRO.Tests.Core;
using IXVOTRO.UI.CommonPages.Popup;
using IXVOTRO.UI.CommonPages.Shipping;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.CommonViewModels.Shipping;
using IXVOTRO.UI.ReleaseNotePages;
using IXVOTRO.UI.ReleaseNoteViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.UI.ReleaseNote
{
    /// <summary>The release-note module behind the licence check: the app started on the host, logged in against the
    /// OBERON stand-in, the company data loaded, then the module page opened as the main menu opens it.</summary>
    [Collection("Core")]
    public class ReleaseNoteTests
    {
        private readonly CoreServerFixture prp_Fixture;

        public ReleaseNoteTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        /// <summary>One engine for these tests, as the program has one: its navigation disposes the note pages (and
        /// their view models' message registrations) that a later visit replaces.</summary>
        private static AppEngine.AppEngine s_Engine;

        private AppEngine.AppEngine z_OpenReleaseNotes()
        {
            if (s_Engine == null)
            {
                AppEngine.AppEngine lc_New = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
                lc_New.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.MovementTypeName_Selected = "V-Hotovosť";
                lc_New.AppConfigurationIXVOTRO.Save();
                Assert.True(lc_New.Connect().Result.Result);
                Assert.True(lc_New.Login("1234").Result);
                Assert.True(lc_New.AppDataLoad(true, true).Result);
                s_Engine = lc_New;
            }
            AppEngine.AppEngine lc_Engine = s_Engine;
            z_ClosePopups();
            CoreHost.Run(() => { CoreHost.Activity.Load(new App(lc_Engine, "Normal")); return true; });
            // the company data as after a login (a new App reloads the configuration)
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            var lc_Settings = lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings;
            lc_Settings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            lc_Settings.Branch = lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.First(x => x.BranchName == "Centrála");
            lc_Engine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.ReleaseNotes, false).Wait();
            CoreHost.WaitFor(() => z_Current() is ReleaseNotesPage, "the release notes");
            return lc_Engine;
        }

        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        private static T z_VM<T>() => CoreHost.Run(() => (T)z_Current().BindingContext);

        private static void z_ClosePopups() =>
            CoreHost.Run(() => { PopupNavigation.Instance.PopupStack.ToList().ForEach(p => PopupNavigation.Instance.RemovePage(p)); return true; });

        private static string z_Message()
        {
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "a message");
            return CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description);
        }

        [Fact]
        public void NewReleaseNote_ItemFoundByBarcode_SavedIntoTheListAndOnTheServer()
        {
            AppEngine.AppEngine lc_Engine = z_OpenReleaseNotes();
            int lc_Before = prp_Fixture.Server.Store.ReleaseNotes.Count;

            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the new release note");
            ReleaseNoteViewModel lc_Note = z_VM<ReleaseNoteViewModel>();
            Assert.Equal("V-Hotovosť", lc_Note.ReleaseNotesMovementDocument_Type.Name);

            z_AddItem(lc_Note, "8580000000102", 3);
            Assert.Equal("Matica M6", lc_Note.ReleaseNoteItemModel_List[0].Name);
            Assert.Equal(3, lc_Note.ReleaseNoteItemModel_List[0].Amount_Unit);

            CoreHost.Run(() => { lc_Note.SendReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotesPage, "the list again");
            Assert.Equal(lc_Before + 1, prp_Fixture.Server.Store.ReleaseNotes.Count);
            string lc_Number = prp_Fixture.Server.Store.ReleaseNotes.Last().Number;
            ReleaseNotesViewModel lc_Listed = z_VM<ReleaseNotesViewModel>();
            CoreHost.WaitFor(() => lc_Listed.ReleaseNote_List.Any(x => x.Document_Number == lc_Number), "the saved note in the list");
        }

        /// <summary>Adds the stock card with this code (as scanned) with the amount, as the item page confirms it.</summary>
        private static void z_AddItem(ReleaseNoteViewModel u_Note, string u_Code, decimal u_Amount)
        {
            int lc_Count = u_Note.ReleaseNoteItemModel_List.Count;
            CoreHost.Run(() => { u_Note.SearchText_Popup = u_Code; u_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNoteItemPage, "the new item");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();
            CoreHost.Run(() => { lc_Item.AmountChangedCommand.Execute(u_Amount); return true; });
            CoreHost.WaitFor(() => lc_Item.Amount == u_Amount && !lc_Item.IsRunning, "the amount");
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage && u_Note.ReleaseNoteItemModel_List.Count == lc_Count + 1, "the item on the note");
        }

        [Fact]
        public void SavedNote_OpenedFromTheList_ItemDeleted_SavedAgain()
        {
            z_OpenReleaseNotes();
            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the new release note");
            ReleaseNoteViewModel lc_Note = z_VM<ReleaseNoteViewModel>();
            z_AddItem(lc_Note, "8580000000101", 2);
            z_AddItem(lc_Note, "8580000000102", 5);
            CoreHost.Run(() => { lc_Note.SendReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotesPage, "the list again");
            var lc_OnServer = prp_Fixture.Server.Store.ReleaseNotes.Last();
            ReleaseNotesViewModel lc_Listed = z_VM<ReleaseNotesViewModel>();
            CoreHost.WaitFor(() => lc_Listed.ReleaseNote_List.Any(x => x.Document_Number == lc_OnServer.Number), "the saved note in the list");

            CoreHost.Run(() => { lc_Listed.ReleaseNoteSelectedCommand.Execute(lc_Listed.ReleaseNote_List.First(x => x.Document_Number == lc_OnServer.Number)); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the opened note");
            ReleaseNoteViewModel lc_Opened = z_VM<ReleaseNoteViewModel>();
            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List.Count == 2, "its two items");
            CoreHost.Run(() => { lc_Opened.ReleaseNoteItemModel_Swiped = lc_Opened.ReleaseNoteItemModel_List.First(x => x.Name == "Skrutka M6x20"); lc_Opened.RightSwipeTapCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_Opened.ReleaseNoteItemModel_List.Count == 1 && !lc_Opened.IsRunning, "one item left");
            CoreHost.Run(() => { lc_Opened.SendReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotesPage, "the list again");

            Assert.Equal("Matica M6", Assert.Single(prp_Fixture.Server.Store.ReleaseNotes.Single(x => x.Number == lc_OnServer.Number).Items).Name);
        }

        [Fact]
        public void List_Refreshed_FilteredByNumber_AndASettingKept()
        {
            AppEngine.AppEngine lc_Engine = z_OpenReleaseNotes();
            var lc_Features = lc_Engine.RunTimeData.ReleaseNoteFeatures;
            Assert.True(lc_Features.ReleaseNote_New().Result);
            OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_Saved = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
            Assert.True(lc_Features.ReleaseNote_Add(lc_Features.ReleaseNote_Selected, ref lc_Saved).Result);
            string lc_Number = lc_Saved.data.Value;

            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            CoreHost.Run(() => { lc_List.RefreshCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_List.ReleaseNote_List.Any(x => x.Document_Number == lc_Number), "the new note after a refresh");
            CoreHost.Run(() => { lc_List.SearchText = lc_Number.Substring(lc_Number.Length - 5); return true; });
            var lc_Shown = CoreHost.Run(() => ((CollectionView)z_Current().FindByName("fro_SfListView_ReleaseNotes")).ItemsSource.Cast<Models.ReleaseNote.ReleaseNotes.ReleaseNoteModel>().ToList());
            Assert.Equal(lc_Number, Assert.Single(lc_Shown).Document_Number);

            CoreHost.Run(() => { lc_List.OpenReleaseNotesSettingsCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotesSettingsPage, "the settings");
            ReleaseNotesSettingsViewModel lc_Settings = z_VM<ReleaseNotesSettingsViewModel>();
            var lc_Fast = lc_Settings.MenuItems.Single(x => x.ID == 5);
            bool lc_New = !lc_Fast.SwitchCheckedBool;
            CoreHost.Run(() => { lc_Fast.SwitchCheckedBool = lc_New; lc_Settings.SwitchToggleCommand.Execute(lc_Fast); return true; });
            CoreHost.WaitFor(() => lc_Settings.FastStockOutMode == lc_New && !lc_Settings.IsRunning, "the switch");
            var lc_Reloaded = new AppEngine.AppConfiguration.ReleaseNoteSettings(lc_Engine);
            lc_Reloaded.Load();
            Assert.Equal(lc_New, lc_Reloaded.ReleaseNote_FastStockOutMode);
        }

        [Fact]
        public void ZeroAmount_IsReported_AndTheItemStaysOpen()
        {
            z_OpenReleaseNotes();
            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the new release note");
            ReleaseNoteViewModel lc_Note = z_VM<ReleaseNoteViewModel>();
            CoreHost.Run(() => { lc_Note.SearchText_Popup = "8580000000101"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNoteItemPage, "the new item");
            ReleaseNoteItemViewModel lc_Item = z_VM<ReleaseNoteItemViewModel>();

            CoreHost.Run(() => { lc_Item.AmountChangedCommand.Execute(0m); return true; });
            CoreHost.WaitFor(() => !lc_Item.IsRunning, "the amount");
            CoreHost.Run(() => { lc_Item.SaveItemCommand.Execute(null); return true; });

            Assert.Equal("Je potrebné zadať množstvo.", z_Message());
            Assert.IsType<ReleaseNoteItemPage>(CoreHost.Run(z_Current));
            Assert.Empty(lc_Note.ReleaseNoteItemModel_List);
            z_ClosePopups();
        }

        [Fact]
        public void UnknownNumber_IsReported_AndNothingIsAdded()
        {
            z_OpenReleaseNotes();
            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the new release note");
            ReleaseNoteViewModel lc_Note = z_VM<ReleaseNoteViewModel>();

            CoreHost.Run(() => { lc_Note.SearchText_Popup = "999999999"; lc_Note.SearchNewStockCardCommand.Execute(null); return true; });

            Assert.False(string.IsNullOrEmpty(z_Message()));
            Assert.Empty(lc_Note.ReleaseNoteItemModel_List);
            z_ClosePopups();
        }

        [Fact]
        public void Shipping_PackageAdded_Edited_Removed_WithTheCount()
        {
            AppEngine.AppEngine lc_Engine = z_OpenReleaseNotes();
            ReleaseNotesViewModel lc_List = z_VM<ReleaseNotesViewModel>();
            CoreHost.Run(() => { lc_List.NewReleaseNoteCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ReleaseNotePage, "the new release note");
            ReleaseNoteViewModel lc_Note = z_VM<ReleaseNoteViewModel>();

            CoreHost.Run(() => { lc_Note.MenuItemPressedCommand.Execute(lc_Note.MenuItems.Single()); return true; });
            CoreHost.WaitFor(() => z_Current() is ShippingPage, "the shipping page");
            ShippingViewModel lc_Shipping = z_VM<ShippingViewModel>();

            CoreHost.Run(() => { lc_Shipping.NewPackageCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is PackageEditPage, "a new package");
            PackageEditViewModel lc_Edit = z_VM<PackageEditViewModel>();
            CoreHost.Run(() => { lc_Edit.PackageType_Selected = lc_Edit.PackageTypeList.Single(x => x.Name == "Paleta"); lc_Edit.Weight = 12.5m; lc_Edit.SavePackageCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ShippingPage && lc_Shipping.Package_Count == 1, "one package");
            Assert.Equal("Paleta", lc_Shipping.PackageModelList[0].PackageType);
            Assert.Single(lc_Engine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages);

            CoreHost.Run(() => { ((CollectionView)z_Current().FindByName("fro_CollectionView_Packages")).SelectedItem = lc_Shipping.PackageModelList[0]; return true; });
            CoreHost.WaitFor(() => z_Current() is PackageEditPage, "the package to edit");
            lc_Edit = z_VM<PackageEditViewModel>();
            Assert.Equal(12.5m, lc_Edit.Weight);
            CoreHost.Run(() => { lc_Edit.Weight = 20; lc_Edit.SavePackageCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is ShippingPage && lc_Shipping.PackageModelList[0].Weight == "20", "the edited package");
            Assert.Equal(1, lc_Shipping.Package_Count);

            CoreHost.Run(() => { lc_Shipping.DeletePackageCommand.Execute(lc_Shipping.PackageModelList[0]); return true; });
            CoreHost.WaitFor(() => lc_Shipping.Package_Count == 0, "no package");
            Assert.Empty(lc_Engine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages);
        }
    }
}
