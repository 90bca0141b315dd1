using System.Windows.Forms;
using App.Controls;

namespace y
{
    /// <summary>
    /// A radio button, the twin of ToggleBox; its static helpers serve the controls.
    /// </summary>
    public class ThemedRadioButton : RadioButton
    {
        private int index;
        private Context host;
        public object Payload;

        /// <summary>
        /// Takes the context of source, when given, and the text of the binding.
        /// </summary>
        public ThemedRadioButton(ThemedRadioButton source, Binding binding)
        {
            host = source == null ? null : source.host;
            ControlBinder.WriteText<string, Control>(this, ImageHolder.ResolveText<Binding>(binding, '\u01E3', '\u01A2'), 449, 391);
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        public void ApplyState(int index)
        {
            this.index = index;
            if (host is MainForm2)
            {
                ((MainForm2)host).RegisterControl(index, this);
            }
        }

        /// <summary>
        /// Sets AutoSize (keys XOR 28) or TabStop (keys XOR 29).
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ConfigureControl<T0>(T0 control, bool value, int key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 28:
                    control.AutoSize = value;
                    break;
                case 29:
                    control.TabStop = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ConvertFlag(BoolResult value, int key1, int key2)
        {
            return (bool)value;
        }

        /// <summary>
        /// Shows the control (keys XOR 8), suspends its layout (9) or resumes it (10).
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ShowDeferred<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 8:
                    control.Show();
                    break;
                case 9:
                    control.SuspendLayout();
                    break;
                case 10:
                    control.ResumeLayout();
                    break;
            }
        }

        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (entry XOR shift), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(object owner, int entry, int shift)
        {
            return "_" + (entry ^ shift);
        }
    }
}
