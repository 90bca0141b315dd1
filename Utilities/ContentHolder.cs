using System;
using System.IO;
using y;

namespace Utilities
{
    /// <summary>
    /// A response body read as a stream. l marks the body a session hands out (its cached
    /// content). Read gives -1 at the end; Available gives the bytes known to be waiting.
    /// </summary>
    public class ContentHolder : IContext
    {
        public bool l;

        public ContentHolder(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// A stream handed over as a body (the error stream of a connection); null stays null.
        /// </summary>
        public static explicit operator ContentHolder(Stream stream)
        {
            return stream == null ? null : new ContentHolder(stream);
        }

        /// <summary>
        /// The stream the holder reads (closing it closes the body).
        /// </summary>
        public static explicit operator Stream(ContentHolder holder)
        {
            return holder == null ? null : holder.Stream;
        }

        /// <summary>
        /// The bytes left when the stream knows its length; 0 for a network stream, whose read
        /// waits for data.
        /// </summary>
        public int Available()
        {
            if (Stream.CanSeek)
            {
                return (int)Math.Min(int.MaxValue, Math.Max(0L, Stream.Length - Stream.Position));
            }
            return 0;
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            int read = Stream.Read(buffer, offset, count);
            return read == 0 && count > 0 ? -1 : read;
        }

        public int Read(byte[] buffer)
        {
            return s(buffer);
        }

        public void u()
        {
            Close();
        }
    }
}
