using System;
using System.IO;
using System.Net.Sockets;

namespace App.Data
{
    /// <summary>
    /// A bundle of values saved by name.
    /// </summary>
    public class CacheAccessor
    {
        private DictionaryStore<StringValue, object> values = new DictionaryStore<StringValue, object>();

        public void SaveObject(StringValue key, object value)
        {
            values.Set(key, value);
        }

        [System.Security.SecuritySafeCritical]
        internal static string BytesToHex(byte[] bytes, int key1, int key2)
        {
            return BitConverter.ToString(bytes);
        }

        [System.Security.SecuritySafeCritical]
        internal static void FlushStream<T0>(T0 stream, int key1, int key2) where T0 : Stream
        {
            stream.Flush();
        }

        [System.Security.SecuritySafeCritical]
        internal static SocketError GetSocketErrorCode<T0>(T0 exception, int key1, int key2) where T0 : SocketException
        {
            return exception.SocketErrorCode;
        }
    }
}
