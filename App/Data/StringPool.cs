using System.Xml;

namespace App.Data
{
    public class StringPool
    {
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (shift XOR code), so one entry gives one token.
        /// </summary>
        internal static string LookupString(int id, int shift, int code)
        {
            return "_" + (shift ^ code);
        }

        [System.Security.SecuritySafeCritical]
        internal static XmlNodeType ReadNodeType<T0>(T0 reader, int key1, int key2) where T0 : XmlReader
        {
            return reader.NodeType;
        }

        [System.Security.SecuritySafeCritical]
        internal static string DecodeValue<T0>(T0 value, int key1, int key2)
        {
            return ((object)value).ToString();
        }

        internal sealed class StateHolder
        {
            internal int f;
            internal int Value;
            internal int Size;
        }
    }
}
