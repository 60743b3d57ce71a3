/*
 * Drives the app's Bluetooth engine against the CrossBluetoothLE adapter. A scanner device is
 * added, the engine connects to the paired device named in the user settings, and the test then
 * drops the link and turns Bluetooth off while collecting the ConnectionChanged states. The
 * finally block disposes the engine, removes the device and turns the adapter back on, because the
 * adapter is shared process-wide.
 */
using System;
using System.Collections.Generic;
using IXVOTRO.Helpers.Bluetooth;
using IXVOTRO.Interfaces.Bluetooth;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Xamarin.Forms;
using Xunit;

namespace IXVOTRO.Tests.Core
{
    /// <summary>The Bluetooth engine with the paired scanner through the Plugin.BLE stand-in: connecting to it,
    /// losing it and Bluetooth going off are reported.</summary>
    [Collection("Core")]
    public class BluetoothTests
    {
        /// <summary>Plays the platform's device recognizer: the native device is the scanner's address.</summary>
        public sealed class AddressRecognizer : IBluetoothNativeDevice
        {
            /// <summary>
            /// Any object that is not a string gives null, so only the address strings that the
            /// test adds are recognised as devices.
            /// </summary>
            public BluetoothDevice GetDevice(object u_Device) => u_Device is string lc_Address ? new BluetoothDevice { Name = "Scanner", Address = lc_Address } : null;
        }

        public BluetoothTests() { CoreHost.Start(); }

        [Fact]
        public void PairedScanner_Connects_ThenLossAndBluetoothOffAreReported()
        {
            BluetoothLE lc_Phone = (BluetoothLE)CrossBluetoothLE.Current;
            lc_Phone.State = BluetoothState.On;
            // The last sixteen hex digits of this Guid match BTDevice_Identifier below, and the
            // native device string matches BTDevice_Address.
            BleDevice lc_Scanner = new BleDevice { Id = new Guid("00000000-0000-0000-1234-56789abcdef0"), NativeDevice = "AA:BB:CC:DD:EE:FF" };
            lc_Phone.BleAdapter.Devices.Add(lc_Scanner);
            DependencyService.Register<IBluetoothNativeDevice, AddressRecognizer>();
            AppEngine.AppEngine lc_Engine = CoreEngine.New(true, "");
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Identifier = "12-34-56-78-9A-BC-DE-F0";
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.BTDevice_Address = "AA:BB:CC:DD:EE:FF";
            List<BluetoothEngine.cls_ConnectionToDeviceActionEventArgs.enm_State> lc_Reported = new List<BluetoothEngine.cls_ConnectionToDeviceActionEventArgs.enm_State>();
            lc_Engine.BTEngine.ConnectionChanged += e => lc_Reported.Add(e.State);
            try
            {
                // The first Result waits for the task, and the second is the success flag of the
                // value it returns.
                Assert.True(lc_Engine.BTEngine.ConnectToPairedDevice().Result.Result);
                Assert.Equal(DeviceState.Connected, lc_Scanner.State);
                lc_Phone.BleAdapter.LoseConnection(lc_Scanner);
                lc_Phone.State = BluetoothState.Off;

                // The states must arrive in this order, once each: Connected, then Disconnected
                // from the lost link, then BLOffline from the adapter going off.
                Assert.Equal(new[] { BluetoothEngine.cls_ConnectionToDeviceActionEventArgs.enm_State.Connected,
                    BluetoothEngine.cls_ConnectionToDeviceActionEventArgs.enm_State.Disconnected,
                    BluetoothEngine.cls_ConnectionToDeviceActionEventArgs.enm_State.BLOffline }, lc_Reported);
            }
            finally
            {
                lc_Engine.BTEngine.Dispose();
                lc_Phone.BleAdapter.Devices.Remove(lc_Scanner);
                lc_Phone.State = BluetoothState.On;
            }
        }
    }
}
