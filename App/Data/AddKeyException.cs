using System;
using System.IO;

namespace App.Data
{
    public class AddKeyException : Exception
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (shift XOR code), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(System.Reflection.Assembly assembly, int shift, int code, int salt)
        {
            return "_" + (shift ^ code);
        }

        [System.Security.SecuritySafeCritical]
        internal static FileStream OpenFile<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return File.OpenRead((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetStringLength<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Length;
        }

        internal struct ReadState
        {
            internal int Offset;
            internal bool Finished;
        }
    }
}
