using System;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument; the two trailing
    /// numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class DesignSurface
    {
        /// <summary>
        /// Prints the exception to the error output, as a stack trace print does.
        /// </summary>
        [SecuritySafeCritical]
        internal static void CloseStream<T0>(T0 error, int key1, int key2) where T0 : Exception
        {
            Console.Error.WriteLine(error.ToString());
        }

        [SecuritySafeCritical]
        internal static int HashPair<T0>(T0 control, int key1, int key2) where T0 : g.CheckBoxControl
        {
            return control.ag();
        }

        [SecuritySafeCritical]
        internal static Worker.ao ReadFlags<T0>(T0 worker, int key1, int key2) where T0 : Worker
        {
            return worker.Life;
        }

        [SecuritySafeCritical]
        internal static ValueSource ReadValue<T0>(T0 component, int key1, int key2) where T0 : y.TypeBinding
        {
            return component.GetSource();
        }

        [SecuritySafeCritical]
        internal static void ResetBuffer<T0>(T0 policy, int key1, int key2) where T0 : g.bc
        {
            policy.Apply();
        }

        [SecuritySafeCritical]
        internal static void SetPosition<T0>(T0 calendar, int field, int amount, int key1, int key2) where T0 : y.IWritable
        {
            calendar.Add(field, amount);
        }

        [SecuritySafeCritical]
        internal static void WriteHeader<T0>(T0 views, int viewId, int imageId, int key1, int key2) where T0 : g.Listener
        {
            views.SetIcon(viewId, imageId);
        }

        [SecuritySafeCritical]
        internal static void WriteRange<T0>(T0 control, int left, int top, int right, int bottom, int key1, int key2) where T0 : g.FormControl
        {
            control.Padding = new System.Windows.Forms.Padding(left, top, right, bottom);
        }

        internal static partial class EntryComparer
        {
            [SecuritySafeCritical]
            internal static void Finish<T0>(T0 notice, int key1, int key2) where T0 : iy
            {
                notice.yx();
            }

            [SecuritySafeCritical]
            internal static Canvas.Style GetItemValue(Canvas canvas, int key1, int key2)
            {
                return canvas.GetStyle();
            }

            [SecuritySafeCritical]
            internal static object ResolveValue<T0, T1>(T0 service, T1 name, int key1, int key2) where T0 : CacheBase where T1 : TextValue
            {
                return service.a(name);
            }

            [SecuritySafeCritical]
            internal static string ToStringKey<T0>(T0 text, int key1, int key2) where T0 : TextValue
            {
                return (string)text;
            }
        }
    }
}
