using System;

namespace App.Data
{
    public class StreamWrapper
    {
        [System.Security.SecuritySafeCritical]
        internal static System.Reflection.Assembly GetAssembly<T0>(T0 type, int key1, int key2) where T0 : Type
        {
            return type.Assembly;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetExceptionMessage<T0>(T0 exception, int key1, int key2) where T0 : Exception
        {
            return exception.Message;
        }
    }
}
