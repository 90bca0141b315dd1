/*
 * Wraps one int count. Implicit conversions to and from int and float let a Counter stand in where
 * either number type is expected. Static helpers turn a StringValue into an int and an int back
 * into a StringValue through ConversionHelper and ConvertException.
 */
namespace App.Data {
    public class Counter {
        public int Count;

        public static int ParseInt(StringValue text) {
            return ConversionHelper.ParseInt<string>((string)text, 511, 420);
        }

        public static StringValue FormatInt(int value) {
            return new StringValue(ConversionHelper.ConcatValues<object>((object)value, 451, 448));
        }

        public static StringValue FormatRef(int value) {
            return new StringValue(ConvertException.ToText<string>(ref value, LookupCache.DecodeString(10, 1190879285, 2, '~'), 990, 998));
        }

        /// <summary>
        /// Casts trayIcon to NotifyIcon and text to string, then sets the balloon tip text; an
        /// argument of the wrong type throws InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void r<T0, T1>(T0 trayIcon, T1 text, int key1, int key2) where T0 : class where T1 : class {
            ((System.Windows.Forms.NotifyIcon)(object)trayIcon).BalloonTipText = (string)(object)text;
        }

        public Counter() {
            Count = 0;
        }

        public Counter(int count) {
            Count = count;
        }

        /// <summary>
        /// The cast to int truncates toward zero, so 2.9f becomes a Counter of 2 and -2.9f becomes
        /// -2.
        /// </summary>
        public static implicit operator Counter(float value) {
            return new Counter((int)value);
        }

        /// <summary>
        /// A null counter throws NullReferenceException, because Count is read directly.
        /// </summary>
        public static implicit operator float(Counter counter) {
            return counter.Count;
        }

        public static implicit operator Counter(int value) {
            return new Counter(value);
        }

        public static implicit operator int(Counter counter) {
            return counter.Count;
        }

        /// <summary>
        /// Orders by Count: the result is negative when this count is smaller, zero when equal and
        /// positive when larger; a null other throws.
        /// </summary>
        public int CompareCounter(Counter other) {
            return Count.CompareTo(other.Count);
        }
    }
}
