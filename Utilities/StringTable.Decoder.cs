namespace Utilities
{
    internal static partial class StringTable
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (code XOR shift), so one entry gives one token.
        /// </summary>
        internal static string DecodeEntry(char seed1, char seed2, int code, int shift)
        {
            return "_" + (code ^ shift);
        }

        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (shift XOR code), so one entry gives one token.
        /// </summary>
        internal static string DecodeTypedEntry(int shift, System.Type type, int code)
        {
            return "_" + (shift ^ code);
        }
    }
}
