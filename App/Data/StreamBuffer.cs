using System.IO;

namespace App.Data
{
    public class StreamBuffer
    {
        [System.Security.SecuritySafeCritical]
        internal static string ReadLine<T0>(T0 reader, int key1, int key2) where T0 : TextReader
        {
            return reader.ReadLine();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SeekStream<T0>(T0 stream, long position, int key1, int key2) where T0 : Stream
        {
            stream.Position = position;
        }
    }
}
