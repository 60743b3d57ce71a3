/*
 * Backs the detail page for one Bluetooth device: it shows the connection state, switches between
 * connecting and disconnecting, and displays values the device reports through its Scanned event.
 * After a successful connect, the device becomes the engine's current device, its manufacturer
 * data and address are saved in user settings, and range measurement starts. Page_Appearing and
 * Page_Dissapearing attach and detach the Scanned handler, and Dispose detaches it as well.
 * IsRunning keeps a second tap from starting a second connect or disconnect.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;

using Xamarin.Forms;
using Plugin.BLE.Abstractions;
using IXVOTRO.AppEngine;
using IXVOTRO.Resources.Language;
using IXVOTRO.Helpers.Bluetooth;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.Common;
using Solletia.Basic.Exceptions;

namespace IXVOTRO.UI.SettingsViewModels
{
	public class BluetoothDeviceViewModel : BaseViewModel, IDisposable
	{

        #region Properties - Commands

        ICommand mprp_BackCommand;
        public ICommand BackCommand { get => mprp_BackCommand; private set { if (object.Equals(mprp_BackCommand, value)) { return; } mprp_BackCommand = value; OnPropertyChanged("BackCommand"); } }

        ICommand mprp_ConnectCommand;
        public ICommand ConnectCommand { get => mprp_ConnectCommand; private set { if (object.Equals(mprp_ConnectCommand, value)) { return; } mprp_ConnectCommand = value; OnPropertyChanged("ConnectCommand"); } }


        ICommand mprp_TestCommand;
        public ICommand TestCommand { get => mprp_TestCommand; private set { if (object.Equals(mprp_TestCommand, value)) { return; } mprp_TestCommand = value; OnPropertyChanged("TestCommand"); } }

        #endregion

        #region Properties - 

        BluetoothDevice mprp_Bluetooth_Device;
        public BluetoothDevice Bluetooth_Device { get => mprp_Bluetooth_Device; set { if (object.Equals(mprp_Bluetooth_Device, value)) { return; } mprp_Bluetooth_Device = value; OnPropertyChanged("Bluetooth_Device"); } }

        string prp_ScannedValue;
        public string ScannedValue { get => prp_ScannedValue; set { if (String.Equals(prp_ScannedValue, value, StringComparison.Ordinal)) { return; } prp_ScannedValue = value; OnPropertyChanged("ScannedValue"); } }

        string lc_currentScannedValue = String.Empty;


        string prp_Device_Status;
        public string Device_Status { get => prp_Device_Status; set { if (String.Equals(prp_Device_Status, value, StringComparison.Ordinal)) { return; } prp_Device_Status = value; OnPropertyChanged("Device_Status"); } }

        string prp_Device_ActionText;
        public string Device_ActionText { get => prp_Device_ActionText; set { if (String.Equals(prp_Device_ActionText, value, StringComparison.Ordinal)) { return; } prp_Device_ActionText = value; OnPropertyChanged("Device_ActionText"); } }


        /// <summary>
        /// Computed on each read: green when connected, red otherwise; the
        /// IsBluetoothDeviceConnected setter raises the change that makes bindings read it again.
        /// </summary>
        public Color LabelConectedColor
        {
            get
            {
                if (IsBluetoothDeviceConnected)
                    return Color.FromHex("#519A25");
                else
                    return Color.FromHex("#BE4646");
            }
        }

        bool prp_IsBluetoothDeviceConnected;
        /// <summary>
        /// Starts as false whatever Bluetooth_Device.State is; only ConnectToBTDevice changes it.
        /// </summary>
        public bool IsBluetoothDeviceConnected
        {
            get
            {
                return prp_IsBluetoothDeviceConnected;
            }
            set
            {
                if (prp_IsBluetoothDeviceConnected == value)
                    return;
                prp_IsBluetoothDeviceConnected = value;
                OnPropertyChanged("LabelConectedColor");
                OnPropertyChanged("IsBluetoothDeviceConnected");
            }
        }

        #endregion

        public BluetoothDeviceViewModel(BluetoothDevice u_Device)
        {
            try
            {
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                InitializeCommands();

                // Assigned after the commands exist; Device_Update reads its State next, so a null
                // device throws inside Device_Update and is logged there.
                Bluetooth_Device = u_Device;

                Device_Update();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - BluetoothDeviceViewModel Constructor: {1}.", getClassName(), e.Message));
            }
        }

        #region Methods

        void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => await GoBack());

                ConnectCommand = new Command(async () => await ConnectToBTDevice());

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - InitializeCommands: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Only Connected shows the connected status with a disconnect action; Disconnected and
        /// every other state show disconnected with a connect action. Runs from the constructor and
        /// after every connect attempt.
        /// </summary>
        void Device_Update()
        {
            try
            {
                switch (Bluetooth_Device.State)
                {
                    case DeviceState.Disconnected:

                        Device_Status = AppResources.lbl_Bluetooth_StatusDisconnected;
                        Device_ActionText = AppResources.lbl_Connect;
                        break;
                    case DeviceState.Connected:
                        Device_Status = AppResources.lbl_Bluetooth_StatusConnected;
                        Device_ActionText = AppResources.lbl_Bluetooth_Disconnect;
                        break;
                    default:
                        Device_Status = AppResources.lbl_Bluetooth_StatusDisconnected;
                        Device_ActionText = AppResources.lbl_Connect;
                        break;
                }

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - DeviceStatus_Update: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Toggles the connection: a Connected device is disconnected, any other state leads to a
        /// connect.
        /// </summary>
        public async Task ConnectToBTDevice()
        {
            // Checked before the try, so a tap while busy returns without the finally block
            // clearing the flag held by the running call.
            if (IsRunning)
                return;

            // Used as the result object: Result false marks a failure, and Message holds its text.
            ZalvonoException lc_ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                IsRunning = true;

                if (Bluetooth_Device.State == DeviceState.Connected)
                {
                    lc_ZalvonoException = await Bluetooth_Device.Disconnect();
                    // On failure an error popup is shown and the method returns; finally still
                    // refreshes the labels and clears IsRunning.
                    if (!lc_ZalvonoException.Result)
                    {
                        ShowErrorPopup(ZalvonoException.Get(String.Format("Chyba pri odpojení od bluetooth zariadenia. '{0}'", lc_ZalvonoException.Message)));
                        return;
                    }

                    // The toast, the flag and clearing ScannedValue are queued to the main thread,
                    // and the method returns without waiting for them.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ShowSuccessToastPopup(AppResources.lbl_Bluetooth_StatusDisconnected);

                        IsBluetoothDeviceConnected = false;

                        ScannedValue = "";
                    });

                    return;
                }

                lc_ZalvonoException = await Bluetooth_Device.Connect();

                if (!lc_ZalvonoException.Result)
                {
                    ShowErrorPopup(ZalvonoException.Get(String.Format("Chyba pri pripojení k bluetooth zariadeniu. '{0}'", lc_ZalvonoException.Message)));
                    return;
                }

                // The engine device is set and settings are saved before range measurement starts,
                // so if StartRangeMeasurement throws, the settings stay saved and
                // IsBluetoothDeviceConnected stays false.
                _AppEngine.BTEngine.BluetoothDevice = Bluetooth_Device;

                _AppEngine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Identifier = Bluetooth_Device.ManufacturerSpecificDataHEXA;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Address = Bluetooth_Device.Address;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.Save();


                await Bluetooth_Device.StartRangeMeasurement();
                ShowSuccessToastPopup(String.Format("Úspešne pripojené k zariadeniu {0}.", Bluetooth_Device.Name));
                IsBluetoothDeviceConnected = true;

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - GoBack: {1}.", getClassName(), e.Message));
            }
            finally
            {
                // Labels are refreshed from the device's actual state on every outcome, including
                // failures and exceptions.
                Device_Update();
                IsRunning = false;
            }
        }

        /// <summary>
        /// Each Page_Appearing adds one subscription, so calls must come in pairs with this one for
        /// the handler to run only once per event.
        /// </summary>
        public void Page_Dissapearing()
        {
            try
            {

                if (Bluetooth_Device != null)
                    Bluetooth_Device.Scanned -= Eh_DeviceScanned;
            }
            catch (Exception) { }
        }

        public void Page_Appearing()
        {
            try
            {
                if (Bluetooth_Device != null)
                    Bluetooth_Device.Scanned += Eh_DeviceScanned;
            }
            catch (Exception) { }
        }

        void Eh_DeviceScanned(BluetoothDevice.cls_ScanningActionEventArgs u_DeviceActionEventArgs)
        {
            try
            {
                // Copies the reported value into the bound property; the setter ignores a value
                // equal to the current one.
                ScannedValue = u_DeviceActionEventArgs.Value;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - Eh_DeviceScanned: {1}.", getClassName(), e.Message));
            }
        }



        #region Reader - IDisposable Support

        /// <summary>
        /// Cleanup only detaches the Scanned handler; disposedValue makes repeated calls no-ops,
        /// and exceptions here are swallowed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        if (Bluetooth_Device != null)
                            Bluetooth_Device.Scanned -= Eh_DeviceScanned;
                    }
                }
                catch (Exception) { }

                disposedValue = true;
            }
        }

        bool disposedValue = false;

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


        #endregion
    }
}
