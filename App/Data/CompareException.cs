using System;
using System.IO;

namespace App.Data
{
    public class CompareException : Exception
    {
        public CompareException(string message) : base(message)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreEqual<T0, T1>(T0 first, T1 second, int key1, int key2)
        {
            return object.Equals(first, second);
        }

        [System.Security.SecuritySafeCritical]
        internal static long GetPosition<T0>(T0 stream, int key1, int key2) where T0 : Stream
        {
            return stream.Position;
        }
    }
}
