// Stands in for Xamarin.Forms.Platform.Android's Forms.Init and the Android platform services it installs:
// main-thread calls posted to the main looper in order, timers and the animation ticker on the main looper,
// named font sizes, the screen (Device.Info), app storage, and the system resources provider.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.Dependency(typeof(ResourcesProvider))]

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>The activity Forms was initialised with.</summary>
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity ?? throw new ArgumentNullException(nameof(activity));
            Device.PlatformServices = new AndroidPlatformServices(activity);
            Device.Info = new AndroidDeviceInfo(activity);
            // Idiom and flow direction are fixed here, whereas Xamarin.Forms takes the idiom from
            // the screen size and the direction from the device's layout direction.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            // Only renderer exports are registered; Xamarin.Forms also registers cell, image
            // source handler and font exports.
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient s_HttpClient = new HttpClient();
        private readonly Context _Context;

        public AndroidPlatformServices(Context u_Context) => _Context = u_Context;

        private static Handler MainHandler => new Handler(Looper.MainLooper ?? throw new InvalidOperationException("The phone's main looper is not running."));

        public bool IsInvokeRequired => Looper.MainLooper != null && !Looper.MainLooper.IsCurrentThread;

        /// <summary>
        /// Always Light, whereas Xamarin.Forms reads the device's night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => MainHandler.Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (MD5 lc_Md5 = MD5.Create())
            {
                byte[] lc_Hash = lc_Md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                return BitConverter.ToString(lc_Hash).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>Android's sizes in scaled pixels.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        /// <summary>
        /// Any name gives Color.Default.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// The cancellation token is ignored, so a cancelled download runs on.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => s_HttpClient.GetStreamAsync(uri);

        public IIsolatedStorageFile GetUserStoreForApplication() =>
            new AppStorageFile(Path.Combine(_Context.ApplicationInfo.DataDir, "files"));

        public void OpenUriAction(Uri uri) =>
            _Context.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())));

        /// <summary>Calls the callback on the main thread every interval while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Handler lc_Handler = MainHandler;
            long lc_Millis = (long)interval.TotalMilliseconds;
            void Tick()
            {
                if (callback())
                    lc_Handler.PostDelayed(Tick, lc_Millis);
            }
            lc_Handler.PostDelayed(Tick, lc_Millis);
        }

        public void QuitApplication() => (_Context as global::Android.App.Activity)?.Finish();

        /// <summary>
        /// The phone draws no native views, so a view's size is reckoned from its text: about half the font size
        /// per character, wrapped to the width, one and a fifth of the font size per line.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string lc_Text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as InputView)?.Text ?? string.Empty;
            double lc_FontSize = (view as Label)?.FontSize ?? (view as Button)?.FontSize ?? (view as Entry)?.FontSize ?? 14;
            double lc_Width = Math.Max(1, lc_Text.Length) * lc_FontSize * 0.5;
            double lc_Lines = 1;
            if (!double.IsInfinity(widthConstraint) && widthConstraint > 0 && lc_Width > widthConstraint)
            {
                lc_Lines = Math.Ceiling(lc_Width / widthConstraint);
                lc_Width = widthConstraint;
            }
            return new SizeRequest(new Size(lc_Width, lc_Lines * lc_FontSize * 1.2));
        }
    }

    /// <summary>The animation clock: signals every 16 ms on the main looper while enabled.</summary>
    internal sealed class AndroidTicker : Ticker
    {
        private int _Generation;

        protected override void EnableTimer()
        {
            int lc_Generation = Interlocked.Increment(ref _Generation);
            Handler lc_Handler = new Handler(Looper.MainLooper);
            void Tick()
            {
                if (lc_Generation != _Generation)
                    return;
                SendSignals(-1);
                lc_Handler.PostDelayed(Tick, 16);
            }
            lc_Handler.PostDelayed(Tick, 16);
        }

        protected override void DisableTimer() => Interlocked.Increment(ref _Generation);
    }

    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        private readonly global::Android.Util.DisplayMetrics _Metrics;

        public AndroidDeviceInfo(Context u_Context)
        {
            _Metrics = u_Context.Resources.DisplayMetrics;
            // Set once and never changed, whereas Xamarin.Forms updates the orientation when the
            // configuration changes.
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(_Metrics.WidthPixels, _Metrics.HeightPixels);

        public override Size ScaledScreenSize => new Size(_Metrics.WidthPixels / _Metrics.Density, _Metrics.HeightPixels / _Metrics.Density);

        public override double ScalingFactor => _Metrics.Density;
    }

    /// <summary>The system styles; the stand-in phone defines none.</summary>
    public sealed class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>The app's own files folder as Forms' application store.</summary>
    internal sealed class AppStorageFile : IIsolatedStorageFile
    {
        private readonly string _Root;

        public AppStorageFile(string u_Root)
        {
            _Root = u_Root;
            Directory.CreateDirectory(_Root);
        }

        private string FullPath(string u_Path) => Path.Combine(_Root, u_Path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(FullPath(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(FullPath(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(FullPath(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(FullPath(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
            Task.FromResult<Stream>(new FileStream(FullPath(path), mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(FullPath(path), mode, access, share));
    }
}
