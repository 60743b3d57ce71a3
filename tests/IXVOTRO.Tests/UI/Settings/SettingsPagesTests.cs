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
using Xunit;

namespace IXVOTRO.Tests.UI.Settings
{
    /// <summary>The settings jobs through their view models, on an engine registered as App registers it.</summary>
    [Collection("Core")]
    public class SettingsPagesTests
    {
        private readonly CoreServerFixture prp_Fixture;

        public SettingsPagesTests(CoreServerFixture u_Fixture)
        {
            prp_Fixture = u_Fixture;
            // The view models reach the engine through DependencyService, which needs Forms initialised as
            // MainActivity does it (on the stand-in host).
            if (!Xamarin.Forms.Forms.IsInitialized)
                Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
        }

        /// <summary>Runs u_Func on the phone's main thread (the stand-in host's main looper, started once), as
        /// pages are built there.</summary>
        private static T z_OnMain<T>(Func<T> u_Func)
        {
            if (Android.OS.Looper.MainLooper == null)
            {
                ManualResetEventSlim lc_Ready = new ManualResetEventSlim();
                new Thread(() => { Android.OS.Looper.PrepareMainLooper(); lc_Ready.Set(); Android.OS.Looper.Loop(); }) { IsBackground = true }.Start();
                lc_Ready.Wait();
            }
            return Xamarin.Forms.Device.InvokeOnMainThreadAsync(u_Func).Result;
        }

        private static T z_Find<T>(Xamarin.Forms.Element u_Element) where T : Xamarin.Forms.Element
        {
            if (u_Element is T lc_Found)
                return lc_Found;
            return ((Xamarin.Forms.IElementController)u_Element).LogicalChildren.Select(z_Find<T>).FirstOrDefault(x => x != null);
        }

        /// <summary>Runs a page command and waits until its view model is idle again.</summary>
        private static void z_Run(BaseViewModel u_VM, ICommand u_Command)
        {
            u_Command.Execute(null);
            SpinWait.SpinUntil(() => !u_VM.IsRunning, TimeSpan.FromSeconds(20));
        }

        [Fact]
        public void WebServiceSettings_Connect_SavesTheSettings_AndConnectsToTheServer()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, "");
            WebServiceSettingsViewModel lc_VM = new WebServiceSettingsViewModel
            {
                IPAddress = prp_Fixture.Server.BaseAddress,
                UserName = "skladnik",
                Password = "heslo",
                SSL = false,
            };

            z_Run(lc_VM, lc_VM.ConnectCommand);

