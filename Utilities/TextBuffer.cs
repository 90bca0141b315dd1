using System.Text;

namespace Utilities
{
    /// <summary>
    /// Text built by appending: e adds a string and returns the buffer, v adds bytes read as UTF-8.
    /// </summary>
    internal class TextBuffer
    {
        private readonly StringBuilder text;

        public TextBuffer(string start)
        {
            text = new StringBuilder(start ?? string.Empty);
        }

        public TextBuffer e(string value)
        {
            text.Append(value);
            return this;
        }

        public void v(byte[] data, int offset, int count)
        {
            text.Append(Encoding.UTF8.GetString(data, offset, count));
        }

        public override string ToString()
        {
            return text.ToString();
        }
    }
}
