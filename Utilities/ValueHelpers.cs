using System;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call or operator on its first argument; the two
    /// trailing numbers are keys. Only <see cref="ApplyFlag{T0}"/> reads them: its two call
    /// sites use two key values for two setters.
    /// </summary>
    internal static partial class ValueHelpers
    {
        /// <summary>
        /// Keys XOR 27 set the single-line mode of the URL box (DownloadViews.Dialog); keys XOR 28 set
        /// select-all-on-focus on the editor of FormBuilder.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyFlag<T0>(T0 control, bool value, int key1, int key2) where T0 : g.FormControl
        {
            switch (key1 ^ key2)
            {
                case 27:
                    control.SetSingleLine(value);
                    break;
                case 28:
                    control.SetSelectAllOnFocus(value);
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void Attach<T0, T1>(T0 dialog, T1 title, int key1, int key2) where T0 : g.Disposable where T1 : TextValue
        {
            dialog.an(title);
        }

        [SecuritySafeCritical]
        internal static TextValue Concatenate<T0, T1>(T0 prefix, T1 text, int key1, int key2) where T0 : class where T1 : TextValue
        {
            return (string)(object)prefix + text;
        }

        [SecuritySafeCritical]
        internal static string ConvertToUpper<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).ToUpper();
        }

        [SecuritySafeCritical]
        internal static void ProcessItem<T0>(T0 item, int visibility, int key1, int key2) where T0 : IBindable
        {
            item.lb(visibility);
        }

        [SecuritySafeCritical]
        internal static float ReadFloat(IReadable value, int key1, int key2)
        {
            return value.FloatValue();
        }

        [SecuritySafeCritical]
        internal static bool UriEquals<T0, T1>(T0 left, T1 right, int key1, int key2) where T0 : Uri where T1 : Uri
        {
            return left == right;
        }
    }
}
