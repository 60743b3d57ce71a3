// Stands in for Xamarin.Essentials.Platform (Android): the app context and current activity, and the answers to
// permission requests that the activity passes on.
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        private static readonly Dictionary<int, TaskCompletionSource<Permission[]>> s_PermissionRequests = new Dictionary<int, TaskCompletionSource<Permission[]>>();
        private static int s_RequestCode = 1000;

        public static Context AppContext => Application.Context;

        public static Activity CurrentActivity { get; private set; }

        /// <summary>
        /// Only stores this activity; Xamarin.Essentials also follows later activities through
        /// lifecycle callbacks, so here CurrentActivity stays the one given.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;

        /// <summary>Completes the permission request with this code.</summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            TaskCompletionSource<Permission[]> lc_Request;
            lock (s_PermissionRequests)
            {
                if (!s_PermissionRequests.TryGetValue(requestCode, out lc_Request))
                    return;
                s_PermissionRequests.Remove(requestCode);
            }
            lc_Request.TrySetResult(grantResults);
        }

        internal static Task<Permission[]> RequestPermissionsAsync(string[] u_Permissions)
        {
            if (CurrentActivity == null)
                throw new PermissionException("Platform.Init was not called: there is no activity to ask for permissions.");
            TaskCompletionSource<Permission[]> lc_Request = new TaskCompletionSource<Permission[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            int lc_Code;
            lock (s_PermissionRequests)
            {
                lc_Code = s_RequestCode++;
                s_PermissionRequests.Add(lc_Code, lc_Request);
            }
            CurrentActivity.RequestPermissions(u_Permissions, lc_Code);
            return lc_Request.Task;
        }
    }
}
