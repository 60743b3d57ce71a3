/*
 * About settings page: the constructor builds the XAML, resolves the shared app engine from the
 * dependency service and binds a new AboutViewModel, and Android back presses are sent to the view
 * model's GoBack instead of the default handling.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Solletia.OBERON.Shared;
using Solletia.OBERON.Basic;
using Solletia.OBERON.Devices;
using Solletia.OBERON.Stock;
using Syncfusion.SfPopupLayout.XForms;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.SettingsViewModels;
using System.Diagnostics;
using System.Net.Http;
using Syncfusion.ListView.XForms;
using Solletia.OBERON.ApplicationEnvironment;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        #region Attributes
        private const string CONST_ClassName = "AboutPage";
        private AboutViewModel _AboutViewModel;
        private AppEngine.AppEngine _AppEngine = null;
        #endregion Attributes
        public AboutPage()
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _AboutViewModel = new AboutViewModel();
                BindingContext = _AboutViewModel;
            }
            catch (Exception ex)
            {
                // Construction errors are logged through the engine with a class-tagged message
                // and not rethrown, so the page is still created.
                _AppEngine.TrackError(
                    ex, 
                    TraceEventType.Error, 
                    3, 
                    string.Format("{0} - Constructor: {1}.",
                        CONST_ClassName,
                        ex.Message));
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == "Android")
            {
                // GoBack runs asynchronously on the main thread, and returning true consumes the
                // press so the platform does not pop the page itself.
                Device.BeginInvokeOnMainThread(async () => { await this._AboutViewModel.GoBack(); });
                return true;
            }

            // Other platforms also consume the press, but no navigation runs.
            return true;
        }
    }
}
