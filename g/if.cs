using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A scrolling container that stacks its controls from the top; bb adds one.
    /// </summary>
    public class @if : Panel
    {
        public readonly Context Context;

        public @if(Context context)
        {
            Context = context;
            AutoScroll = true;
            AutoSize = true;
        }

        public void bb(Control control)
        {
            control.Dock = DockStyle.Top;
            Controls.Add(control);
            control.BringToFront();
        }
    }
}
