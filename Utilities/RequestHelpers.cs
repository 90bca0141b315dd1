using System.Net.Http;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class RequestHelpers
    {
        [SecuritySafeCritical]
        internal static void ApplyChange<T0, T1>(T0 host, T1 command, int key1, int key2) where T0 : g.HostContext where T1 : y.Command
        {
            host.e(command);
        }

        [SecuritySafeCritical]
        internal static object ApplyTransform<T0, T1>(T0 extras, T1 key, int key1, int key2) where T0 : Builder where T1 : TextValue
        {
            return extras.t((string)key);
        }

        [SecuritySafeCritical]
        internal static y.Context AsInterface<T0>(T0 host, int key1, int key2) where T0 : g.HostContext
        {
            return host.GetApplicationContext();
        }

        [SecuritySafeCritical]
        internal static HttpMethod GetHttpMethod(int key1, int key2)
        {
            return HttpMethod.Get;
        }

        [SecuritySafeCritical]
        internal static byte[] ReadBytes<T0>(T0 text, int key1, int key2) where T0 : TextValue
        {
            return text.ToBytes();
        }

        [SecuritySafeCritical]
        internal static ISource ResolveTarget<T0>(T0 host, int key1, int key2) where T0 : g.HostContext
        {
            return (ISource)host.a(global::y.Context.w);
        }

        internal sealed partial class ItemComparer
        {
            [SecuritySafeCritical]
            internal static y.ErrorSink CreateInstance(int key1, int key2)
            {
                return y.ErrorSink.Default ?? new y.ErrorSink(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            }

            [SecuritySafeCritical]
            internal static void WriteBuffer<T0>(T0 output, byte[] bytes, int key1, int key2) where T0 : HttpResponse
            {
                output.Write(bytes);
            }
        }
    }
}
