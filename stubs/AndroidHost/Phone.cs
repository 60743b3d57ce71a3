// Stands in for the Android phone: the main thread (a looper), the launcher that starts the app's activity and
// calls its lifecycle as Android does (OnCreate, OnStart, OnResume; on leaving OnPause, OnStop, OnDestroy), the
// screen (the shown page written out whenever it settles on something new, and after each command), the touch
// screen and keyboard (tap, type, pick in a picker's dialog, swipe a list row), the back key, the hardware barcode
// scanner (a broadcast), the camera (a code held in front of it) and a Bluetooth barcode scanner in reach.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    public sealed class Phone
    {
        /// <summary>The action of the broadcast the hardware scanner sends, with the code as bytes in the extra "barocode".</summary>
        public const string SCAN_ACTION = "scan.rcv.message";

        /// <summary>The phone's commands, as its help line shows them.</summary>
        public const string COMMANDS = "Commands: tap TEXT-or-NAME | type NAME TEXT | pick NAME CHOICE | swipe TEXT-or-NAME left|right | scan CODE"
            + " | camera CODE | btscan CODE | back | quit";

        private const int CONST_POLL_MS = 150;
        private const int CONST_SETTLED_POLLS = 3;
        private const int CONST_MAX_WAIT_MS = 15000;

        private readonly TextWriter _Output;
        private readonly Instrumentation _Instrumentation = new Instrumentation();
        private readonly object _Lock = new object();
        private Handler _Main;
        private Activity _Activity;
        private volatile bool _Closed;
        private bool _PrintRequested;
        private int _Requests;
        private string _LastPrinted;

        /// <summary>
        /// The Bluetooth barcode scanner in reach (Plugin.BLE's device): it advertises the scanner service (16-bit
        /// UUID FE-E7) and its address in the manufacturer data, of which the device id is made (as Plugin.BLE makes it
        /// from the address on Android); each code it reads goes out, ended by CR, on its measure characteristic.
        /// </summary>
        private readonly BleDevice _BluetoothScanner = new BleDevice
        {
            Id = new Guid("00000000-0000-0000-0000-00a0c0ffee01"),
            NativeDevice = new Android.Bluetooth.BluetoothDevice("00:A0:C0:FF:EE:01", "Barcode Scanner", Android.Bluetooth.Bond.None),
        };
        private readonly BleCharacteristic _BluetoothScannerOut = new BleCharacteristic { Id = new Guid("00002aa1-0000-1000-8000-00805f9b34fb") };

        public Phone(TextWriter u_Output)
        {
            _Output = u_Output;
            BleService lc_Measure = new BleService { Id = new Guid("0000feea-0000-1000-8000-00805f9b34fb") };
            lc_Measure.Characteristics.Add(_BluetoothScannerOut);
            _BluetoothScanner.Services.Add(lc_Measure);
            _BluetoothScanner.Records.Add(new AdvertisementRecord(AdvertisementRecordType.UuidsComplete16Bit, new byte[] { 0xFE, 0xE7 }));
            _BluetoothScanner.Records.Add(new AdvertisementRecord(AdvertisementRecordType.ManufacturerSpecificData, new byte[] { 0x00, 0x00, 0x00, 0xA0, 0xC0, 0xFF, 0xEE, 0x01 }));
            ((BluetoothLE)CrossBluetoothLE.Current).BleAdapter.Devices.Add(_BluetoothScanner);
        }

        /// <summary>The activity the launcher starts: the one marked [Activity(MainLauncher = true)].</summary>
        public static Type FindLauncherActivity(Assembly u_App) =>
            u_App.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        /// <summary>
        /// Starts the activity with the calling thread as the main thread, runs the commands read from the input
        /// (one a line) until "quit" or its end, then closes the app. Returns 1 when the app crashed.
        /// </summary>
        public int Run(Type u_ActivityType, TextReader u_Input)
        {
            Looper.PrepareMainLooper();
            _Main = new Handler(Looper.MainLooper);
            _Main.Post(() => Launch(u_ActivityType));
            new Thread(() => WatchScreen()) { IsBackground = true, Name = "screen" }.Start();
            new Thread(() => ReadCommands(u_Input)) { IsBackground = true, Name = "input" }.Start();
            try
            {
                Looper.Loop();
                return 0;
            }
            catch (Exception ex)
            {
                Looper.MainLooper.Quit();
                lock (_Lock)
                    _Output.WriteLine("The app stopped: " + ex);
                return 1;
            }
            finally
            {
                _Closed = true;
            }
        }

        private void Launch(Type u_ActivityType)
        {
            _Activity = (Activity)Activator.CreateInstance(u_ActivityType);
            _Activity.Intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            _Instrumentation.CallActivityOnCreate(_Activity, null);
            _Instrumentation.CallActivityOnStart(_Activity);
            _Instrumentation.CallActivityOnResume(_Activity);
        }

        private void Close()
        {
            if (_Activity != null)
            {
                _Instrumentation.CallActivityOnPause(_Activity);
                _Instrumentation.CallActivityOnStop(_Activity);
                _Instrumentation.CallActivityOnDestroy(_Activity);
            }
            Looper.MainLooper.Quit();
        }

        private void ReadCommands(TextReader u_Input)
        {
            WaitForScreen();
            string lc_Line;
            while (!_Closed && (lc_Line = u_Input.ReadLine()) != null)
            {
                lc_Line = lc_Line.Trim();
                if (lc_Line == "quit")
                    break;
                string lc_Answer = OnMain(() => Execute(lc_Line));
                if (!string.IsNullOrEmpty(lc_Answer))
                    lock (_Lock)
                        _Output.WriteLine(lc_Answer);
                if (OnMain(() => _Activity?.IsFinishing ?? false))
                    break;
                WaitForScreen();
            }
            _Main.Post(Close);
        }

        /// <summary>Runs one command on the main thread; returns what the phone says about it (null: nothing).</summary>
        private string Execute(string u_Line)
        {
            string[] lc_Parts = u_Line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string lc_Verb = lc_Parts.Length > 0 ? lc_Parts[0] : string.Empty;
            string lc_Rest = lc_Parts.Length > 1 ? lc_Parts[1].Trim() : string.Empty;
            switch (lc_Verb)
            {
                case "":
                    return null;
                case "back":
                    _Activity.OnBackPressed();
                    return null;
                case "scan":
                    Application.Context.SendBroadcast(new Intent(SCAN_ACTION).PutExtra("barocode", Encoding.UTF8.GetBytes(lc_Rest)));
                    return null;
                case "camera":
                    ZXing.Mobile.MobileBarcodeScanner.PresentCode(lc_Rest);
                    return null;
                case "btscan":
                    if (_BluetoothScanner.State != DeviceState.Connected)
                        return "The Bluetooth scanner is not connected.";
                    // The scanner sends from its own radio thread, not the phone's main thread.
                    Task.Run(() => _BluetoothScannerOut.SetValue(Encoding.UTF8.GetBytes(lc_Rest + "\r")));
                    return null;
                case "swipe":
                    int lc_Last = lc_Rest.LastIndexOf(' ');
                    return lc_Last < 0 || !Enum.TryParse(lc_Rest.Substring(lc_Last + 1), true, out Xamarin.Forms.SwipeDirection lc_Direction)
                        ? "swipe TEXT-or-NAME left|right" : ReadScreen().Swipe(lc_Rest.Substring(0, lc_Last).Trim(), lc_Direction);
                case "tap":
                    return ReadScreen().Tap(lc_Rest);
                case "type":
                    string[] lc_NameText = lc_Rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    return lc_NameText.Length == 0 ? "type NAME TEXT" : ReadScreen().TypeInto(lc_NameText[0], lc_NameText.Length > 1 ? lc_NameText[1] : string.Empty);
                case "pick":
                    string[] lc_NameChoice = lc_Rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    return lc_NameChoice.Length < 2 ? "pick NAME CHOICE" : ReadScreen().Pick(lc_NameChoice[0], lc_NameChoice[1]);
                default:
                    return COMMANDS;
            }
        }

        private Screen ReadScreen() => Screen.Read(Xamarin.Forms.Application.Current, (_Activity as FormsAppCompatActivity)?.Dialogs);

        /// <summary>Asks for the screen to be written once it has settled, and waits for it.</summary>
        private void WaitForScreen()
        {
            lock (_Lock)
            {
                _PrintRequested = true;
                _Requests++;
                while (_PrintRequested && !_Closed)
                    Monitor.Wait(_Lock, CONST_POLL_MS);
            }
        }

        /// <summary>
        /// Reads the screen every few moments; writes it when it has stayed the same for a while and differs from
        /// what was last written, or when a command waits for it (then at the latest after CONST_MAX_WAIT_MS).
        /// </summary>
        private void WatchScreen()
        {
            string lc_Previous = null;
            int lc_Same = 0;
            int lc_Waited = 0;
            int lc_Request = 0;
            while (!_Closed)
            {
                Thread.Sleep(CONST_POLL_MS);
                string lc_Text = OnMain(() => ReadScreen().ToString());
                if (lc_Text == null)
                    continue;
                lc_Same = lc_Text == lc_Previous ? lc_Same + 1 : 0;
                lc_Previous = lc_Text;
                lock (_Lock)
                {
                    // What a command waits for is read after it ran.
                    if (lc_Request != _Requests)
                    {
                        lc_Request = _Requests;
                        lc_Same = 0;
                    }
                    lc_Waited = _PrintRequested ? lc_Waited + CONST_POLL_MS : 0;
                    bool lc_Settled = lc_Same >= CONST_SETTLED_POLLS;
                    if ((_PrintRequested && (lc_Settled || lc_Waited >= CONST_MAX_WAIT_MS)) || (lc_Settled && lc_Text != _LastPrinted))
                    {
                        _Output.Write(lc_Text);
                        _Output.Flush();
                        _LastPrinted = lc_Text;
                        _PrintRequested = false;
                        Monitor.PulseAll(_Lock);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the function on the main thread and waits for its result (default when the phone is closed). What it
        /// throws stops the app, as an exception on Android's main thread does.
        /// </summary>
        private T OnMain<T>(Func<T> u_Function)
        {
            T lc_Result = default;
            ManualResetEventSlim lc_Done = new ManualResetEventSlim();
            if (!_Main.Post(() => { lc_Result = u_Function(); lc_Done.Set(); }))
                return default;
            while (!lc_Done.Wait(CONST_POLL_MS))
                if (_Closed)
                    return default;
            return lc_Result;
        }
    }
}
