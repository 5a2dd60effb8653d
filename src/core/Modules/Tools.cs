/*
 * Timing helpers for background work. RunTask runs a check off the UI thread, holds its completion
 * to at least three seconds, then reports success or failure on the UI thread through the abstract
 * RunOnUIThread. Platform subclasses provide the version, build date, connectivity, UI-thread and
 * delay members.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace core.Modules
{
    abstract class Tools : Module
    {

        public Tools(PCL pCore) : base(pCore)
        {
        }

        public override void Initialize()
        {
        }

        /// <summary>
        /// Runs on the thread pool: a callback taking 1200 ms is followed by an 1800 ms delay, and
        /// one taking 4000 ms by none. An exception from pCallback faults the returned Task, and
        /// neither follow-up callback runs.
        /// </summary>
        public Task RunTask(Func<bool> pCallback, Action pOnSuccessCallback, Action pOnErrorCallback)
        {
            return Task.Run(async () => {
                Stopwatch watch = Stopwatch.StartNew();
                bool callbackIsExecutedWithSuccess = pCallback.Invoke();

                long waitingTimeRemaining = 3000 - watch.ElapsedMilliseconds;
                if (waitingTimeRemaining > 0)
                {
                    await Task.Delay((int)waitingTimeRemaining);
                }

                if (callbackIsExecutedWithSuccess)
                {
                    PCL.tools.RunOnUIThread(() => {
                        pOnSuccessCallback?.Invoke();
                    });
                }
                else
                {
                    PCL.tools.RunOnUIThread(() => {
                        pOnErrorCallback?.Invoke();
                    });
                }
            });
        }

        public Task WaitAndRunTask(Action pCallback, int pWaitingDuration)
        {
            return Task.Run(async () => {
                // The stopwatch starts just before the subtraction, so the wait is close to the
                // full pWaitingDuration; pCallback then runs on the pool thread, not the UI
                // thread.
                Stopwatch watch = Stopwatch.StartNew();

                long waitingTimeRemaining = pWaitingDuration - watch.ElapsedMilliseconds;
                if (waitingTimeRemaining > 0)
                {
                    await Task.Delay((int)waitingTimeRemaining);
                }

                pCallback.Invoke();
            });
        }

        public async Task<bool> Wait(int pDuration)
        {
            // Zero or negative durations return at once, and the result is true in every case.
            if (pDuration > 0)
            {
                await Task.Delay(pDuration);
            }
            return true;
        }

        public abstract DateTime GetApplicationBuildDate();

        public abstract string GetApplicationVersion();

        public abstract bool HasNetworkConnectivity();

        public abstract void RunOnUIThread(Action pCallback);

        /// <summary>
        /// Schedules the callback after a delay in platform code; unlike WaitAndRunTask it takes a
        /// double.
        /// </summary>
        public abstract void DelayExecution(double pMilliSeconds, Action pCallback);
    }
}
