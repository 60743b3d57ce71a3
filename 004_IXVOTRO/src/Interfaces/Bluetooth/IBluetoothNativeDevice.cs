namespace IXVOTRO.Interfaces.Bluetooth
{
    /// <summary>
    /// Prevedie natívne bluetooth zariadenie platformy na BluetoothDevice aplikácie. Implementuje
    /// ho Android hlavička (DeviceRecognizer); vráti null, ak zariadenie nemá meno.
    /// </summary>
    public interface IBluetoothNativeDevice
    {
        IXVOTRO.Helpers.Bluetooth.BluetoothDevice GetDevice(object u_Device);
    }
}
