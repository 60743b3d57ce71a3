/*
 * Hosts the prices-check settings screen: the constructor loads the XAML, resolves the shared app
 * engine for error tracking and binds a new settings view model. On Android the hardware back
 * button is routed to that view model's GoBack instead of the default navigation.
 */
using IXVOTRO.UI.PricesCheckViewModels;
using IXVOTRO.UI.SettingsViewModels;
using System;
using System.Diagnostics.Contracts;
using System.Diagnostics;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.InventoryViewModels;
using IXVOTRO.UI.InventoryPages;
using Syncfusion.Buttons.XForms.Utils;

namespace IXVOTRO.UI.PricesCheckPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PricesCheckSettingsPage : ContentPage
    {
        private const string CONST_ClassName = "PricesCheckSettingsPage";
        private AppEngine.AppEngine _AppEngine;

        private PricesCheckSettingsViewModel _PricesCheckSettingsViewModel;


        public PricesCheckSettingsPage()
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _PricesCheckSettingsViewModel = new PricesCheckSettingsViewModel();
                BindingContext = _PricesCheckSettingsViewModel;
            }
            catch (Exception ex)
            {
                // Construction errors are logged rather than rethrown, so the page is still
                // created, possibly without a binding context.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }


        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // The override must return synchronously, so GoBack is queued on the UI thread and
                // completes after this method has returned.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _PricesCheckSettingsViewModel.GoBack();
                });
            }

            // Returning true on every platform marks the press as handled, so the default page pop
            // never runs.
            return true;
        }

    }
}
