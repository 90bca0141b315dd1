namespace Utilities
{
    internal sealed partial class Helpers
    {
        internal sealed partial class LookupTable
        {
            /// <summary>
            /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
            /// the two numbers that select the entry (shift XOR code), so one entry gives one token.
            /// </summary>
            internal static string DecodeText(System.Type type, int shift, int code)
            {
                return "_" + (shift ^ code);
            }
        }
    }
}
