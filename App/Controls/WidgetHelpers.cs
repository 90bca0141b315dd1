/*
 * Declares an exception type with the usual constructors that also hosts static helpers: one
 * returns a value's runtime type, one chooses between combining and removing delegates, and two
 * read a combo box selection and set a check box state.
 */
using System;

namespace App.Controls {
    internal sealed class WidgetHelpers : Exception {
        public WidgetHelpers() {
        }

        public WidgetHelpers(string message) : base(message) {
        }

        public WidgetHelpers(string message, Exception inner) : base(message, inner) {
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Type GetRuntimeType<T0>(T0 value, int key1, int key2) {
            // Boxing makes a value type report its own type, and a null argument throws
            // NullReferenceException.
            return ((object)value).GetType();
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Delegate ApplyDelegate<T0, T1>(T0 first, T1 second, int mode1, int mode2) where T0 : System.Delegate where T1 : System.Delegate {
            // The case is (mode1 XOR mode2) minus 3. For 1 and 2, 1 ^ 2 = 3 gives 0, so the two
            // delegates are combined. For 4 and 0 the result is 1, so second is removed from
            // first. Any other result returns null.
            switch ((mode1 ^ mode2) - 3) {
            case 0:
                return System.Delegate.Combine(first, second);
            case 1:
                return System.Delegate.Remove(first, second);
            default:
                return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetSelectedItem<T0>(T0 comboBox, short key1, short key2) where T0 : System.Windows.Forms.ComboBox {
            // Null when nothing is selected.
            return comboBox.SelectedItem;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 checkBox, bool isChecked, char key1, short key2) where T0 : System.Windows.Forms.CheckBox {
            checkBox.Checked = isChecked;
        }
    }
}
