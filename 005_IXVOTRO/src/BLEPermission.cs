/*
 * Defines a Xamarin.Essentials permission that asks the user at runtime for both Bluetooth scan
 * and Bluetooth connect on Android when it is requested.
 */
using System.Collections.Generic;
using Xamarin.Essentials;

public class BLEPermission : Xamarin.Essentials.Permissions.BasePlatformPermission
{
    public override (string androidPermission, bool isRuntime)[] RequiredPermissions
    {
        get    {
            var details = new List<(string, bool)>();


                details.Add((global::Android.Manifest.Permission.BluetoothScan, true));
                details.Add((global::Android.Manifest.Permission.BluetoothConnect, true));




            return details.ToArray();
        }
    }
}
