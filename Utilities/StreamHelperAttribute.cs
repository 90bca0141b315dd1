using System;
using System.Security;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class StreamHelperAttribute
    {
        [SecuritySafeCritical]
        internal static void AttachControl<T0, T1, T2>(T0 host, T1 control, T2 layout, int key1, int key2) where T0 : g.IControlHost where T1 : Control where T2 : class
        {
            host.an(control, (g.IControlHost.LayoutSpec)(object)layout);
        }

        [SecuritySafeCritical]
        internal static float? FetchAttribute(Canvas canvas, int key1, int key2)
        {
            return canvas.GetTextHeight();
        }

        [SecuritySafeCritical]
        internal static float MeasureRatio(Canvas canvas, int key1, int key2)
        {
            return canvas.GetTextSize();
        }

        [SecuritySafeCritical]
        internal static void ProcessItem<T0, T1>(T1 label, T0 color, int key1, int key2) where T0 : class where T1 : g.CommandOwner
        {
            label.SetTextColor(color);
        }

        [SecuritySafeCritical]
        internal static void t<T0, T1>(T0 source, int sourceIndex, T1 destination, int destinationIndex, int length, int key1, int key2) where T0 : class where T1 : class
        {
            Array.Copy((Array)(object)source, sourceIndex, (Array)(object)destination, destinationIndex, length);
        }
    }
}
