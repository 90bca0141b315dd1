namespace Utilities
{
    internal partial class ConnectionPolicy
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (shift XOR code), so one entry gives one token.
        /// </summary>
        internal static string BuildText(int shift, int salt, int code)
        {
            return "_" + (shift ^ code);
        }
    }
}
