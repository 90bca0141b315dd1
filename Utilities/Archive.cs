using System.IO;
using System.Text;
using App.Data;
using y;

namespace Utilities
{
    /// <summary>
    /// A text writer over a request body stream: m writes text as UTF-8, y flushes it, s closes
    /// the stream.
    /// </summary>
    internal class Archive
    {
        private readonly Stream stream;

        public Archive(Converted target)
        {
            stream = target.Stream;
        }

        public void m(TextValue text)
        {
            if ((object)text == null)
            {
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes((string)text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void y()
        {
            stream.Flush();
        }

        public void s()
        {
            stream.Dispose();
        }
    }
}
