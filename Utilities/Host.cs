using y;

namespace Utilities
{
    /// <summary>
    /// The notice service (Context.HostName) of a context; the service keeps it while it runs.
    /// </summary>
    internal class Host
    {
        public readonly Context Context;

        public Host(Context context)
        {
            Context = context;
        }
    }
}
