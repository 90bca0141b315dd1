using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class HelperError
    {
        [SecuritySafeCritical]
        internal static void ExecuteCommand<T0>(T0 host, int key1, int key2) where T0 : g.HostContext
        {
            host.OpenOptionsPanel();
        }

        [SecuritySafeCritical]
        internal static object ExtractValue<T0>(T0 source, int key1, int key2) where T0 : ISource
        {
            return source.GetDisplay();
        }

        [SecuritySafeCritical]
        internal static string GetLabel<T0>(T0 context, int key1, int key2) where T0 : y.Context
        {
            return context.GetPackageName();
        }

        [SecuritySafeCritical]
        internal static void ProcessItem<T0>(T0 list, bool value, int key1, int key2) where T0 : g.IUpdatable
        {
            list.SetFastScroll(value);
        }
    }
}
