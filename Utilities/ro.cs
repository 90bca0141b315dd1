using System;

namespace Utilities
{
    /// <summary>
    /// An image that could not be decoded for lack of memory; ResourceLoader2 prints it with
    /// <see cref="f"/> and goes on without the image.
    /// </summary>
    internal class ro : Exception
    {
        public ro()
        {
        }

        public ro(string message) : base(message)
        {
        }

        /// <summary>
        /// Prints the error and its stack trace to the error output.
        /// </summary>
        internal void f()
        {
            Console.Error.WriteLine(ToString());
        }
    }
}
