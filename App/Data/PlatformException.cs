using System;
using System.IO;

namespace App.Data
{
    public class PlatformException : Exception
    {
        [System.Security.SecuritySafeCritical]
        internal static void CloseWriter<T0>(T0 writer, int key1, int key2) where T0 : TextWriter
        {
            writer.Close();
        }

        [System.Security.SecuritySafeCritical]
        internal static OperatingSystem GetOperatingSystem(int key1, int key2)
        {
            return Environment.OSVersion;
        }
    }
}
