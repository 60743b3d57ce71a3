// Stands in for Mono.Android's Android.Content (Context, Intent, IntentFilter, BroadcastReceiver, ContentResolver)
// and Android.Content.PM (the activity attribute values, permissions, package info). Broadcasts go through one
// registry for the whole phone and reach each matching receiver on the main thread, as on Android.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public abstract class Context
    {
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> s_Receivers = new List<(BroadcastReceiver, IntentFilter)>();
        private static readonly HashSet<string> s_GrantedPermissions = new HashSet<string>();
        private static readonly ContentResolver s_ContentResolver = new ContentResolver();

        public virtual string PackageName => Application.Context.PackageName;

        public virtual ApplicationInfo ApplicationInfo => Application.Context.ApplicationInfo;

        public virtual AssetManager Assets => Application.Context.Assets;

        public virtual Resources Resources => Application.Context.Resources;

        public virtual PackageManager PackageManager => Application.Context.PackageManager;

        public virtual ContentResolver ContentResolver => s_ContentResolver;

        /// <summary>Registers (or re-registers with a new filter) a receiver for broadcasts that match the filter.</summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (s_Receivers)
            {
                s_Receivers.RemoveAll(r => r.Receiver == receiver);
                s_Receivers.Add((receiver, filter));
            }
            // This always returns null; Android returns a matching sticky broadcast when there is
            // one.
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (s_Receivers)
            {
                if (s_Receivers.RemoveAll(r => r.Receiver == receiver) == 0)
                    throw new ArgumentException("Receiver not registered: " + receiver);
            }
        }

        /// <summary>Delivers the intent to every registered receiver whose filter matches, later, on the main thread.</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            BroadcastReceiver[] lc_Targets;
            lock (s_Receivers)
                lc_Targets = s_Receivers.Where(r => r.Filter.Matches(intent)).Select(r => r.Receiver).ToArray();
            foreach (BroadcastReceiver lc_Receiver in lc_Targets)
                new Handler(Looper.MainLooper).Post(() => lc_Receiver.OnReceive(this, intent));
        }

        /// <summary>
        /// Starts the activity that handles the intent. The stand-in phone has no other apps: a VIEW of an
        /// address is shown by the phone's browser, which writes it to the console.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            if (intent.Action == Intent.ActionView && intent.Data != null)
            {
                Console.WriteLine("[browser] " + intent.Data);
                return;
            }
            throw new ActivityNotFoundException("No Activity found to handle " + intent);
        }

        public virtual Permission CheckSelfPermission(string permission)
        {
            // Any permission not yet requested reads as denied here. On Android, normal
            // permissions declared in the manifest read as granted from install.
            lock (s_GrantedPermissions)
                return s_GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }

        /// <summary>The phone's user answers a permission request: the stand-in user allows.</summary>
        internal static Permission[] GrantPermissions(string[] u_Permissions)
        {
            lock (s_GrantedPermissions)
            {
                foreach (string lc_Permission in u_Permissions)
                    s_GrantedPermissions.Add(lc_Permission);
            }
            return u_Permissions.Select(p => Permission.Granted).ToArray();
        }
    }

    public class ContextWrapper : Context
    {
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public class ContentResolver
    {
        /// <summary>
        /// This has no members, unlike Android's ContentResolver, which queries and opens content
        /// URIs.
        /// </summary>
        internal ContentResolver()
        {
        }
    }

    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        private readonly Dictionary<string, object> _Extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public ICollection<string> Categories { get; } = new HashSet<string>();

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            _Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, byte[] value)
        {
            _Extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => _Extras.TryGetValue(name, out object lc_Value) ? lc_Value as string : null;

        public byte[] GetByteArrayExtra(string name) => _Extras.TryGetValue(name, out object lc_Value) ? lc_Value as byte[] : null;

        public override string ToString() => "Intent { act=" + Action + (Data != null ? " dat=" + Data : "") + " }";
    }

    public class IntentFilter
    {
        private readonly HashSet<string> _Actions = new HashSet<string>();
        private readonly HashSet<string> _Categories = new HashSet<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            AddAction(action);
        }

        public void AddAction(string action) => _Actions.Add(action);

        public bool HasAction(string action) => _Actions.Contains(action);

        public void AddCategory(string category) => _Categories.Add(category);

        /// <summary>Android's rule: the action is one of the filter's, and each category of the intent is one of the filter's.</summary>
        public bool Matches(Intent u_Intent) =>
            u_Intent.Action != null && _Actions.Contains(u_Intent.Action) && u_Intent.Categories.All(_Categories.Contains);
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public class ApplicationInfo
    {
        /// <summary>The app's private data folder.</summary>
        public string DataDir { get; internal set; }
    }

    public class PackageInfo
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class PackageManager
    {
        private readonly Application _Application;

        internal PackageManager(Application u_Application) => _Application = u_Application;

        /// <summary>
        /// The flags are ignored, and only the app's own package is known. Android also answers for
        /// other installed packages.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != _Application.PackageName)
                throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = _Application.VersionName };
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
