using System;

namespace Utilities
{
    /// <summary>
    /// Thrown when a waiting worker is interrupted; the loops that catch it log it and go on.
    /// </summary>
    internal class ExitException : Exception
    {
        public ExitException()
        {
        }

        public ExitException(string message) : base(message)
        {
        }

        public ExitException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
