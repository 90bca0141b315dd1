using System;

namespace Utilities
{
    /// <summary>
    /// An error of a package lookup; FormBuilder logs it.
    /// </summary>
    internal class yw : Exception
    {
        public yw()
        {
        }

        public yw(string message) : base(message)
        {
        }

        public yw(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
