using System.IO;

namespace App.Data
{
    public class LookupCache
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (code XOR shift), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(int salt, int code, int shift, char seed)
        {
            return "_" + (code ^ shift);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetWriteTimeout<T0>(T0 stream, int timeout, int key1, int key2) where T0 : Stream
        {
            stream.WriteTimeout = timeout;
        }
    }
}
