using System;
using System.Windows.Forms;
using App.Controls;

namespace g
{
    /// <summary>
    /// Listeners of dialogs: a click on a dialog's button or choice (ActionTask, the same as
    /// App.Controls' EventSource), and a dialog that closed (bg, DismissHandler).
    /// </summary>
    public static class EventBinding
    {
        public class ActionTask : ControlHelpers3.EventSource
        {
            public ActionTask(Action<object> callback) : base(callback)
            {
            }
        }

        public class bg
        {
            public readonly FormClosedEventHandler Handler;

            public bg(FormClosedEventHandler handler)
            {
                Handler = handler;
            }
        }

        public class DismissHandler
        {
            public readonly FormClosedEventHandler Handler;

            public DismissHandler(FormClosedEventHandler handler)
            {
                Handler = handler;
            }
        }
    }
}
