using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.Threading;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class HttpHeaderHelpers
    {
        [SecuritySafeCritical]
        internal static void Dispatch<T0>(T0 label, int left, int top, int right, int bottom, int key1, int key2) where T0 : g.CommandOwner
        {
            label.bj(left, top, right, bottom);
        }

        [SecuritySafeCritical]
        internal static void Flush<T0>(T0 output, int key1, int key2) where T0 : HttpResponse
        {
            output.Flush();
        }

        [SecuritySafeCritical]
        internal static HttpHeaders GetResponseHeaders<T0>(T0 response, int key1, int key2) where T0 : HttpResponseMessage
        {
            return response.Headers;
        }

        [SecuritySafeCritical]
        internal static void LockObject<T0>(T0 target, ref bool lockTaken, int key1, int key2) where T0 : class
        {
            Monitor.Enter(target, ref lockTaken);
        }

        [SecuritySafeCritical]
        internal static void Write<T0>(T0 calendar, int field, int value, int key1, int key2) where T0 : y.IWritable
        {
            calendar.w(field, value);
        }

        [SecuritySafeCritical]
        internal static void Release<T0>(T0 path, int key1, int key2) where T0 : IReleasable
        {
            path.Close();
        }
    }
}
