using System.Xml;

namespace y
{
    public static class GridView
    {
        [System.Security.SecuritySafeCritical]
        internal static string ReadName<T0>(T0 reader, int key1, int key2) where T0 : XmlReader
        {
            return reader.Name;
        }
    }
}
