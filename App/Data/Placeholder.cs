/*
 * Groups static methods that each take two StringValue arguments with a Describe method. Describe
 * formats the value from MissingFileException.GetCurrentTime into a StringValue.
 */
namespace App.Data {
    public class Placeholder {
        public static void Connect(StringValue first, StringValue second) {
        }

        public static void Attach(StringValue first, StringValue second) {
        }

        public static void Detach(StringValue first, StringValue second) {
        }

        public static void Register(StringValue first, StringValue second) {
        }

        /// <summary>
        /// The format string comes from LookupCache.DecodeString and is passed to the time value's
        /// ToString, so the text follows that format.
        /// </summary>
        public static StringValue Describe() {
            return (StringValue)MissingFileException.GetCurrentTime('\u0336', '̤').ToString(LookupCache.DecodeString(25, 1190879298, 4, 'î'));
        }

        public static void Release(StringValue first, StringValue second) {
        }

        public Placeholder() {
        }
    }
}
