using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace IXVOTRO.Tests.Start
{
    /// <summary>The program's start as the README gives it: the stand-in phone (stubs/AndroidHost, its own
    /// process, as `dotnet run --project stubs/AndroidHost`) starts IXVOTRO.Android's launcher activity, and the
    /// real App shows its login page.</summary>
    public class MainActivityStartTests
    {
        [Fact]
        public void Start_ShowsLoginPage()
        {
            ProcessStartInfo lc_Start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll") + "\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
            };
            lc_Start.Environment["XDG_DATA_HOME"] = Path.Combine(Path.GetTempPath(), "ixvotro-start-" + Guid.NewGuid().ToString("N"));
            using (Process lc_Phone = Process.Start(lc_Start))
            {
                lc_Phone.StandardInput.WriteLine("quit");
                string lc_Screen = lc_Phone.StandardOutput.ReadToEnd();
                Assert.True(lc_Phone.WaitForExit(60000));
                Assert.Equal(0, lc_Phone.ExitCode);
                Assert.Contains("== LoginPage", lc_Screen);
            }
        }
    }
}
