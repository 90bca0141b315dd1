using System;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// An exception type that also holds two proxy helpers. <see cref="Dispatch{T0}"/> reads its
    /// keys: its call sites use three key values for three setters of a label.
    /// </summary>
    internal partial class ProcessingException : Exception
    {
        public ProcessingException()
        {
        }

        public ProcessingException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keys XOR 66 set the text style (Preferences.o), XOR 67 the text size (10, 11, 15, 20),
        /// XOR 68 the gravity (lt.lc).
        /// </summary>
        [SecuritySafeCritical]
        internal static void Dispatch<T0>(T0 label, int value, int key1, int key2) where T0 : g.CommandOwner
        {
            switch (key1 ^ key2)
            {
                case 66:
                    label.SetTextAppearance(value);
                    break;
                case 67:
                    label.SetTextSize(value);
                    break;
                case 68:
                    label.SetGravity(value);
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void Handle<T0>(T0 folder, bool writable, int key1, int key2) where T0 : y.Context2
        {
            folder.SetWritable(writable);
        }
    }
}
