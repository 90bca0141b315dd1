/*
 * Declares an internal attribute taking a string, with a shared static byte array.
 */
namespace DataAccess
{
    using System;

    internal sealed class ByteTableAttribute : Attribute
    {
        internal static byte[] Bytes;

        public ByteTableAttribute(string value)
        {
        }
    }
}
