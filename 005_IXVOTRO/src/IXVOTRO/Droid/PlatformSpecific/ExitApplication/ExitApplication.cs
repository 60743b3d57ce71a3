/*
 * Android implementation of IExitApplication that ends the app by killing its own process from the
 * main thread.
 */
using System;
using Android.OS;
using IXVOTRO.Interfaces.ExitApplication;
using Xamarin.Forms;

[assembly: Dependency(typeof(IXVOTRO.Droid.PlatformSpecific.ExitApplication.ExitApplication))]

namespace IXVOTRO.Droid.PlatformSpecific.ExitApplication
{
    public class ExitApplication : IExitApplication
    {
        public void ExitApp()
        {

            try
            {
                // The kill is only queued here, so ExitApp returns before the process ends, and
                // the catch sees only scheduling errors.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Process.KillProcess(Process.MyPid());
                });
            }
            catch (Exception u_ex)
            {
                System.Console.WriteLine(u_ex.Message);
            }
        }
    }
}
