using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class ValueComparer
    {
        [SecuritySafeCritical]
        internal static int ConvertToInt<T0>(T0 value, int key1, int key2) where T0 : IReadable
        {
            return value.IntValue();
        }
    }
}
