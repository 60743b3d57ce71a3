// Stands in for Mono.Android's Android.OS: Bundle, Build (the stand-in phone's model and Android version),
// Process, and Looper/MessageQueue/Handler, the main thread on which Android runs the activity, receivers and
// posted work one message after another.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    /// <summary>
    /// Saved instance state. The stand-in phone never recreates an activity, so OnCreate gets null.
    /// </summary>
    public sealed class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
        UpsideDownCake = 34,
    }

    public class Build
    {
        /// <summary>The stand-in phone's model.</summary>
        public static string Model => "AndroidHost";
        public static string Manufacturer => "IXVOTRO";

        public class VERSION
        {
            /// <summary>The stand-in phone runs Android 13, the last version on which 005 registers its scanner receiver.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
            public static string Release => "13";
        }
    }

    public class Process
    {
        public static int MyPid() => System.Diagnostics.Process.GetCurrentProcess().Id;

        /// <summary>Kills the process; the app's own process ends like on Android.</summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
                Environment.Exit(0);
            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }
    }

    /// <summary>
    /// A thread's message loop. PrepareMainLooper makes the calling thread the main (UI) thread; Loop runs its
    /// messages in the order they fall due, with a SynchronizationContext, so awaits in UI code come back to it.
    /// </summary>
    public sealed class Looper
    {
        [ThreadStatic] private static Looper t_Looper;
        private static Looper s_MainLooper;

        private readonly Thread _Thread;

        private Looper()
        {
            _Thread = Thread.CurrentThread;
            Queue = new MessageQueue();
        }

        public static Looper MainLooper => s_MainLooper;

        public MessageQueue Queue { get; }

        public bool IsCurrentThread => Thread.CurrentThread == _Thread;

        public static Looper MyLooper() => t_Looper;

        public static MessageQueue MyQueue() => t_Looper?.Queue;

        public static void Prepare()
        {
            if (t_Looper != null)
                throw new InvalidOperationException("Only one Looper may be created per thread");
            t_Looper = new Looper();
        }

        /// <summary>
        /// Makes the calling thread the main thread. A main looper that has quit may be replaced (a new run of
        /// the phone in the same process).
        /// </summary>
        public static void PrepareMainLooper()
        {
            if (s_MainLooper != null && !s_MainLooper.Queue.IsQuitting)
                throw new InvalidOperationException("The main Looper has already been prepared.");
            Prepare();
            s_MainLooper = t_Looper;
        }

        /// <summary>Runs the calling thread's messages until Quit.</summary>
        public static void Loop()
        {
            Looper lc_Looper = t_Looper ?? throw new InvalidOperationException("No Looper; Looper.Prepare() wasn't called on this thread.");
            SynchronizationContext lc_Previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(lc_Looper));
            try
            {
                lc_Looper.Queue.Run();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(lc_Previous);
                t_Looper = null;
            }
        }

        public void Quit() => Queue.Quit();

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _Looper;

            public LooperSynchronizationContext(Looper u_Looper) => _Looper = u_Looper;

            public override void Post(SendOrPostCallback d, object state) => _Looper.Queue.Enqueue(() => d(state), 0);

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_Looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (ManualResetEventSlim lc_Done = new ManualResetEventSlim())
                {
                    _Looper.Queue.Enqueue(() => { try { d(state); } finally { lc_Done.Set(); } }, 0);
                    lc_Done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>
    /// The messages of one looper, ordered by the time they fall due (then by the order they were posted).
    /// Idle handlers run each time the queue runs out of due messages.
    /// </summary>
    public sealed class MessageQueue
    {
        public interface IIdleHandler
        {
            /// <summary>Returns true to stay registered.</summary>
            bool QueueIdle();
        }

        private static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        private readonly object _Lock = new object();
        private readonly SortedDictionary<(long When, long Seq), Action> _Messages = new SortedDictionary<(long, long), Action>();
        private readonly List<IIdleHandler> _IdleHandlers = new List<IIdleHandler>();
        private long _Seq;
        private bool _Quitting;

        internal static long UptimeMillis => s_Clock.ElapsedMilliseconds;

        internal bool IsQuitting { get { lock (_Lock) return _Quitting; } }

        /// <summary>True when no message is due now (the queue is empty or its first message is due later).</summary>
        public bool IsIdle
        {
            get
            {
                lock (_Lock)
                {
                    if (_Messages.Count == 0)
                        return true;
                    foreach (var lc_Key in _Messages.Keys)
                        return lc_Key.When > UptimeMillis;
                    return true;
                }
            }
        }

        public void AddIdleHandler(IIdleHandler u_Handler)
        {
            lock (_Lock) _IdleHandlers.Add(u_Handler);
        }

        public void RemoveIdleHandler(IIdleHandler u_Handler)
        {
            lock (_Lock) _IdleHandlers.Remove(u_Handler);
        }

        internal bool Enqueue(Action u_Action, long u_DelayMillis)
        {
            lock (_Lock)
            {
                if (_Quitting)
                    return false;
                _Messages.Add((UptimeMillis + Math.Max(0, u_DelayMillis), _Seq++), u_Action);
                Monitor.PulseAll(_Lock);
                return true;
            }
        }

        internal void Quit()
        {
            lock (_Lock)
            {
                _Quitting = true;
                _Messages.Clear();
                Monitor.PulseAll(_Lock);
            }
        }

        internal void Run()
        {
            bool lc_RanSinceIdle = true;
            while (true)
            {
                Action lc_Next = null;
                IIdleHandler[] lc_Idle = null;
                lock (_Lock)
                {
                    while (lc_Next == null && lc_Idle == null)
                    {
                        if (_Quitting)
                            return;
                        long lc_Wait = Timeout.Infinite;
                        foreach (var lc_Item in _Messages)
                        {
                            long lc_Due = lc_Item.Key.When - UptimeMillis;
                            if (lc_Due <= 0)
                            {
                                lc_Next = lc_Item.Value;
                                _Messages.Remove(lc_Item.Key);
                            }
                            else
                            {
                                lc_Wait = lc_Due;
                            }
                            break;
                        }
                        if (lc_Next != null)
                            break;
                        if (lc_RanSinceIdle && _IdleHandlers.Count > 0)
                        {
                            lc_Idle = _IdleHandlers.ToArray();
                            break;
                        }
                        Monitor.Wait(_Lock, (int)Math.Min(lc_Wait, int.MaxValue));
                    }
                }

                if (lc_Next != null)
                {
                    lc_RanSinceIdle = true;
                    lc_Next();
                    continue;
                }

                lc_RanSinceIdle = false;
                foreach (IIdleHandler lc_Handler in lc_Idle)
                {
                    if (!lc_Handler.QueueIdle())
                        RemoveIdleHandler(lc_Handler);
                }
            }
        }
    }

    /// <summary>Posts work to a looper's thread.</summary>
    public class Handler
    {
        public Handler(Looper looper)
        {
            Looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        public Looper Looper { get; }

        public bool Post(Action action) => Looper.Queue.Enqueue(action, 0);

        public bool PostDelayed(Action action, long delayMillis) => Looper.Queue.Enqueue(action, delayMillis);
    }
}
