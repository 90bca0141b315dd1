/*
 * Reads bytes through a SocketStreamAdapter held in the field u. Each constructor sets u, either
 * by wrapping a file opened from a path or by taking an adapter it is given. Read passes its
 * request to a static helper, and Close shuts the adapter down.
 */
namespace App.Data {
    public partial class ChunkReader {
        public void Close() {
            u.Shutdown();
        }

        public int Read(byte[] buffer, int offset, int count) {
            // The value returned is the count that StreamReadException.ReadBytes reports for the
            // requested span of buffer.
            return StreamReadException.ReadBytes<System.IO.Stream>(u, buffer, offset, count, 'ͣ', 779);
        }

        public ChunkReader(string path) {
            u = new SocketStreamAdapter(new ReadFileStream(path));
        }

        public ChunkReader(SocketStreamAdapter stream, string name) {
            u = stream;
        }

        public ChunkReader(SocketStreamAdapter stream) {
            u = stream;
        }

        /// <summary>
        /// ReadElementContentAsString reads the current element's text and also moves the reader
        /// past that element.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string ReadContentString<T0>(T0 reader, int key, short check) where T0 : System.Xml.XmlReader {
            return reader.ReadElementContentAsString();
        }
    }
}
