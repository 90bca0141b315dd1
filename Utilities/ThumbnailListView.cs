using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The main window's list of downloads, with pictures in its rows.
    /// </summary>
    public class ThumbnailListView : IUpdatable
    {
        public ThumbnailListView(Context context) : base(context)
        {
            Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }
}
