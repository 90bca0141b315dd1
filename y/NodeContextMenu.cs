using System;
using System.Windows.Forms;
using App.Data;

namespace y
{
    /// <summary>
    /// The context menu of a control (see HostContext.ShowTrayMenu).
    /// </summary>
    public class NodeContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Runs the handler when a mouse button is released over the control.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void w<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : class where T1 : Control
        {
            control.MouseUp += (MouseEventHandler)(object)handler;
        }

        /// <summary>
        /// What a context menu was opened on, such as the position of a row.
        /// </summary>
        public class SharedState
        {
            public int Position;

            [System.Security.SecuritySafeCritical]
            internal static bool IsSubclassType<T0, T1>(T1 type, T0 baseType, int key1, int key2) where T0 : Type where T1 : Type
            {
                return type.IsSubclassOf(baseType);
            }

            [System.Security.SecuritySafeCritical]
            internal static bool MatchesName<T0, T1>(T1 name, T0 prefix, int key1, int key2) where T0 : class where T1 : StringValue
            {
                return name.StartsWithText((string)(object)prefix);
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetTopMost<T0>(T0 form, bool value, int key1, int key2) where T0 : Form
            {
                form.TopMost = value;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool g<T0>(T0 box, int key1, int key2) where T0 : CheckBox
            {
                return box.Checked;
            }
        }
    }
}
