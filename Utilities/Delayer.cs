using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call). Only <see cref="t{T0,T1}"/> reads its keys: its call sites use two key values for
    /// two comparisons.
    /// </summary>
    internal static partial class Delayer
    {
        [SecuritySafeCritical]
        internal static void a<T0>(T0 sink, long position, int key1, int key2) where T0 : DataSink
        {
            sink.Seek(position);
        }

        [SecuritySafeCritical]
        internal static void b(long milliseconds, int key1, int key2)
        {
            WorkerThread.Wait(milliseconds);
        }

        [SecuritySafeCritical]
        internal static int d<T0>(T0 handle, int key1, int key2) where T0 : ItemHandle
        {
            return handle.GetCount();
        }

        [SecuritySafeCritical]
        internal static void DrawLine(IRouter router, int x1, int y1, int x2, int y2, Canvas canvas, int key1, int key2)
        {
            router.DrawLine(x1, y1, x2, y2, canvas);
        }

        [SecuritySafeCritical]
        internal static bool EndsWith<T0, T1>(T1 text, T0 suffix, int key1, int key2) where T0 : class where T1 : TextValue
        {
            return text.EndsWithText((string)(object)suffix);
        }

        [SecuritySafeCritical]
        internal static bool k<T0, T1>(T1 text, T0 suffix, int key1, int key2) where T0 : class where T1 : TextValue
        {
            return text.EndsWithText((string)(object)suffix);
        }

        [SecuritySafeCritical]
        internal static void MoveTo(IReleasable path, int x, int y, int key1, int key2)
        {
            path.MoveTo(x, y);
        }

        [SecuritySafeCritical]
        internal static g.bc o(int key1, int key2)
        {
            return g.bc.Create();
        }

        [SecuritySafeCritical]
        internal static void p<T0>(T0 host, int layoutId, int key1, int key2) where T0 : g.HostContext
        {
            host.tw(layoutId);
        }

        [SecuritySafeCritical]
        internal static void Sleep(long milliseconds, int key1, int key2)
        {
            WorkerThread.Wait(milliseconds);
        }

        /// <summary>
        /// Two comparisons share this helper: keys XOR 99 call string.Equals on the first text,
        /// keys XOR 100 use the string equality operator (the same result, but a null first
        /// text gives false instead of throwing).
        /// </summary>
        [SecuritySafeCritical]
        internal static bool t<T0, T1>(T0 text, T1 other, int key1, int key2) where T0 : class where T1 : class
        {
            switch (key1 ^ key2)
            {
                case 99:
                    return ((string)(object)text).Equals((string)(object)other);
                case 100:
                    return (string)(object)text == (string)(object)other;
                default:
                    return false;
            }
        }
    }
}
