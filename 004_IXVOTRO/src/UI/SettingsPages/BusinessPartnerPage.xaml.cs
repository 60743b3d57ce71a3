/*
 * A Xamarin.Forms page that binds to a new BusinessPartnerViewModel and forwards its lifecycle
 * events (appearing, disappearing and the Android back button) to that view model, logging
 * failures through the resolved app engine. Disposal releases the view model once, guarded by a
 * flag.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.SettingsViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BusinessPartnerPage : ContentPage, IDisposable
    {
        const string CONST_ClassName = nameof(BusinessPartnerPage);
        AppEngine.AppEngine _AppEngine;
        BusinessPartnerViewModel _VM;
        public BusinessPartnerPage()
        {
            try
            {
                InitializeComponent();
                // The app engine comes from DependencyService and is used here only to report
                // errors through TrackError at level 3.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VM = new BusinessPartnerViewModel();
                BindingContext = _VM;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
              
                // Runs each time the page is shown; an exception is logged instead of being thrown
                // to the caller.
                _VM.OnAppearing();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnAppearing - {ex.Message}.");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                // Exceptions from the view model's teardown are ignored and not logged.
                _VM.OnDisappearing();
            }
            catch (Exception)
            { }
        }

        protected override bool OnBackButtonPressed()
        {
            // On Android the back press is handed to the view model's GoBack on the main thread.
            // Returning true on every platform stops the page's default back navigation.
            if (Device.RuntimePlatform == Device.Android)
            {
                Device.BeginInvokeOnMainThread(async () => await _VM.GoBack());
            }
            return true;
        }

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // This flag makes repeated Dispose calls do nothing. It is set even when disposal
            // threw, so a failed disposal is not retried.
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        if (BindingContext != null)
                        {
                            _VM.Dispose();
                            _VM = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This follows the standard dispose pattern: the managed cleanup has already run, so
            // finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
