// Stands in for Xamarin.Essentials.Permissions (Android): a permission is a set of Android permissions; the
// runtime ones are checked with the app context and requested through the current activity.
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.PM;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4,
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message)
        {
        }
    }

    public static partial class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();
        }

        public class BasePlatformPermission : BasePermission
        {
            /// <summary>The Android permissions, each with whether it is asked for at run time.</summary>
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];

            /// <summary>
            /// Permissions are not checked against the manifest, whereas Xamarin.Essentials throws
            /// a PermissionException for one that is not declared there.
            /// </summary>
            public override Task<PermissionStatus> CheckStatusAsync()
            {
                bool lc_Granted = RequiredPermissions.Where(p => p.isRuntime)
                    .All(p => Platform.AppContext.CheckSelfPermission(p.androidPermission) == Permission.Granted);
                return Task.FromResult(lc_Granted ? PermissionStatus.Granted : PermissionStatus.Denied);
            }

            public override async Task<PermissionStatus> RequestAsync()
            {
                if (await CheckStatusAsync() == PermissionStatus.Granted)
                    return PermissionStatus.Granted;
                string[] lc_Runtime = RequiredPermissions.Where(p => p.isRuntime).Select(p => p.androidPermission).ToArray();
                Permission[] lc_Results = await Platform.RequestPermissionsAsync(lc_Runtime);
                return lc_Results.All(r => r == Permission.Granted) ? PermissionStatus.Granted : PermissionStatus.Denied;
            }
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions => new[]
            {
                (Android.Manifest.Permission.AccessCoarseLocation, true),
                (Android.Manifest.Permission.AccessFineLocation, true),
            };
        }
    }
}
