// Stand-in for the OBERON ERP web service: starts OBERONServer on 127.0.0.1:<port> (see OBERONServer.cs).
// Usage: dotnet run --project stubs/OBERONServer -- <port> [data file]
using System;
using System.Threading;

namespace OBERONServer
{
    public static class Program
    {
        public static int Main(string[] u_Args)
        {
            if (u_Args.Length < 1 || !int.TryParse(u_Args[0], out int lc_Port))
            {
                Console.Error.WriteLine("usage: OBERONServer <port> [data file]");
                return 2;
            }

            using (OBERONServer lc_Server = OBERONServer.Start(lc_Port, u_Args.Length > 1 ? u_Args[1] : null))
            {
                Console.WriteLine("OBERON stand-in listening on " + lc_Server.Address);
                ManualResetEventSlim lc_Stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; lc_Stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (s, e) => lc_Stop.Set();
                lc_Stop.Wait();
            }
            return 0;
        }
    }
}
