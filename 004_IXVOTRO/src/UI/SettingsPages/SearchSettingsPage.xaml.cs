/*
 * Sets up a settings page whose XAML bindings read from a new search settings view model, and
 * takes over hardware back-button handling so the page pops itself from navigation.
 */
namespace IXVOTRO.UI.SettingsPages
{
    using System;
    using System.Diagnostics;
    using IXVOTRO.AppEngine;
    using IXVOTRO.Helpers;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using IXVOTRO.UI.SettingsViewModels;
    using Syncfusion.XForms.ComboBox;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchSettingsPage : ContentPage
    {
        private const string CONST_ClassName = "SearchSettingsPage";
        private AppEngine _AppEngine;
        private SearchSettingsViewModel _SearchSettingsViewModel;

        public SearchSettingsPage()
        {
            try
            {
                InitializeComponent();
                // retrieve dependency
                _AppEngine = DependencyService.Resolve<AppEngine>();
                _SearchSettingsViewModel = new SearchSettingsViewModel();
                // XAML bindings on this page resolve against this view model.
                BindingContext = _SearchSettingsViewModel;
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, exception.Message));
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // The pop is queued on the main thread, so the handler returns before the page has
            // left the stack.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });
            // Returning true stops the platform's default back handling, leaving the queued pop as
            // the only navigation.
            return true;
        }
    }
}
