using System;

namespace y
{
    /// <summary>
    /// A control of a screen: its visibility modes (shown, hidden, gone) and its event cells.
    /// </summary>
    public class HostedControl
    {
        public static int ModeNone = 0;
        public static int ModeActive = 4;
        public static int ModeClosed = 8;

        public class EventHandlerCell
        {
            public EventHandler Handler;

            public EventHandlerCell(EventHandler handler)
            {
                Handler = handler;
            }
        }

        public class EventHandlerHolder
        {
            public EventHandler Handler;

            public EventHandlerHolder(EventHandler handler)
            {
                Handler = handler;
            }
        }
    }
}
