using System;

namespace Utilities
{
    /// <summary>
    /// A listener of text changes in a text field.
    /// </summary>
    public class @is
    {
        public readonly EventHandler Callback;

        public @is(EventHandler callback)
        {
            Callback = callback;
        }
    }
}
