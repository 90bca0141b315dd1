using System;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class MessageHandler
    {
        [SecuritySafeCritical]
        internal static void ApplyCommand<T0, T1, T2>(T0 dialog, T1 text, T2 action, int key1, int key2) where T0 : g.Component2 where T1 : TextValue where T2 : g.EventBinding.ActionTask
        {
            dialog.y(text, action);
        }

        [SecuritySafeCritical]
        internal static int ComputeLength<T0, T1>(T1 text, T0 part, int key1, int key2) where T0 : class where T1 : TextValue
        {
            return text.LastIndexOf((string)(object)part);
        }

        [SecuritySafeCritical]
        internal static g.HostContext CreateSession<T0>(T0 host, int key1, int key2) where T0 : g.HostContext
        {
            return host.GetParent();
        }

        [SecuritySafeCritical]
        internal static TextValue FetchPayload<T0>(T0 text, int key1, int key2) where T0 : TextValue
        {
            return (TextValue)((string)text).ToLower();
        }

        [SecuritySafeCritical]
        internal static void FlushBuffer<T0>(T0 layout, int gravity, int key1, int key2) where T0 : g.IControlHost
        {
            layout.SetGravity(gravity);
        }

        [SecuritySafeCritical]
        internal static int GetEnumValue<T0>(T0 value, int key1, int key2) where T0 : Enum
        {
            return Convert.ToInt32(value);
        }

        [SecuritySafeCritical]
        internal static void NotifyListeners<T0, T1>(T1 host, T0 command, int requestCode, int key1, int key2) where T0 : y.Command where T1 : g.HostContext
        {
            host.q(command, requestCode);
        }

        [SecuritySafeCritical]
        internal static string ReadName(int key1, int key2)
        {
            return System.Threading.Thread.CurrentThread.Name;
        }

        [SecuritySafeCritical]
        internal static void ReleaseResources<T0>(T0 dialog, int key1, int key2) where T0 : g.Disposable
        {
            dialog.ee();
        }

        [SecuritySafeCritical]
        internal static void ResetState(int key1, int key2)
        {
            y.AppResources.ShowInfo();
        }

        [SecuritySafeCritical]
        internal static TextValue ResolvePayload<T0>(T0 uri, int key1, int key2) where T0 : y.ColumnValue
        {
            return (TextValue)uri.ToString();
        }
    }
}
