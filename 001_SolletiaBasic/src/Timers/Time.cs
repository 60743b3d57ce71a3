using System.Threading;

namespace Solletia.Basic.Timers
{
    public static class Time
    {
        /// <summary>
        /// Blocks the calling thread for the given milliseconds.
        /// </summary>
        public static void Pause(int u_Milliseconds)
        {
            Thread.Sleep(u_Milliseconds);
        }
    }
}
