using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class NavigationHost
    {
        [SecuritySafeCritical]
        internal static void Process<T0, T1>(T0 calendar, T1 time, int key1, int key2) where T0 : y.IWritable where T1 : y.Clock
        {
            calendar.SetTime(time);
        }
    }
}
