using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class StringTable
    {
        [SecuritySafeCritical]
        internal static TextValue CastToPayload<T0>(T0 builder, int key1, int key2) where T0 : g.EntryValue
        {
            return builder.ug() as TextValue;
        }

        [SecuritySafeCritical]
        internal static IReadable CastToRecord(int value, int key1, int key2)
        {
            return (IReadable)value;
        }

        /// <summary>
        /// Stands for a read of a static int constant (an undefined orientation); the only call
        /// site overwrites the value on every path.
        /// </summary>
        [SecuritySafeCritical]
        internal static int ReadCounter(int key1, int key2)
        {
            return 0;
        }
    }
}
