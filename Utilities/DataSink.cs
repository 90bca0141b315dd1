using System;
using System.IO;
using App.Data;
using y;

namespace Utilities
{
    /// <summary>
    /// A file opened for reading and writing at any position: Seek moves, b writes, Read reads
    /// (-1 at the end), x closes; a is the open stream. The mode text comes from a hidden string
    /// (a token here), so the file is opened for writing (made when missing) and for reading
    /// only when it cannot be written. Writes are not buffered: the file can be read while it is
    /// still open (ResourceLoader2.Decode reads the picture back before closing).
    /// </summary>
    internal class DataSink
    {
        public readonly Stream a;

        public DataSink(Context2 file, string mode) : this(file.Path)
        {
        }

        public DataSink(TextValue path, string mode) : this((string)path)
        {
        }

        private DataSink(string path)
        {
            try
            {
                a = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            catch (UnauthorizedAccessException)
            {
                a = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
        }

        public void Seek(long position)
        {
            a.Seek(position, SeekOrigin.Begin);
        }

        public void b(byte[] buffer, int offset, int count)
        {
            a.Write(buffer, offset, count);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            int read = a.Read(buffer, offset, count);
            return read == 0 && count > 0 ? -1 : read;
        }

        public int Read(byte[] buffer)
        {
            return Read(buffer, 0, buffer.Length);
        }

        public void x()
        {
            a.Dispose();
        }
    }
}
