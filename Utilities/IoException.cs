using System;

namespace Utilities
{
    /// <summary>
    /// An input or output error of a stream or connection; the callers catch it around reads, writes and closes.
    /// </summary>
    internal class IoException : Exception
    {
        public IoException()
        {
        }

        public IoException(string message) : base(message)
        {
        }

        public IoException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
