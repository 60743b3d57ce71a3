/*
 * Builds the logging settings page by loading its XAML, fetching the shared AppEngine and binding
 * a new LoggingSettingsViewModel, reporting any construction error through AppEngine instead of
 * throwing.
 */
namespace IXVOTRO.UI.SettingsPages
{
    using System;
    using System.Diagnostics;
    using IXVOTRO.AppEngine;
    using IXVOTRO.Helpers;
    using IXVOTRO.UI.SettingsViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Logging settings page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoggingSettingsPage : ContentPage
    {
        /// <summary>
        /// Prefix for error messages.
        /// </summary>
        private const string CONST_ClassName = "LoggingSettingsPage";

        // View model for settings.
        private LoggingSettingsViewModel _LoggingSettingsViewModel;

        private AppEngine _AppEngine;

        /// <summary>
        /// Constructor for logging settings.
        /// </summary>
        public LoggingSettingsPage()
        {
            try
            {
                this.InitializeComponent();
                // Held so the catch block can report errors through it.
                this._AppEngine = DependencyService.Resolve<AppEngine>();
                this._LoggingSettingsViewModel = new LoggingSettingsViewModel();
                // XAML bindings on this page resolve against the view model from here on.
                this.BindingContext = this._LoggingSettingsViewModel;
            }
            catch (Exception ex)
            {
                // The exception is logged, not rethrown, so page construction still completes.
                this._AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }
    }
}
