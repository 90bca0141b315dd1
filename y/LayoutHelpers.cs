using System;
using System.Windows.Forms;

namespace y
{
    public static class LayoutHelpers
    {
        [System.Security.SecuritySafeCritical]
        internal static void ApplyAutoSizeMode<T0>(T0 panel, AutoSizeMode mode, int key1, int key2) where T0 : Panel
        {
            panel.AutoSizeMode = mode;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyRowPlacement<T0, T1>(T0 panel, T1 control, int row, int key1, int key2) where T0 : TableLayoutPanel where T1 : Control
        {
            panel.SetRow(control, row);
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunAction(Action action, int key1, int key2)
        {
            action();
        }

        [System.Security.SecuritySafeCritical]
        internal static void t<T0>(T0 action, int key1, int key2) where T0 : Delegate
        {
            action.DynamicInvoke();
        }
    }
}
