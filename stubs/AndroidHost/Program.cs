// Stands in for the Android phone: starts IXVOTRO.Android's launcher activity and reads commands from standard input.
using System;
using System.Text;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            Type lc_Launcher = Phone.FindLauncherActivity(typeof(IXVOTRO.Droid.Resource).Assembly);
            if (lc_Launcher == null)
            {
                Console.Error.WriteLine("IXVOTRO.Android has no launcher activity ([Activity(MainLauncher = true)]) in its build.");
                return 1;
            }
            Console.WriteLine(Phone.COMMANDS);
            return new Phone(Console.Out).Run(lc_Launcher, Console.In);
        }
    }
}
