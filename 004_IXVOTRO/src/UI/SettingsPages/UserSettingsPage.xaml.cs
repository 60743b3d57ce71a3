/*
 * Settings page that creates a user settings view model, binds to it, and handles the hardware
 * back button by popping the navigation stack itself. The constructor also resolves the shared app
 * engine from the dependency service and reports construction errors through it.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Effects;
using IXVOTRO.UI.SettingsViewModels;

using IXVOTRO.Helpers.MenuItem;

using IXVOTRO.AppEngine;
using Xamarin.CommunityToolkit.UI.Views;

using Xamarin.CommunityToolkit.Helpers;
using CommunityToolkit.Mvvm.Input;

namespace IXVOTRO.UI.SettingsPages
{
    [SuppressMessage("Blocker Code Smell", "S2303:Initialization cycles should not be forced")]
    [SuppressMessage("Blocker Code Smell", "S3265:Non-flags enums should not be used in bitwise operations")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserSettingsPage : Xamarin.Forms.ContentPage
    {
        #region Debugging

        /// <summary>
        /// Prefix for the messages this page logs.
        /// </summary>
        private const string CONST_ClassName = "UserSettingsPage";

        #endregion Debugging

        #region Fields

        private AppEngine.AppEngine _AppEngine;

        private UserSettingsViewModel _UserSettingsViewModel;

        #endregion Fields

        #region Constructors

        public UserSettingsPage()
        {
            try { 
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _UserSettingsViewModel = new UserSettingsViewModel();

                // XAML bindings resolve against this view model from here on.
                this.BindingContext = _UserSettingsViewModel;
            }
            catch(Exception exception)
            {
                // Logs the failure with the class name and exception text, for example
                // "UserSettingsPage - Constructor: <message>.".
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, exception.Message));
            }

        }

        protected override bool OnBackButtonPressed()
        {
            // The pop is queued on the main thread, so this method returns before the pop
            // completes.
            Device.BeginInvokeOnMainThread(async () => {
                // Only pops when the stack holds at least one page.
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }

            });

            // Returning true marks the press as handled, so the platform's default back behaviour
            // does not also run.
            return true;
        }

        #endregion

    }
}
