using System.Collections.Generic;
using System.Linq;
using IXVOTRO.Models.Inventory.StockCardInventoryPickerPage;
using IXVOTRO.Tests.Core;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.InventoryPages;
using IXVOTRO.UI.InventoryViewModels;
using IXVOTRO.UI.PricesCheckPages;
using IXVOTRO.UI.PricesCheckViewModels;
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
        private readonly CoreServerFixture prp_Fixture;

        public InventoryAndPriceCheckTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        private T z_Open<T>(enm_IXVOTRO_PageNumbers u_Page) where T : Page
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            lc_Engine.AppConfigurationIXVOTRO.Save();
            CoreHost.Run(() => { PopupNavigation.Instance.PopupStack.ToList().ForEach(p => PopupNavigation.Instance.RemovePage(p)); CoreHost.Activity.Load(new App(lc_Engine, "Normal")); return true; });
            Assert.True(lc_Engine.Connect().Result.Result);
            Assert.True(lc_Engine.Login("1234").Result);
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            // the settings the pages read, as they stand after a fresh install (another test may have saved others)
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod = AppEngine.AppConfiguration.SearchSettings.enm_FindMethod.Automatic;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.IncrementMode_Enabled = false;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled = false;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPriceKey = "Automaticky najvyššiu cenu";
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPrice = AppEngine.AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.Automatic;
            lc_Engine.IXVOTRONavigation.GoPage(u_Page, false).Wait();
            CoreHost.WaitFor(() => z_Current() is T, typeof(T).Name);
            return CoreHost.Run(() => (T)z_Current());
        }

        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        private static T z_Find<T>(Element u_Element) where T : Element
        {
            if (u_Element is T lc_Found)
                return lc_Found;
            return ((IElementController)u_Element).LogicalChildren.Select(z_Find<T>).FirstOrDefault(x => x != null);
        }

        private static void z_ClosePopups()
        {
            CoreHost.Run(() => { PopupNavigation.Instance.PopupStack.ToList().ForEach(p => PopupNavigation.Instance.RemovePage(p)); return true; });
        }

        private static string z_Message()
        {
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "a message");
            return CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description);
        }

        [Fact]
        public void Inventory_CountedAmountSavedToTheServer_AndShownWhenTheCardIsFoundAgain()
        {
            InventoryViewModel lc_VM = (InventoryViewModel)z_Open<InventoryPage>(enm_IXVOTRO_PageNumbers.Inventory).BindingContext;
            CoreHost.Run(() => { lc_VM.SearchText = "8580000000102"; lc_VM.SearchCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the stock card");
            Assert.Equal("Matica M6", lc_VM.StockCardInventoryModel.Name);

            CoreHost.Run(() => { lc_VM.AmountPhysical = 7; lc_VM.PhysicalAmountReturnCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => prp_Fixture.Server.Store.InventoryAmounts.TryGetValue("1/102", out decimal lc_Amount) && lc_Amount == 7, "the counted amount on the server");

            CoreHost.WaitFor(() => !lc_VM.IsRunning, "the save");
            CoreHost.Run(() => { lc_VM.SearchText = "8580000000102"; lc_VM.SearchCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the stock card again");
            Assert.Equal(7, lc_VM.StockCardInventory_Selected.AmountPhysical);
        }

        [Fact]
        public void Inventory_CardFoundByAScan_ByATypedNameThroughThePicker_AndAnUnknownScanReported()
        {
            InventoryViewModel lc_VM = (InventoryViewModel)z_Open<InventoryPage>(enm_IXVOTRO_PageNumbers.Inventory).BindingContext;
            CoreHost.Scan("8580000000101");
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the scanned card");
            Assert.Equal(("Skrutka M6x20", "8580000000101"), (lc_VM.StockCardInventoryModel.Name, lc_VM.SearchText));

            // "M6" names two cards of the stock: the picker lists both, the one picked is shown.
            CoreHost.Run(() => { lc_VM.SearchText = "m6"; lc_VM.SearchCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is StockCardInventoryPickerPage, "the card picker");
            CollectionView lc_List = CoreHost.Run(() => z_Find<CollectionView>(z_Current()));
            CoreHost.Run(() => { lc_List.SelectedItem = ((IEnumerable<StockCardInventoryPickerModel>)lc_List.ItemsSource).Single(x => x.Name == "Matica M6"); return true; });
            CoreHost.WaitFor(() => z_Current() is InventoryPage && lc_VM.IsStockCardVisible, "the picked card");
            Assert.Equal(2, ((IEnumerable<StockCardInventoryPickerModel>)lc_List.ItemsSource).Count());
            Assert.Equal("Matica M6", lc_VM.StockCardInventoryModel.Name);

            CoreHost.Scan("9999999999999");
            Assert.Contains("9999999999999", z_Message());
            Assert.False(lc_VM.IsStockCardVisible);
            z_ClosePopups();
        }

        [Fact]
        public void PriceCheck_PricesOfTheFoundCard_AndAnUnknownCodeReported()
        {
            PricesCheckMainViewModel lc_VM = (PricesCheckMainViewModel)z_Open<PricesCheckMainPage>(enm_IXVOTRO_PageNumbers.PricesCheckMain).BindingContext;
            CoreHost.Run(() => { lc_VM.SearchText = "8580000000103"; lc_VM.SearchCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => lc_VM.IsStockCardVisible && !lc_VM.IsRunning, "the stock card");
            Assert.Equal("Vŕtačka príklepová 710 W", lc_VM.StockCardModel.Name);
            Assert.True(lc_VM.StockCardModel.PriceWithVAT > 0);

            CoreHost.Run(() => { lc_VM.SearchText = "9999999999999"; lc_VM.SearchCommand.Execute(null); return true; });
            Assert.False(string.IsNullOrEmpty(z_Message()));
            Assert.False(lc_VM.IsStockCardVisible);
        }
    }
}
