using System.Linq;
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
            lc_Engine.IXVOTRONavigation.GoPage(u_Page, false).Wait();
            CoreHost.WaitFor(() => ((NavigationPage)Application.Current.MainPage).CurrentPage is T, typeof(T).Name);
            return CoreHost.Run(() => (T)((NavigationPage)Application.Current.MainPage).CurrentPage);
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
