using System;
using System.Diagnostics;
using IXVOTRO.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO
{
    /// <summary>
    /// Aplikácia Xamarin.Forms. Dostane AppEngine, ktorý vytvorila MainActivity, a meno veľkosti
    /// písma (Small, Normal, Large, Huge); zaregistruje engine, pripojí štýly, načíta konfiguráciu
    /// a zobrazí prihlasovaciu stránku.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        private const string CONST_ClassName = "App";

        public App(AppEngine.AppEngine u_AppEngine, string u_FontSizeName)
        {
            // Jediná inštancia enginu: stránky a modely ju získavajú cez DependencyService.
            DependencyService.RegisterSingleton(u_AppEngine);

            InitializeComponent();

            // AppTheme pred veľkosťou písma: štýly písma sú BasedOn štýloch z AppTheme.
            Resources.MergedDictionaries.Add(AppTheme.SharedInstance);
            Resources.MergedDictionaries.Add(z_FontStyle(u_FontSizeName));

            u_AppEngine.AppConfigurationIXVOTRO.Load();
            u_AppEngine.ToggleFileLogger();
            u_AppEngine.ThisDevice.SetUIEnvironment();

            u_AppEngine.IXVOTRONavigation.SetNavigationPage(AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.LoginPage);
        }

        private static ResourceDictionary z_FontStyle(string u_FontSizeName)
        {
            switch (u_FontSizeName)
            {
                case "Small":
                    return SmallFontStyle.SharedInstance;
                case "Large":
                    return LargeFontStyle.SharedInstance;
                case "Huge":
                    return HugeFontStyle.SharedInstance;
                default:
                    return NormalFontStyle.SharedInstance;
            }
        }
    }
}
