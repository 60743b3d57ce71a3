/*
 * Builds the view, binds it to a new branch settings view model and resolves the shared app
 * engine. It also overrides the hardware back button so that the page pops itself off the
 * navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Diagnostics;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BranchSettingsPage : ContentPage
    {
        #region Members
        private const string CONST_ClassName = "BranchSettingsPage";
        #endregion
        #region Private
        private AppEngine.AppEngine _AppEngine;
        private SettingsViewModels.BranchSettingsViewModel _VM;
        #endregion
        #region Constructor
        public BranchSettingsPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VM = new SettingsViewModels.BranchSettingsViewModel();
                BindingContext = _VM;
            }
            catch (Exception ex)
            {
                // The error is logged here rather than rethrown, so construction still returns a
                // page.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }
        #endregion
        #region Overrides
        protected override bool OnBackButtonPressed()
        {
            // The pop is queued onto the main thread. The count check skips it when the navigation
            // stack is empty.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                    await Navigation.PopAsync();
            });

            // Returning true marks the back press as handled, so Xamarin.Forms does not also run
            // its default back navigation.
            return true;
        }
        #endregion
    }
}
