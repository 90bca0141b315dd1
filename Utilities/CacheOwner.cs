using System.Net.NetworkInformation;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// The network service (Context.LoaderName): u makes a network lock of a mode, w() tells
    /// whether a network is up.
    /// </summary>
    internal class CacheOwner
    {
        /// <summary>
        /// The mode of a lock that keeps the network for transfers.
        /// </summary>
        public static readonly int Default = 1;

        public CacheLoader u(int mode, TextValue tag)
        {
            return new CacheLoader(mode, (object)tag == null ? null : (string)tag);
        }

        public bool w()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
