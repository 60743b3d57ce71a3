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
            // The phone reads its commands from a file, as `dotnet AndroidHost.dll < commands`, not from a pipe: vstest
            // starts the test host with its standard input closed, and a pipe made while fd 0 is free lands on it,
            // which Process.Start then closes in the child, so the phone would start with no input (a broken pipe).
            string lc_Commands = Path.GetTempFileName();
            File.WriteAllText(lc_Commands, "quit\n");
            ProcessStartInfo lc_Start = new ProcessStartInfo("/bin/sh") { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (string mde_Argument in new[] { "-c", "exec dotnet \"$0\" < \"$1\"", Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll"), lc_Commands })
                lc_Start.ArgumentList.Add(mde_Argument);
            lc_Start.Environment["XDG_DATA_HOME"] = Path.Combine(Path.GetTempPath(), "ixvotro-start-" + Guid.NewGuid().ToString("N"));
            using (Process lc_Phone = Process.Start(lc_Start))
            {
                string lc_Screen = lc_Phone.StandardOutput.ReadToEnd();
                Assert.True(lc_Phone.WaitForExit(60000));
                Assert.Equal(0, lc_Phone.ExitCode);
                Assert.Contains("== LoginPage", lc_Screen);
            }
        }
    }
}
