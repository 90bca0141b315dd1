namespace App.Data
{
    public class Renderer
    {
        [System.Security.SecuritySafeCritical]
        internal static int FindLastIndex<T0, T1>(T1 text, T0 value, int key1, int key2) where T0 : class where T1 : class
        {
            return ((string)(object)text).LastIndexOf((string)(object)value, System.StringComparison.Ordinal);
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetAttributeValue<T0, T1>(T1 reader, T0 name, int key1, int key2) where T0 : class where T1 : System.Xml.XmlReader
        {
            return reader.GetAttribute((string)(object)name);
        }
    }
}
