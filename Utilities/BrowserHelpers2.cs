using ColumnKey = y.ColumnKey;

namespace Utilities
{
    internal sealed class BrowserHelpers2
    {
        /// <summary>
        /// Runs the resolver setup once, before any member of this class is used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static BrowserHelpers2()
        {
            ResourceLoader4.InitializeResolver();
        }

        internal static TextValue Attach(TextValue value, int index)
        {
            return TextValue.Combine(Downloader.Combine<object, object, object>(Helpers.LookupTable.DecodeText(typeof(Helpers.LookupTable), 5, 969720284), index, StringDecryptor.DecodeString(3, 331856114, 10L, null), 265, 'Ĭ'), value);
        }

        internal static TextValue AttachAndMark(TextValue value, int index)
        {
            TextValue result = TextValue.Combine(Downloader.Combine<object, object, object>(StringDecryptor.DecodeString(5, 331856112, 15L, null), index, StringDecryptor.DecodeString(4, 331856117, 2L, null), 527, 'Ȫ'), value);
            return result;
        }

        internal static TextValue ReadUntil(TextValue value, int length, char padChar)
        {
            // Copies the input first, so padding never changes the caller's value.
            object current = new TextValue(value);
            // Pads on the left one padChar per pass until n() reaches length; input already that
            // long comes back unpadded. Example: "7" with length 3 and '0' gives "007".
            while (((TextValue)current).GetLength() < length)
            {
                current = ObjectConverters.CastEntry<string>(NetworkHelpers3.ConcatStrings<string, string>(padChar.ToString(), ((TextValue)current).Value, 'ɓ', 604), 'ķ', 'ņ');
            }
            return ((TextValue)current).Duplicate();
        }

        [System.Security.SecuritySafeCritical]
        internal static void ConfigureRedirects<T0>(T0 handler, bool allow, short key1, int key2) where T0 : System.Net.Http.HttpClientHandler
        {
            handler.AllowAutoRedirect = allow;
        }

        [System.Security.SecuritySafeCritical]
        internal static TextValue FetchNode<T0>(T0 control, int key1, char key2) where T0 : g.FormControl
        {
            // 'as' turns a result of another type into null, so callers must handle null.
            return control.co() as TextValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool QueryFlag<T0>(T0 state, int key1, char key2) where T0 : g.IReadyState
        {
            return state.qu();
        }

        [System.Security.SecuritySafeCritical]
        internal static TextValue[] LoadNodes<T0, T1>(T0 value, T1 argument, short key1, char key2) where T0 : TextValue where T1 : class
        {
            // The argument is cast to string, so a T1 that is not a string throws
            // InvalidCastException here.
            System.Array nodes = value.SplitToArray((string)(object)argument);
            // This cast needs the returned array to really be a TextValue[]; a different array
            // type throws.
            return (TextValue[])(object)nodes;
        }

        [System.Security.SecuritySafeCritical]
        internal static ColumnKey ConvertToUrlToken<T0>(T0 value, char key1, short key2) where T0 : class
        {
            // Goes through string, so the conversion from string to ColumnKey applies; a value
            // that is not a string throws.
            return (ColumnKey)(string)(object)value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SendToTarget<T0, T1>(T1 target, int first, int second, T0 payload, short key1, char key2) where T1 : g.IUpdatable
        {
            target.l(first, second, (object)payload);
        }

        [System.Security.SecuritySafeCritical]
        internal static g.PageHandle ResolveHandle<T0>(T0 context, char key1, int key2) where T0 : g.HostContext
        {
            // As with FetchNode, a result that is not a PageHandle yields null.
            return context.fp() as g.PageHandle;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.TabPage GetSelectedTab<T0>(T0 tabs, short key1, short key2) where T0 : System.Windows.Forms.TabControl
        {
            return tabs.SelectedTab;
        }

        [System.Security.SecuritySafeCritical]
        internal static void InvokeUpdate<T0>(T0 target, bool flag, short key1, char key2) where T0 : g.IUpdatable
        {
            target.ua(flag);
        }

        [System.Security.SecuritySafeCritical]
        internal static g.Binding ReadContent<T0>(T0 provider, short key1, int key2) where T0 : g.IContentProvider
        {
            // A direct cast: a provider whose ct() returns some other type throws
            // InvalidCastException.
            return (g.Binding)provider.ct();
        }

        [System.Security.SecuritySafeCritical]
        internal static TextValue CombineNodes<T0>(int offset, T0 value, int key1, int key2) where T0 : TextValue
        {
            // Applies the int-and-TextValue + operator with offset on the left.
            object combined = offset + (TextValue)value;
            return combined as TextValue;
        }

        /// <summary>
        /// Keeps a browser together with its two windows.
        /// </summary>
        internal sealed class BrowserState
        {
            internal MainWindow2 Session;
            internal MainWindow Options;
            internal System.Windows.Forms.WebBrowser Browser;
        }
    }
}
