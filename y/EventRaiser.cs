using System;

namespace y
{
    public static class EventRaiser
    {
        [System.Security.SecuritySafeCritical]
        internal static void k<T0, T1, T2>(T1 handler, T2 sender, T0 args, int key1, int key2) where T0 : EventArgs where T1 : class
        {
            ((EventHandler)(object)handler)(sender, args);
        }
    }
}
