using System.IO;

namespace App.Data
{
    public class MemoryBuffer
    {
        [System.Security.SecuritySafeCritical]
        internal static string ReadText<T0>(T0 text, int start, int length, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Substring(start, length);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetStreamLength<T0>(T0 stream, long length, int key1, int key2) where T0 : Stream
        {
            stream.SetLength(length);
        }
    }
}
