/*
 * Settings page that creates a StockSettingsViewModel and sets it as its binding context, with the
 * app engine resolved from DependencyService for error reporting. The hardware back button is
 * handled by the page itself: it queues a navigation pop on the main thread.
 */
using Solletia.CrashAnalytics;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.SettingsViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockSettingsPage : ContentPage
    {
        #region fields
        const string CONST_ClassName = "StockSettingsPage";

        AppEngine.AppEngine _AppEngine;

        private StockSettingsViewModel _StockSettingsViewModel;
        #endregion

        #region konstruktor
        public StockSettingsPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _StockSettingsViewModel = new StockSettingsViewModel();
                BindingContext = _StockSettingsViewModel;
            }
            catch (Exception exc)
            {
                // Constructor failures are logged through the engine and not rethrown, so the page
                // is still created.
                _AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {exc.Message}.");
            }
        }
        #endregion

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
             {
                 // Only pops when the navigation stack has entries.
                 if (Navigation.NavigationStack.Count > 0)
                 {
                     await Navigation.PopAsync();
                 }
             });

            // Returning true marks the back press as handled, so only the queued pop navigates.
            return true;
        }
    }
}
