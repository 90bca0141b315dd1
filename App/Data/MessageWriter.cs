using System.IO;
using System.Threading;

namespace App.Data
{
    public class MessageWriter
    {
        [System.Security.SecuritySafeCritical]
        internal static void WriteMessage<T0, T1>(T1 writer, T0 message, int key1, int key2) where T0 : class where T1 : TextWriter
        {
            writer.WriteLine((string)(object)message);
        }

        [System.Security.SecuritySafeCritical]
        internal static void y<T0>(T0 thread, ThreadPriority priority, int key1, int key2) where T0 : class
        {
            ((Thread)(object)thread).Priority = priority;
        }
    }
}
