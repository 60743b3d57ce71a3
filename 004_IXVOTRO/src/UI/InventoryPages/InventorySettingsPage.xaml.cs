/*
 * Inventory settings page that creates its view model, binds it as the page's data context, and
 * handles the hardware back button by popping itself from the navigation stack.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.InventoryViewModels;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Basic;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.InventoryPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InventorySettingsPage : ContentPage
    {
        private const string CONST_ClassName = "InventorySettingsPage";
        private AppEngine.AppEngine _AppEngine;
        private InventorySettingsViewModel _InventorySettingsViewModel;

        public InventorySettingsPage()
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _InventorySettingsViewModel = new InventorySettingsViewModel();

                // XAML bindings on this page resolve against the view model from here on.
                BindingContext = _InventorySettingsViewModel;
            }
            catch (Exception ex)
            {
                // Setup errors are logged through the engine, tagged as app-start activity.
                _AppEngine.TrackError(ex, TraceEventType.Error, (int)AppEngine.AppEngine.LogActivityType.AppStart, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // The pop is queued on the main thread, so it runs after this method has returned.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });

            // Returning true marks the press as handled, so the framework's default back
            // navigation does not also run.
            return true;
        }
    }
}
