/*
 * Keeps one process-wide value behind a static property, next to instance hooks that do nothing.
 * Two static helpers read a Uri's scheme and set a stream's read timeout.
 */
using System;
using System.IO;

namespace App.Data
{
    public partial class ConnectionSettings
    {
        /// <summary>
        /// Because this is static, every instance and caller shares it; the property adds no checks
        /// or locking.
        /// </summary>
        private static object sharedValue;

        public static object SharedValue
        {
            get { return sharedValue; }
            set { sharedValue = value; }
        }

        public void Dispatch(object sender, long offset, long count, Factory factory)
        {
        }

        public void Accept(Factory factory)
        {
        }

        public ConnectionSettings()
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static string ExtractScheme<T0>(T0 uri, char keyA, int keyB) where T0 : Uri
        {
            return uri.Scheme;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetReadTimeout<T0>(T0 stream, int timeout, int keyA, char keyB) where T0 : Stream
        {
            stream.ReadTimeout = timeout;
        }
    }
}
