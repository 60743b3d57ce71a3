// Stand-in for Plugin.BLE's contracts, enums and event arguments (assembly Plugin.BLE), which the tree cannot get
// here: the members the tree calls on the Bluetooth LE service, its adapter, devices, services and
// characteristics. BLE.cs holds the device side that implements them.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions
{
    /// <summary>
    /// This stub has only two states, so a device goes straight from Disconnected to Connected.
    /// Plugin.BLE's DeviceState also has Connecting and Limited.
    /// </summary>
    public enum DeviceState
    {
        Disconnected,
        Connected
    }

    public enum AdvertisementRecordType
    {
        UuidsComplete16Bit = 0x03,
        CompleteLocalName = 0x09,
        TxPowerLevel = 0x0A,
        ManufacturerSpecificData = 0xFF
    }

    /// <summary>One record of a device's advertisement.</summary>
    public class AdvertisementRecord
    {
        public AdvertisementRecord(AdvertisementRecordType u_Type, byte[] u_Data)
        {
            Type = u_Type;
            Data = u_Data;
        }

        public AdvertisementRecordType Type { get; }
        public byte[] Data { get; }
    }
}

namespace Plugin.BLE.Abstractions.Contracts
{
    /// <summary>
    /// Plugin.BLE also has TurningOn and TurningOff among these states, so On and Off here have
    /// different numeric values than in the library.
    /// </summary>
    public enum BluetoothState
    {
        Unknown,
        Unavailable,
        Unauthorized,
        On,
        Off
    }

    public enum ScanMode
    {
        Balanced
    }

    public interface IBluetoothLE
    {
        event EventHandler<BluetoothStateChangedArgs> StateChanged;
        BluetoothState State { get; }
        IAdapter Adapter { get; }
    }

    public interface IAdapter
    {
        event EventHandler<DeviceEventArgs> DeviceDiscovered;
        event EventHandler<DeviceEventArgs> DeviceConnected;
        event EventHandler<DeviceEventArgs> DeviceDisconnected;
        event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        bool IsScanning { get; }
        int ScanTimeout { get; set; }
        ScanMode ScanMode { get; set; }
        Task StartScanningForDevicesAsync(CancellationToken u_CancellationToken = default);
        Task StopScanningForDevicesAsync();
        Task<IDevice> ConnectToKnownDeviceAsync(Guid u_DeviceGuid, CancellationToken u_CancellationToken = default);
        Task DisconnectDeviceAsync(IDevice u_Device);
    }

    public interface IDevice
    {
        DeviceState State { get; }
        object NativeDevice { get; }
        IReadOnlyList<AdvertisementRecord> AdvertisementRecords { get; }
        Task<IService> GetServiceAsync(Guid u_Id, CancellationToken u_CancellationToken = default);
    }

    public interface IService
    {
        Task<ICharacteristic> GetCharacteristicAsync(Guid u_Id);
    }

    public interface ICharacteristic
    {
        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;
        byte[] Value { get; }
        Task<byte[]> ReadAsync(CancellationToken u_CancellationToken = default);
        Task StartUpdatesAsync();
        Task StopUpdatesAsync();
    }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
    public class BluetoothStateChangedArgs : System.EventArgs
    {
        /// <summary>
        /// This stub takes only the new state, while Plugin.BLE's arguments also carry OldState.
        /// </summary>
        public BluetoothStateChangedArgs(BluetoothState u_NewState)
        {
            NewState = u_NewState;
        }

        public BluetoothState NewState { get; }
    }

    public class DeviceEventArgs : System.EventArgs
    {
        public IDevice Device { get; set; }
    }

    public class DeviceErrorEventArgs : DeviceEventArgs
    {
    }

    public class CharacteristicUpdatedEventArgs : System.EventArgs
    {
        public CharacteristicUpdatedEventArgs(ICharacteristic u_Characteristic)
        {
            Characteristic = u_Characteristic;
        }

        public ICharacteristic Characteristic { get; }
    }
}

// The tree imports this namespace too and calls nothing from it.
namespace Plugin.BLE.Abstractions.Extensions { internal static class NamespaceMarker { } }
