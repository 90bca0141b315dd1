using System;
using System.Windows.Forms;

namespace g
{
    /// <summary>
    /// A view: a control that holds others. Its constants are the visibility states (u shown,
    /// r hidden, e gone) and the centred text alignment; Handler is a click listener.
    /// </summary>
    public class CommandGroup : Panel
    {
        public static int u = 0;
        public static int r = 4;
        public static int e = 8;
        public static int TextAlignmentCenter = 4;

        public class Handler
        {
            public readonly EventHandler Callback;

            public Handler(EventHandler callback)
            {
                Callback = callback;
            }
        }

        /// <summary>
        /// Shows (u) or hides (r, e) a control.
        /// </summary>
        public static void SetVisibility(Control control, int state)
        {
            control.Visible = state == u;
        }
    }
}
