namespace Utilities
{
    internal partial class LookupException
    {
        /// <summary>
        /// A long kept in place (a stream position or length); a struct, so a field of it needs
        /// no allocation before use.
        /// </summary>
        internal struct Slot
        {
            public long Value;
        }
    }
}
