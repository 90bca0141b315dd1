using g;
using y;

namespace Utilities
{
    /// <summary>
    /// A screen of the download manager: a screen that keeps the handler its work reports to
    /// (Settings) and the screen that hosts it (Host).
    /// </summary>
    public class SessionBase : HostContext
    {
        /// <summary>
        /// The handler that messages for this screen go to.
        /// </summary>
        public y.Binding Settings;

        /// <summary>
        /// The screen this one acts for (itself once bound).
        /// </summary>
        public HostContext Host;

        public SessionBase()
        {
        }

        public SessionBase(Command command) : base(command)
        {
        }
    }
}
