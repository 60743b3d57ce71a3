/*
 * Web service settings page whose constructor loads the XAML, resolves the shared AppEngine
 * through the DependencyService and binds the page to a new WebServiceSettingsViewModel. On
 * Android the hardware back button is routed to that view model's GoBack.
 */
using System;
using System.Diagnostics;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Solletia.OBERON.Basic;

using IXVOTRO.AppEngine;
using IXVOTRO.UI.SettingsViewModels;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebServiceSettingsPage : ContentPage
    {
        #region CONSTANT VARIABLES

        private const string CONST_ClassName = "WebServiceSettingsPage";

        #endregion

        #region PUBLIC VARIABLES

        public WebServiceSettingsViewModel _WebServiceSettingsViewModel;

        #endregion

        #region PRIVATE VARIABLES

        private AppEngine.AppEngine _AppEngine;

        #endregion

        #region CONSTRUCTOR

        public WebServiceSettingsPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _WebServiceSettingsViewModel = new WebServiceSettingsViewModel();
                BindingContext = _WebServiceSettingsViewModel;
            }
            catch (Exception ex)
            {
                // Construction failures are logged through the engine instead of thrown, so the
                // page is still created.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                CONST_ClassName + " - Constructor: " + ex.Message + ".");
            }
        }

        #endregion        

        #region EVENTS

        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // GoBack is awaited on the main thread because the override must return
                // synchronously.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _WebServiceSettingsViewModel.GoBack();
                });
            }

            // Returning true cancels the default back navigation on every platform; only Android
            // then navigates, via GoBack.
            return true;
        }

        #endregion
    }
}
