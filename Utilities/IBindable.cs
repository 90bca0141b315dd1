using System.Windows.Forms;
using g;

namespace Utilities
{
    /// <summary>
    /// A bar of the segment view: shown, hidden or gone (lb, CommandGroup states), on or off (lk),
    /// laid out by its share of the row (lw) and filled to a percent (ly).
    /// </summary>
    public class IBindable : ProgressBar
    {
        public Bounds Layout;

        public void lb(int state)
        {
            CommandGroup.SetVisibility(this, state);
        }

        public void lk(bool enabled)
        {
            Enabled = enabled;
        }

        public void lw(Bounds bounds)
        {
            Layout = bounds;
            if (Parent != null)
            {
                Width = (int)(Parent.ClientSize.Width * bounds.Weight);
            }
        }

        public void ly(int percent)
        {
            Value = System.Math.Max(Minimum, System.Math.Min(Maximum, percent));
        }
    }
}