            Assert.False(string.IsNullOrEmpty(lc_Engine.RunTimeData.ServiceVersionInfo.InterfaceVersion));
            WebServiceSettings lc_Saved = new WebServiceSettings(lc_Engine);
            lc_Saved.Load();
            Assert.Equal(prp_Fixture.Server.BaseAddress, lc_Saved.IPAddress);
            Assert.Equal("skladnik", lc_Saved.UserName);
        }

        [Fact]
        public void WebServiceSettings_WrongAddress_DoesNotConnect()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, "");
            WebServiceSettingsViewModel lc_VM = new WebServiceSettingsViewModel { IPAddress = "http://127.0.0.1:1" };

            z_Run(lc_VM, lc_VM.ConnectCommand);

            Assert.True(string.IsNullOrEmpty(lc_Engine.RunTimeData.ServiceVersionInfo.InterfaceVersion));
            Assert.Equal("http://127.0.0.1:1", lc_Engine.AppConfigurationIXVOTRO.WebServiceSettings.IPAddress);
        }

        /// <summary>An engine logged in to the stand-in with the PIN of its first user, company and stock data loaded.</summary>
        private AppEngine.AppEngine z_LoggedIn()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            Assert.True(lc_Engine.Connect().Result.Result);
            Assert.True(lc_Engine.Login("1234").Result);
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            return lc_Engine;
        }

        [Fact]
        public void StockAndSearchSettings_AreKeptAfterARestart_ForTheDocumentPages()
        {
            z_LoggedIn();
            StockSettingsViewModel lc_VM = new StockSettingsViewModel();
            lc_VM.SelectedStock = lc_VM.Stock_List.First(x => x.Name == "Predajňa");
            SearchSettingsViewModel lc_Search = new SearchSettingsViewModel();
            string lc_Key = lc_Search.PreferredSearchKey_List.Last();
            lc_Search.SelectedSearchKey = lc_Key;

            AppEngine.AppEngine lc_Restarted = z_LoggedIn();
            Assert.Equal("Predajňa", new StockSettingsViewModel().SelectedStock.Name);
            Assert.Equal("Predajňa", lc_Restarted.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock.Name);
            Assert.Equal(lc_Key, new SearchSettingsViewModel().SelectedSearchKey);
            Assert.Equal(lc_Key, Solletia.Basic.CodeDom.Enum.GetDescription(lc_Restarted.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod.GetType(), (int)lc_Restarted.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod));

            lc_VM = new StockSettingsViewModel();
            lc_VM.SelectedStock = lc_VM.Stock_List.First(x => x.Name == "Hlavný sklad");
            new SearchSettingsViewModel().SelectedSearchKey = "Automaticky";
        }

        [Fact]
        public void BusinessPartner_FoundByName_ShowsItsDetailCreditLimitAndBranches()
        {
            z_LoggedIn();
            BusinessPartnerViewModel lc_VM = new BusinessPartnerViewModel { SearchText = "horák" };

            lc_VM.BusinessPartner_Find(BusinessPartnerFeatures.enm_BusinessPartnerFindMethod.NameContains).Wait();

            Assert.Equal("Stavebniny Horák s.r.o.", lc_VM.Document_BusinessPartner.Name);
            Assert.Equal(1000m, lc_VM.Document_BusinessPartner.CreditLimit_Value);
            Assert.Equal(new[] { "Sklad Trnava" }, lc_VM.Branch_List);
            Assert.False(lc_VM.IsEditEnabled);
        }

        [Fact]
        public void BusinessPartner_FoundByNumber()
        {
            z_LoggedIn();
            BusinessPartnerViewModel lc_VM = new BusinessPartnerViewModel { SearchText = "36222222" };

            lc_VM.BusinessPartner_Find(BusinessPartnerFeatures.enm_BusinessPartnerFindMethod.IdentificationNumber).Wait();

            Assert.Equal("Dodávateľ Kovo a.s.", lc_VM.Document_BusinessPartner.Name);
            Assert.False(lc_VM.IsBranchEnabled);
        }

        [Fact]
        public void VersionInfoAndAbout_ShowTheAppServiceAndInterfaceVersionsAndDates()
        {
            z_LoggedIn();

            var lc_Info = new IXVOTRO.UI.CommonViewModels.VersionInfo.VersionInfoViewModel().VersionInfoModel;
            Assert.Equal(("Gen2 2.4", "15.03.2024", "2.4.1", "15.03.2024"),
                (lc_Info.IxvotroWebServiceVersion, lc_Info.IxvotroWebServiceVersionReleaseDate, lc_Info.OberonVersion, lc_Info.OberonVersionReleaseDate));
            Assert.Equal("01.01.2024", lc_Info.MinimumIxvotroWebServiceVersionReleaseDate);

            AboutViewModel lc_About = new AboutViewModel();
            Assert.Equal((lc_Info.IxvotroVersion, lc_Info.IxvotroVersionReleaseDate, "01.01.2024"),
                (lc_About.IXVOTROCurrentVersion, lc_About.IXVOTROCurrentVersionDate, lc_About.MinimumIxvotroWebServiceVersionReleaseDate));
            Assert.False(string.IsNullOrEmpty(lc_About.IDDevice));
        }

        [Fact]
        public void ApplicationSettings_DemoSwitch_NextLoginUsesTheDemoClient()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            z_OnMain(() => new IXVOTRO.App(lc_Engine, "Normal"));
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.DemoMode = false;
            var lc_Page = z_OnMain(() => new ApplicationSettingsPage());
            var lc_List = ((Xamarin.Forms.Grid)lc_Page.Content).Children.OfType<Xamarin.Forms.CollectionView>().First();
            var lc_DemoItem = lc_List.ItemsSource.Cast<IXVOTRO.Helpers.MenuItem.MenuItem>().First(x => x.ID == 3);
            // The row the list shows for the demo item, and a tap on its switch.
            var lc_Switch = z_OnMain(() =>
            {
                var lc_Row = (Xamarin.Forms.View)lc_List.ItemTemplate.CreateContent();
                lc_Row.BindingContext = lc_DemoItem;
                return z_Find<Syncfusion.XForms.Buttons.SfSwitch>(lc_Row);
            });
            z_OnMain(() => { ((Xamarin.Forms.TapGestureRecognizer)lc_Switch.GestureRecognizers[0]).Command.Execute(null); return 0; });
            SpinWait.SpinUntil(() => lc_Engine.AppConfigurationIXVOTRO.UserSettings.DemoMode, TimeSpan.FromSeconds(5));

            Assert.True(lc_Engine.AppConfigurationIXVOTRO.UserSettings.DemoMode);
            Assert.True(lc_Engine.Connect().Result.Result);
            Assert.Equal("WebServiceClientDemo", lc_Engine.WebServiceClient.GetType().Name);

            lc_Engine.AppConfigurationIXVOTRO.UserSettings.DemoMode = false;
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.Save();
        }

        [Fact]
        public void Logging_SwitchedOnOnThePage_ForAnHour_WritesEntries()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(true, "http://demo");
            z_OnMain(() => new IXVOTRO.App(lc_Engine, "Normal"));
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime = DateTime.MinValue;
            var lc_Switch = z_OnMain(() => z_Find<Syncfusion.XForms.Buttons.SfSwitch>(new LoggingSettingsPage()));
            string lc_Text = "logging-" + Guid.NewGuid().ToString("N");

            z_OnMain(() => { ((Xamarin.Forms.TapGestureRecognizer)lc_Switch.GestureRecognizers[0]).Command.Execute(null); return 0; });
            lc_Engine.TrackError(new InvalidOperationException("x"), System.Diagnostics.TraceEventType.Error, 3, lc_Text);

            Assert.InRange(CoreEngine.New(true, "http://demo").AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime, DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(61));
            string lc_Log = string.Concat(new System.IO.DirectoryInfo(lc_Engine.LogDirectory).GetFiles("*IXVOTROAppLog*").Select(f => System.IO.File.ReadAllText(f.FullName)));
            Assert.Contains(lc_Text, lc_Log);

            z_OnMain(() => { ((Xamarin.Forms.TapGestureRecognizer)lc_Switch.GestureRecognizers[0]).Command.Execute(null); return 0; });
            Assert.Equal(DateTime.MinValue, lc_Engine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime);
        }

        [Fact]
        public void LanguageSelect_English_ChangesThePageTexts_AndSlovakBack()
        {
            CoreEngine.New(true, "http://demo");
            LanguageSelectViewModel lc_VM = new LanguageSelectViewModel();
            Xamarin.Forms.Label lc_Label = new Xamarin.Forms.Label();
            lc_Label.SetBinding(Xamarin.Forms.Label.TextProperty, new IXVOTRO.Helpers.Language.TranslateExtension { Text = "lbl_Language" }.ProvideValue(null));

            lc_VM.LanguageSelected(lc_VM.Language_List.First(x => x.CI == "en")).Wait();
            Assert.Equal("Language", lc_Label.Text);
            Assert.StartsWith("Language: ", lc_VM.ToolbarTitle);

            lc_VM.LanguageSelected(lc_VM.Language_List.First(x => x.CI == "sk")).Wait();
            Assert.Equal("Jazyk", lc_Label.Text);
        }

        [Fact]
        public void WebServiceQRCode_ShowsTheSettings_AndReadingTheCodeGivesThemBack()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, "");
            WebServiceSettingsViewModel lc_VM = new WebServiceSettingsViewModel
            {
                IPAddress = prp_Fixture.Server.BaseAddress,
                UserName = "skladnik",
                Password = "heslo",
                SSL = true,
            };

            lc_VM.OpenQRCodePageCommand.Execute(null);
            SpinWait.SpinUntil(() => !string.IsNullOrEmpty(lc_Engine.RunTimeData.QRCodeData.EncryptedQRCodeData), TimeSpan.FromSeconds(10));
            string lc_Code = new WebServiceQRCodeViewModel().QRCodeString;
            Assert.False(string.IsNullOrEmpty(lc_Code));

            var lc_Read = CoreEngine.New(false, "").RunTimeData.QRCodeData;
            Assert.True(lc_Read.DecodeQRCodeData(lc_Code).Result);
            Assert.Equal((prp_Fixture.Server.BaseAddress, "skladnik", "heslo", true), (lc_Read.IPAddress, lc_Read.UserName, lc_Read.Password, lc_Read.IsSecure));
        }
    }
}
