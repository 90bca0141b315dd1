namespace App.Data
{
    public class TextDecoder
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (code XOR shift), so one entry gives one token.
        /// </summary>
        internal static string DecodeSegment(int salt, int seed, int code, int shift)
        {
            return "_" + (code ^ shift);
        }
    }
}
