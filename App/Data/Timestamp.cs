/*
 * Wraps a long tick count with implicit conversions to and from long and orders instances by
 * Value. Static helpers parse ticks through PlatformHelper and format them through
 * ConversionHelper.
 */
namespace App.Data {
    public class Timestamp {
        public long Value;

        /// <summary>
        /// Order follows Value: negative, zero or positive as this value is smaller, equal or
        /// larger; a null other throws.
        /// </summary>
        public int CompareTo(Timestamp other) {
            return Value.CompareTo(other.Value);
        }

        public static long ParseTicks(StringValue text) {
            return PlatformHelper.ParseLong<string>((string)text, '̩', 827);
        }

        /// <summary>
        /// MaxTicks and MinTicks expose long's extremes as bounds for tick ranges.
        /// </summary>
        public static long MaxTicks {
            get {
                return long.MaxValue;
            }
        }

        public static long MinTicks {
            get {
                return long.MinValue;
            }
        }

        public static StringValue FormatTicks(long ticks) {
            return new StringValue(ConversionHelper.ConcatValues<object>((object)ticks, 721, 722));
        }

        public Timestamp() {
            Value = 0L;
        }

        public static implicit operator Timestamp(long ticks) {
            return new Timestamp(ticks);
        }

        /// <summary>
        /// A null Timestamp throws NullReferenceException here, because Value is read directly.
        /// </summary>
        public static implicit operator long(Timestamp timestamp) {
            return timestamp.Value;
        }

        public Timestamp(long ticks) {
            Value = ticks;
        }
    }
}
