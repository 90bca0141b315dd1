using System;
using System.IO;
using System.Net.Http;
using System.Security;
using System.Windows.Forms;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// The proxy helpers of Helpers and of its nested classes. Each stands for one member call on
    /// its first argument (or one static call); the two trailing numbers are keys that these
    /// helpers do not check.
    /// </summary>
    internal sealed partial class Helpers
    {
        [SecuritySafeCritical]
        internal static void ConfigureTarget<T0, T1>(T0 control, T1 text, int key1, int key2) where T0 : g.FormControl where T1 : y.ColumnKey
        {
            control.ca(text);
        }

        [SecuritySafeCritical]
        internal static void DetachSource<T0, T1>(T1 list, T0 adapter, int key1, int key2) where T0 : g.HostBase where T1 : g.IUpdatable
        {
            list.Attach(adapter);
        }

        [SecuritySafeCritical]
        internal static void Dispatch<T0>(T0 views, int viewId, int max, int progress, Flag indeterminate, int key1, int key2) where T0 : g.Listener
        {
            views.SetProgress(viewId, max, progress, indeterminate);
        }

        [SecuritySafeCritical]
        internal static string GetTextValue<T0, T1>(T1 format, T0 value, int key1, int key2) where T0 : class where T1 : y.oq
        {
            return format.Format(value);
        }

        [SecuritySafeCritical]
        internal static void RaiseEvent<T0, T1, T2>(T0 host, T1 sender, T2 args, int key1, int key2) where T0 : g.HostContext where T1 : class where T2 : EventArgs
        {
            host.OnInitialized(sender, args);
        }

        [SecuritySafeCritical]
        internal static y.Theme ReadValue<T0>(T0 host, int key1, int key2) where T0 : g.HostContext
        {
            return host.GetTheme();
        }

        [SecuritySafeCritical]
        internal static y.Context ResolveItem<T0>(T0 host, int key1, int key2) where T0 : g.HostContext
        {
            return host.GetApplicationContext();
        }

        [SecuritySafeCritical]
        internal static void SetWindowState<T0>(T0 form, FormWindowState state, int key1, int key2) where T0 : Form
        {
            form.WindowState = state;
        }

        internal static partial class ValueComparer
        {
            [SecuritySafeCritical]
            internal static int ConvertToInt<T0>(T0 value, int key1, int key2) where T0 : IReadable
            {
                return value.IntValue();
            }

            [SecuritySafeCritical]
            internal static ItemHandle CreateDefault(int key1, int key2)
            {
                return ItemHandle.GetDefault();
            }

            [SecuritySafeCritical]
            internal static Control GetParentControl<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                return control.Parent;
            }

            [SecuritySafeCritical]
            internal static long GetStreamLength<T0>(T0 stream, int key1, int key2) where T0 : Stream
            {
                return stream.Length;
            }

            [SecuritySafeCritical]
            internal static bool HasSuffix<T0, T1>(T0 text, T1 suffix, int key1, int key2) where T0 : class where T1 : class
            {
                return ((string)(object)text).EndsWith((string)(object)suffix);
            }

            [SecuritySafeCritical]
            internal static void InvokeWith<T0, T1>(T0 dialog, T1 message, int key1, int key2) where T0 : g.Component2 where T1 : TextValue
            {
                dialog.SetMessage(message);
            }

            [SecuritySafeCritical]
            internal static y.CommandTarget ResolveItem<T0>(T0 service, int key1, int key2) where T0 : CacheBase
            {
                return service.t();
            }
        }

        internal sealed partial class Comparer
        {
            [SecuritySafeCritical]
            internal static HttpRequestMessage GetRequestMessage<T0>(T0 response, int key1, int key2) where T0 : HttpResponseMessage
            {
                return response.RequestMessage;
            }
        }

        internal sealed partial class LookupTable
        {
            [SecuritySafeCritical]
            internal static ContentHolder ApplyBinding<T0, T1>(T0 assets, T1 name, int key1, int key2) where T0 : FetchedItem where T1 : TextValue
            {
                return assets.Open(name);
            }

            [SecuritySafeCritical]
            internal static void AttachControl<T0, T1>(T1 container, T0 control, int key1, int key2) where T0 : Control where T1 : g.@if
            {
                container.bb(control);
            }

            [SecuritySafeCritical]
            internal static string ConcatPair<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
            {
                return string.Concat(first, second);
            }

            [SecuritySafeCritical]
            internal static TextValue ConvertItem<T0>(T0 resources, int id, int key1, int key2) where T0 : y.CommandTarget
            {
                return resources.b(id);
            }

            [SecuritySafeCritical]
            internal static int MeasureItem<T0>(T0 text, int key1, int key2) where T0 : TextValue
            {
                return text.GetLength();
            }

            [SecuritySafeCritical]
            internal static y.Context ReadItem<T0>(T0 context, int key1, int key2) where T0 : y.Context
            {
                return context.GetApplicationContext();
            }

            [SecuritySafeCritical]
            internal static y.Command ToDescriptor<T0>(T0 screen, int key1, int key2) where T0 : g.HostContext
            {
                return screen.Command;
            }
        }
    }
}
