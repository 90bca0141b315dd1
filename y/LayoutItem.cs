using System;
using System.Drawing;
using System.Windows.Forms;

namespace y
{
    /// <summary>
    /// A control placed in a screen's layout.
    /// </summary>
    public class LayoutItem : Control
    {
        [System.Security.SecuritySafeCritical]
        internal static AnchorStyles GetAnchor<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Anchor;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetName<T0, T1>(T0 control, T1 name, int key1, int key2) where T0 : Control where T1 : class
        {
            control.Name = (string)(object)name;
        }

        [System.Security.SecuritySafeCritical]
        internal static void k<T0, T1, T2>(T1 handler, T2 sender, T0 args, int key1, int key2) where T0 : EventArgs where T1 : class
        {
            ((EventHandler)(object)handler)(sender, args);
        }

        /// <summary>
        /// The width (keys XOR 5) or the top (keys XOR 6) of a rectangle.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int q(ref Rectangle bounds, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 5:
                    return bounds.Width;
                case 6:
                    return bounds.Top;
            }
            return 0;
        }
    }
}
