/*
 * Shows one Bluetooth device through a view model built from it and forwards page lifecycle events
 * to that view model. Appearing and disappearing call matching view model hooks, the Android back
 * button goes to the view model's own back navigation, and disposal releases the view model.
 * Caught failures are reported through the app engine's error tracking, not rethrown.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.Bluetooth;
using IXVOTRO.UI.SettingsViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BluetoothDevicePage : ContentPage, IDisposable
    {
        #region	Constants		

        private const String CONST_ClassName = "BluetoothDevicePage";

        #endregion

        #region	Variables

        /// <summary>
        /// Resolved from the dependency service in the constructor and used only to report caught
        /// errors.
        /// </summary>
        private AppEngine.AppEngine _AppEngine;
        /// <summary>
        /// Built per page from the device passed in and set as the binding context, so the XAML
        /// bindings read from it.
        /// </summary>
        private BluetoothDeviceViewModel _BluetoothDeviceViewModel;

        /// <summary>
        /// Guards Dispose so the view model is disposed at most once.
        /// </summary>
        private bool disposedValue;

        #endregion

        #region	Constructors	

        /// <summary>
        /// Constructor of the page
        /// </summary>
        public BluetoothDevicePage(BluetoothDevice u_Device)
        {

            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _BluetoothDeviceViewModel = new BluetoothDeviceViewModel(u_Device);

                this.BindingContext = _BluetoothDeviceViewModel;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex,
                    TraceEventType.Error,
                    3,
                    String.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }
        #endregion

        #region	Methods
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // An exception from the view model hook is logged, so the page still appears.
            try
            {
                _BluetoothDeviceViewModel.Page_Appearing();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, "OnAppearing - " + ex.Message + ".");
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                _BluetoothDeviceViewModel.Page_Dissapearing();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, "OnDisappearing - " + ex.Message + ".");
            }
        }

        /// <summary>
        /// Returning true marks the press as handled, so default back navigation never runs on any
        /// platform; only Android runs GoBack, queued on the main thread because this override
        /// cannot await.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == "Android")
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _BluetoothDeviceViewModel.GoBack();
                });
            }

            return true;
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        _BluetoothDeviceViewModel.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - Dispose: {1}.", CONST_ClassName, ex.Message));
                }
                // Set even when disposing throws, so later calls do not retry it.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
