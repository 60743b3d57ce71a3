using System;
using System.Linq;
using System.Threading;
using Android.OS;
using IXVOTRO.UI.CommonViewModels.Popup;
using IXVOTRO.UI.CommonPages.Popup;
using IXVOTRO.UI.NavigationPages;
using IXVOTRO.UI.NavigationViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.Core
{
    /// <summary>The phone's main thread (the stand-in main looper) with Xamarin.Forms initialised on it, as the
    /// Android host starts it; the App is built there as MainActivity builds it.</summary>
    internal sealed class CoreHost : IDisposable
    {
        /// <summary>The activity that shows the App, as MainActivity does (pages appear as they are shown).</summary>
        public sealed class HostActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
        {
            public void Load(Xamarin.Forms.Application u_App) { LoadApplication(u_App); }
        }

        public static HostActivity Activity { get; private set; }

        /// <summary>Plays the phone's toast and sound services (005's MessageRenderer and SoundPlay) for the pages.</summary>
        public sealed class PhoneMessages : IXVOTRO.Interfaces.Message.IMessage, IXVOTRO.Helpers.Sound.ISound
        {
            public static readonly System.Collections.Concurrent.ConcurrentQueue<string> Shown = new System.Collections.Concurrent.ConcurrentQueue<string>();
            public void LongAlert(string u_Message) { Shown.Enqueue(u_Message); }
            public void ShortAlert(string u_Message) { Shown.Enqueue(u_Message); }
            public void PlayAudioFile(string fileName) { Shown.Enqueue(fileName); }
        }

        private static readonly object s_Lock = new object();
        private static bool s_Started;

        public static void Start()
        {
            lock (s_Lock)
            {
                if (s_Started) return;
                using (ManualResetEventSlim lc_Ready = new ManualResetEventSlim())
                {
                    Thread lc_Main = new Thread(() => { Looper.PrepareMainLooper(); lc_Ready.Set(); Looper.Loop(); }) { IsBackground = true };
                    lc_Main.Start();
                    lc_Ready.Wait();
                }
                // IXVOTRO.Android loaded, as on the phone, so DependencyService finds its platform classes (IMessage, ISound ...)
                _ = typeof(IXVOTRO.Droid.MainActivity).Assembly;
                Run(() => { Activity = new HostActivity(); Forms.Init(Activity, null); return true; });
                DependencyService.Register<IXVOTRO.Interfaces.Message.IMessage, PhoneMessages>();
                DependencyService.Register<IXVOTRO.Helpers.Sound.ISound, PhoneMessages>();
                s_Started = true;
            }
        }

        public static T Run<T>(Func<T> u_Func)
        {
            T lc_Result = default;
            Exception lc_Error = null;
            using (ManualResetEventSlim lc_Done = new ManualResetEventSlim())
            {
                new Handler(Looper.MainLooper).Post(() => { try { lc_Result = u_Func(); } catch (Exception ex) { lc_Error = ex; } finally { lc_Done.Set(); } });
                Assert.True(lc_Done.Wait(TimeSpan.FromSeconds(30)), "main thread busy");
            }
            if (lc_Error != null) throw new Exception("on the main thread", lc_Error);
            return lc_Result;
        }

        /// <summary>Waits (off the main thread) until the condition, read on the main thread, holds, and then until the
        /// main thread has been idle once: a page that became current has appeared (registered for its messages), as a
        /// user sees a page before tapping on it.</summary>
        public static void WaitFor(Func<bool> u_Condition, string u_What)
        {
            DateTime lc_End = DateTime.Now.AddSeconds(30);
            while (!Run(u_Condition))
            {
                Assert.True(DateTime.Now < lc_End, "timed out waiting for " + u_What);
                Thread.Sleep(50);
            }
            Idle();
        }

        private sealed class IdleSignal : MessageQueue.IIdleHandler
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public bool QueueIdle() { Done.Set(); return false; }
        }

        /// <summary>Waits until the main thread has been idle once: the activity shows (appears) the pages that became current.</summary>
        public static void Idle()
        {
            IdleSignal lc_Signal = new IdleSignal();
            Run(() => { Looper.MainLooper.Queue.AddIdleHandler(lc_Signal); return true; });
            Assert.True(lc_Signal.Done.Wait(TimeSpan.FromSeconds(30)), "main thread never idle");
        }

        /// <summary>Loads the App as MainActivity does, on an empty messenger as a new start of the phone: no page of an
        /// earlier test (of another engine, never disposed by this one's navigation) still takes the messages (a scan,
        /// a picked card) meant for this test's pages.</summary>
        public static void Load(AppEngine.AppEngine u_Engine)
        {
            Run(() => { CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default.Reset(); Activity.Load(new App(u_Engine, "Normal")); return true; });
        }

        /// <summary>Closes the open popups with their own close, as a user does, and takes them off.</summary>
        public static void ClosePopups()
        {
            Run(() =>
            {
                PopupNavigation.Instance.PopupStack.ToList().ForEach(p => { (p.BindingContext as IxvotroPopupViewModel)?.ClosePopupCommand.Execute(null); PopupNavigation.Instance.RemovePageAsync(p); });
                return true;
            });
        }

        /// <summary>The element and all of its children (the page's visual tree) that are a T.</summary>
        public static System.Collections.Generic.IEnumerable<T> All<T>(Element u_Element) where T : Element
        {
            return (u_Element is T lc_Found ? new[] { lc_Found } : Enumerable.Empty<T>()).Concat(((IElementController)u_Element).LogicalChildren.SelectMany(All<T>));
        }

        /// <summary>Opens the item page's price picker with its command, taps the row of the price with this discount
        /// there and saves it, as a user does; returns the price the picker showed.</summary>
        public static decimal PickPrice(System.Windows.Input.ICommand u_OpenPicker, decimal u_Discount)
        {
            Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;
            Run(() => { u_OpenPicker.Execute(null); return true; });
            WaitFor(() => z_Current() is IXVOTRO.UI.CommonPages.DocumentItemPricePickerPage, "the price picker");
            var lc_Picker = Run(() => (IXVOTRO.UI.CommonViewModels.DocumentItemPricePicker.DocumentItemPricePickerViewModel)z_Current().BindingContext);
            var lc_Price = Run(() => lc_Picker.DocumentItemPricePickerModel.PriceEnginePrice_List.Single(x => x.Discount == u_Discount));
            Run(() => ((CollectionView)z_Current().GetType().GetField("fro_ListView_PricePicker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(z_Current())).SelectedItem = lc_Price);
            WaitFor(() => lc_Picker.Price == lc_Price.Price && !lc_Picker.IsRunning, "the picked price");
            Run(() => { lc_Picker.SaveDocumentItemPriceCommand.Execute(null); return true; });
            WaitFor(() => !(z_Current() is IXVOTRO.UI.CommonPages.DocumentItemPricePickerPage), "the item page again");
            return lc_Price.Price;
        }

        /// <summary>The hardware scanner reads a code: its broadcast reaches 005's receiver, as on the phone.</summary>
        public static void Scan(string u_Code)
        {
            Run(() => { new IXVOTRO.Droid.HardwareScannerReceiver().OnReceive(Activity, new Android.Content.Intent("scan.rcv.message").PutExtra("barocode", System.Text.Encoding.UTF8.GetBytes(u_Code))); return true; });
        }

        public void Dispose() { }
    }

    /// <summary>The start of the program: App shows the login page; the PIN login runs to the licence check and
    /// back to the login page with its message; behind the check, the main menu and logout.</summary>
    [Collection("Core")]
    public class StartTests
    {
        private readonly CoreServerFixture prp_Fixture;

        public StartTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        private static AppEngine.AppEngine z_StartApp(bool u_Demo, string u_Address)
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(u_Demo, u_Address);
            lc_Engine.AppConfigurationIXVOTRO.Save();
            CoreHost.ClosePopups();
            CoreHost.Load(lc_Engine);
            return lc_Engine;
        }

        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        private static string z_LoginWith(string u_PIN)
        {
            CoreHost.Run(() =>
            {
                LoginViewModel lc_VM = (LoginViewModel)z_Current().BindingContext;
                lc_VM.NumberCommand.Execute("C");
                foreach (char c in u_PIN) lc_VM.NumberCommand.Execute(c.ToString());
                lc_VM.LoginCommand.Execute(null);
                return true;
            });
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "a message");
            return CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description);
        }

        [Fact]
        public void Demo_PinLogin_RunsTheLoad_ThenTheLicenceCheckSendsItBackToLogin()
        {
            z_StartApp(true, "");
            Assert.IsType<LoginPage>(CoreHost.Run(z_Current));

            string lc_Message = z_LoginWith("1111");

            Assert.Contains("Licenciu", lc_Message);
            CoreHost.WaitFor(() => z_Current() is LoginPage && ((NavigationPage)Application.Current.MainPage).Navigation.NavigationStack.Count == 1, "the login page alone");
        }
    
        [Fact]
        public void OBERON_EmptyPin_WrongPin_AndAPinFromTheData()
        {
            z_StartApp(false, prp_Fixture.Server.BaseAddress);

            Assert.Equal(IXVOTRO.Resources.Language.AppResources.msg_Login_PIN_Required, z_LoginWith(""));
            CoreHost.ClosePopups();
            Assert.Equal(IXVOTRO.Resources.Language.AppResources.msg_WaiterLogin_WrongPIN, z_LoginWith("9999"));
            CoreHost.ClosePopups();
            Assert.Contains("Licenciu", z_LoginWith("1234"));
            CoreHost.WaitFor(() => z_Current() is LoginPage && ((NavigationPage)Application.Current.MainPage).Navigation.NavigationStack.Count == 1, "the login page alone");
        }

        [Fact]
        public void BehindTheCheck_MainMenuHasFiveEntries_EachOpensItsModule_LogoutReturnsToLogin()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(false, prp_Fixture.Server.BaseAddress);
            Assert.True(lc_Engine.Connect().Result.Result);
            Assert.True(lc_Engine.Login("1234").Result);
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            lc_Engine.IXVOTRONavigation.GoPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.MainPage, false).Wait();
            CoreHost.WaitFor(() => z_Current() is MainMenuPage, "the main menu");
            MainMenuViewModel lc_Menu = CoreHost.Run(() => (MainMenuViewModel)z_Current().BindingContext);
            Assert.Equal(5, lc_Menu.MenuItems.Count);

            Type[] lc_FirstPages = { typeof(IXVOTRO.UI.InventoryPages.InventoryPage), typeof(IXVOTRO.UI.PricesCheckPages.PricesCheckMainPage),
                typeof(IXVOTRO.UI.OrderReceivedPages.OrdersReceivedPage), typeof(IXVOTRO.UI.ReleaseNotePages.ReleaseNotesPage), typeof(IXVOTRO.UI.ReceiveNotePages.ReceiveNotesPage) };
            for (int i = 0; i < 5; i++)
            {
                Helpers.MenuItem.MenuItem lc_Item = lc_Menu.MenuItems[i];
                CoreHost.Run(() => { lc_Menu.MenuItemPressCommand.Execute(lc_Item); return true; });
                CoreHost.WaitFor(() => lc_FirstPages[i].IsInstanceOfType(z_Current()), lc_FirstPages[i].Name);
                lc_Engine.IXVOTRONavigation.GoBack(false).Wait();
                CoreHost.WaitFor(() => z_Current() is MainMenuPage, "the main menu again");
            }

            CoreHost.Run(() => { lc_Menu.LogoutCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "the logout question");
            CoreHost.Run(() => { ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).LeftButtonCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is LoginPage, "the login page");
            Assert.False(lc_Engine.IsLogin);
        }
    }
}
