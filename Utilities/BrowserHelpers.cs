using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument; the two trailing
    /// numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class BrowserHelpers
    {
        [SecuritySafeCritical]
        internal static void Apply(Canvas canvas, Canvas.Style style, int key1, int key2)
        {
            canvas.SetStyle(style);
        }

        [SecuritySafeCritical]
        internal static void Finish<T0>(T0 adapter, int key1, int key2) where T0 : g.HostBase
        {
            adapter.td();
        }
    }
}
