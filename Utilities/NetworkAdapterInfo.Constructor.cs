using System.Net.NetworkInformation;

namespace Utilities
{
    /// <summary>
    /// The network interface a route is bound to.
    /// </summary>
    internal partial class NetworkAdapterInfo
    {
        internal readonly NetworkInterface Interface;

        internal NetworkAdapterInfo(NetworkInterface networkInterface)
        {
            Interface = networkInterface;
        }
    }
}
