// Stand-in for Plugin.BLE's CrossBluetoothLE.Current (assembly Plugin.BLE), which the tree cannot get here.
// Bluetooth LE is a device: the host (or a test) sets the adapter's state and the devices within reach, with
// their advertisement records, services and characteristic values. Scanning raises DeviceDiscovered for each
// device in reach and lasts ScanTimeout or until stopped; connecting finds a device by its id and, as a radio
// does, ends a short time later (CONST_CONNECT_MS), not at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        private static readonly BluetoothLE lc_Current = new BluetoothLE();

        public static IBluetoothLE Current => lc_Current;
    }

    public class BluetoothLE : IBluetoothLE
    {
        private BluetoothState lc_State = BluetoothState.On;

        public event EventHandler<BluetoothStateChangedArgs> StateChanged;

        /// <summary>State of the phone's Bluetooth; setting it raises StateChanged.</summary>
        public BluetoothState State
        {
            get => lc_State;
            set
            {
                if (lc_State == value)
                    return;
                lc_State = value;
                StateChanged?.Invoke(this, new BluetoothStateChangedArgs(value));
            }
        }

        public IAdapter Adapter => BleAdapter;

        public BleAdapter BleAdapter { get; } = new BleAdapter();
    }

    public class BleAdapter : IAdapter
    {
        /// <summary>The time the radio takes to connect to a device in reach.</summary>
        private const int CONST_CONNECT_MS = 300;

        private CancellationTokenSource lc_ScanStop;

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;
        public event EventHandler<DeviceEventArgs> DeviceConnected;
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;
        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;

        /// <summary>Devices within reach of the phone.</summary>
        public List<BleDevice> Devices { get; } = new List<BleDevice>();

        public bool IsScanning => lc_ScanStop != null;
        public int ScanTimeout { get; set; } = 10000;
        public ScanMode ScanMode { get; set; } = ScanMode.Balanced;

        public async Task StartScanningForDevicesAsync(CancellationToken u_CancellationToken = default)
        {
            if (IsScanning)
                return;
            CancellationTokenSource lc_Stop = CancellationTokenSource.CreateLinkedTokenSource(u_CancellationToken);
            lc_ScanStop = lc_Stop;
            try
            {
                if (((BluetoothLE)CrossBluetoothLE.Current).State == BluetoothState.On)
                {
                    foreach (BleDevice mde_Device in Devices.ToList())
                        DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = mde_Device });
                }
                await Task.Delay(ScanTimeout, lc_Stop.Token);
            }
            catch (TaskCanceledException)
            {
            }
            finally
            {
                lc_ScanStop = null;
                lc_Stop.Dispose();
            }
        }

        public Task StopScanningForDevicesAsync()
        {
            lc_ScanStop?.Cancel();
            return Task.CompletedTask;
        }

        public async Task<IDevice> ConnectToKnownDeviceAsync(Guid u_DeviceGuid, CancellationToken u_CancellationToken = default)
        {
            await Task.Delay(CONST_CONNECT_MS, u_CancellationToken);
            BleDevice lc_Device = Devices.FirstOrDefault(mde_Device => mde_Device.Id == u_DeviceGuid);
            if (lc_Device == null || ((BluetoothLE)CrossBluetoothLE.Current).State != BluetoothState.On)
                throw new InvalidOperationException($"Device {u_DeviceGuid} is not within reach.");
            lc_Device.State = DeviceState.Connected;
            DeviceConnected?.Invoke(this, new DeviceEventArgs { Device = lc_Device });
            return lc_Device;
        }

        public Task DisconnectDeviceAsync(IDevice u_Device)
        {
            if (u_Device is BleDevice lc_Device && lc_Device.State == DeviceState.Connected)
            {
                lc_Device.State = DeviceState.Disconnected;
                DeviceDisconnected?.Invoke(this, new DeviceEventArgs { Device = lc_Device });
            }
            return Task.CompletedTask;
        }

        /// <summary>The device goes out of reach or off while connected.</summary>
        public void LoseConnection(BleDevice u_Device)
        {
            if (u_Device.State != DeviceState.Connected)
                return;
            u_Device.State = DeviceState.Disconnected;
            DeviceConnectionLost?.Invoke(this, new DeviceErrorEventArgs { Device = u_Device });
        }
    }

    public class BleDevice : IDevice
    {
        public Guid Id { get; set; }
        public DeviceState State { get; internal set; } = DeviceState.Disconnected;
        /// <summary>The platform's own device object, as the platform's device recognizer reads it.</summary>
        public object NativeDevice { get; set; }
        public List<AdvertisementRecord> Records { get; } = new List<AdvertisementRecord>();
        public IReadOnlyList<AdvertisementRecord> AdvertisementRecords => Records;
        public List<BleService> Services { get; } = new List<BleService>();

        public Task<IService> GetServiceAsync(Guid u_Id, CancellationToken u_CancellationToken = default)
        {
            if (State != DeviceState.Connected)
                throw new InvalidOperationException("The device is not connected.");
            return Task.FromResult<IService>(Services.FirstOrDefault(mde_Service => mde_Service.Id == u_Id));
        }
    }

    public class BleService : IService
    {
        public Guid Id { get; set; }
        public List<BleCharacteristic> Characteristics { get; } = new List<BleCharacteristic>();

        public Task<ICharacteristic> GetCharacteristicAsync(Guid u_Id)
        {
            return Task.FromResult<ICharacteristic>(Characteristics.FirstOrDefault(mde_Characteristic => mde_Characteristic.Id == u_Id));
        }
    }

    public class BleCharacteristic : ICharacteristic
    {
        private bool lc_Updating;

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        public Guid Id { get; set; }
        public byte[] Value { get; private set; } = new byte[0];

        /// <summary>The device changes the value; subscribers get ValueUpdated while updates run.</summary>
        public void SetValue(byte[] u_Value)
        {
            Value = u_Value ?? new byte[0];
            if (lc_Updating)
                ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
        }

        public Task<byte[]> ReadAsync(CancellationToken u_CancellationToken = default) => Task.FromResult(Value);

        public Task StartUpdatesAsync()
        {
            lc_Updating = true;
            return Task.CompletedTask;
        }

        public Task StopUpdatesAsync()
        {
            lc_Updating = false;
            return Task.CompletedTask;
        }
    }
}
