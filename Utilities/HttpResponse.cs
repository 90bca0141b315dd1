using System.IO;
using y;

namespace Utilities
{
    /// <summary>
    /// The body stream of a request being sent: c and Write write bytes, Flush sends what is
    /// buffered. u is the same stream as a Converted, which the cleanup closes.
    /// </summary>
    internal class HttpResponse
    {
        private readonly Stream stream;

        public readonly Converted u;

        public HttpResponse(Stream output)
        {
            stream = output;
            u = new Converted(output);
        }

        public void c(byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
        }

        public void Write(byte[] buffer)
        {
            stream.Write(buffer, 0, buffer.Length);
        }

        public void Flush()
        {
            stream.Flush();
        }
    }
}
