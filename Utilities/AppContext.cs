using System.Windows.Forms;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The program as a whole: r is the screen in front (the last one focused), aab the first
    /// screen started (the main window; a screen started after it closed takes its place); aaa and aae are the tab control of the main window and
    /// its page to show, once a screen with tabs sets them.
    /// </summary>
    public class AppContext : HostContext
    {
        public static HostContext r;
        public static HostContext aab;
        public static TabControl aaa = new TabControl();
        public static TabPage aae = new TabPage();

        static AppContext()
        {
            // The main window has one page, its list: the tab control holds that page until a
            // screen with tabs sets its own.
            aaa.TabPages.Add(aae);
        }

        public AppContext(Command command) : base(command)
        {
        }
    }
}
