using System.IO;

namespace App.Data
{
    public partial class StringDecoder
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (shift XOR code), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(int shift, System.Reflection.Assembly assembly, int salt, int code)
        {
            return "_" + (shift ^ code);
        }

        /// <summary>
        /// Stand-in for the hidden-string decoder that Utilities calls with three arguments: it decodes
        /// nothing and returns a token made from the two numbers that select the entry (shift XOR
        /// code).
        /// </summary>
        internal static string DecodeString(System.Reflection.Assembly assembly, int shift, int code)
        {
            return "_" + (shift ^ code);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetReadOnly<T0>(T0 file, bool readOnly, int key1, int key2) where T0 : class
        {
            ((FileInfo)(object)file).IsReadOnly = readOnly;
        }
    }
}
