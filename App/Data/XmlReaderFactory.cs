/*
 * Wraps a TextReader in a default XmlReader only when tag XOR check equals 67. Any other pair
 * returns null.
 */
using System.IO;
using System.Security;
using System.Xml;

namespace App.Data
{
    public class XmlReaderFactory
    {
        [SecuritySafeCritical]
        internal static XmlReader CreateXmlReader<T0>(T0 reader, short tag, int check) where T0 : TextReader
        {
            if ((tag ^ check) - 67 == 0)
            {
                return XmlReader.Create(reader);
            }
            return null;
        }
    }
}
