// Stand-in for the phone: its one UI thread, the dispatcher queue and DispatcherTimer.
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal static readonly Dispatcher UIThread = new Dispatcher();
        internal static readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();
        internal static readonly Stopwatch Clock = Stopwatch.StartNew();
        private readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action a)
        {
            lock (queue)
                queue.Enqueue(a);
        }

        /// <summary>
        /// Host side: runs the UI thread's queued work and due timers on the calling thread for the
        /// given time (infinite: until the app ends). Returns the exception that the app left
        /// unhandled, which ends the app, or null.
        /// </summary>
        public static Exception Run(TimeSpan time)
        {
            TimeSpan end = Clock.Elapsed + time;
            while (time == Timeout.InfiniteTimeSpan || Clock.Elapsed < end)
            {
                Action work;
                lock (UIThread.queue)
                    work = UIThread.queue.Count > 0 ? UIThread.queue.Dequeue() : null;
                DispatcherTimer due = Timers.Find(t => t.Due <= Clock.Elapsed);
                if (work == null && due != null)
                    work = due.RaiseTick;
                if (work == null)
                {
                    Thread.Sleep(5);
                    continue;
                }
                try
                {
                    work();
                }
                catch (Exception exception)
                {
                    if (!Application.Current.OfferUnhandled(exception))
                        return exception;
                }
            }
            return null;
        }
    }

    public class DispatcherTimer
    {
        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;
        internal TimeSpan Due;

        public void Start()
        {
            Due = Dispatcher.Clock.Elapsed + Interval;
            Dispatcher.Timers.Add(this);
        }

        public void Stop()
        {
            Dispatcher.Timers.Remove(this);
        }

        internal void RaiseTick()
        {
            Due += Interval;
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}
