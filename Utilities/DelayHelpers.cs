using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helper for one static call; its keys are not checked.
    /// </summary>
    internal static partial class DelayHelpers
    {
        [SecuritySafeCritical]
        internal static void Wait(long milliseconds, int key1, int key2)
        {
            WorkerThread.Wait(milliseconds);
        }
    }
}
