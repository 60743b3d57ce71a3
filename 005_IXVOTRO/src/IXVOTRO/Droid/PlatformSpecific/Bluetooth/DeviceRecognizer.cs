using System;
using IXVOTRO.Interfaces.Bluetooth;

namespace IXVOTRO.Droid.PlatformSpecific.Bluetooth
{
    public class DeviceRecognizer : IBluetoothNativeDevice
    {
        public IXVOTRO.Helpers.Bluetooth.BluetoothDevice GetDevice(object u_Device)
        {
            IXVOTRO.Helpers.Bluetooth.BluetoothDevice _BluetoothDevice = null;

            try
            {
                // Throws for anything other than an Android BluetoothDevice; the catch then
                // returns null.
                Android.Bluetooth.BluetoothDevice _Device = (Android.Bluetooth.BluetoothDevice)u_Device;

                // Devices without a name are skipped and give null.
                if (_Device.Name is null)
                    return null;

                _BluetoothDevice = new IXVOTRO.Helpers.Bluetooth.BluetoothDevice() { 
                    Name = _Device.Name,
                    Address = _Device.Address, 
                    State = _Device.BondState};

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
