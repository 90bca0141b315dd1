using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class PlaybackControl
    {
        [SecuritySafeCritical]
        internal static void AddItem<T0, T1>(T1 dialog, T0 handler, int key1, int key2) where T0 : g.EventBinding.bg where T1 : g.Disposable
        {
            dialog.aa(handler);
        }

        [SecuritySafeCritical]
        internal static void ApplyLayout(IRouter router, IRouteTarget bounds, float radiusX, float radiusY, Canvas canvas, int key1, int key2)
        {
            router.DrawRoundRect(bounds, radiusX, radiusY, canvas);
        }

        [SecuritySafeCritical]
        internal static g.ItemRecord CreateMenuItem<T0, T1>(T1 menu, int group, int id, int order, T0 title, int key1, int key2) where T0 : y.ColumnKey where T1 : g.Request
        {
            return menu.gg(group, id, order, title);
        }

        [SecuritySafeCritical]
        internal static iy CreateView<T0, T1>(T0 context, T1 text, int duration, int key1, int key2) where T0 : y.Context where T1 : TextValue
        {
            return iy.MakeText(context, text, duration);
        }

        [SecuritySafeCritical]
        internal static void InvokeUpdate<T0>(T0 list, int width, int key1, int key2) where T0 : g.IUpdatable
        {
            list.SetColumnWidth(width);
        }

        [SecuritySafeCritical]
        internal static int ResolveIndex<T0, T1>(T0 text, T1 part, int key1, int key2) where T0 : TextValue where T1 : TextValue
        {
            return text.IndexOfText((string)part);
        }

        [SecuritySafeCritical]
        internal static string ToDisplayString<T0>(T0 value, int key1, int key2) where T0 : class
        {
            return value.ToString();
        }

        [SecuritySafeCritical]
        internal static bool TryGetHeaderValues<T0, T1>(T0 headers, T1 name, ref IEnumerable<string> values, int key1, int key2) where T0 : HttpHeaders where T1 : class
        {
            return headers.TryGetValues((string)(object)name, out values);
        }
    }
}
