// Stand-in for Android's main looper: the host's UI thread and its message queue (delays in real time).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace StandIn
{
    /// <summary>
    /// The single UI thread of the stand-in device. Everything the app posts (RunOnUiThread, Handler, fragment
    /// commits, activity launches) runs here, in order of due time then of posting.
    /// </summary>
    public static partial class UiThread
    {
        static readonly object sLock = new object();
        static readonly List<(long Due, long Seq, Action Action)> sQueue = new List<(long, long, Action)>();
        static readonly Stopwatch sClock = Stopwatch.StartNew();
        static Thread sThread;
        static long sSeq;

        /// <summary>Milliseconds since the device started (SystemClock.UptimeMillis).</summary>
        public static long Now => sClock.ElapsedMilliseconds;

        /// <summary>The calling thread becomes the UI thread.</summary>
        public static void Attach() => sThread = Thread.CurrentThread;

        public static bool IsCurrent => Thread.CurrentThread == sThread;

        /// <summary>Queues an action to run on the UI thread after pDelayMs (thread-safe).</summary>
        public static void Post(Action pAction, int pDelayMs = 0)
        {
            lock (sLock)
            {
                sQueue.Add((Now + Math.Max(0, pDelayMs), sSeq++, pAction));
                Monitor.PulseAll(sLock);
            }
        }

        /// <summary>Removes the queued actions that match (Handler.RemoveMessages / RemoveCallbacks).</summary>
        public static void Remove(Predicate<Action> pMatch)
        {
            lock (sLock) sQueue.RemoveAll(e => pMatch(e.Action));
        }

        /// <summary>Takes the next action due now, or null.</summary>
        static Action Next()
        {
            lock (sLock)
            {
                int vBest = -1;
                long vNow = Now;
                for (int i = 0; i < sQueue.Count; i++)
                {
                    if (sQueue[i].Due > vNow) continue;
                    if (vBest < 0 || sQueue[i].Due < sQueue[vBest].Due || (sQueue[i].Due == sQueue[vBest].Due && sQueue[i].Seq < sQueue[vBest].Seq)) vBest = i;
                }
                if (vBest < 0) return null;
                Action vAction = sQueue[vBest].Action;
                sQueue.RemoveAt(vBest);
                return vAction;
            }
        }

        /// <summary>Runs everything due now, repeatedly, until nothing is due now.</summary>
        public static void RunUntilIdle()
        {
            Action vAction;
            while ((vAction = Next()) != null) vAction();
        }

        /// <summary>Runs every action that is due (or becomes due) during pMs of real time, then returns.</summary>
        public static void Pump(int pMs)
        {
            long vEnd = Now + pMs;
            while (true)
            {
                RunUntilIdle();
                long vNow = Now;
                if (vNow >= vEnd) return;
                lock (sLock)
                {
                    long vWake = vEnd;
                    foreach (var e in sQueue) vWake = Math.Min(vWake, e.Due);
                    if (vWake > vNow) Monitor.Wait(sLock, (int)Math.Min(int.MaxValue, vWake - vNow));
                }
            }
        }
    }
}
