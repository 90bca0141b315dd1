using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal partial class ConnectionPolicy
    {
        [SecuritySafeCritical]
        internal static string JoinStrings(object[] parts, int key1, int key2)
        {
            return string.Concat(parts);
        }

        [SecuritySafeCritical]
        internal static void ProcessItem<T0>(T0 control, int id, int key1, int key2) where T0 : g.FormControl
        {
            g.ControlIds.Set(control, id);
        }

        [SecuritySafeCritical]
        internal static void ProcessPair<T0, T1>(T0 handler, T1 image, int key1, int key2) where T0 : g.IRequestHandler where T1 : g.Binding
        {
            handler.rk(image);
        }

        [SecuritySafeCritical]
        internal static y.ColumnValue WrapEndpoint<T0>(T0 text, int key1, int key2) where T0 : TextValue
        {
            return new y.ColumnValue((string)text);
        }
    }
}
