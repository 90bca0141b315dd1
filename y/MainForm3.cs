using System.Windows.Forms;

namespace y
{
    /// <summary>
    /// The window of a screen or a dialog. It sees keys before its controls do, so the screen
    /// can act on keys such as Escape.
    /// </summary>
    public class MainForm3 : Form
    {
        public MainForm3()
        {
            KeyPreview = true;
        }
    }
}
