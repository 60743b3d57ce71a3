/*
 * Wraps one BLE device found by scanning. Its advertisement data are stored as hex text, and
 * Connect either builds a connection id from that data (Android) or uses Address (iOS), then
 * connects through the shared CrossBluetoothLE adapter. After a successful Connect, BLEDevice is
 * used to read the battery level and to receive measurement notifications, which
 * CharacteristicOnValueUpdated joins into carriage-return-terminated values raised through
 * Scanned. The expected order is ConvertAdvertismentRecords before Connect, Connect before the
 * battery and measurement calls, and StartRangeMeasurement before StopRangeMeasurement or
 * Disconnect. Each connection method catches its exceptions and reports the outcome in the
 * returned ZalvonoException.
 */
using IXVOTRO.WebServiceConnector.Requests;
using Solletia.Basic.Exceptions;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;

namespace IXVOTRO.Helpers.Bluetooth
{
    /// <summary>
    /// IXVOTRO - BLE zariadenie a  jeho vlastnosti
    /// </summary>
    public class BluetoothDevice : IDisposable
    {
        #region "Fields"

        /// <summary>
        /// Collects text from measurement chunks that arrived without a trailing carriage return.
        /// It is emptied each time a terminated value is raised.
        /// </summary>
        private string lc_currentScannedValue;
        /// <summary>
        /// StartRangeMeasurement sets these two fields and StopRangeMeasurement clears them.
        /// Dispose also detaches the handler from the characteristic.
        /// </summary>
        private IService lc_ServiceMeasurement;
        private ICharacteristic lc_MeasurementCharacteristic;
        /// <summary>
        /// Makes Dispose(bool) run its body only once.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// All four UUIDs are 16-bit values placed on the Bluetooth base UUID. The last two are the
        /// standard Battery Service and its Battery Level characteristic.
        /// </summary>
        internal static Guid UUID_SERVICE_MEASURE = new Guid("0000feea-0000-1000-8000-00805f9b34fb");
        internal static Guid UUID_SERVICE_MEASURE_CHARACTERISTIC_READ = new Guid("00002aa1-0000-1000-8000-00805f9b34fb");
        internal static Guid UUID_Battery_Service = new Guid("0000180F-0000-1000-8000-00805f9b34fb");
        internal static Guid UUID_Battery_Level = new Guid("00002a19-0000-1000-8000-00805f9b34fb");

        #endregion
        #region "Events"

        // "SCAN" deklaracie event delegata a event
        /// <summary>
        /// Event delegate pre event dost. skenovanie.
        /// </summary>
        /// <param name="DeviceChangesEventArgs"></param>
        /// 
        public delegate void ScanningChangesEventHandler(cls_ScanningActionEventArgs DeviceChangesEventArgs);

        /// <summary>
        /// Event dostupnost BLE zariadenia
        /// </summary>
        public event ScanningChangesEventHandler Scanned;

        /// <summary>
        /// Event args type obsahujuci aktualne data o dostupnost device.
        /// </summary>
        public class cls_ScanningActionEventArgs : EventArgs
        {
            /// <summary>
            /// Holds one complete measurement value, without its terminating carriage return.
            /// </summary>
            public String Value { get; set; }
            public cls_ScanningActionEventArgs(String u_Value)
            {
                Value = u_Value;
            }
        }

        #endregion
        #region "Properties"

        /// <summary>
        /// Connect sets this from the adapter's result. It is null until then, and the battery and
        /// measurement methods return a failure while it is null.
        /// </summary>
        public IDevice BLEDevice { get; set; }

        /// <summary>
        /// Name of the device
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// System identifikator bluetooth device.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Identifikator aminu
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// The four HEXA-style properties hold raw advertisement bytes as BitConverter text: two
        /// uppercase hex digits per byte, separated by dashes. For example, bytes 0x0A, 0xFF give
        /// "0A-FF".
        /// </summary>
        public string UuidsComplete16HEXA { get; set; }

        public string CompleteLocalNameHEXA { get; set; }

        public string ManufacturerSpecificDataHEXA { get; set; }

        public string PowerLevel { get; set; }

        /// <summary>
        /// This class copies it from BLEDevice.State only after Connect and Disconnect.
        /// </summary>
        public DeviceState State { get; set; }

