using y;

namespace Utilities
{
    /// <summary>
    /// The local address a route leaves through: PooledHttpClient binds its socket to it, and a
    /// download shows it as the route of its connection.
    /// </summary>
    internal partial class NodeHandle
    {
        internal TextValue CurrentNode;

        internal NodeHandle(string address)
        {
            CurrentNode = address;
        }
    }
}
