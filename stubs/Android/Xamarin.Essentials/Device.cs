// Stands in for Xamarin.Essentials (Android) DeviceInfo, DevicePlatform, VersionTracking, Vibration and Browser,
// read from and sent to the stand-in phone (Android.OS.Build, the package manager, the phone's console, intents).
using System;
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Model => Android.OS.Build.Model;

        /// <summary>The device's name; the stand-in phone has no user-given name, so it is its model.</summary>
        public static string Name => Android.OS.Build.Model;
    }

    public readonly struct DevicePlatform
    {
        private readonly string _DevicePlatform;

        private DevicePlatform(string u_DevicePlatform) => _DevicePlatform = u_DevicePlatform;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public override string ToString() => _DevicePlatform;
    }

    public static class VersionTracking
    {
        /// <summary>The app's version name, from the package manager.</summary>
        public static string CurrentVersion =>
            Platform.AppContext.PackageManager.GetPackageInfo(Platform.AppContext.PackageName, 0).VersionName;
    }

    public static class Vibration
    {
        /// <summary>The stand-in phone has no motor: it writes the vibration to its console.</summary>
        public static void Vibrate(double duration) => Console.WriteLine("[vibration] " + duration + " ms");
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1,
    }

    public enum BrowserTitleMode
    {
        Default = 0,
        Show = 1,
        Hide = 2,
    }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchMode LaunchMode { get; set; }
        public BrowserTitleMode TitleMode { get; set; }
        public System.Drawing.Color? PreferredToolbarColor { get; set; }
        public System.Drawing.Color? PreferredControlColor { get; set; }
    }

    public static class Browser
    {
        /// <summary>Opens the address with a VIEW intent.</summary>
        public static Task OpenAsync(string uri, BrowserLaunchOptions options)
        {
            if (string.IsNullOrWhiteSpace(uri))
                throw new ArgumentNullException(nameof(uri));
            Platform.AppContext.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri)));
            return Task.CompletedTask;
        }
    }
}
