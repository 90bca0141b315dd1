/*
 * Takes a supported control, stores it as Target and restyles it to fill its cell. Text boxes and
 * rich text boxes become multiline, word-wrapped and vertically scrollable, labels are only set to
 * fill, and an ExtendedTableLayout gets auto-scroll. AutoLayoutPanel.ArrangeControl later adds
 * that Target to its grid, not the host.
 */
using System.Windows.Forms;

namespace App.Controls
{
    public class TextBoxHost : Control
    {
        public Control Target;
        private ListItemSource.ContextHolder contextHolder = new ListItemSource.ContextHolder();
        
        /// <summary>
        /// The as cast stores the context in the holder, and because the parameter type already
        /// matches, the context is stored unchanged.
        /// </summary>
        public TextBoxHost(y.Context context)
        {
            TextBoxHost host = this;
            object value = context;
            host.contextHolder.Context = value as y.Context;
        }

        /// <summary>
        /// Goes through ApplyStyle, so the layout takes whichever branch matches its runtime type.
        /// </summary>
        public void Configure(ExtendedTableLayout layout)
        {
            this.ApplyStyle(layout);
        }

        /// <summary>
        /// A control of any other type leaves Target as it was, which is null if Target was never
        /// set.
        /// </summary>
        public void ApplyStyle(System.Windows.Forms.Control control)
        {
            if (control is System.Windows.Forms.TextBox)
            {
                // In each branch Dock is set after Anchor, and WinForms keeps the last of the two,
                // so Fill decides the layout.
                this.Target = control;
                (control as System.Windows.Forms.TextBox).ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                (control as System.Windows.Forms.TextBox).Multiline = true;
                (control as System.Windows.Forms.TextBox).WordWrap = true;
                (control as System.Windows.Forms.TextBox).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                (control as System.Windows.Forms.TextBox).Dock = System.Windows.Forms.DockStyle.Fill;
                return;
            }
            else if (control is System.Windows.Forms.RichTextBox)
            {
                // ReadText is called before the rich text box is restyled, and Target is assigned
                // only after the restyling.
                ControlBinder.ReadText<System.Windows.Forms.Control>(control, '\u014B', 311);
                (control as System.Windows.Forms.RichTextBox).ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
                (control as System.Windows.Forms.RichTextBox).Multiline = true;
                (control as System.Windows.Forms.RichTextBox).WordWrap = true;
                (control as System.Windows.Forms.RichTextBox).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                (control as System.Windows.Forms.RichTextBox).Dock = System.Windows.Forms.DockStyle.Fill;
                this.Target = control;
                return;
            }
            else if (control is System.Windows.Forms.Label)
            {
                (control as System.Windows.Forms.Label).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                (control as System.Windows.Forms.Label).Dock = System.Windows.Forms.DockStyle.Fill;
                this.Target = control;
                return;
            }
            else if (control is ExtendedTableLayout)
            {
                this.Target = control;
                (control as ExtendedTableLayout).SetAutoScroll(true);
                return;
            }
        }
    }
}
