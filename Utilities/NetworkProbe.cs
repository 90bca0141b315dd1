using System.Net.Http;
using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class NetworkProbe
    {
        [SecuritySafeCritical]
        internal static void ApplyIndex<T0>(T0 control, int color, int key1, int key2) where T0 : g.FormControl
        {
            control.ForeColor = System.Drawing.Color.FromArgb(color);
        }

        [SecuritySafeCritical]
        internal static TextValue ConvertItem<T0, T1>(T0 cookies, T1 url, int key1, int key2) where T0 : g.ItemHandler where T1 : TextValue
        {
            return cookies.GetCookie(url);
        }

        [SecuritySafeCritical]
        internal static void ReleaseClient<T0>(T0 client, int key1, int key2) where T0 : HttpMessageInvoker
        {
            client.Dispose();
        }

        [SecuritySafeCritical]
        internal static RegexMatcher ResolveHandler<T0, T1>(T1 pattern, T0 text, int key1, int key2) where T0 : TextValue where T1 : y.IEndpoint
        {
            return pattern.w(text);
        }

        [SecuritySafeCritical]
        internal static TextValue ResolveItem<T0>(T0 match, int group, int key1, int key2) where T0 : RegexMatcher
        {
            return match.GetGroup(group);
        }
    }
}
