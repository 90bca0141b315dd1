using System.Globalization;
using System.Windows.Forms;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// Helpers of the main window: the largest length (GetMeasure, for a length not known), the
    /// language the program runs in (CreateDefault) and labels that keep to one line
    /// (Dispatch).
    /// </summary>
    public class MainWindow
    {
        [System.Security.SecuritySafeCritical]
        internal static long GetMeasure(int key1, int key2)
        {
            return long.MaxValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static Locale CreateDefault(int key1, int key2)
        {
            return new Locale(CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Keeps a label on one line, its end cut off with an ellipsis (true), or lets it wrap.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void Dispatch<T0>(T0 label, bool singleLine, int key1, int key2) where T0 : CommandOwner
        {
            label.AutoEllipsis = singleLine;
            label.MaximumSize = singleLine ? new System.Drawing.Size(label.MaximumSize.Width, label.PreferredHeight) : new System.Drawing.Size(label.MaximumSize.Width, 0);
        }

        /// <summary>
        /// A language and country; d() is its name, such as en-US.
        /// </summary>
        public class Locale
        {
            private readonly CultureInfo culture;

            public Locale(CultureInfo culture)
            {
                this.culture = culture;
            }

            public TextValue d()
            {
                return culture.Name.Length == 0 ? "en" : culture.Name;
            }
        }
    }
}
