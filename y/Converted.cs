using System.IO;

namespace y
{
    /// <summary>
    /// A stream of bytes read from a source (an HTTP response, a file); f() closes it.
    /// </summary>
    public class Converted : IResettable
    {
        public readonly Stream Stream;

        public Converted(Stream stream)
        {
            Stream = stream;
        }

        /// <summary>
        /// Reads up to count bytes into buffer at offset; 0 at the end.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            return Stream.Read(buffer, offset, count);
        }

        public override void f()
        {
            Stream.Dispose();
        }
    }
}
