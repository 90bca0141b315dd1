using System.Net.Http;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// The proxy helpers of this class (the rest of the class, its constructors and instance
    /// members, is written in another part). Each helper stands for one member call on its first
    /// argument (or one static call); the two trailing numbers are keys that are not checked.
    /// </summary>
    internal partial class NetworkAdapterInfo
    {
        [SecuritySafeCritical]
        internal static void DisposeResponse<T0>(T0 response, int key1, int key2) where T0 : HttpResponseMessage
        {
            response.Dispose();
        }

        [SecuritySafeCritical]
        internal static void ForwardValue(Canvas canvas, float width, int key1, int key2)
        {
            canvas.SetStrokeWidth(width);
        }

        [SecuritySafeCritical]
        internal static bool HasPrefix<T0, T1>(T0 text, T1 prefix, int key1, int key2) where T0 : class where T1 : class
        {
            return ((string)(object)text).StartsWith((string)(object)prefix);
        }

        [SecuritySafeCritical]
        internal static y.IEndpoint LookupGroup<T0>(T0 pattern, int key1, int key2) where T0 : class
        {
            return y.IEndpoint.d((string)(object)pattern, 0);
        }
    }
}
