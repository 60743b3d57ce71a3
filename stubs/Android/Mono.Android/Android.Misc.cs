// Stands in for Mono.Android's smaller parts that 005 uses: Android.Bluetooth (a device and its bond state),
// Android.Provider.Settings.Secure (the device's Android id, made once and kept in the phone's storage),
// Android.Manifest permissions, Android.Net.Uri and the Android.Runtime attributes and resource id manager.
using System;
using System.IO;
using Android.App;
using Android.Content;

namespace Android.Bluetooth
{
    public enum Bond
    {
        None = 10,
        Bonding = 11,
        Bonded = 12,
    }

    public class BluetoothDevice
    {
        /// <summary>A remote device as the Bluetooth stack reports it (made by the Bluetooth stand-ins).</summary>
        public BluetoothDevice(string address, string name, Bond bondState)
        {
            Address = address;
            Name = name;
            BondState = bondState;
        }

        public string Address { get; }
        public string Name { get; }
        public Bond BondState { get; }
    }
}

namespace Android.Provider
{
    public sealed class Settings
    {
        public sealed class Secure
        {
            public const string AndroidId = "android_id";

            private static readonly object s_Lock = new object();

            /// <summary>
            /// A secure setting. The Android id is a random 64-bit number in hex, made on first use and kept in
            /// the phone's storage, so it stays the same between runs.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId)
                    return null;
                lock (s_Lock)
                {
                    string lc_File = Path.Combine(DeviceStorage.Root, "android_id");
                    if (File.Exists(lc_File))
                        return File.ReadAllText(lc_File).Trim();
                    byte[] lc_Bytes = new byte[8];
                    new Random().NextBytes(lc_Bytes);
                    string lc_Id = BitConverter.ToString(lc_Bytes).Replace("-", "").ToLowerInvariant();
                    Directory.CreateDirectory(DeviceStorage.Root);
                    File.WriteAllText(lc_File, lc_Id);
                    return lc_Id;
                }
            }
        }
    }
}

namespace Android
{
    public class Manifest
    {
        public class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string _Text;

        private Uri(string u_Text) => _Text = u_Text;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => _Text;
    }
}

namespace Android.Runtime
{
    /// <summary>Marks a parameter whose int values the binding turned into an enum.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    /// <summary>
    /// Keeps the ids of library resources in step with the app's. On the stand-in phone the app's Resource class
    /// is the only resource table, so its ids stand as they are.
    /// </summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
