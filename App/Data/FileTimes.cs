using System;
using System.IO;
using System.Threading;

namespace App.Data
{
    public class FileTimes
    {
        [System.Security.SecuritySafeCritical]
        internal static DateTime GetCreationTime<T0>(T0 info, int key1, int key2) where T0 : FileSystemInfo
        {
            return info.CreationTime;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WaitSignal<T0>(T0 target, int key1, int key2)
        {
            Monitor.Wait((object)target);
        }
    }
}
