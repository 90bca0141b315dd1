using System;
using System.IO;
using System.Reflection;

namespace App.Data
{
    public class SetKeyException : Exception
    {
        [System.Security.SecuritySafeCritical]
        internal static FieldInfo[] GetFields<T0>(T0 type, int key1, int key2) where T0 : Type
        {
            return type.GetFields();
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] GetFiles<T0, T1>(T0 path, T1 pattern, int key1, int key2) where T0 : class where T1 : class
        {
            return Directory.GetFiles((string)(object)path, (string)(object)pattern);
        }

        [System.Security.SecuritySafeCritical]
        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, int key1, int key2) where T0 : Stream
        {
            return stream.Seek(offset, origin);
        }
    }
}
