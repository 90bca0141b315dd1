namespace Utilities
{
    internal static partial class RequestHelper
    {
        /// <summary>
        /// The counters of a transfer: Total (retries), Index (poll interval), Stamp (bytes).
        /// </summary>
        internal sealed class Snapshot
        {
            public int Total;
            public int Index;
            public long Stamp;
        }
    }
}
