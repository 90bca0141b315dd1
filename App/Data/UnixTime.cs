using System.IO;

namespace App.Data
{
    public class UnixTime
    {
        [System.Security.SecuritySafeCritical]
        internal static FileAttributes GetFileAttributes<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return File.GetAttributes((string)(object)path);
        }
    }
}
