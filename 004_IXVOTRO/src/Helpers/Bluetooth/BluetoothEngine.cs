/*
 * Tracks one configured Bluetooth device through the BLE plugin's shared instance and reports its
 * status through ConnectionChanged. The constructor subscribes to the radio-state event and to the
 * adapter's connected, disconnected and connection-lost events. Each handler translates its event
 * into an enm_State value. Radio-state changes are raised whatever the device, while device events
 * are raised only when IsLastPairedDevice matches the device's address with BluetoothDevice.
 * ConnectToPairedDevice builds BluetoothDevice from user settings when it is unset, connects, and
 * then starts range measurement. Exceptions are logged through AppEngine.TrackError and not
 * rethrown. Dispose detaches the four handlers.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Interfaces.Bluetooth;
using IXVOTRO.Interfaces.Database;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.ApplicationEnvironment;
using Plugin.BLE.Abstractions.Contracts;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace IXVOTRO.Helpers.Bluetooth
{
    public class BluetoothEngine : IDisposable
    {
        #region Definiciones...
        #region Constantes...
        private const string CONST_ClassName = "BluetoothEngine";
        #endregion
        #region Vericables Globales...
        /// <summary>
        /// Both of these come from CrossBluetoothLE.Current, the plugin's process-wide instance.
        /// They are public, so other code can read them or replace them.
        /// </summary>
        public IBluetoothLE lc_BluetoothLE;
        public IAdapter lc_BluetoothAdapter;
        /// <summary>
        /// Used to log errors and to read the device identifier and address from the user settings.
        /// </summary>
        private AppEngine.AppEngine _AppEngine;
        /// <summary>
        /// Backing field for BluetoothDevice. It stays null until ConnectToPairedDevice fills it or
        /// a caller assigns it, and IsLastPairedDevice compares against its Address.
        /// </summary>
        private BluetoothDevice prp_BluetoothDevice;
        #endregion

        /// <summary>
        /// Carries one state code. Connected and Disconnected describe the tracked device, and the
        /// BL values describe the radio itself. This class never raises None or Available.
        /// </summary>
        public class
            cls_ConnectionToDeviceActionEventArgs : EventArgs
        {
            //Instancio la referencia para el estado de la conexion
            public enum enm_State
            {
                None = 0,
                Connected = 1,
                Disconnected = 2,
                Available = 5,
                BLOnline = 20,
                BLOffline = 22,
                BLNoPermission = 24
            }
            public enm_State State { get; set; }

            public cls_ConnectionToDeviceActionEventArgs(enm_State u_State)
            {
                State = u_State;
            }
        }
        public delegate void ConnectionToDeviceChangedEventHandler(cls_ConnectionToDeviceActionEventArgs
            ConnectionToDeviceChangesEventArgs);
        /// <summary>
        /// Subscribers receive only the state; no device or error details are passed on.
        /// </summary>
        public event ConnectionToDeviceChangedEventHandler ConnectionChanged;
        #endregion

        #region Constructores..
        public BluetoothEngine(AppEngine.AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
                lc_BluetoothLE = Plugin.BLE.CrossBluetoothLE.Current;
                lc_BluetoothAdapter = Plugin.BLE.CrossBluetoothLE.Current.Adapter;
                // These subscriptions keep a reference from the shared plugin instance to this
                // object until Dispose removes them.
                lc_BluetoothLE.StateChanged += Eh_Ble_StateChanged;
                lc_BluetoothAdapter.DeviceConnectionLost += Eh_Adapter_DeviceConnectionLost;
                lc_BluetoothAdapter.DeviceDisconnected += Eh_Adapter_DeviceDisconnected;
                lc_BluetoothAdapter.DeviceConnected += Eh_BluetoothAdapter_DeviceConnected;
            }
            catch (Exception ex)
            {
                // A failure here is logged rather than thrown, so the object can still be returned
                // with only some of its handlers subscribed.
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - Constructor error: {1}.",
                    CONST_ClassName, ex.Message));
            }
        }
        #endregion

        #region Eventos...
        #region Evento BluetoothLE.StateChanged...
        private void Eh_Ble_StateChanged(object sender, Plugin.BLE.Abstractions.EventArgs.BluetoothStateChangedArgs e)
        {
            try
            {
                // Unknown, Unavailable and Off all map to BLOffline, Unauthorized maps to
                // BLNoPermission, and On maps to BLOnline. Any other state, such as one in
                // transition, raises nothing.
                switch (e.NewState)
                {
                    case Plugin.BLE.Abstractions.Contracts.BluetoothState.Unknown:
                        ConnectionChanged?.Invoke(
                            new cls_ConnectionToDeviceActionEventArgs(cls_ConnectionToDeviceActionEventArgs
                            .enm_State.BLOffline));
                        break;
                    case Plugin.BLE.Abstractions.Contracts.BluetoothState.Unavailable:
                        ConnectionChanged?.Invoke(
                            new cls_ConnectionToDeviceActionEventArgs(cls_ConnectionToDeviceActionEventArgs
                            .enm_State.BLOffline));
                        break;
                    case Plugin.BLE.Abstractions.Contracts.BluetoothState.Unauthorized:
                        ConnectionChanged?.Invoke(
                            new cls_ConnectionToDeviceActionEventArgs(cls_ConnectionToDeviceActionEventArgs
                            .enm_State.BLNoPermission));
                        break;
                    case Plugin.BLE.Abstractions.Contracts.BluetoothState.On:
                        ConnectionChanged?.Invoke(
                            new cls_ConnectionToDeviceActionEventArgs(cls_ConnectionToDeviceActionEventArgs
                            .enm_State.BLOnline));
                        break;
                    case Plugin.BLE.Abstractions.Contracts.BluetoothState.Off:
                        ConnectionChanged?.Invoke(
                            new cls_ConnectionToDeviceActionEventArgs(cls_ConnectionToDeviceActionEventArgs
                            .enm_State.BLOffline));
                        break;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - Eh_Ble_StateChanged: {1}.",
                     CONST_ClassName, ex.Message));
            }
        }
        #endregion
        #region Evento Adapter.DeviceDisconnected...
        private void Eh_Adapter_DeviceDisconnected(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            try
            {
                // Disconnects of devices other than the tracked one are ignored.
                if (IsLastPairedDevice(e.Device))
                {
                    ConnectionChanged?.Invoke(
                        new cls_ConnectionToDeviceActionEventArgs(cls_ConnectionToDeviceActionEventArgs
                        .enm_State.Disconnected));
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format(
                    "{0} - Eh_Adapter_DeviceDisconnected: {1}.", CONST_ClassName, ex.Message));
            }
        }
        #endregion
        #region Evento Adapter.DeviceConnectionLost...
        private void Eh_Adapter_DeviceConnectionLost(object sender,
            Plugin.BLE.Abstractions.EventArgs.DeviceErrorEventArgs e)
        {
            try
            {
                // A lost connection is reported exactly like an orderly disconnect; the error
                // information in e is not forwarded.
                if (IsLastPairedDevice(e.Device))
                {
                    ConnectionChanged?.Invoke(
                        new cls_ConnectionToDeviceActionEventArgs(cls_ConnectionToDeviceActionEventArgs
                        .enm_State.Disconnected));
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format(
                    "{0} - Eh_Adapter_DeviceConnectionLost: {1}.", CONST_ClassName, ex.Message));
            }
        }
        #endregion
        #region Evento Adapter.DeviceConnected...
        private void Eh_BluetoothAdapter_DeviceConnected(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            try
            {
                // Only a connection to the tracked device raises Connected.
                if (IsLastPairedDevice(e.Device))
                {
                    ConnectionChanged?.Invoke(
                        new cls_ConnectionToDeviceActionEventArgs(cls_ConnectionToDeviceActionEventArgs
                        .enm_State.Connected));
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format(
                    "{0} - Eh_Adapter_DeviceConnectionLost: {1}.", CONST_ClassName, ex.Message));
            }
        }
        #endregion
        #endregion

        #region Wrappers
        /// <summary>
        /// A caller can set this before ConnectToPairedDevice. In that case the user settings are
        /// not read, because they are read only while this is null.
        /// </summary>
        public BluetoothDevice BluetoothDevice {
            get { return prp_BluetoothDevice; }
            set { prp_BluetoothDevice = value; }
        }
        #endregion

        #region METODOS...
        #region MÉTODO/ 'ConnectToPairedDevice' - conexion al dispositivo Bluetooth...
        /// <summary>
        /// Connects to the configured device and then starts range measuring. It returns Connect's
        /// result, or an ZalvonoException built from any exception thrown.
        /// </summary>
        public async Task<ZalvonoException> ConnectToPairedDevice()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                // The device is built from the settings only once. Later changes to the settings
                // take effect only if this property is first reset to null.
                if (this.BluetoothDevice == null)
                {
                    //Leo datos de configuración de conexión a dispositivo Bluetooth
                    this.BluetoothDevice = new BluetoothDevice();
                    this.BluetoothDevice.ManufacturerSpecificDataHEXA = _AppEngine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Identifier;
                    this.BluetoothDevice.Address = _AppEngine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Address;
                }

                //Conecto al dispositivo seleccionado
                myEx = await this.BluetoothDevice.Connect();

                // When the connection fails, Connect's result is returned and range measurement is
                // not started.
                if (!myEx.Result)
                    return myEx;

                //Si conecto, comienzo a medir como una forma de prevenir la reconexion
                await this.BluetoothDevice.StartRangeMeasurement();

                return myEx;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format(
                    "{0} - ConnectToPairedDevice: {1}.", CONST_ClassName, ex.Message));
                // Exceptions from Connect or from StartRangeMeasurement both end up here, so a
                // connection that succeeded can still be reported as a failure built from the
                // exception's message.
                return myEx = ZalvonoException.Get(ex.Message);
            }
        }
        #endregion
        #region Metodo/ 'IsLastPairedDevice'...
        private bool IsLastPairedDevice(Plugin.BLE.Abstractions.Contracts.IDevice e)
        {
            try
            {
                // The platform implementation resolved through DependencyService turns the
                // plugin's native handle into a BluetoothDevice that has an Address.
                IBluetoothNativeDevice ibnd = DependencyService.Get<IBluetoothNativeDevice>();
                BluetoothDevice bd = new BluetoothDevice();
                bd = ibnd.GetDevice(e.NativeDevice);
                // The result is true only when the native device resolves and its address equals
                // the tracked one. If BluetoothDevice has not been set, the dereference throws;
                // the catch logs it and returns false.
                if (bd == null)
                    return false;
                else if (bd.Address == this.BluetoothDevice.Address)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format(
                    "{0} - IsLastPairedDevice: {1}.", CONST_ClassName, ex.Message));
                return false;
            }
        }
        #endregion
        #endregion

        #region IDisposable
        /// <summary>
        /// Makes a second call to Dispose do nothing.
        /// </summary>
        private bool disposedValue = false; // Para detectar llamadas redundantes

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    // Detaching stops the shared plugin instance from calling into this object. A
                    // failure here, for example when the constructor left the fields null, is
                    // swallowed so that Dispose does not throw.
                    lc_BluetoothLE.StateChanged -= Eh_Ble_StateChanged;
                    lc_BluetoothAdapter.DeviceConnectionLost -= Eh_Adapter_DeviceConnectionLost;
                    lc_BluetoothAdapter.DeviceDisconnected -= Eh_Adapter_DeviceDisconnected;
                    lc_BluetoothAdapter.DeviceConnected -= Eh_BluetoothAdapter_DeviceConnected;
                }
                catch (Exception) { }

                // The flag is set even if unsubscribing failed, so later calls do not retry.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en Dispose(bool disposing) anterior.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
