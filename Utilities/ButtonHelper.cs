using g;
using y;

namespace Utilities
{
    internal sealed class ButtonHelper : BindingCache
    {
        public override void Initialize()
        {
            // The startup step runs before base.Initialize, so it completes before the base class
            // initializes; the literals 127 and 98 are passed to ResolveContext unchanged.
            AppBootstrap.g(MainForm2.ResolveContext<CacheBase>(this, 127, 98));
            base.Initialize();
        }

        public ButtonHelper(Command command) : base(command)
        {
        }

        [System.Security.SecuritySafeCritical]
        static ButtonHelper()
        {
            ResourceLoader4.InitializeResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static TextValue GetItemAt<T0>(T0 source, int index, int keyA, char keyB)
            where T0 : TextValue
        {
            return source.Truncate(index);
        }

        [System.Security.SecuritySafeCritical]
        internal static string ReadText<T0>(T0 key, int keyA, char keyB)
            where T0 : ColumnKey
        {
            // Converting through ColumnKey uses that type's string conversion; a null key passes
            // through the cast without it being called only if the conversion handles null.
            return (string)(ColumnKey)key;
        }

        [System.Security.SecuritySafeCritical]
        internal static void Dispatch<T0>(T0 record, int value, int keyA, short keyB)
            where T0 : ItemRecord
        {
            record.jj(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static string ExtractSubstring<T0>(T0 text, int startIndex, int length, int keyA, short keyB)
            where T0 : class
        {
            // The cast to string throws InvalidCastException when text is not a string; Substring
            // throws ArgumentOutOfRangeException when startIndex or length are negative or exceed
            // the string's length.
            return ((string)(object)text).Substring(startIndex, length);
        }

        [System.Security.SecuritySafeCritical]
        internal static TextValue UnwrapValue<T0>(T0 value, char keyA, char keyB)
            where T0 : TextValue
        {
            return lw.v(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.FlatButtonAppearance ReadFlatAppearance<T0>(T0 button, short keyA, int keyB)
            where T0 : System.Windows.Forms.ButtonBase
        {
            return button.FlatAppearance;
        }

        [System.Security.SecuritySafeCritical]
        internal static void InvokeUpdate<T0, T1>(T1 attributes, T0 value, int index, short keyA, short keyB)
            where T0 : TextValue
            where T1 : AttributeList
        {
            attributes.u(value, index);
        }

        [System.Security.SecuritySafeCritical]
        internal static TextValue ResolveNode<T0, T1>(T1 error, T0 clock, short keyA, int keyB)
            where T0 : Clock
            where T1 : ErrorInfo
        {
            return (TextValue)error.y(clock);
        }

        [System.Security.SecuritySafeCritical]
        internal static int CountNodes<T0, T1>(T1 target, T0 other, short keyA, short keyB)
            where T0 : Clock
            where T1 : Clock
        {
            return target.a(other);
        }

        [System.Security.SecuritySafeCritical]
        internal static string ReadClipboardText(int keyA, short keyB)
        {
            // Clipboard.GetText requires a single-threaded apartment thread and returns an empty
            // string when the clipboard holds no text.
            return System.Windows.Forms.Clipboard.GetText();
        }
    }
}
