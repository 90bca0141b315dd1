namespace Utilities;

using System.Windows.Forms;
using global::y;

/// <summary>
/// The window manager (the service Context.w names): it gives the display the program shows on.
/// </summary>
internal class ISource {
    /// <summary>
    /// Display options of a screen's bar: y shows the bar's home item as a way back.
    /// </summary>
    internal static class ag {
        internal static int y = 4;
    }

    internal ISource(Context context) {
    }

    internal ISource() {
    }

    internal SizeProvider k() {
        Form window = AppContext.aab == null ? null : AppContext.aab.Window;
        return new SizeProvider(window == null ? Screen.PrimaryScreen : Screen.FromControl(window));
    }

    internal object GetDisplay() {
        return k();
    }
}
