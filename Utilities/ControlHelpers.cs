using System.Security;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument; the two trailing
    /// numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class ControlHelpers
    {
        [SecuritySafeCritical]
        internal static void ApplyLayoutToControl<T0, T1>(T0 dialog, T1 view, int left, int top, int right, int bottom, int key1, int key2) where T0 : g.Component2 where T1 : Control
        {
            dialog.SetView(view, left, top, right, bottom);
        }

        [SecuritySafeCritical]
        internal static y.TypeBinding FetchRecord<T0>(T0 host, int key1, int key2) where T0 : g.HostContext
        {
            return new y.TypeBinding(host.GetType());
        }

        [SecuritySafeCritical]
        internal static int ReadCount<T0>(T0 button, int key1, int key2) where T0 : g.IReadyState
        {
            // The position of the choice in its dialog (a choice has no id of its own).
            return button.TabIndex;
        }

        [SecuritySafeCritical]
        internal static int ReadValue<T0>(T0 stream, int key1, int key2) where T0 : ContentHolder
        {
            return stream.Available();
        }

        [SecuritySafeCritical]
        internal static void WriteBuffer<T0>(T0 target, byte[] buffer, int offset, int count, int key1, int key2) where T0 : y.Converted
        {
            target.Stream.Write(buffer, offset, count);
        }
    }
}
