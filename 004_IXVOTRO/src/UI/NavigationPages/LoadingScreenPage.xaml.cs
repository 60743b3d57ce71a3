/*
 * Sets up the loading screen page: after loading its XAML, it takes the app engine from the
 * dependency service, creates a view model that holds this page, and binds the page to it.
 * Exceptions during setup are reported through the engine, not rethrown.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.Language;
using IXVOTRO.UI.NavigationViewModels;
using Rg.Plugins.Popup.Pages;
using System;
using System.Diagnostics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.NavigationPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingScreenPage : ContentPage
    {
        /// <summary>
        /// Prefix for error messages logged by this page.
        /// </summary>
        private const string CONST_ClassName = nameof(LoadingScreenPage);

        LoadingScreenViewModel _LoadingScreenViewModel;
        private AppEngine.AppEngine _AppEngine;

        public LoadingScreenPage()
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _LoadingScreenViewModel = new LoadingScreenViewModel(this);
                // The page's XAML bindings resolve against this view model once it is set here.
                BindingContext = _LoadingScreenViewModel;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }
    }
}
