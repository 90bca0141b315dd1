using System.IO;

namespace y
{
    /// <summary>
    /// A file (or stream) opened for reading: s(buffer) reads into it and gives the count (-1 at the end).
    /// </summary>
    public class IContext
    {
        public readonly Stream Stream;

        public IContext(Context2 file)
        {
            Stream = File.OpenRead(file.Path);
        }

        /// <summary>
        /// A reader over a stream another part opened (a response's body).
        /// </summary>
        protected IContext(Stream stream)
        {
            Stream = stream;
        }

        public int s(byte[] buffer)
        {
            int read = Stream.Read(buffer, 0, buffer.Length);
            return read == 0 ? -1 : read;
        }

        public void Close()
        {
            Stream.Dispose();
        }
    }
}
