using System.Windows.Forms;

namespace y
{
    public class ModelProvider
    {
        public class ContextHolder
        {
            public LayoutItem Base;
        }

        [System.Security.SecuritySafeCritical]
        internal static string JoinStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return (string)(object)first + (string)(object)second;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRightToLeft<T0>(T0 control, RightToLeft value, int key1, int key2) where T0 : Control
        {
            control.RightToLeft = value;
        }

        /// <summary>
        /// Runs the handler when the window loads.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void g<T0, T1>(T0 form, T1 handler, int key1, int key2) where T0 : Form where T1 : class
        {
            form.Load += (System.EventHandler)(object)handler;
        }
    }
}
