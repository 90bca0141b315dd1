using System;
using System.Drawing;
using System.Windows.Forms;
using App.Controls;

namespace y
{
    public class BrowserHost
    {
        public static class Session
        {
            [System.Security.SecuritySafeCritical]
            internal static Font GetFont<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                return control.Font;
            }

            /// <summary>
            /// Sets the column count (keys XOR 92) or the row count (keys XOR 93).
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static void SetGridSize<T0>(T0 panel, int count, int key1, int key2) where T0 : TableLayoutPanel
            {
                switch (key1 ^ key2)
                {
                    case 92:
                        panel.ColumnCount = count;
                        break;
                    case 93:
                        panel.RowCount = count;
                        break;
                }
            }
        }

        /// <summary>
        /// What a dialog shows: whether it is loaded, its radio buttons and its check boxes.
        /// </summary>
        public class Snapshot
        {
            public bool IsLoaded;
            public ThemedRadioButton[] Items;
            public ToggleBox[] Children;
        }

        public class ActionHolder
        {
        }

        /// <summary>
        /// Runs the work on the control's UI thread, later.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static IAsyncResult InvokeAsync<T0, T1>(T0 control, T1 work, int key1, int key2) where T0 : Control where T1 : Delegate
        {
            return control.BeginInvoke(work);
        }

        [System.Security.SecuritySafeCritical]
        internal static Binding CastResult<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return new Binding((string)(object)text);
        }
    }
}