        /// <summary>
        /// Filled by GetBatteryStatus and stays 0 until that method succeeds.
        /// </summary>
        public UInt16 BatteryLevel { get; set; }

        /// <summary>
        /// Records of other types are ignored, and a later record of the same type overwrites an
        /// earlier one. Properties with no matching record keep their previous values, and Connect
        /// on Android needs ManufacturerSpecificDataHEXA to be set here.
        /// </summary>
        public void ConvertAdvertismentRecords(IReadOnlyList<AdvertisementRecord> u_AdvertisementRecord_List)
        {
            foreach (var mde_Record in u_AdvertisementRecord_List)
            {
                if (mde_Record.Type == AdvertisementRecordType.UuidsComplete16Bit)
                {
                    UuidsComplete16HEXA = BitConverter.ToString(mde_Record.Data, 0);
                }
                else if(mde_Record.Type == AdvertisementRecordType.CompleteLocalName)
                {
                    CompleteLocalNameHEXA = BitConverter.ToString(mde_Record.Data, 0);
                }
                else if (mde_Record.Type == AdvertisementRecordType.ManufacturerSpecificData)
                {
                    ManufacturerSpecificDataHEXA = BitConverter.ToString(mde_Record.Data, 0);
                }
                else if (mde_Record.Type == AdvertisementRecordType.TxPowerLevel)
                {
                    PowerLevel = BitConverter.ToString(mde_Record.Data, 0);
                }
            }
        }

        #endregion
        #region "Connection"

        /// <summary>
        /// Connect to device
        /// </summary>
        /// <returns></returns>
        public async Task<ZalvonoException> Connect()
        {
            // Failures are returned as an ZalvonoException, never thrown. Result becomes true only
            // after the connect call has returned.
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                // On platforms other than Android and iOS this stays Guid.Empty, and the connect
                // is attempted with that empty id.
                Guid mde_GuidIdentifier = new Guid();
                IAdapter mde_Adapter = CrossBluetoothLE.Current.Adapter;

                // ANDROID identifikator je nestanovny do nadviazania pripojenia
                if (ManufacturerSpecificDataHEXA == String.Empty || ManufacturerSpecificDataHEXA == null)
                {
                    myEx = ZalvonoException.Get("Chyba pri pripojení k zariadeniu, chybný typ identifikátora zariadenia.", 1, ZalvonoException.enm_ExceptionTypes.SystemInformation);
                    return myEx;
                }

                if (Device.RuntimePlatform == "Android")
                {
                    // Example: eight bytes of manufacturer data give text such as
                    // "AA-BB-CC-DD-EE-FF-00-11". Characters 0–4 yield "AABB", the text from index
                    // 6 yields "CCDDEEFF0011", and the id becomes
                    // 00000000-0000-0000-AABB-CCDDEEFF0011. With other lengths, Substring or the
                    // Guid constructor throws, and the catch below returns that as a failure.
                    String mde_SerialNumberPart01 = ManufacturerSpecificDataHEXA.Substring(0, 5);
                    mde_SerialNumberPart01 = mde_SerialNumberPart01.Replace("-", "");

                    String mde_SerialNumberPart02 = ManufacturerSpecificDataHEXA.Substring(6, (ManufacturerSpecificDataHEXA.Length - 6));
                    mde_SerialNumberPart02 = mde_SerialNumberPart02.Replace("-", "");

                    // Identifier is assigned only on this Android path; on iOS it keeps whatever
                    // value it had.
                    Identifier = $"{"00000000-0000-0000-" + mde_SerialNumberPart01 + "-" + mde_SerialNumberPart02}";
                    mde_GuidIdentifier = new Guid(Identifier);
                }
                else if (Device.RuntimePlatform ==  "iOS")
                {
                    // On iOS the Address text must already be in Guid format; otherwise the
                    // constructor throws and the failure is returned.
                    mde_GuidIdentifier = new Guid(Address);
                }

                var mde_BLE_Device = await mde_Adapter.ConnectToKnownDeviceAsync(mde_GuidIdentifier);
                // The returned device replaces any earlier BLEDevice.
                this.BLEDevice = mde_BLE_Device;

                this.State = this.BLEDevice.State;
                myEx.Result = true;

                return myEx;
            }
            catch (Exception ex)
            {
                // Every exception, including a rejected identifier format, ends up here, and only
                // its message is kept.
                myEx = ZalvonoException.Get(ex.Message, 1, ZalvonoException.enm_ExceptionTypes.SystemInformation);
                return myEx;
            }
        }

