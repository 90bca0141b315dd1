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

        public void SetTextAlignment(int alignment)
        {
            TextAlign = alignment == CommandGroup.TextAlignmentCenter ? System.Drawing.ContentAlignment.TopCenter : System.Drawing.ContentAlignment.TopLeft;
        }

        /// <summary>
        /// Places the text: lt.j (centred) in the middle, any other gravity at the top left.
        /// </summary>
        public void SetGravity(int gravity)
        {
            TextAlign = gravity == lt.j ? System.Drawing.ContentAlignment.MiddleCenter : System.Drawing.ContentAlignment.TopLeft;
        }

        public void SetTextSize(int size)
        {
            Font = new System.Drawing.Font(Font.FontFamily, size);
        }

        /// <summary>
        /// Gives the text a style; the one style the program names (Preferences.o, a dialog's
        /// message) is the font of message boxes.
        /// </summary>
        public void SetTextAppearance(int style)
        {
            if (style == Utilities.Preferences.o)
            {
                Font = System.Drawing.SystemFonts.MessageBoxFont;
            }
        }

        /// <summary>
        /// Sets the colour of the text: an ARGB value or a Color.
        /// </summary>
        public void SetTextColor(object color)
        {
            ForeColor = color is System.Drawing.Color ? (System.Drawing.Color)color : System.Drawing.Color.FromArgb(System.Convert.ToInt32(color));
        }

        public int Id
        {
            get { return ControlIds.Get(this); }
            set { ControlIds.Set(this, value); }
        }

        /// <summary>
        /// The label's text as a message that keeps its markup.
        /// </summary>
        public ViewHandle bk()
        {
            return new ViewHandle(Text);
        }
    }
}
