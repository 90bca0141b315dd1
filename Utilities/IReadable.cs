using System.Globalization;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// A boxed int (a bundle value): made from an int, read with IntValue or FloatValue;
    /// a(int) gives an int's text.
    /// </summary>
    internal class IReadable
    {
        private readonly int value;

        private IReadable(int value)
        {
            this.value = value;
        }

        public static explicit operator IReadable(int value)
        {
            return new IReadable(value);
        }

        public int IntValue()
        {
            return value;
        }

        public float FloatValue()
        {
            return value;
        }

        public static TextValue a(int value)
        {
            return (TextValue)value.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
