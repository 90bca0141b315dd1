/*
 * Declares an exception type with the three usual constructors that also serves as a set of static
 * helpers, each reading or setting one WinForms property or converting a value to a Caption. The
 * helpers are generic over the control type, so callers can pass a derived control without
 * casting.
 */
using System;

namespace App.Controls {
    internal sealed class StyleHelpers : Exception {
        public StyleHelpers() {
        }

        public StyleHelpers(string message) : base(message) {
        }

        public StyleHelpers(string message, Exception inner) : base(message, inner) {
        }

        [System.Security.SecuritySafeCritical]
        internal static Caption CastToLayout<T0>(T0 value, short key1, char key2) {
            // The as-cast gives null rather than throwing when ErrorLog.w returns something that
            // is not a Caption, so callers must check for null.
            return ErrorLog.w((object)value) as Caption;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetFlatStyle<T0>(T0 button, System.Windows.Forms.FlatStyle style, char key1, int key2) where T0 : System.Windows.Forms.ButtonBase {
            // WinForms throws InvalidEnumArgumentException if the style is not a defined FlatStyle
            // value.
            button.FlatStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetImageScaling<T0>(T0 item, System.Windows.Forms.ToolStripItemImageScaling scaling, int key1, char key2) where T0 : System.Windows.Forms.ToolStripItem {
            item.ImageScaling = scaling;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.ToolStripItemCollection GetDropDownItems<T0>(T0 item, int key1, short key2) where T0 : System.Windows.Forms.ToolStripDropDownItem {
            // Returns the live collection, so adding or removing through it changes the drop-down
            // directly.
            return item.DropDownItems;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetItemText<T0>(T0 item, short key1, short key2) where T0 : System.Windows.Forms.ToolStripItem {
            return item.Text;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetEnabled<T0>(T0 control, bool enabled, char key1, char key2) where T0 : System.Windows.Forms.Control {
            control.Enabled = enabled;
        }
    }
}
