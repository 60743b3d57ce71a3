/*
 * Builds a settings page whose XAML binds to a new ReleaseNotesSettingsViewModel, logs constructor
 * failures through the shared AppEngine, and handles the hardware back button by popping the
 * navigation stack itself.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.ReleaseNoteViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNotesSettingsPage : ContentPage
    {
        private readonly String CONST_ClassName = "ReleaseNotesSettingsPage";
        private AppEngine.AppEngine _AppEngine;
        private ReleaseNotesSettingsViewModel _ReleaseNotesSettingsViewModel;
        public ReleaseNotesSettingsPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = Xamarin.Forms.DependencyService.Resolve<AppEngine.AppEngine>(DependencyFetchTarget.GlobalInstance);
                _ReleaseNotesSettingsViewModel = new ReleaseNotesSettingsViewModel();
                this.BindingContext = _ReleaseNotesSettingsViewModel;
            }
            catch (Exception a_Exception)
            {
                // The message is prefixed with the class name, as in "ReleaseNotesSettingsPage -
                // Constructor: <message>.", and is sent with trace id 3.
                _AppEngine.TrackError(a_Exception, TraceEventType.Error, 3, String.Format("{0} - Constructor: {1}.", CONST_ClassName, a_Exception.Message));
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true below marks the press as handled, so this queued main-thread pop
            // replaces the default back behaviour.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (this.Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });
            return true;
        }
    }
}
