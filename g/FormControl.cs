using System;
using System.Drawing;
using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A text field that can also show progress: ca sets its text and co reads it, ce adds a
    /// listener of text changes (@is), cg sets the background colour (ARGB), ck the text
    /// size; SetIndeterminate and SetProgress show a progress bar under the text, and
    /// SetOnChanged takes a listener of progress changes. cd() is its id.
    /// </summary>
    public class FormControl : UserControl
    {
        public readonly Context Context;
        private readonly TextBox box = new TextBox();
        private readonly ProgressBar bar = new ProgressBar();
        private EventHandler progressChanged;

        public FormControl(Context context)
        {
            Context = context;
            box.Dock = DockStyle.Top;
            bar.Dock = DockStyle.Top;
            bar.Visible = false;
            Controls.Add(bar);
            Controls.Add(box);
            Height = box.PreferredHeight;
            Width = 320;
            box.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
        }

        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public void ca(ColumnKey text)
        {
            box.Text = (string)text ?? string.Empty;
        }

        public object co()
        {
            return (TextValue)box.Text;
        }

        public int cd()
        {
            return ControlIds.Get(this);
        }

        public void ce(Utilities.@is listener)
        {
            box.TextChanged += listener.Callback;
        }

        /// <summary>
        /// Sets the text's background; a transparent one (which a text box can't have) shows
        /// the dialog's colour.
        /// </summary>
        public void cg(int color)
        {
            box.BackColor = Color.FromArgb(color).A == 0 ? SystemColors.Control : Color.FromArgb(color);
        }

        public void ck(float size)
        {
            box.Font = new Font(box.Font.FontFamily, size);
            Height = box.PreferredHeight + (bar.Visible ? bar.Height : 0);
        }

        /// <summary>
        /// Shows a progress bar that moves without a value (true), or one with a value.
        /// </summary>
        public void SetIndeterminate(bool indeterminate)
        {
            bar.Style = indeterminate ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            ShowBar();
        }

        /// <summary>
        /// Shows the progress as value of max.
        /// </summary>
        public void SetProgress(int value, int max)
        {
            bar.Style = ProgressBarStyle.Continuous;
            bar.Maximum = Math.Max(1, max);
            bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
            ShowBar();
            if (progressChanged != null)
            {
                progressChanged(this, EventArgs.Empty);
            }
        }

        public void SetTextAlignment(int alignment)
        {
            box.TextAlign = alignment == CommandGroup.TextAlignmentCenter ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }

        /// <summary>
        /// One line (true) or several.
        /// </summary>
        public void SetSingleLine(bool single)
        {
            box.Multiline = !single;
        }

        /// <summary>
        /// Whether the whole text is chosen when the field gets the focus.
        /// </summary>
        public void SetSelectAllOnFocus(bool selectAll)
        {
            box.Enter -= SelectAll;
            if (selectAll)
            {
                box.Enter += SelectAll;
            }
        }

        private void SelectAll(object sender, EventArgs e)
        {
            box.BeginInvoke(new Action(box.SelectAll));
        }

        public void SetOnChanged(ChangeListener listener)
        {
            progressChanged += listener.Callback;
        }

        private void ShowBar()
        {
            bar.Visible = true;
            Height = box.PreferredHeight + bar.Height;
        }
    }
}
