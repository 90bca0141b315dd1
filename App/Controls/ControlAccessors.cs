/*
 * Static helpers that read or write one WinForms member only when a pair of integer arguments
 * passes a gate: the member is used when key XOR check, minus a fixed constant, is zero. When the
 * gate fails, readers return null or Unchecked and writers do nothing. The subscription helper
 * attaches its handler without such a test. The class derives from MainForm2 and passes a new
 * CommandInfo to its base constructor.
 */
using System.Drawing;
using System.Security;
using System.Windows.Forms;

namespace App.Controls
{
    public class ControlAccessors : MainForm2
    {
        public ControlAccessors() : base(new CommandInfo()) { }

        /// <summary>
        /// Runs the handler when the selected value changes.
        /// </summary>
        [SecuritySafeCritical]
        internal static void r<T0, T1>(T1 list, T0 handler, int key, int check) where T0 : class where T1 : ListControl
        {
            // The handler is cast through object, so an argument that is not an EventHandler
            // throws InvalidCastException here instead of failing at compile time.
            list.SelectedValueChanged += (System.EventHandler)(object)handler;
        }

        [SecuritySafeCritical]
        internal static Control.ControlCollection GetControls<T0>(T0 control, char key, char check) where T0 : Control
        {
            // For example, key 'a' (97) and check 60 give 97 XOR 60 = 93, and 93 - 93 = 0, so the
            // collection is returned.
            if ((key ^ check) - 93 == 0)
            {
                return control.Controls;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static object ReadTag<T0>(T0 control, short key, char check) where T0 : Control
        {
            if ((key ^ check) - 105 == 0)
            {
                return control.Tag;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetImage<T0, T1>(T1 item, T0 image, int key, char check) where T0 : Image where T1 : ToolStripItem
        {
            if ((check ^ key) - 113 == 0)
            {
                item.Image = image;
            }
        }

        [SecuritySafeCritical]
        internal static void SetView<T0>(T0 listView, View view, int key, int check) where T0 : ListView
        {
            if ((key ^ check) - 61 == 0)
            {
                listView.View = view;
            }
        }

        [SecuritySafeCritical]
        internal static object ReadTagChecked<T0>(T0 control, int key, char check) where T0 : Control
        {
            // This reads the same Tag as ReadTag but uses constant 10 and takes an int key.
            if ((key ^ check) - 10 == 0)
            {
                return control.Tag;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static CheckState GetNewCheckState<T0>(T0 args, short key, int check) where T0 : ItemCheckEventArgs
        {
            if ((check ^ key) - 100 == 0)
            {
                return args.NewValue;
            }
            // A failed gate reads as Unchecked, so callers cannot tell it apart from a real
            // unchecked new value.
            return CheckState.Unchecked;
        }
    }
}
