/*
 * Language selection settings page: the constructor builds the XAML, gets the shared AppEngine
 * from the DependencyService, and binds a new LanguageSelectViewModel, whose GoBack handles the
 * Android back button.
 */
using System;
using System.Diagnostics;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.SettingsViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageSelectPage : ContentPage
    {
        const string CONST_ClassName = "LanguageSelectPage";

        AppEngine.AppEngine _AppEngine;

        LanguageSelectViewModel lc_VM;

        public LanguageSelectPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                lc_VM = new LanguageSelectViewModel();
                this.BindingContext = lc_VM;
            }
            catch(Exception ex)
            {
                // Construction errors are logged through the engine, tagged with the class name,
                // and are not rethrown.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.",
                        CONST_ClassName, ex.Message));
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops Xamarin.Forms from popping the page on any platform. Only
            // Android hands navigation to the view model, on the main thread.
            if (Device.RuntimePlatform == "Android") {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await lc_VM.GoBack();
                });
            }

            return true;
        }
    }
}
