/*
 * Shows a business partner picker page bound to a new picker view model, logs constructor failures
 * through the app engine, and handles the hardware back button by popping the navigation stack
 * itself.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.SettingsViewModels;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BusinessPartnerPickerPage : ContentPage
    {
        const string CONST_ClassName = "BusinessPartnerPickerPage";

        AppEngine.AppEngine _AppEngine;
        BusinessPartnerPickerViewModel _VM;

        public BusinessPartnerPickerPage()
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _VM = new BusinessPartnerPickerViewModel();

                // The XAML bindings resolve against this view model from here on.
                BindingContext = _VM;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // PopAsync is awaited inside a main-thread callback, so the pop happens after this
            // method has returned.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
                return;
            });
            // Returning true marks the back press as handled, so Xamarin.Forms does not run its
            // own back navigation as well as the queued pop.
            return true;
        }

    }
}
