/*
 * Settings page that lists Bluetooth devices through a BluetoothDeviceListViewModel, which the
 * constructor creates and sets as the binding context. When the page is left, the view model's
 * device search is stopped. When the page appears again, any selection left on the list is
 * cleared. Errors in these steps are reported through the AppEngine's TrackError instead of being
 * thrown.
 */
using IXVOTRO.UI.SettingsViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BluetoothDeviceListPage : ContentPage
    {
        private const string CONST_ClassName = "BluetoothDeviceListPage";

        private AppEngine.AppEngine _AppEngine;
        private BluetoothDeviceListViewModel _BluetoothDeviceListViewModel;

        public BluetoothDeviceListPage()
        {
            try
            {
                this.InitializeComponent();

                // The engine is resolved before the view model is built, so the catch below can
                // report failures in the later steps.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _BluetoothDeviceListViewModel = new BluetoothDeviceListViewModel();

                this.BindingContext = _BluetoothDeviceListViewModel;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                // StopSearchingBluetoothDevices
                _BluetoothDeviceListViewModel.StopBluetoothSearchDevices();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, "OnDisappearing - " + ex.Message + ".");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // Selection is cleared only once the list has an item source.
                if (fro_SfListView_BluetoothDevices.ItemsSource != null)
                {
                    fro_SfListView_BluetoothDevices.SelectedItems.Clear();
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, "OnAppearing - " + ex.Message + ".");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android, the hardware back press hands navigation to the view model's GoBack,
                // queued on the main thread.
                Device.BeginInvokeOnMainThread(async () => { await _BluetoothDeviceListViewModel.GoBack(); });
            }
            // Returning true marks the press as handled, so Xamarin.Forms does not also run its
            // default back navigation.
            return true;
        }
    }
}
