using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class RequestHelper
    {
        [SecuritySafeCritical]
        internal static TextValue ConcatValues<T0, T1>(T0 text, T1 suffix, int key1, int key2) where T0 : TextValue where T1 : class
        {
            return text + (string)(object)suffix;
        }

        [SecuritySafeCritical]
        internal static object ExtractHandle<T0>(T0 stream, int key1, int key2) where T0 : ContentHolder
        {
            return g.BindingFactory.m(stream, null, null);
        }

        [SecuritySafeCritical]
        internal static void NotifyChange<T0, T1, T2>(T1 command, T0 name, T2 value, int key1, int key2) where T0 : class where T1 : y.Command where T2 : class
        {
            command.c((string)(object)name, value);
        }

        [SecuritySafeCritical]
        internal static object ResolveControl<T0>(T0 screen, int id, int key1, int key2) where T0 : g.HostContext
        {
            return screen.tx(id);
        }

        [SecuritySafeCritical]
        internal static object ResolveHandle<T0>(T0 path, int key1, int key2) where T0 : TextValue
        {
            // A picture file that is missing gives null, as a missing resource does.
            return System.IO.File.Exists((string)path) ? g.BindingFactory.v(path, null) : null;
        }
    }
}
