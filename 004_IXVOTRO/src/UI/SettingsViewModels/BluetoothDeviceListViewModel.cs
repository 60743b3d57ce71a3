/*
 * Scans for Bluetooth LE devices and lists only those whose complete 16-bit UUID list equals a
 * fixed hex string, with duplicates removed by manufacturer-specific data. The constructor
 * resolves the app engine, builds the commands and queues a first scan on the main thread, and the
 * search command runs the same scan again. PullToRefreshIsRunning is the refresh indicator and
 * also the guard that keeps scans from overlapping. Choosing a listed device opens a detail page
 * for it, and any page kept from an earlier choice is disposed first.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Essentials;
using Plugin.BLE;

using IXVOTRO.Resources.Language;
using IXVOTRO.Helpers.Bluetooth;
using IXVOTRO.Interfaces.Bluetooth;
using IXVOTRO.UI.SettingsPages;
using CommunityToolkit.Mvvm.Messaging;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Contracts;
using System.Linq;

namespace IXVOTRO.UI.SettingsViewModels
{
    public class BluetoothDeviceListViewModel : BaseViewModel
    {

        #region Properties - Consts

        /// <summary>
        /// Checked with an exact ordinal string comparison against UuidsComplete16HEXA, so case and
        /// separator must match exactly.
        /// </summary>
        const string CONST_BT_SkenerHEXA = "FE-E7";

        #endregion

        #region Properties - Commands

        ICommand mprp_BackCommand;
        public ICommand BackCommand { get => mprp_BackCommand; private set { if (object.Equals(mprp_BackCommand, value)) { return; } mprp_BackCommand = value; OnPropertyChanged("BackCommand"); } }

        ICommand mprp_SearchBluetoothDevicesCommand;
        public ICommand SearchBluetoothDevicesCommand { get => mprp_SearchBluetoothDevicesCommand; private set { if (object.Equals(mprp_SearchBluetoothDevicesCommand, value)) { return; } mprp_SearchBluetoothDevicesCommand = value; OnPropertyChanged("SearchBluetoothDevicesCommand"); } }

        #endregion

        #region Properties - ObservableCollections

        /// <summary>
        /// One instance is created here, and each scan clears and refills it rather than replacing
        /// it, so bound views keep the same collection.
        /// </summary>
        ObservableCollection<BluetoothDevice> prp_BluetoothDevice_List = new ObservableCollection<BluetoothDevice>();

        #endregion


        /// <summary>
        /// Constructor 
        /// </summary>
        public BluetoothDeviceListViewModel()
        {
            try
            {
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                InitializeCommands();
                // The scan is queued, not awaited, so the constructor returns before it starts;
                // errors inside it are logged by StartBluetoothSearchDevices, not by this catch.
                Device.BeginInvokeOnMainThread(async () => { await StartBluetoothSearchDevices(); });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - AboutViewModel Constructor: {1}.", getClassName(), e.Message));
            }
        }

        #region Properties

        #region Properties - PullToRefresh

        //Loader
        bool _PullToRefreshIsRunning;
        /// <summary>
        /// StartBluetoothSearchDevices sets this to true on entry and clears it in its finally
        /// block; StopBluetoothSearchDevices also clears it.
        /// </summary>
        public bool PullToRefreshIsRunning
        {
            get => _PullToRefreshIsRunning;
            set
            {
                if (_PullToRefreshIsRunning == value)
                    return;

                _PullToRefreshIsRunning = value;
                OnPropertyChanged("PullToRefreshIsRunning");
            }
        }

        #endregion

        #region Properties - OC Lists

        public ObservableCollection<BluetoothDevice> BluetoothDevice_List
        {
            get => prp_BluetoothDevice_List;
            set
            {
                // Equals here compares references, so assigning the same collection instance
                // raises no notification.
                if (Equals(BluetoothDevice_List, value))
                    return;

                prp_BluetoothDevice_List = value;
                OnPropertyChanged("BluetoothDevice_List");
            }
        }

        #endregion

        #region Properties - OC Selected Item

        BluetoothDevice prp_BluetoothDevice_Selected;
        /// <summary>
        /// Keeps the page opened by the last selection so that the next selection can dispose it
        /// before creating a new one.
        /// </summary>
        BluetoothDevicePage BluetoothDevicePage;
        public BluetoothDevice BluetoothDevice_Selected
        {
            get => prp_BluetoothDevice_Selected; set
            {
                if (Equals(prp_BluetoothDevice_Selected, value))
                    return;

                try
                {
                    // While IsRunning is set, the new value is neither stored nor navigated to,
                    // and the finally block still clears IsRunning on this path.
                    if (IsRunning)
                        return;

                    prp_BluetoothDevice_Selected = value;
                    OnPropertyChanged("BluetoothDevice_Selected");

                    // Clearing the selection stores and announces null but opens no page.
                    if (value == null)
                        return;

                    // Page creation and the push run later on the main thread, so an exception
                    // there is not caught by the surrounding try.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if(BluetoothDevicePage == null)
                        {
                            BluetoothDevicePage = new BluetoothDevicePage(value);
                        }
                        else
                        {
                            BluetoothDevicePage.Dispose();
                            BluetoothDevicePage = null;
                            BluetoothDevicePage = new BluetoothDevicePage(value);
                        }
                        await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(BluetoothDevicePage, false);
                    });

                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - BluetoothDevice_Selected: {1}.", getClassName(), e.Message));
                }
                finally
                {
                    IsRunning = false;
                }

            }
        }

        #endregion

        #endregion

        #region Methods

        void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => await GoBack());
                SearchBluetoothDevicesCommand = new Command(async () => await StartBluetoothSearchDevices());

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - InitializeCommands: {1}.", getClassName(), e.Message));
            }
        }

        public async Task StartBluetoothSearchDevices()
        {
            // Declared before the try so that finally can detach it; on paths that leave before it
            // is assigned, finally removes null, which leaves the event unchanged.
            EventHandler<DeviceEventArgs> lc_DeviceDiscovered = null;
            try
            {
                // The finally block still runs on this early return.
                if (PullToRefreshIsRunning)
                {
                    return;
                }

                PullToRefreshIsRunning = true;
                OnPropertyChanged("PullToRefreshIsRunning");
                // Results from earlier scans are dropped, so the list shows only what this scan
                // finds.
                BluetoothDevice_List.Clear();

                if (Device.RuntimePlatform == Device.Android)
                {
                    // On Android, location-when-in-use permission is requested if it is not
                    // granted, but the result of the request is not checked and scanning goes on
                    // either way.
                    PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

                    if (status == PermissionStatus.Denied || status == PermissionStatus.Disabled || status == PermissionStatus.Restricted || status == PermissionStatus.Unknown)
                        await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                }

                var _Ble = CrossBluetoothLE.Current;
                // Off, Unknown and Unavailable only show a long alert asking the user to check
                // Bluetooth; the method does not return, and the scan is still attempted.
                if (_Ble.State == Plugin.BLE.Abstractions.Contracts.BluetoothState.Off
                    || _Ble.State == Plugin.BLE.Abstractions.Contracts.BluetoothState.Unknown
                    || _Ble.State == Plugin.BLE.Abstractions.Contracts.BluetoothState.Unavailable

                    )
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DependencyService.Get<Interfaces.Message.IMessage>().LongAlert(String.Format("Skontrolujte stav bluetoothu v zariadení, pravdepodobne je vypnutý."));
                    });
                }

                IAdapter adapter = CrossBluetoothLE.Current.Adapter;

                // The handler is attached for this scan only and detached in finally when it
                // ends, so the shared adapter does not keep it (and this view model) after it.
                lc_DeviceDiscovered = (object s, DeviceEventArgs a) =>
                {
                    BluetoothDevice tmp_Device = new BluetoothDevice();

                    // A null from the platform service means the native device could not be
                    // converted, and that advertisement is ignored.
                    tmp_Device = DependencyService.Get<IBluetoothNativeDevice>().GetDevice(a.Device.NativeDevice);

                    if (tmp_Device == null)
                        return;

                    // Fills the hex properties that the UUID filter and the duplicate check below
                    // read.
                    tmp_Device.ConvertAdvertismentRecords(a.Device.AdvertisementRecords);

                    if (tmp_Device.UuidsComplete16HEXA != CONST_BT_SkenerHEXA)
                        return;

                    // An advertisement whose manufacturer data string is already in the list is
                    // dropped, so two devices with equal data appear once.
                    if (BluetoothDevice_List.Any(BTDevice => BTDevice.ManufacturerSpecificDataHEXA == tmp_Device.ManufacturerSpecificDataHEXA))
                        return;

                    BluetoothDevice_List.Add(tmp_Device);
                    OnPropertyChanged("BluetoothDevice_List");
                };
                adapter.DeviceDiscovered += lc_DeviceDiscovered;

                adapter.ScanMode = ScanMode.Balanced;
                // The timeout is in milliseconds; the awaited scan returns when it stops, so the
                // flag stays set for about 15 seconds unless the scan is stopped earlier.
                adapter.ScanTimeout = 15000;
                await adapter.StartScanningForDevicesAsync();

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - StartBluetoothSearchDevices: {1}.", getClassName(), e.Message));
            }
            finally
            {
                // Reads the same shared adapter as the local variable, so the handler attached
                // above is removed here.
                CrossBluetoothLE.Current.Adapter.DeviceDiscovered -= lc_DeviceDiscovered;
                PullToRefreshIsRunning = false;
            }
        }

        /// <summary>
        /// Returns at once when no scan is running; in both cases finally clears
        /// PullToRefreshIsRunning.
        /// </summary>
        public async Task StopBluetoothSearchDevices()
        {
            try
            {

                IAdapter adapter = CrossBluetoothLE.Current.Adapter;

                if (!adapter.IsScanning)
                {
                    return;
                }

                await adapter.StopScanningForDevicesAsync();

                await Task.Delay(20);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - StopBluetoothSearchDevices: {1}.", getClassName(), e.Message));
            }
            finally
            {
                PullToRefreshIsRunning = false;
            }
        }

        #endregion
    }
}
