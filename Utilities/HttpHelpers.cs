using System.Net.Http;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class HttpHelpers
    {
        [SecuritySafeCritical]
        internal static int ComputeChecksum(int key1, int key2)
        {
            return y.ll.GetAlternateColor();
        }

        [SecuritySafeCritical]
        internal static void DispatchNotification<T0>(T0 item, int progress, int key1, int key2) where T0 : IBindable
        {
            item.ly(progress);
        }

        [SecuritySafeCritical]
        internal static HttpContent GetContent<T0>(T0 request, int key1, int key2) where T0 : HttpRequestMessage
        {
            return request.Content;
        }

        [SecuritySafeCritical]
        internal static y.Context ResolveTarget<T0>(T0 service, int key1, int key2) where T0 : CacheBase
        {
            return service.GetApplicationContext();
        }
    }
}
