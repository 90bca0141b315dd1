/*
 * Derives from Exception but holds static helpers that join two values into a string and move a
 * file.
 */
namespace App.Data {
    public class TextHelpers : System.Exception {
        public TextHelpers() {
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so Concatenate(null, 5) gives "5".
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string Concatenate<T0, T1>(T1 first, T0 second, int key, short check) {
            return string.Concat((object)first, (object)second);
        }

        /// <summary>
        /// File.Move throws an IOException if the destination already exists.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void MoveFile<T0, T1>(T0 source, T1 destination, char key, char check) where T0 : class where T1 : class {
            System.IO.File.Move((string)(object)source, (string)(object)destination);
        }
    }
}
