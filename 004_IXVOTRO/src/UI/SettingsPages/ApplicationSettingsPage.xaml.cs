/*
 * Settings page that creates its view model, makes it the binding context, and sends the Android
 * back button to the view model's asynchronous GoBack on the main thread. Disposing the page
 * disposes the view model once, and errors in construction or disposal are reported through the
 * engine taken from the dependency service.
 */
using IXVOTRO.UI.SettingsViewModels;

using System;
using System.Diagnostics;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplicationSettingsPage : ContentPage, IDisposable
    {
        private const string CONST_ClassName = nameof(ApplicationSettingsPage);
        private AppEngine.AppEngine _AppEngine;
        private ApplicationSettingsViewModel _VM;

        public ApplicationSettingsPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VM = new ApplicationSettingsViewModel();
                BindingContext = _VM;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 3, $@"{CONST_ClassName} - Constructor: {Ex.Message}.");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _VM.GoBack();
                });
            }
            // Returning true consumes the back press on every platform, so leaving the page
            // happens only through GoBack, and on other platforms the press does nothing here.
            return true;
        }

        #region IDisposable Support
        bool disposedValue = false;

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
                catch (Exception Ex)
                {
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 3, $@"{CONST_ClassName} - Dispose: {Ex.Message}.");
                }
                // This is set even when disposal threw, so a later Dispose call does not try
                // again.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
