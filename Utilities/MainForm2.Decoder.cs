namespace Utilities
{
    internal static partial class MainForm2
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (code XOR shift), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(int code, int shift, int salt, System.Type type)
        {
            return "_" + (code ^ shift);
        }

        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class LoadContext { }
    }
}
