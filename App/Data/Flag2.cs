/*
 * Holds one bool, Enabled, which is false after plain construction and true through CreateEnabled.
 * It also hosts static helpers that cast class-typed arguments to string before calling string or
 * Regex methods.
 */
namespace App.Data {
    public class Flag2 {
        public bool Enabled;

        public static Flag2 CreateEnabled() {
            return new Flag2(){Enabled = true};
        }

        public Flag2() {
        }

        [System.Security.SecuritySafeCritical]
        internal static char[] ToCharArray2<T0>(T0 text, char key, short check) where T0 : class {
            return ((string)(object)text).ToCharArray();
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive; a null first throws
        /// NullReferenceException, while a null second gives false.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool AreEqual<T0, T1>(T0 first, T1 second, char key, short check) where T0 : class where T1 : class {
            return ((string)(object)first).Equals((string)(object)second);
        }

        /// <summary>
        /// Input comes first as T1 and pattern second as T0, and an invalid pattern throws
        /// ArgumentException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Text.RegularExpressions.MatchCollection MatchAll<T0, T1>(T1 input, T0 pattern, char key, char check) where T0 : class where T1 : class {
            return System.Text.RegularExpressions.Regex.Matches((string)(object)input, (string)(object)pattern);
        }
    }
}
