using System.Net.Http;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Holder of proxy helpers: each stands for one member call on its first argument; the two
    /// trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class MainForm2
    {
        [SecuritySafeCritical]
        internal static void AddEntry<T0, T1, T2>(T0 dialog, T2 text, T1 action, int key1, int key2) where T0 : g.Component2 where T1 : g.EventBinding.ActionTask where T2 : TextValue
        {
            dialog.a(text, action);
        }

        [SecuritySafeCritical]
        internal static int ComputeCode<T0>(T0 item, int key1, int key2) where T0 : g.ItemRecord
        {
            return item.kk();
        }

        [SecuritySafeCritical]
        internal static y.Context ResolveContext<T0>(T0 service, int key1, int key2) where T0 : CacheBase
        {
            return service.GetApplicationContext();
        }

        internal static partial class PageSpec
        {
            [SecuritySafeCritical]
            internal static void ApplyIndex<T0>(T0 label, int alignment, int key1, int key2) where T0 : g.CommandOwner
            {
                label.SetTextAlignment(alignment);
            }

            [SecuritySafeCritical]
            internal static System.Uri GetRequestUri<T0>(T0 request, int key1, int key2) where T0 : HttpRequestMessage
            {
                return request.RequestUri;
            }

            [SecuritySafeCritical]
            internal static int ReadBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key1, int key2) where T0 : ContentHolder
            {
                return stream.Read(buffer, offset, count);
            }

            [SecuritySafeCritical]
            internal static int ReadCount<T0>(T0 stream, byte[] buffer, int key1, int key2) where T0 : ContentHolder
            {
                return stream.Read(buffer);
            }

            [SecuritySafeCritical]
            internal static long ReadLong<T0>(T0 text, int key1, int key2) where T0 : TextValue
            {
                return long.Parse((string)text);
            }

            [SecuritySafeCritical]
            internal static TextValue ReadSource(int value, int key1, int key2)
            {
                return (TextValue)value.ToString("x");
            }

            [SecuritySafeCritical]
            internal static void WriteEntry<T0, T1>(T0 context, T1 command, int key1, int key2) where T0 : y.Context where T1 : y.Command
            {
                context.f(command);
            }
        }
    }
}
