/*
 * Android implementation of IBluetoothNativeDevice. It converts a platform Bluetooth device,
 * passed as object, into the app's own BluetoothDevice model, copying the name and address. It
 * returns null for unnamed devices and for any input that fails the conversion.
 */
using System;
using IXVOTRO.Interfaces.Bluetooth;

[assembly: Xamarin.Forms.Dependency(typeof(IXVOTRO.Droid.PlatformSpecific.Bluetooth.DeviceRecognizer))]

namespace IXVOTRO.Droid.PlatformSpecific.Bluetooth
{
    public class DeviceRecognizer : IBluetoothNativeDevice
    {
        public IXVOTRO.Helpers.Bluetooth.BluetoothDevice GetDevice(object u_Device)
        {
            IXVOTRO.Helpers.Bluetooth.BluetoothDevice _BluetoothDevice = null;

            try
            {
                // A value that is not an Android BluetoothDevice throws here; the catch logs it
                // and the method returns null.
                Android.Bluetooth.BluetoothDevice _Device = (Android.Bluetooth.BluetoothDevice)u_Device;

                // Devices that report no name are dropped by returning null.
                if (_Device.Name is null)
                    return null;

                _BluetoothDevice = new IXVOTRO.Helpers.Bluetooth.BluetoothDevice() { 
                    Name = _Device.Name,
                    Address = _Device.Address, 
                    // BondState tells pairing, not connection; a device the scan found is not connected yet.
                    State = Plugin.BLE.Abstractions.DeviceState.Disconnected};

                return _BluetoothDevice;

            }
            catch (Exception u_Ex)
            {
                System.Console.WriteLine(u_Ex.Message);
            }

            return _BluetoothDevice;
        }
    }
}
