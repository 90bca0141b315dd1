/*
 * A DictionaryStore keyed by StringValue with object values, plus static helpers that read a
 * stream's ReadTimeout and list the files in a directory.
 */
namespace App.Data {
    public class FileSource : DictionaryStore<StringValue, object> {
        public FileSource() {
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetReadTimeout<T0>(T0 stream, short key, short check) where T0 : System.IO.Stream {
            return stream.ReadTimeout;
        }

        /// <summary>
        /// Directory.GetFiles lists only files directly inside path, and a missing directory throws
        /// DirectoryNotFoundException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string[] GetFiles<T0>(T0 path, char key, char check) where T0 : class {
            return System.IO.Directory.GetFiles((string)(object)path);
        }
    }
}
