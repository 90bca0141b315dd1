using System;
using System.Globalization;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// A boxed long (a byte position): made from a long, read with LongValue, ordered with v.
    /// m() is the largest value, the end of a range that has none.
    /// </summary>
    internal class ILongValue
    {
        private readonly long value;

        private ILongValue(long value)
        {
            this.value = value;
        }

        public static explicit operator ILongValue(long value)
        {
            return new ILongValue(value);
        }

        public long LongValue()
        {
            return value;
        }

        public int v(ILongValue other)
        {
            return value.CompareTo(other.value);
        }

        public static long m()
        {
            return long.MaxValue;
        }

        /// <summary>
        /// The number a text holds; a text that is not one throws FormatException.
        /// </summary>
        public static long Parse(TextValue text)
        {
            return long.Parse(((string)text).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
