// Stands in for Mono.Android's Android.App: Activity with its attribute, Application (the app's context: its
// package, data folder, assets and resources) and Instrumentation, through which the stand-in phone calls an
// activity's lifecycle methods as Android does.
using System;
using System.IO;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        /// <summary>The activity the launcher starts.</summary>
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : ContextWrapper
    {
        public Activity()
        {
            Application.EnsureCreated(GetType().Assembly);
            Window = new Window(this);
        }

        public Intent Intent { get; set; }

        public Window Window { get; }

        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>The back key; by default it finishes the activity.</summary>
        public virtual void OnBackPressed() => Finish();

        public virtual void Finish() => IsFinishing = true;

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>Asks the user for runtime permissions; the answer comes later through OnRequestPermissionsResult.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            new Handler(Looper.MainLooper).Post(() =>
                OnRequestPermissionsResult(requestCode, permissions, GrantPermissions(permissions)));
        }

        internal void PerformCreate(Bundle u_Bundle) => OnCreate(u_Bundle);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
    }

    public class Instrumentation
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);
        public void CallActivityOnStart(Activity activity) => activity.PerformStart();
        public void CallActivityOnResume(Activity activity) => activity.PerformResume();
        public void CallActivityOnPause(Activity activity) => activity.PerformPause();
        public void CallActivityOnStop(Activity activity) => activity.PerformStop();
        public void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();
    }

    /// <summary>
    /// The app: its package name (the app assembly's name in lower case), version, private data folder under the
    /// stand-in phone's storage (the user's local data folder), assets (the Assets folder beside the app assembly)
    /// and resources (the app's Resource class).
    /// </summary>
    public class Application : ContextWrapper
    {
        private static Application s_Application;

        private readonly ApplicationInfo _ApplicationInfo;
        private readonly AssetManager _Assets;
        private readonly Resources _Resources;
        private readonly PackageManager _PackageManager;
        private readonly string _PackageName;

        private Application(Assembly u_AppAssembly)
        {
            _PackageName = u_AppAssembly.GetName().Name.ToLowerInvariant();
            VersionName = u_AppAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0]
                ?? u_AppAssembly.GetName().Version.ToString();
            string lc_DataDir = Path.Combine(DeviceStorage.Root, "data", _PackageName);
            Directory.CreateDirectory(lc_DataDir);
            _ApplicationInfo = new ApplicationInfo { DataDir = lc_DataDir };
            _Assets = new AssetManager(Path.Combine(Path.GetDirectoryName(u_AppAssembly.Location), "Assets"));
            _Resources = new Resources(u_AppAssembly);
            _PackageManager = new PackageManager(this);
        }

        /// <summary>The app's context; before any activity, the app is the process's entry assembly.</summary>
        public static Context Context
        {
            get
            {
                EnsureCreated(Assembly.GetEntryAssembly() ?? typeof(Application).Assembly);
                return s_Application;
            }
        }

        internal string VersionName { get; }

        public override string PackageName => _PackageName;
        public override ApplicationInfo ApplicationInfo => _ApplicationInfo;
        public override AssetManager Assets => _Assets;
        public override Resources Resources => _Resources;
        public override PackageManager PackageManager => _PackageManager;

        internal static void EnsureCreated(Assembly u_AppAssembly)
        {
            lock (typeof(Application))
            {
                if (s_Application == null)
                    s_Application = new Application(u_AppAssembly);
            }
        }
    }

    /// <summary>Where the stand-in phone keeps its data: a folder under the user's local data folder.</summary>
    internal static class DeviceStorage
    {
        public static string Root => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "AndroidHost");
    }
}
