using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A text view (a label that wraps its text). bz sets the text, br adds a line, bj sets
    /// the padding.
    /// </summary>
    public class CommandOwner : Label
    {
        /// <summary>
        /// How a text is kept; every text of a label can be changed.
        /// </summary>
        public enum BufferType
        {
            Spannable
        }

        public readonly Context Context;

        public CommandOwner(Context context)
        {
            Context = context;
            AutoSize = true;
            MaximumSize = new System.Drawing.Size(560, 0);
        }

        public void bz(TextValue text)
        {
            Text = (string)text;
        }

        public void br(TextValue line)
        {
            Text = Text.Length == 0 ? (string)line : Text + "\n" + (string)line;
        }

        public void bj(int left, int top, int right, int bottom)
        {
            Padding = new Padding(left, top, right, bottom);
        }

        public int Id
        {
            get { return ControlIds.Get(this); }
            set { ControlIds.Set(this, value); }
        }
    }
}
