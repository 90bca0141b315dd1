using System;
using System.IO;

namespace App.Data
{
    public class LookupKeyException : Exception
    {
        [System.Security.SecuritySafeCritical]
        internal static int CompareStrings<T0, T1>(T0 text, T1 other, int key1, int key2) where T0 : class where T1 : class
        {
            return string.CompareOrdinal((string)(object)text, (string)(object)other);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetWriteTimeout<T0>(T0 stream, int key1, int key2) where T0 : Stream
        {
            return stream.WriteTimeout;
        }
    }
}
