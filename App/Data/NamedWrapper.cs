/*
 * Holds a StringValue key set at construction, plus static helpers that return a reflected
 * member's Name and whether a stream can be read.
 */
namespace App.Data {
    public class NamedWrapper {
        public StringValue Key;

        public NamedWrapper(StringValue key) {
            Key = key;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetMemberName<T0>(T0 member, short key, char check) where T0 : System.Reflection.MemberInfo {
            return member.Name;
        }

        /// <summary>
        /// CanRead reports false for a closed stream instead of throwing.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsReadable<T0>(T0 stream, int key, char check) where T0 : System.IO.Stream {
            return stream.CanRead;
        }
    }
}
