using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Utilities;

namespace y
{
    /// <summary>
    /// Two things under one name. A title: the text that a control or an option shows (made
    /// from a string). A handler: it runs work on the thread it belongs to, later (Post, k,
    /// m), after a delay (e, Schedule) or as a message handed to its callback c (d).
    /// A handler belongs to the thread of the control it is made with (a screen's GetView()),
    /// else to the thread that makes it when that thread runs windows, else to the first
    /// screen's window.
    /// </summary>
    public class Binding
    {
        private readonly string text;
        private readonly Control control;
        private readonly SynchronizationContext thread;
        private static readonly HashSet<System.Threading.Timer> timers = new HashSet<System.Threading.Timer>();

        /// <summary>
        /// The callback that messages sent with d reach, on the handler's thread.
        /// </summary>
        public Action<Binding, EventArgs2> c;

        public Binding(string text)
        {
            this.text = text;
        }

        public Binding() : this((object)null)
        {
        }

        public Binding(object looper)
        {
            control = looper as Control;
            if (control == null && SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                thread = SynchronizationContext.Current;
            }
        }

        public static explicit operator string(Binding binding)
        {
            return binding == null ? null : binding.text;
        }

        /// <summary>
        /// A new message that this handler delivers.
        /// </summary>
        public Utilities.EventArgs2 Obtain()
        {
            return new Utilities.EventArgs2 { Target = this };
        }

        /// <summary>
        /// Runs the action on the handler's thread, later; k is the same.
        /// </summary>
        public void Post(Action action)
        {
            if (thread != null)
            {
                thread.Post(delegate { action(); }, null);
                return;
            }
            Control target = control ?? (Utilities.AppContext.aab == null ? null : Utilities.AppContext.aab.c);
            if (target == null || !target.IsHandleCreated)
            {
                throw new InvalidOperationException("No window to run on.");
            }
            target.BeginInvoke(action);
        }

        public void k(Action action)
        {
            Post(action);
        }

        /// <summary>
        /// Runs the work of a wrapper on the handler's thread, later.
        /// </summary>
        public void m(ActionWrapper work)
        {
            Post(work.Callback);
        }

        /// <summary>
        /// Runs the action on the handler's thread after delay milliseconds; Schedule is the
        /// same.
        /// </summary>
        public void e(Action action, long delay)
        {
            System.Threading.Timer timer = null;
            timer = new System.Threading.Timer(delegate
            {
                lock (timers)
                {
                    timers.Remove(timer);
                }
                timer.Dispose();
                Post(action);
            });
            lock (timers)
            {
                timers.Add(timer);
            }
            timer.Change(Math.Max(0L, delay), System.Threading.Timeout.Infinite);
        }

        public void Schedule(Action action, long delay)
        {
            e(action, delay);
        }

        /// <summary>
        /// Sends a message: c receives it on the handler's thread.
        /// </summary>
        public void d(EventArgs2 message)
        {
            message.Target = this;
            Post(delegate
            {
                if (c != null)
                {
                    c(this, message);
                }
            });
        }
    }
}
