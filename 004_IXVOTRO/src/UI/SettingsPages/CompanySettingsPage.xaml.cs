/*
 * Company settings page whose constructor builds the XAML layout, fetches the app engine from the
 * dependency service and binds a new view model, logging any setup error through that engine.
 */
using IXVOTRO.UI.SettingsViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanySettingsPage : ContentPage
    {
        // Constants
        private const string CONST_ClassName = "CompanySettingsPage";
        
        // Members
        private IXVOTRO.AppEngine.AppEngine _AppEngine;
        private CompanySettingsViewModel _CompanySettingsViewModel;
        
        public CompanySettingsPage()
        {
            try
            {
                InitializeComponent();
                
                this._AppEngine = Xamarin.Forms.DependencyService.Resolve<IXVOTRO.AppEngine.AppEngine>();   
                
                this._CompanySettingsViewModel = new CompanySettingsViewModel();  
                // XAML bindings on this page resolve against this per-instance view model.
                this.BindingContext = this._CompanySettingsViewModel;  
            }
            catch (Exception e)
            {
                // The exception is logged, not rethrown, so the page is still created if setup
                // fails partway.
                this._AppEngine.TrackError(e, TraceEventType.Error, 3, String.Format("{0} - Constructor: {1}.", CONST_ClassName, e.Message));
            }
        }
    }
}
