/*
 * Runs the settings screens end to end. Each test builds an engine, then either loads the App onto
 * CoreHost or logs the engine in against the fixture's server, opens a page through the engine's
 * navigation and drives its controls or view-model commands. The private helpers form the path
 * every test takes: z_StartApp loads the App, z_Open navigates and waits for the page type, z_Find
 * walks the logical tree, and z_Tap or z_Run fire a command through CoreHost.Run and wait. Tests
 * that change stored user settings (demo mode, stock, branch, search key, Bluetooth scanner) set
 * them back before they end, because later tests build engines that read the same stored settings.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using IXVOTRO.AppEngine.AppConfiguration;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using IXVOTRO.Tests.Core;
using IXVOTRO.UI;
using IXVOTRO.UI.SettingsPages;
using IXVOTRO.UI.SettingsViewModels;
using IXVOTRO.UI.CommonViewModels.Popup;
using Rg.Plugins.Popup.Services;
using IXVOTRO.Interfaces.Bluetooth;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.UI.Settings
{
    /// <summary>The settings jobs through their pages and view models, on the App started on the stand-in host.</summary>
    [Collection("Core")]
    public class SettingsPagesTests
    {
        /// <summary>
        /// The collection fixture; only its Server.BaseAddress is used, as the address the engines
        /// connect to.
        /// </summary>
        private readonly CoreServerFixture prp_Fixture;

        /// <summary>
        /// xUnit builds a new instance for each test, so CoreHost.Start runs before every test in
        /// this class; the Core collection also keeps these tests from running in parallel with the
        /// other tests of that collection.
        /// </summary>
        public SettingsPagesTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; CoreHost.Start(); }

        /// <summary>The App started on the host as MainActivity starts it (the login page shows).</summary>
        private static AppEngine.AppEngine z_StartApp(bool u_Demo, string u_Address)
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(u_Demo, u_Address);
            lc_Engine.AppConfigurationIXVOTRO.Save();
            // Popups left by an earlier test are closed before the load, so checks that wait for a
            // popup (a count above zero or a matching description) see only the ones this test
            // raises.
            CoreHost.ClosePopups();
            CoreHost.Load(lc_Engine);
            return lc_Engine;
        }

        /// <summary>Opens a settings page as the menus do and waits for it.</summary>
        private static T z_Open<T>(AppEngine.AppEngine u_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers u_Page) where T : Page
        {
            // The navigation task is blocked on with Wait, then the page type is polled, since the
            // page may become current only after the task has completed.
            u_Engine.IXVOTRONavigation.GoPage(u_Page, false).Wait();
            CoreHost.WaitFor(() => z_Current() is T, typeof(T).Name);
            // Read through CoreHost.Run, like every access to the page tree in this class.
            return (T)CoreHost.Run(z_Current);
        }

        /// <summary>
        /// The App's main page must be a NavigationPage, or the cast throws InvalidCastException;
        /// the result is the page on top of its stack.
        /// </summary>
        private static Page z_Current() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        private static T z_Find<T>(Element u_Element) where T : Element
        {
            // Depth-first and pre-order: the element itself is checked before its logical
            // children, so the outermost match wins.
            if (u_Element is T lc_Found)
                return lc_Found;
            // Select is lazy and FirstOrDefault stops at the first non-null result, so later
            // siblings are not searched once a match is found; an element with no match anywhere
            // below yields null.
            return ((IElementController)u_Element).LogicalChildren.Select(z_Find<T>).FirstOrDefault(x => x != null);
        }

        /// <summary>A tap on a view (an SfSwitch toggles), as the user taps it.</summary>
        private static void z_Tap(View u_View)
        {
            // Only the first gesture recognizer is used: a view without one throws
            // ArgumentOutOfRangeException, and one whose first recognizer is not a
            // TapGestureRecognizer throws InvalidCastException; the command gets a null parameter.
            CoreHost.Run(() => { ((TapGestureRecognizer)u_View.GestureRecognizers[0]).Command.Execute(null); return true; });
        }

        /// <summary>Runs a page command and waits until its view model is idle again.</summary>
        private static void z_Run(BaseViewModel u_VM, ICommand u_Command)
        {
            // The command is started through CoreHost.Run; its work may go on after that call
            // returns, which is why IsRunning is polled afterwards.
            CoreHost.Run(() => { u_Command.Execute(null); return true; });
            // SpinUntil gives up after 20 seconds and its false result is not checked, so the test
            // goes on to its assertions either way.
            SpinWait.SpinUntil(() => !u_VM.IsRunning, TimeSpan.FromSeconds(20));
        }

        [Fact]
        public void WebServiceSettings_FromTheLoginPage_SavesAndConnects_ThenBackToLogin()
        {
            // No address here: the server address is typed into the page below.
            AppEngine.AppEngine lc_Engine = z_StartApp(false, "");
            WebServiceSettingsPage lc_Page = z_Open<WebServiceSettingsPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_WebServiceSettings);
            WebServiceSettingsViewModel lc_VM = (WebServiceSettingsViewModel)lc_Page.BindingContext;
            CoreHost.Run(() =>
            {
                // The Entry texts are set instead of the view model's properties, so the values go
                // through the page's bindings as typing would.
                lc_Page.FindByName<Entry>("fro_Entry_IPAddress").Text = prp_Fixture.Server.BaseAddress;
                lc_Page.FindByName<Entry>("fro_Entry_UserName").Text = "skladnik";
                lc_Page.FindByName<Entry>("fro_Entry_Password").Text = "heslo";
                return true;
            });

            z_Run(lc_VM, lc_VM.ConnectCommand);

            // A non-empty interface version shows that the connect reached the server and read its
            // version info.
            Assert.False(string.IsNullOrEmpty(lc_Engine.RunTimeData.ServiceVersionInfo.InterfaceVersion));
            // A successful connect leads back to the login page.
            CoreHost.WaitFor(() => z_Current() is IXVOTRO.UI.NavigationPages.LoginPage, "the login page");
            // A fresh WebServiceSettings loads what was stored, so the check covers saving and not
            // only the view model's state; the tuple comparison checks all three values at once.
            WebServiceSettings lc_Saved = new WebServiceSettings(lc_Engine);
            lc_Saved.Load();
            Assert.Equal((prp_Fixture.Server.BaseAddress, "skladnik", "heslo"), (lc_Saved.IPAddress, lc_Saved.UserName, lc_Saved.UserPassword));
        }

        [Fact]
        public void WebServiceSettings_WrongAddress_ReportsTheConnectionError_AndStays()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(false, "");
            WebServiceSettingsPage lc_Page = z_Open<WebServiceSettingsPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_WebServiceSettings);
            WebServiceSettingsViewModel lc_VM = (WebServiceSettingsViewModel)lc_Page.BindingContext;
            // Port 1 on the loopback address, set on the view model directly, gives a connect that
            // fails.
            CoreHost.Run(() => { lc_VM.IPAddress = "http://127.0.0.1:1"; return true; });

            z_Run(lc_VM, lc_VM.ConnectCommand);

            // The error arrives as a popup; z_StartApp closed any earlier ones, so the count only
            // rises for this one.
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0, "the error message");
            // The last popup on the stack is the newest; its view model's Description must hold a
            // message text.
            Assert.False(string.IsNullOrEmpty(CoreHost.Run(() => ((IxvotroPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).Description)));
            // A failed connect leaves the version info empty and the settings page current.
            Assert.True(string.IsNullOrEmpty(lc_Engine.RunTimeData.ServiceVersionInfo.InterfaceVersion));
            Assert.IsType<WebServiceSettingsPage>(CoreHost.Run(z_Current));
        }

        /// <summary>An engine logged in to the stand-in with the PIN of its first user, company and stock data loaded.</summary>
        private AppEngine.AppEngine z_LoggedIn()
        {
            // A new engine on each call, pointed at the fixture's server; Connect's task yields a
            // result object whose Result flag must be true.
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            Assert.True(lc_Engine.Connect().Result.Result);
            // Logs in by PIN; the login and the data load are blocked on with Result, so the
            // engine is ready when it is returned.
            Assert.True(lc_Engine.Login("1234").Result);
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            return lc_Engine;
        }

        [Fact]
        public void StockBranchAndSearchSettings_AreKeptAfterARestart_ForTheDocumentPages()
        {
            // The returned engine is not kept: the view models below are built with no engine
            // argument.
            z_LoggedIn();
            StockSettingsViewModel lc_VM = new StockSettingsViewModel();
            // Each setter is expected to store the pick; First throws if the named stock is absent
            // from the list loaded at login.
            lc_VM.SelectedStock = lc_VM.Stock_List.First(x => x.Name == "Predajňa");
            BranchSettingsViewModel lc_Branch = new BranchSettingsViewModel();
            lc_Branch.SelectedBranch = lc_Branch.Branch_List.First(x => x.BranchName == "Centrála");
            SearchSettingsViewModel lc_Search = new SearchSettingsViewModel();
            // Any key works; the last one is used and kept in lc_Key for the checks after the
            // restart.
            string lc_Key = lc_Search.PreferredSearchKey_List.Last();
            lc_Search.SelectedSearchKey = lc_Key;

            // A second login builds a new engine that reads the stored settings, as after a
            // restart of the App.
            AppEngine.AppEngine lc_Restarted = z_LoggedIn();
            // Checked both through a new view model and on the restarted engine's configuration.
            Assert.Equal("Predajňa", new StockSettingsViewModel().SelectedStock.Name);
            Assert.Equal("Predajňa", lc_Restarted.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock.Name);
            Assert.Equal("Centrála", lc_Restarted.AppConfigurationIXVOTRO.UserSettings.StockSettings.Branch.BranchName);
            Assert.Equal(lc_Key, new SearchSettingsViewModel().SelectedSearchKey);
            // FindMethod is an enum; its description text is what the picker lists, so it is
            // converted to that text for the comparison.
            Assert.Equal(lc_Key, Solletia.Basic.CodeDom.Enum.GetDescription(lc_Restarted.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod.GetType(), (int)lc_Restarted.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod));

            // Other values are picked at the end and not checked: they change the stored stock,
            // branch and search key back for the tests that follow.
            lc_VM = new StockSettingsViewModel();
            lc_VM.SelectedStock = lc_VM.Stock_List.First(x => x.Name == "Hlavný sklad");
            lc_Branch = new BranchSettingsViewModel();
            lc_Branch.SelectedBranch = lc_Branch.Branch_List.Last();
            new SearchSettingsViewModel().SelectedSearchKey = "Automaticky";
        }

        [Fact]
        public void BranchSettings_AllBranches_TheOrdersListFiltersNoBranch()
        {
            AppEngine.AppEngine lc_Engine = z_LoggedIn();
            BranchSettingsViewModel lc_Branch = new BranchSettingsViewModel();
            // The last entry of the branch list is the choice the test name calls all branches;
            // with it picked, loading the received orders filters by no branch.
            lc_Branch.SelectedBranch = lc_Branch.Branch_List.Last();
            // The period key for all periods, so the date range does not hide the order either.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedPeriod_Key = "lbl_ReleaseNote_Period_All";

            // OrdersReceived_Load reports success as a bool; the loaded list must then contain the
            // expected order number.
            Assert.True(lc_Engine.RunTimeData.OrderReceivedFeatures.OrdersReceived_Load().Result);
            Assert.Contains(lc_Engine.RunTimeData.OrderReceivedFeatures.OrdersReceived, x => x.Number == "OP202600001");
        }

        [Fact]
        public void BusinessPartner_FoundByName_ShowsItsDetailCreditLimitAndBranches()
        {
            z_LoggedIn();
            // disposed at the end: it listens to picked partners from its construction, and later tests pick some
            using BusinessPartnerViewModel lc_VM = new BusinessPartnerViewModel { SearchText = "horák" };

            // Searches by a part of the name; Wait blocks until the partner and its details are
            // loaded into the view model.
            lc_VM.BusinessPartner_Find(BusinessPartnerFeatures.enm_BusinessPartnerFindMethod.NameContains).Wait();

            Assert.Equal("Stavebniny Horák s.r.o.", lc_VM.Document_BusinessPartner.Name);
            Assert.Equal(1000m, lc_VM.Document_BusinessPartner.CreditLimit_Value);
            Assert.Equal(new[] { "Sklad Trnava" }, lc_VM.Branch_List);
            // The found partner is not editable here.
            Assert.False(lc_VM.IsEditEnabled);
        }

        [Fact]
        public void BusinessPartner_FoundByNumber_AnUnknownNumberIsReported()
        {
            // The App on screen: the message is a popup over its page.
            AppEngine.AppEngine lc_Engine = z_StartApp(false, prp_Fixture.Server.BaseAddress);
            // The three steps are chained with &&, so a failed connect skips the login and load
            // and fails the assertion.
            Assert.True(lc_Engine.Connect().Result.Result && lc_Engine.Login("1234").Result && lc_Engine.AppDataLoad(true, true).Result);
            using BusinessPartnerViewModel lc_VM = new BusinessPartnerViewModel { SearchText = "99999999" };
            lc_VM.BusinessPartner_Find(BusinessPartnerFeatures.enm_BusinessPartnerFindMethod.IdentificationNumber).Wait();
            // The search itself completes; the not-found report shows as a popup, matched by its
            // exact text.
            CoreHost.WaitFor(() => PopupNavigation.Instance.PopupStack.Any(p => ((IxvotroPopupViewModel)p.BindingContext).Description == "Obchodný partner '99999999' nebol nájdený."), "the not-found message");
            // The popup is closed so that it does not stay over the page during the second search.
            CoreHost.ClosePopups();
            // A number the server knows; the same find method now fills the partner in.
            lc_VM.SearchText = "36222222";

            lc_VM.BusinessPartner_Find(BusinessPartnerFeatures.enm_BusinessPartnerFindMethod.IdentificationNumber).Wait();

            Assert.Equal("Dodávateľ Kovo a.s.", lc_VM.Document_BusinessPartner.Name);
            // For this partner the branch choice is disabled.
            Assert.False(lc_VM.IsBranchEnabled);
        }

        [Fact]
        public void BusinessPartner_SeveralFound_PickedOnThePickerPage_ShowsOnThePartnerPage()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(false, prp_Fixture.Server.BaseAddress);
            Assert.True(lc_Engine.Connect().Result.Result && lc_Engine.Login("1234").Result && lc_Engine.AppDataLoad(true, true).Result);
            // Opened as a new note opens it: with the note's (still empty) partner.
            lc_Engine.RunTimeData.BusinessPartnerFeatures.Document_BusinessPartner_Selected = new Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner();
            BusinessPartnerPage lc_Page = z_Open<BusinessPartnerPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.BusinessPartner);
            BusinessPartnerViewModel lc_VM = (BusinessPartnerViewModel)lc_Page.BindingContext;
            // A one-letter search text, set on the SearchBar so it goes through the page's
            // binding, matches several partners, which sends the search on to the picker page.
            CoreHost.Run(() => { lc_Page.FindByName<SearchBar>("fro_SearchBar_BusinessPartner").Text = "s"; return true; });

            z_Run(lc_VM, lc_VM.SearchBusinessPartnerCommand);
            CoreHost.WaitFor(() => z_Current() is BusinessPartnerPickerPage, "the picker page");
            CoreHost.Run(() =>
            {
                CollectionView lc_List = z_Current().FindByName<CollectionView>("fro_ListView_BusinessPartnerPicker");
                // Setting SelectedItem plays the pick; Single throws if the name is missing or
                // listed twice.
                lc_List.SelectedItem = lc_List.ItemsSource.Cast<Solletia.OBERON.Shared.BusinessPartners.BusinessPartner>().Single(x => x.Name == "Dodávateľ Kovo a.s.");
                return true;
            });

            // Waits for both at once: the partner page back on top and the picked name in its view
            // model.
            CoreHost.WaitFor(() => z_Current() == lc_Page && lc_VM.Document_BusinessPartner.Name == "Dodávateľ Kovo a.s.", "the picked partner on the partner page");
        }

        [Fact]
        public void UserSettings_CompanyEntry_ShowsTheCompanyFromTheServer()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(false, prp_Fixture.Server.BaseAddress);
            Assert.True(lc_Engine.Connect().Result.Result && lc_Engine.Login("1234").Result && lc_Engine.AppDataLoad(true, true).Result);
            UserSettingsViewModel lc_VM = (UserSettingsViewModel)z_Open<UserSettingsPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_User).BindingContext;

            // Plays a tap on the menu entry whose ValueInt holds the company info page number;
            // Single throws unless exactly one entry has it.
            CoreHost.Run(() => { lc_VM.MenuItemPressedCommand.Execute(lc_VM.MenuItems.Single(x => x.ValueInt == (int)AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.CompanyInfo)); return true; });
            CoreHost.WaitFor(() => z_Current() is CompanySettingsPage, "the company page");

            // The company name must appear as the text of some Label that CoreHost.All finds on
            // the page.
            Assert.True(CoreHost.Run(() => CoreHost.All<Label>(z_Current()).Any(x => x.Text == "Sklad Vzor s.r.o.")));
        }

        [Fact]
        public void VersionInfoAndAbout_ShowTheAppServiceAndInterfaceVersionsAndDates()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(false, prp_Fixture.Server.BaseAddress);
            Assert.True(lc_Engine.Connect().Result.Result && lc_Engine.Login("1234").Result && lc_Engine.AppDataLoad(true, true).Result);
            // The version the platform reports for the installed App, which both pages must show.
            string lc_AppVersion = Xamarin.Essentials.VersionTracking.CurrentVersion;

            var lc_Info = z_Open<IXVOTRO.UI.CommonPages.VersionInfo.VersionInfoPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.VersionInfo);
            string[] lc_Shown = CoreHost.Run(() => CoreHost.All<Label>(lc_Info).Select(x => x.Text).ToArray());
            // Assert.Subset passes when every expected text is among the label texts; extra labels
            // are allowed, and duplicates collapse in the sets.
            Assert.Subset(new System.Collections.Generic.HashSet<string>(lc_Shown), new System.Collections.Generic.HashSet<string> { lc_AppVersion, "Gen2 2.4", "15.03.2024", "2.4.1", "01.01.2024" });

            var lc_About = z_Open<AboutPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_AboutBox);
            lc_Shown = CoreHost.Run(() => CoreHost.All<Label>(lc_About).Select(x => x.Text).ToArray());
            // The About page must show the App version, a date and this device's identifier.
            Assert.Subset(new System.Collections.Generic.HashSet<string>(lc_Shown), new System.Collections.Generic.HashSet<string> { lc_AppVersion, "01.01.2024", lc_Engine.ThisDevice.DeviceIdentifier });
        }

        [Fact]
        public void ApplicationSettings_DemoSwitch_NextLoginUsesTheDemoClient()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(false, prp_Fixture.Server.BaseAddress);
            // The switch sits in the row for menu item 3 of the application settings list; demo
            // mode starts off, because the test that turns it on sets it back at its end.
            z_Tap(z_Find<Syncfusion.XForms.Buttons.SfSwitch>(z_ApplicationSettingsRow(lc_Engine, 3)));
            // the switch's handler runs on a pool thread, sets the setting and then saves it: waited for until it is done
            BaseViewModel lc_VM = (BaseViewModel)CoreHost.Run(z_Current).BindingContext;
            // The wait needs both DemoMode set and the view model idle; the 5 second timeout's
            // result is not checked.
            SpinWait.SpinUntil(() => lc_Engine.AppConfigurationIXVOTRO.UserSettings.DemoMode && !lc_VM.IsRunning, TimeSpan.FromSeconds(5));

            // Reloaded from storage, so the assertion covers the saved value and not only the one
            // in memory.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.Load();
            Assert.True(lc_Engine.AppConfigurationIXVOTRO.UserSettings.DemoMode);
            Assert.True(lc_Engine.Connect().Result.Result);
            // With demo mode on, Connect sets up the demo web service client, checked by its type
            // name.
            Assert.Equal("WebServiceClientDemo", lc_Engine.WebServiceClient.GetType().Name);

            // Set back off and saved, so later tests start outside demo mode.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.DemoMode = false;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.Save();
        }

        /// <summary>The row the application settings list shows for its menu item u_ID.</summary>
        private static View z_ApplicationSettingsRow(AppEngine.AppEngine u_Engine, int u_ID)
        {
            // Each call opens the application settings page again.
            ApplicationSettingsPage lc_Page = z_Open<ApplicationSettingsPage>(u_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_Application);
            return CoreHost.Run(() =>
            {
                CollectionView lc_List = z_Find<CollectionView>(lc_Page);
                // A new row is built from the list's template instead of taking the one on screen;
                // once bound to the menu item, its controls act on that item.
                View lc_Row = (View)lc_List.ItemTemplate.CreateContent();
                // First throws InvalidOperationException when no item has the ID.
                lc_Row.BindingContext = lc_List.ItemsSource.Cast<IXVOTRO.Helpers.MenuItem.MenuItem>().First(x => x.ID == u_ID);
                return lc_Row;
            });
        }

        /// <summary>Plays the platform's app exit (005 registers the real one).</summary>
        public sealed class ExitRecorder : IXVOTRO.Interfaces.ExitApplication.IExitApplication
        {
            /// <summary>
            /// Static because DependencyService creates the instance; the tests compare the count
            /// before and after an exit, so counts from earlier tests do not matter.
            /// </summary>
            public static int Exits;
            public void ExitApp() { Exits++; }
        }

        [Fact]
        public void ApplicationSettings_ExitEntry_ExitsTheApp()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(true, "");
            // Registered so that the exit entry's call through DependencyService is counted here.
            DependencyService.Register<IXVOTRO.Interfaces.ExitApplication.IExitApplication, ExitRecorder>();
            int lc_Before = ExitRecorder.Exits;
            // Row 6 is the exit entry; its tap handler sits on the SfEffectsView inside the row.
            var lc_Entry = z_Find<Syncfusion.XForms.EffectsView.SfEffectsView>(z_ApplicationSettingsRow(lc_Engine, 6));

            z_Tap(lc_Entry);

            SpinWait.SpinUntil(() => ExitRecorder.Exits > lc_Before, TimeSpan.FromSeconds(5));
            // Exactly one exit for one tap.
            Assert.Equal(lc_Before + 1, ExitRecorder.Exits);
        }

        [Fact]
        public void ApplicationSettings_LoggingEntry_OpensTheLoggingPage()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(true, "");

            // Row 7 is the logging entry, tapped the same way.
            z_Tap(z_Find<Syncfusion.XForms.EffectsView.SfEffectsView>(z_ApplicationSettingsRow(lc_Engine, 7)));

            CoreHost.WaitFor(() => z_Current() is LoggingSettingsPage, "the logging page");
        }

        [Fact]
        public void Logging_SwitchedOnOnThePage_ForAnHour_WritesEntries_AndTheLogIsSent()
        {
            // The demo client: OBERON's web service has no operation that takes a log (its client sends none).
            AppEngine.AppEngine lc_Engine = z_StartApp(true, "");
            Assert.True(lc_Engine.Connect().Result.Result);
            // DateTime.MinValue as the stop time: logging starts switched off, so the first tap
            // turns it on.
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime = DateTime.MinValue;
            LoggingSettingsPage lc_Page = z_Open<LoggingSettingsPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_Logs);
            // z_Find returns the first SfSwitch in the page's tree, used here as the logging
            // switch.
            var lc_Switch = CoreHost.Run(() => z_Find<Syncfusion.XForms.Buttons.SfSwitch>(lc_Page));
            // A unique text, so the log check cannot match entries from earlier runs.
            string lc_Text = "logging-" + Guid.NewGuid().ToString("N");

            z_Tap(lc_Switch);
            // Written right after the switch is on, so with logging active the error should reach
            // the log files.
            lc_Engine.TrackError(new InvalidOperationException("x"), System.Diagnostics.TraceEventType.Error, 3, lc_Text);

            // A fresh engine reads the stop time from storage: switching on stores now plus one
            // hour, with a minute either way allowed for the run time.
            Assert.InRange(CoreEngine.New(true, "").AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime, DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(61));
            // All log files matching the name pattern are read and joined, since the entry may be
            // in any of them.
            string lc_Log = string.Concat(new System.IO.DirectoryInfo(lc_Engine.LogDirectory).GetFiles("*IXVOTROAppLog*").Select(f => System.IO.File.ReadAllText(f.FullName)));
            Assert.Contains(lc_Text, lc_Log);

            // Send: the page asks first, the answer Yes uploads the log files and reports them sent.
            int lc_Dialogs = CoreHost.Run(() => CoreHost.Activity.Dialogs.Count);
            // The first Button in the page's tree is the send button.
            CoreHost.Run(() => { z_Find<Button>(lc_Page).Command.Execute(null); return true; });
            CoreHost.WaitFor(() => CoreHost.Activity.Dialogs.Count > lc_Dialogs, "the question");
            // Yes starts the upload.
            CoreHost.Run(() => { CoreHost.Activity.Dialogs.Last().Choose(Resources.Language.AppResources.msgBox_Yes); return true; });
            // the upload (the demo client's takes 3 s a file) leaves the main thread free: it answers before the answer shows
            Assert.Equal(lc_Dialogs, CoreHost.Run(() => CoreHost.Activity.Dialogs.Count));
            CoreHost.WaitFor(() => CoreHost.Activity.Dialogs.Count > lc_Dialogs, "the answer");
            // The answer must be the log-sent text from the App's resources.
            Assert.Equal(Resources.Language.AppResources.UploadLogs_LogSendOK, CoreHost.Run(() => CoreHost.Activity.Dialogs.Last().Message));
            CoreHost.Run(() => { CoreHost.Activity.Dialogs.Last().Choose("OK"); return true; });

            // The second tap switches logging off, which must reset the stop time to
            // DateTime.MinValue.
            z_Tap(lc_Switch);
            Assert.Equal(DateTime.MinValue, lc_Engine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime);
        }

        /// <summary>As MainActivity: Essentials knows the activity; the user has allowed location (BLE scans need it);
        /// Bluetooth is on.</summary>
        private static BluetoothLE z_BluetoothOn()
        {
            CoreHost.Run(() =>
            {
                // Essentials is initialized with CoreHost's activity so that its platform calls
                // have an activity to use.
                Xamarin.Essentials.Platform.Init(CoreHost.Activity, null);
                // Both location permissions are requested, with request code 0.
                CoreHost.Activity.RequestPermissions(new[] { Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation }, 0);
                return true;
            });
            // The cast needs CrossBluetoothLE.Current to be a BluetoothLE, whose State the test
            // then sets to On.
            BluetoothLE lc_Phone = (BluetoothLE)CrossBluetoothLE.Current;
            lc_Phone.State = BluetoothState.On;
            return lc_Phone;
        }

        [Fact]
        public void Bluetooth_ScannerListed_Picked_ItsPageConnects_AndAValueItSendsArrivesAsAScannedCode()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(true, "");
            BluetoothLE lc_Phone = z_BluetoothOn();
            // A scanner with one service holding one characteristic; values set on that
            // characteristic later reach the connected device's page.
            BleCharacteristic lc_Measure = new BleCharacteristic { Id = new Guid("00002aa1-0000-1000-8000-00805f9b34fb") };
            BleService lc_Service = new BleService { Id = new Guid("0000feea-0000-1000-8000-00805f9b34fb") };
            lc_Service.Characteristics.Add(lc_Measure);
            BleDevice lc_Scanner = new BleDevice { Id = new Guid("00000000-0000-0000-1234-56789abcdef0"), NativeDevice = "AA:BB:CC:DD:EE:FF" };
            // Two advertisement records: a 16-bit UUID list and manufacturer-specific data, whose
            // eight bytes come back below as the stored identifier.
            lc_Scanner.Records.Add(new AdvertisementRecord(AdvertisementRecordType.UuidsComplete16Bit, new byte[] { 0xFE, 0xE7 }));
            lc_Scanner.Records.Add(new AdvertisementRecord(AdvertisementRecordType.ManufacturerSpecificData, new byte[] { 0x12, 0x34, 0x56, 0x78, 0x9A, 0xBC, 0xDE, 0xF0 }));
            lc_Scanner.Services.Add(lc_Service);
            // Added to the adapter's device list so that the scan on the list page can find it.
            lc_Phone.BleAdapter.Devices.Add(lc_Scanner);
            // AddressRecognizer from BluetoothTests serves IBluetoothNativeDevice for this test.
            DependencyService.Register<IBluetoothNativeDevice, BluetoothTests.AddressRecognizer>();
            try
            {
                BluetoothDeviceListPage lc_ListPage = z_Open<BluetoothDeviceListPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_BluetoothDeviceList);
                BluetoothDeviceListViewModel lc_List = (BluetoothDeviceListViewModel)lc_ListPage.BindingContext;
                CoreHost.WaitFor(() => lc_List.BluetoothDevice_List.Count == 1, "the scanner in the list");

                // The page listens to the scanner once it has appeared.
                bool lc_Appeared = false;
                // The handler is attached before the selection, so the device page's appearing
                // cannot be missed; |= keeps the flag true once it is set. Selecting the item
                // opens the device page.
                CoreHost.Run(() => { Application.Current.PageAppearing += (s, p) => lc_Appeared |= p is BluetoothDevicePage; lc_List.BluetoothDevice_Selected = lc_List.BluetoothDevice_List[0]; return true; });
                CoreHost.WaitFor(() => z_Current() is BluetoothDevicePage && lc_Appeared, "the scanner's page");
                BluetoothDeviceViewModel lc_Device = CoreHost.Run(() => (BluetoothDeviceViewModel)z_Current().BindingContext);
                z_Run(lc_Device, lc_Device.ConnectCommand);
                Assert.True(lc_Device.IsBluetoothDeviceConnected);
                // The stored identifier is the manufacturer data bytes written as two-digit hex
                // numbers joined by dashes.
                Assert.Equal("12-34-56-78-9A-BC-DE-F0", lc_Engine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Identifier);

                // A value pushed on the characteristic: the code's bytes followed by a carriage
                // return, which must not appear in ScannedValue.
                lc_Measure.SetValue(System.Text.Encoding.UTF8.GetBytes("8590000000017\r"));
                CoreHost.WaitFor(() => lc_Device.ScannedValue == "8590000000017", "the scanned code");
            }
            finally
            {
                // The finally block runs even when an assertion fails: the scan is stopped, the
                // scanner removed, and the remembered identifier and address cleared and saved, so
                // later tests start without them.
                lc_Phone.BleAdapter.StopScanningForDevicesAsync().Wait();
                lc_Phone.BleAdapter.Devices.Remove(lc_Scanner);
                lc_Engine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Identifier = lc_Engine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Address = "";
                lc_Engine.AppConfigurationIXVOTRO.UserSettings.Save();
            }
        }

        [Fact]
        public void Bluetooth_ListLeftAndOpenedAgain_TheLeftListTakesNoMoreScanners()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(true, "");
            BluetoothLE lc_Phone = z_BluetoothOn();
            BleDevice[] lc_Scanners = new BleDevice[2];
            // A byte index, so it can go straight into the byte array; each scanner gets its own
            // native address and manufacturer data ending in its index.
            for (byte i = 0; i < lc_Scanners.Length; i++)
            {
                lc_Scanners[i] = new BleDevice { Id = Guid.NewGuid(), NativeDevice = "AA:BB:CC:DD:EE:0" + i };
                lc_Scanners[i].Records.Add(new AdvertisementRecord(AdvertisementRecordType.UuidsComplete16Bit, new byte[] { 0xFE, 0xE7 }));
                lc_Scanners[i].Records.Add(new AdvertisementRecord(AdvertisementRecordType.ManufacturerSpecificData, new byte[] { 0x12, 0x34, i }));
            }
            // Only the first scanner is in reach at the start.
            lc_Phone.BleAdapter.Devices.Add(lc_Scanners[0]);
            DependencyService.Register<IBluetoothNativeDevice, BluetoothTests.AddressRecognizer>();
            try
            {
                BluetoothDeviceListViewModel lc_Left = (BluetoothDeviceListViewModel)z_Open<BluetoothDeviceListPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_BluetoothDeviceList).BindingContext;
                CoreHost.WaitFor(() => lc_Left.BluetoothDevice_List.Count == 1, "the first scanner in the list");
                // GoBack is called on the view model, as the page's back action would do.
                CoreHost.Run(() => { lc_Left.GoBack(); return true; });
                // Waits for the page to be gone and for its pull-to-refresh scan to have ended.
                CoreHost.WaitFor(() => !(z_Current() is BluetoothDeviceListPage) && !lc_Left.PullToRefreshIsRunning, "the list left, its scan stopped");

                // a second scanner comes in reach and the list is opened again: it finds both, the left one stays as it was
                lc_Phone.BleAdapter.Devices.Add(lc_Scanners[1]);
                // Opening the page again gives a new view model, not the one that was left.
                BluetoothDeviceListViewModel lc_Again = (BluetoothDeviceListViewModel)z_Open<BluetoothDeviceListPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_BluetoothDeviceList).BindingContext;
                CoreHost.WaitFor(() => lc_Again.BluetoothDevice_List.Count == 2, "both scanners in the new list");
                // The left view model still lists one scanner: it took none that were found after
                // it was left.
                Assert.Single(lc_Left.BluetoothDevice_List);
            }
            finally
            {
                // The scan is stopped and both scanners removed even when an assertion fails.
                lc_Phone.BleAdapter.StopScanningForDevicesAsync().Wait();
                foreach (BleDevice lc_Scanner in lc_Scanners)
                    lc_Phone.BleAdapter.Devices.Remove(lc_Scanner);
            }
        }

        [Fact]
        public void LanguageSelect_OpenedFromTheApplicationSettings_English_ChangesThePageTexts_AndSlovakBack()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(true, "");
            // Row 2 is the language entry; building it also opens the application settings page
            // that lc_Menu reads next.
            View lc_Row = z_ApplicationSettingsRow(lc_Engine, 2);
            // Cast is lazy: each later Single reads the list's items again, so caption changes on
            // the same menu items are seen.
            var lc_Menu = CoreHost.Run(() => z_Find<CollectionView>(z_Current()).ItemsSource.Cast<IXVOTRO.Helpers.MenuItem.MenuItem>());
            z_Tap(z_Find<Syncfusion.XForms.EffectsView.SfEffectsView>(lc_Row));
            CoreHost.WaitFor(() => z_Current() is LanguageSelectPage, "the language page");
            LanguageSelectViewModel lc_VM = CoreHost.Run(() => (LanguageSelectViewModel)z_Current().BindingContext);

            // The switch runs on the main thread, where Forms applies the new texts: read them there.
            try
            {
                // LanguageSelected returns a task; Wait blocks until the switch is done.
                lc_VM.LanguageSelected(lc_VM.Language_List.First(x => x.CI == "en")).Wait();
                // A Label starting with the English title prefix shows that the page is now in
                // English.
                CoreHost.WaitFor(() => CoreHost.All<Label>(z_Current()).Any(x => x.Text != null && x.Text.StartsWith("Language: ")), "the English title");
                // The settings menu's captions must change too, not only the page on top.
                CoreHost.WaitFor(() => lc_Menu.Single(x => x.ID == 2).Caption == "Language", "the settings menu in English");
            }
            finally
            {
                // Switched back to Slovak even when a check fails, so later tests see Slovak
                // texts.
                lc_VM.LanguageSelected(lc_VM.Language_List.First(x => x.CI == "sk")).Wait();
            }
            CoreHost.WaitFor(() => lc_Menu.Single(x => x.ID == 2).Caption == "Jazyk", "the settings menu in Slovak");
        }

        [Fact]
        public void WebServiceQRCode_ShowsTheSettings_AndScanningTheCodeFillsThemIn()
        {
            AppEngine.AppEngine lc_Engine = z_StartApp(false, "");
            WebServiceSettingsPage lc_Page = z_Open<WebServiceSettingsPage>(lc_Engine, AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_WebServiceSettings);
            WebServiceSettingsViewModel lc_VM = (WebServiceSettingsViewModel)lc_Page.BindingContext;
            // The settings the code should carry, with SSL set to true.
            CoreHost.Run(() => { lc_VM.IPAddress = prp_Fixture.Server.BaseAddress; lc_VM.UserName = "skladnik"; lc_VM.Password = "heslo"; lc_VM.SSL = true; return true; });

            CoreHost.Run(() => { lc_VM.OpenQRCodePageCommand.Execute(null); return true; });
            CoreHost.WaitFor(() => z_Current() is WebServiceQRCodePage, "the QR code page");
            // The code the page shows (the image view's BMP of BGRA pixels), read as a camera reads it: the whole image is the code.
            byte[] lc_Bmp = CoreHost.Run(() =>
            {
                // The ZXing image view's source is a StreamImageSource whose stream holds a BMP.
                var lc_Image = (StreamImageSource)z_Current().FindByName<ZXing.Net.Mobile.Forms.ZXingBarcodeImageView>("fro_QRCodeView").Source;
                System.IO.MemoryStream lc_Stream = new System.IO.MemoryStream();
                // The stream task is blocked on with Result and copied whole into memory.
                lc_Image.Stream(CancellationToken.None).Result.CopyTo(lc_Stream);
                return lc_Stream.ToArray();
            });
            // The BMP pixel data starts after its 54-byte header; the width is read at byte 18 and
            // the height at byte 22, negated because a top-down BMP stores it as a negative
            // number. PureBarcode tells ZXing that the image holds the code alone; if Decode finds
            // nothing it returns null, and ?. then gives a null code.
            string lc_Code = new ZXing.BarcodeReaderGeneric { Options = new ZXing.Common.DecodingOptions { PureBarcode = true } }.Decode(new ZXing.RGBLuminanceSource(lc_Bmp.Skip(54).ToArray(),
                BitConverter.ToInt32(lc_Bmp, 18), -BitConverter.ToInt32(lc_Bmp, 22), ZXing.RGBLuminanceSource.BitmapFormat.BGRA32))?.Text;
            Assert.False(string.IsNullOrEmpty(lc_Code));
            // Back to the settings page, the same instance as before.
            lc_Engine.IXVOTRONavigation.GoBack(false).Wait();
            CoreHost.WaitFor(() => z_Current() == lc_Page, "the settings page again");

            // The fields are cleared so that the scan alone has to fill them in again.
            CoreHost.Run(() => { lc_VM.IPAddress = lc_VM.UserName = lc_VM.Password = string.Empty; lc_VM.SSL = false; return true; });
            // The decoded text is handed to MobileBarcodeScanner.PresentCode before the scan
            // command runs.
            ZXing.Mobile.MobileBarcodeScanner.PresentCode(lc_Code);
            CoreHost.Run(() => { lc_VM.ScanQRCodeCommand.Execute(null); return true; });
            // The address arriving marks the scan as applied; the other three values are then
            // checked together.
            CoreHost.WaitFor(() => lc_VM.IPAddress == prp_Fixture.Server.BaseAddress, "the scanned settings");

            Assert.Equal(("skladnik", "heslo", true), CoreHost.Run(() => (lc_VM.UserName, lc_VM.Password, lc_VM.SSL)));
        }
    }
}
