// Stand-in for Android.OS.Handler and Message (Xamarin.Android binding) over the stand-in UI thread queue.
using System;

namespace Android.OS
{
    public partial class Message : Java.Lang.Object
    {
        public int What;
    }

    /// <summary>Posts runnables and messages to the UI thread (StandIn.UiThread).</summary>
    public partial class Handler : Java.Lang.Object
    {
        public Handler()
        {
        }

        public virtual void HandleMessage(Message msg)
        {
        }

        public bool SendMessageDelayed(Message msg, long delayMillis)
        {
            StandIn.UiThread.Post(new Delivery(this, msg).Run, (int)Math.Max(0, delayMillis));
            return true;
        }

        public bool SendEmptyMessageAtTime(int what, long uptimeMillis) => SendMessageDelayed(new Message { What = what }, uptimeMillis - SystemClock.UptimeMillis());

        public void RemoveMessages(int what)
        {
            StandIn.UiThread.Remove(a => a.Target is Delivery d && d.Handler == this && d.Message.What == what);
        }

        /// <summary>A queued message of this handler.</summary>
        sealed class Delivery
        {
            internal readonly Handler Handler;
            internal readonly Message Message;

            internal Delivery(Handler pHandler, Message pMessage)
            {
                Handler = pHandler;
                Message = pMessage;
            }

            internal void Run() => Handler.HandleMessage(Message);
        }
    }
}
