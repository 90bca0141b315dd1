using y;

namespace Utilities
{
    internal static partial class SessionHandler
    {
        /// <summary>
        /// What an icon loader works with: Owner, the context it loads in, and Handler, the
        /// default icon it gives when nothing is found.
        /// </summary>
        internal sealed class ConnectionContext
        {
            public Context Owner;
            public g.Binding Handler;
        }
    }
}
