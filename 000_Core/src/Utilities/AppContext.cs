using System.Windows.Forms;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The program as a whole: r is the screen in front (the last one focused), aab the first
    /// screen started (the main window); aaa and aae are the tab control of the main window and
    /// its page to show, once a screen with tabs sets them.
    /// </summary>
    public class AppContext : HostContext
    {
        public static HostContext r;
        public static HostContext aab;
        public static TabControl aaa;
        public static TabPage aae;

        public AppContext(Command command) : base(command)
        {
        }
    }
}
