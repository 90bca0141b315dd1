using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class Writer
    {
        [SecuritySafeCritical]
        internal static void d(TextValue category, TextValue message, int key1, int key2)
        {
            Logger.WriteLog(category, message);
        }

        [SecuritySafeCritical]
        internal static long GetTimestamp(int key1, int key2)
        {
            return y.Clock.GetTicks();
        }

        [SecuritySafeCritical]
        internal static long k(int key1, int key2)
        {
            return y.Clock.e();
        }

        [SecuritySafeCritical]
        internal static EventArgs2 m<T0>(T0 handler, int key1, int key2) where T0 : y.Binding
        {
            return handler.Obtain();
        }

        [SecuritySafeCritical]
        internal static void Render(IRouter router, IReleasable path, Canvas canvas, int key1, int key2)
        {
            router.DrawPath(path, canvas);
        }
    }
}
