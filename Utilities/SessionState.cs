using System.Net.Http.Headers;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class SessionState
    {
        [SecuritySafeCritical]
        internal static void b<T0>(T0 screen, int feature, int key1, int key2) where T0 : g.HostContext
        {
            screen.RequestFeature(feature);
        }

        [SecuritySafeCritical]
        internal static void j<T0>(T0 worker, int key1, int key2) where T0 : Worker
        {
            worker.Start();
        }

        [SecuritySafeCritical]
        internal static void p<T0>(T0 dialog, int key1, int key2) where T0 : g.HostContext
        {
            dialog.Show();
        }

        [SecuritySafeCritical]
        internal static void Run<T0>(T0 worker, int key1, int key2) where T0 : Worker
        {
            worker.Start();
        }

        [SecuritySafeCritical]
        internal static void u<T0, T1, T2>(T0 headers, T1 name, T2 value, int key1, int key2) where T0 : HttpHeaders where T1 : class where T2 : class
        {
            headers.Add((string)(object)name, (string)(object)value);
        }
    }
}
