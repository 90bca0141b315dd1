using System;

namespace Utilities
{
    /// <summary>
    /// A refusal to change a file's access rights; DownloadDialog ignores it.
    /// </summary>
    internal class TransportException : Exception
    {
        public TransportException()
        {
        }

        public TransportException(string message) : base(message)
        {
        }

        public TransportException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
