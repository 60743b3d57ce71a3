/*
 * Hosts the Xamarin.Forms app on Android. OnCreate sets immersive mode, registers the hardware
 * scanner receiver and initializes the plugins and Forms. It then builds the AppEngine with the
 * launch URI and device ID, loads App and finally requests Bluetooth permissions. OnPause
 * unregisters the receiver and OnResume registers it again, and scannerReceiverRegistered keeps it
 * from being registered twice. Every receiver step runs only on API level 33 or lower.
 */
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using Xamarin.Essentials;
using System;
using Android.Util;
using IXVOTRO.Messages.HardwareScanner;
using CommunityToolkit.Mvvm.Messaging;
using Android.Content;
using Application = Xamarin.Forms.Application;
using IXVOTRO;
using IXVOTRO.AppEngine;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Xamarin.CommunityToolkit.Helpers;

namespace IXVOTRO.Droid
{
    [Activity(Label = "IXVOTRO", Theme = "@style/SplashTheme", MainLauncher = true, LaunchMode = LaunchMode.SingleTask,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, Icon = "@drawable/IXVOTRO_152_whiteBG", ScreenOrientation = ScreenOrientation.Portrait)]
    
    public class MainActivity : FormsAppCompatActivity
    {

        /// <summary>
        /// Built once in OnCreate and handed to App, carrying the launch command line and the
        /// device ID.
        /// </summary>
        private AppEngine.AppEngine tmp_AppEngineIXVOTRO;

        const string SCAN_ACTION = "scan.rcv.message";
        const string ZEBRA_SCAN_ACTION = "sk.solletia.ixvotro.ZEBRA";
        const string SUNMI_SCAN_ACTION = "sk.solletia.ixvotro.SUNMI";

        HardwareScannerReceiver ScannerReceiver;
        IntentFilter intentFilter;
        /// <summary>
        /// Already true after OnCreate, so the first OnResume skips registering again.
        /// </summary>
        bool scannerReceiverRegistered;
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                int uiOptions = (int)this.Window.DecorView.SystemUiVisibility;
                int newUiOptions = uiOptions;
                // ORs both immersive flags into the current visibility bits, keeping any flags
                // already set.
                newUiOptions |= (int)SystemUiFlags.Immersive;
                newUiOptions |= (int)SystemUiFlags.ImmersiveSticky;
                
                this.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)newUiOptions;
                ScannerReceiver = new HardwareScannerReceiver();
                intentFilter = new IntentFilter();
                intentFilter.AddCategory(Intent.CategoryDefault);
                intentFilter.AddAction(ZEBRA_SCAN_ACTION);
                intentFilter.AddAction(SUNMI_SCAN_ACTION);
                intentFilter.AddAction(SCAN_ACTION);
                
                try
                {
                    // On API levels above 33 the receiver is never registered, here or in
                    // OnResume, so scan broadcasts do not reach it. A failure is swallowed and
                    // leaves the flag false.
                    if ((int)Android.OS.Build.VERSION.SdkInt <= 33){
                        RegisterReceiver(ScannerReceiver, intentFilter);
                        scannerReceiverRegistered = true;
                    }
                } catch { }

                Rg.Plugins.Popup.Popup.Init(this);
                // Essentials is initialized with this activity before the permission request at
                // the end of OnCreate.
                Xamarin.Essentials.Platform.Init(this, savedInstanceState);

                Xamarin.Forms.Forms.Init(this, savedInstanceState);


                ZXing.Net.Mobile.Forms.Android.Platform.Init();
                //Initialize App Engine
                tmp_AppEngineIXVOTRO = new AppEngine.AppEngine();
                //SetCommandLine
                if (this.Intent.Data != null)
                {
                    string tmp_Data_CommandLine = this.Intent.Data.ToString();
                    tmp_AppEngineIXVOTRO.ThisDevice.SetCommandLine(tmp_Data_CommandLine);
                }


                //Device Serial Number
                String tString = GetDeviceSerialumber();
                tmp_AppEngineIXVOTRO.ThisDevice.SerialNumberHardware = tString;

                LoadApplication(new App(tmp_AppEngineIXVOTRO, GetNamedFontSize()));

                // Awaited last, after App is loaded. The result is not checked, so startup
                // finishes whether or not Bluetooth is granted.
                await Permissions.RequestAsync<global::BLEPermission>();

            }
            catch (Exception ex)
            {
                Console.WriteLine($"OnEcreate Error: " + ex);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Forwarding the result to Xamarin.Essentials lets the awaited RequestAsync in
            // OnCreate complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

        }


        /// <summary>
        /// Maps the system font scale to a size name for App. A scale of 0.85 or less gives Small,
        /// exactly 1.0 gives Normal, exactly 1.15 gives Large and 1.30 or more gives Huge. A value
        /// in between, such as 1.1, falls through to Normal, as does a conversion failure.
        /// </summary>
        private string GetNamedFontSize()
        {
            try
            {
                decimal convertedFontSize = Convert.ToDecimal(Android.Content.Res.Resources.System.Configuration.FontScale);
                if (convertedFontSize <= 0.85M)
                {
                    return "Small";
                }
                else if (convertedFontSize == 1.0M)
                {
                    return "Normal";
                }
                else if (convertedFontSize == 1.15M)
                {
                    return "Large";
                }
                else if (convertedFontSize >= 1.30M)
                {
                    return "Huge";
                }
                return "Normal";
            }
            catch
            {
                return "Normal";
            }
        }

        /// <summary>
        /// Returns the Android ID from secure settings rather than a hardware serial, or an empty
        /// string if the lookup throws.
        /// </summary>
        public string GetDeviceSerialumber()
        {
            try
            {
                String androidId = Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                return androidId;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
        protected override void OnResume()
        {
            base.OnResume();

            try
            {
                if ((int)Android.OS.Build.VERSION.SdkInt <= 33 && !scannerReceiverRegistered)
                {
                    // OnCreate already added this action, so the check keeps the filter from
                    // holding it twice.
                    if (!intentFilter.HasAction(SCAN_ACTION)) intentFilter.AddAction(SCAN_ACTION);
                    RegisterReceiver(ScannerReceiver, intentFilter);
                    scannerReceiverRegistered = true;
                }
            }
            catch { }
        }
        protected override void OnPause()
        {
            base.OnPause();
            try
            {
                // The flag is cleared before unregistering, so if UnregisterReceiver throws,
                // OnResume still registers again.
                if ((int)Android.OS.Build.VERSION.SdkInt <= 33)
                {
                    scannerReceiverRegistered = false;
                    UnregisterReceiver(ScannerReceiver);
                }
            }
            catch { }
        }


    }
}