        /// <summary>
        /// Stops measurement notifications, then disconnects through the shared adapter. It fails
        /// early when Connect has not set BLEDevice.
        /// </summary>
        public async Task<ZalvonoException> Disconnect()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                if (this.BLEDevice == null)
                {
                    myEx = ZalvonoException.Get($"Chyba pri odpojení BT zariadnia.", 1, ZalvonoException.enm_ExceptionTypes.SystemInformation);
                    return myEx;
                }

                // stop skenovania BT zariadenia
                await this.StopRangeMeasurement();

                // The result of stopping measurement is not checked. The disconnect goes ahead
                // even when measurement was never started or stopping it failed.
                IAdapter mde_Adapter = CrossBluetoothLE.Current.Adapter;

                await mde_Adapter.DisconnectDeviceAsync(BLEDevice);
                this.State = this.BLEDevice.State;
                myEx.Result = true;
                return myEx;
            }
            catch (Exception ex)
            {
                myEx = ZalvonoException.Get($"Chyba pri odpojení BT zariadnia. {ex.Message}", 1, ZalvonoException.enm_ExceptionTypes.SystemInformation);
                return myEx;
            }
        }

        /// <summary>
        /// Reads the Battery Level characteristic into BatteryLevel. It needs BLEDevice to be set
        /// by Connect.
        /// </summary>
        public async Task<ZalvonoException> GetBatteryStatus()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();
            try
            {
                if (this.BLEDevice == null)
                    return ZalvonoException.Get("Device not set.", 0, ZalvonoException.enm_ExceptionTypes.SystemInformation);

                var mde_BatteryService
                    = await this.BLEDevice.GetServiceAsync(UUID_Battery_Service);
                var mde_BatteryCharacteristic = await mde_BatteryService.GetCharacteristicAsync(UUID_Battery_Level);

                var mde_Result = await mde_BatteryCharacteristic.ReadAsync();

                // At most the first two bytes of the value are copied into a zeroed two-byte
                // buffer, so an empty value gives 0. BitConverter reads the buffer in the
                // platform's byte order: on a little-endian device a single byte 0x55 becomes
                // [0x55, 0x00], which is 85.
                Byte[] mde_Data = new Byte[2];
                Byte[] mde_Value = mde_BatteryCharacteristic.Value;
                Array.Copy(mde_Value, mde_Data, Math.Min(mde_Value.Length, mde_Data.Length));
                BatteryLevel = BitConverter.ToUInt16(mde_Data, 0);

                myEx.Result = true;
                return myEx;
            }
            catch (Exception myException)
            {
                myEx = ZalvonoException.Get(myException.Message, 1, ZalvonoException.enm_ExceptionTypes.SystemInformation);
                return myEx;
            }
        }

        /// <summary>
        /// Start rozsahu meracieho zariadenia SmartRulerX.
        /// Nastavi Sluzbu a charakteristiku rozsahu a zaciatok pocuvania vlastnosti.
        /// </summary>
        /// <returns></returns>
        internal async Task<ZalvonoException> StartRangeMeasurement()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                if (this.BLEDevice == null)
                    return ZalvonoException.Get("Device not set.", 0, ZalvonoException.enm_ExceptionTypes.SystemInformation);

                // The service and characteristic are kept in fields so StopRangeMeasurement and
                // Dispose can reach them.
                lc_ServiceMeasurement
                    = await this.BLEDevice.GetServiceAsync(UUID_SERVICE_MEASURE);
                lc_MeasurementCharacteristic = await lc_ServiceMeasurement.GetCharacteristicAsync(UUID_SERVICE_MEASURE_CHARACTERISTIC_READ);
                // Removing the handler first stops repeated starts from attaching it twice, which
                // would raise each Scanned value twice.
                lc_MeasurementCharacteristic.ValueUpdated -= CharacteristicOnValueUpdated;
                lc_MeasurementCharacteristic.ValueUpdated += CharacteristicOnValueUpdated;
                // Notifications start only after the handler is attached, so the first chunks
                // already reach it.
                await lc_MeasurementCharacteristic.StartUpdatesAsync();

                myEx.Result = true;
                return myEx;
            }
            catch (Exception myException)
            {
                myEx = ZalvonoException.Get(myException.Message, 1, ZalvonoException.enm_ExceptionTypes.SystemInformation);
                return myEx;
            }
        }

        /// <summary>
        /// Zastave rozsrahu a zastavi pocuvanie vlastnosti skenovania bluetooth
        /// </summary>
        /// <returns></returns>
        internal async Task<ZalvonoException> StopRangeMeasurement()
        {
            ZalvonoException myEx = ZalvonoException.GetDefault();

            try
            {
                if (this.BLEDevice == null)
                    return ZalvonoException.Get("Device not set.", 0, ZalvonoException.enm_ExceptionTypes.SystemInformation);

                // Needs StartRangeMeasurement to have set the characteristic. The handler is
                // detached before updates stop, and both fields are then cleared so a later start
                // fetches them again.
                lc_MeasurementCharacteristic.ValueUpdated -= CharacteristicOnValueUpdated;
                await lc_MeasurementCharacteristic.StopUpdatesAsync();
                lc_MeasurementCharacteristic = null;
                lc_ServiceMeasurement = null;
                myEx.Result = true;
                return myEx;
            }
            catch (Exception myException)
            {
                myEx = ZalvonoException.Get(myException.Message, 1, ZalvonoException.enm_ExceptionTypes.SystemInformation);
                return myEx;
            }
        }
        #endregion
        #region "Event methodsQ"

        /// <summary>
        /// Zachytenie a spracovanie udalosti zmeny aktualnych nameranych zostatkovych dat z BT zariadenia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="characteristicUpdatedEventArgs"></param>
        private void CharacteristicOnValueUpdated(object sender, Plugin.BLE.Abstractions.EventArgs.CharacteristicUpdatedEventArgs characteristicUpdatedEventArgs)
        {
            try
            {
                Byte[] mde_Bytes = characteristicUpdatedEventArgs.Characteristic.Value;

                String mde_ASCIIValue = System.Text.Encoding.UTF8.GetString(mde_Bytes);

                // Chunks are decoded as UTF-8 and joined until one ends in a carriage return.
                // Example: chunks "12." then "5\r" give one Scanned value "12.5", and a single
                // chunk "7\r" gives "7".
                if (mde_ASCIIValue.EndsWith("\r"))
                {
                    if (lc_currentScannedValue is null || lc_currentScannedValue == String.Empty)
                    {
                        // Drops the final character, the carriage return, before raising the
                        // event.
                        mde_ASCIIValue = String.Concat(mde_ASCIIValue.Reverse().Skip(1).Reverse());
                        Scanned?.Invoke(new cls_ScanningActionEventArgs(mde_ASCIIValue));
                    }
                    else
                    {
                        mde_ASCIIValue = String.Concat(mde_ASCIIValue.Reverse().Skip(1).Reverse());
                        Scanned?.Invoke(new cls_ScanningActionEventArgs(lc_currentScannedValue + mde_ASCIIValue));
                    }
                    // Reset so the next value starts from empty.
                    lc_currentScannedValue = String.Empty;
                    return;
                }
                lc_currentScannedValue += mde_ASCIIValue;
            }
            catch (Exception ex)
            {
                // Exceptions, including those thrown by Scanned handlers, are only written to the
                // console. In that case the reset above is skipped, so the gathered text stays and
                // prefixes the next value.
                System.Console.WriteLine(ex.Message);
            }
        }

        #endregion
        #region "Dispose"
        /// <summary>
        /// Only detaches the measurement handler; it neither stops updates nor disconnects. An
        /// exception here, for example when no measurement was started and the field is null, is
        /// swallowed, and the object is marked disposed either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // Unsubscribe
                        lc_MeasurementCharacteristic.ValueUpdated -= CharacteristicOnValueUpdated;

                    }
                }
                catch (Exception)
                {
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // Zakazanie nemenneho kodu
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
