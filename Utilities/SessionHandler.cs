using System.Net.Http;
using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class SessionHandler
    {
        [SecuritySafeCritical]
        internal static void BindHandler<T0, T1>(T1 views, int viewId, T0 text, int key1, int key2) where T0 : y.ColumnKey where T1 : g.Listener
        {
            views.SetText(viewId, (TextValue)(string)text);
        }

        [SecuritySafeCritical]
        internal static void EmitEvent(IRouter router, TextValue text, int x, int y, Canvas canvas, int key1, int key2)
        {
            router.DrawText(text, x, y, canvas);
        }

        [SecuritySafeCritical]
        internal static HttpContent GetContent<T0>(T0 response, int key1, int key2) where T0 : HttpResponseMessage
        {
            return response.Content;
        }

        [SecuritySafeCritical]
        internal static void ProcessItem<T0>(T0 stream, int key1, int key2) where T0 : ContentHolder
        {
            stream.Close();
        }

        [SecuritySafeCritical]
        internal static int ReadValue<T0>(T0 source, byte[] buffer, int key1, int key2) where T0 : DataSink
        {
            return source.Read(buffer);
        }

        [SecuritySafeCritical]
        internal static void ResolveOwner<T0, T1>(T0 context, int requestCode, T1 command, int flags, int key1, int key2) where T0 : y.Context where T1 : y.Command
        {
            context.PreparePending(requestCode, command, flags);
        }
    }
}
