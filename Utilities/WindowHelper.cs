using System.Net.Http;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class WindowHelper
    {
        [SecuritySafeCritical]
        internal static void ApplyCookieSetting<T0>(T0 handler, bool useCookies, int key1, int key2) where T0 : HttpClientHandler
        {
            handler.UseCookies = useCookies;
        }

        [SecuritySafeCritical]
        internal static SettingsStore ConvertHandle<T0>(T0 context, int key1, int key2) where T0 : y.Context
        {
            return EntryLoader.GetInstance(null);
        }

        [SecuritySafeCritical]
        internal static object ResolveBinding<T0>(T0 resources, int id, int key1, int key2) where T0 : y.CommandTarget
        {
            return g.BindingFactory.r(resources, id);
        }
    }
}
