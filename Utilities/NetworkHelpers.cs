using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class NetworkHelpers
    {
        [SecuritySafeCritical]
        internal static void Dispatch<T0, T1>(T1 service, T0 command, int key1, int key2) where T0 : y.Command where T1 : CacheBase
        {
            service.SendBroadcast(command);
        }

        [SecuritySafeCritical]
        internal static TextValue LookupItem<T0>(T0 error, int key1, int key2) where T0 : y.ErrorSink
        {
            return error.Message;
        }
    }
}
