using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call (or conversion) on its first argument; the
    /// two trailing numbers are keys. Only <see cref="ValidateTarget{T0,T1}"/> reads them: its
    /// call sites use two key values for two text tests.
    /// </summary>
    internal static partial class ObjectConverters
    {
        [SecuritySafeCritical]
        internal static TextValue CastEntry<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return (TextValue)(string)(object)text;
        }

        [SecuritySafeCritical]
        internal static long GetTimestamp<T0>(T0 file, int key1, int key2) where T0 : y.Context2
        {
            return file.LastModified();
        }

        [SecuritySafeCritical]
        internal static string ReadText<T0>(T0 file, int key1, int key2) where T0 : y.Context2
        {
            return (string)(object)file.s();
        }

        [SecuritySafeCritical]
        internal static void ShutdownHandle<T0>(T0 host, int key1, int key2) where T0 : g.HostContext
        {
            host.Finish();
        }

        /// <summary>
        /// Keys XOR 105 test whether the text starts with the given string (header keys marked by
        /// a leading character, URL schemes); keys XOR 104 test equality with it.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool ValidateTarget<T0, T1>(T1 text, T0 other, int key1, int key2) where T0 : class where T1 : TextValue
        {
            switch (key1 ^ key2)
            {
                case 104:
                    return text.Equals((string)(object)other);
                case 105:
                    return text.StartsWithText((string)(object)other);
                default:
                    return false;
            }
        }
    }
}
