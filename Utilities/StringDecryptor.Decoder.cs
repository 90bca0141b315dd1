namespace Utilities
{
    internal static partial class StringDecryptor
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (shift XOR code), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(int shift, int code, long salt, string text)
        {
            return "_" + (shift ^ code);
        }
    }
}
