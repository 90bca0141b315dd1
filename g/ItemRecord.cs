using System.Drawing;
using System.IO;
using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// An item of a screen's menu: kk() is its id, jj sets its icon (an image resource id).
    /// Its ShowAsAction (v: always) puts it on the bar as a button with its icon.
    /// </summary>
    public class ItemRecord
    {
        /// <summary>
        /// Shown on the bar always.
        /// </summary>
        public static int v = 2;

        public readonly ToolStripMenuItem Item;
        public readonly int Group;
        public readonly int Id;
        public readonly int Order;
        private readonly Context context;
        private int showAsAction;

        public ItemRecord(Context context, int group, int id, int order, ColumnKey title)
        {
            this.context = context;
            Group = group;
            Id = id;
            Order = order;
            Item = new ToolStripMenuItem((string)title);
        }

        public int kk()
        {
            return Id;
        }

        /// <summary>
        /// Sets the icon from an image resource; a missing image file leaves the item without
        /// one.
        /// </summary>
        public ItemRecord jj(int icon)
        {
            string path = (string)context.t().GetCaption(icon);
            if (File.Exists(path))
            {
                Item.Image = Image.FromFile(path);
            }
            return this;
        }

        public int ShowAsAction
        {
            get { return showAsAction; }
            set
            {
                showAsAction = value;
                Item.DisplayStyle = value == v && Item.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                Item.ToolTipText = Item.Text;
            }
        }
    }
}
