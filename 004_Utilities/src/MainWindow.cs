using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class MainWindow
    {
        [SecuritySafeCritical]
        internal static y.Locale CreateDefault(int key1, int key2)
        {
            return y.Locale.GetDefault();
        }

        [SecuritySafeCritical]
        internal static void Dispatch<T0>(T0 label, bool value, int key1, int key2) where T0 : g.CommandOwner
        {
            label.SetSelectable(value);
        }

        /// <summary>
        /// Stands for the read of the largest long constant, which the callers use as the
        /// "unknown size" mark.
        /// </summary>
        [SecuritySafeCritical]
        internal static long GetMeasure(int key1, int key2)
        {
            return long.MaxValue;
        }
    }
}
