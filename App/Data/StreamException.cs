using System;

namespace App.Data
{
    public class StreamException : Exception
    {
        public StreamException(string message, Exception inner) : base(message, inner)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void CopyArray<T0, T1>(T0 source, T1 target, int count, int key1, int key2) where T0 : class where T1 : class
        {
            Array.Copy((Array)(object)source, (Array)(object)target, count);
        }
    }
}
