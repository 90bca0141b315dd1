/*
 * Static helpers that read a Uri's port and pick the smaller of two longs.
 */
namespace App.Data {
    public class PortHelpers {
        public PortHelpers() {
        }

        /// <summary>
        /// Uri.Port gives the scheme's default port when none is written, for example 80 for http,
        /// and -1 when the scheme has none.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetPort<T0>(T0 uri, char key, int check) where T0 : System.Uri {
            return uri.Port;
        }

        [System.Security.SecuritySafeCritical]
        internal static long MinOf(long first, long second, char key, char check) {
            return System.Math.Min(first, second);
        }
    }
}
