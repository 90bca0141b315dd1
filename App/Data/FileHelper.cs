using System;
using System.IO;

namespace App.Data
{
    public class FileHelper
    {
        [System.Security.SecuritySafeCritical]
        internal static DirectoryInfo CreateDirectory<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return Directory.CreateDirectory((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static string FormatText<T0, T1>(T1 format, T0 value, int key1, int key2) where T1 : class
        {
            return string.Format((string)(object)format, (object)value);
        }

        [System.Security.SecuritySafeCritical]
        internal static Type GetObjectType<T0>(T0 value, int key1, int key2)
        {
            return ((object)value).GetType();
        }

        /// <summary>
        /// The program's own folder, ending with a separator.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string GetWorkingDirectory(int key1, int key2)
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        [System.Security.SecuritySafeCritical]
        internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldText, T2 newText, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return ((string)(object)text).Replace((string)(object)oldText, (string)(object)newText);
        }
    }
}
