namespace Utilities
{
    internal sealed partial class Downloader
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (shift XOR code), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(long salt, int shift, int code)
        {
            return "_" + (shift ^ code);
        }
    }
}
