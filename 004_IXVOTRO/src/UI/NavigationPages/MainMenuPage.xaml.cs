/*
 * A Xamarin.Forms page that binds to a new MainMenuViewModel and gets the app-wide AppEngine for
 * error tracking. When the page appears, it asks the engine to close the loading page. It then
 * passes appearing and disappearing on to the view model. The hardware back button runs the view
 * model's logout command instead of navigating back. Disposing the page disposes the view model
 * once.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.NavigationViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.NavigationPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuPage : ContentPage, IDisposable
    {
        #region Attributes

        private const string CONST_ClassName = "MainMenuPage";

        private AppEngine.AppEngine _AppEngine;

        private MainMenuViewModel _VM;

        #endregion

        #region Methods

        public MainMenuPage()
        {
            try
            {
                InitializeComponent();

                // GlobalInstance fetches the shared registered instance rather than creating a new
                // one, so errors go to the same engine as the rest of the app.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>(DependencyFetchTarget.GlobalInstance);
                _VM = new MainMenuViewModel();

                BindingContext = _VM;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{CONST_ClassName} MainMenuPage - Constructor: {ex.Message}.");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // The loading page is closed before the view model's OnAppearing runs.
                _AppEngine.OnAplicationLoading(new AppEngine.AppEngine.cls_AplicationLoadingEventArgs(AppEngine.AppEngine.cls_AplicationLoadingEventArgs.enm_AplicationLoading.CloseLoadingPage));
                _VM.OnAppearing();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                _VM.OnDisappearing();
            }
            catch (Exception)
            {

            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Posting to the main thread lets the logout command run after this handler returns,
            // and returning true cancels the default back navigation.
            Device.BeginInvokeOnMainThread(() => { _VM.LogoutCommand.Execute(null); });

            return true;
        }

        #region IDisposable Support

        /// <summary>
        /// Set even when disposing fails, so repeated Dispose calls neither dispose the view model
        /// again nor log the error twice.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        _VM.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                        $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion
    }
}
