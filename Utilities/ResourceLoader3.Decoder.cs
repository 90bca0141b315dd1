namespace Utilities
{
    internal static partial class ResourceLoader3
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (code XOR shift), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(int code, System.Type type, int shift, long salt)
        {
            return "_" + (code ^ shift);
        }
    }
}
