using System;
using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// A failed transfer step (DownloadTask throws it with the message to show). The class also
    /// holds proxy helpers: each stands for one member call or conversion on its first argument
    /// (or one static call); the two trailing numbers are keys that are not checked.
    /// </summary>
    internal partial class LookupException : Exception
    {
        public LookupException()
        {
        }

        public LookupException(string message) : base(message)
        {
        }

        [SecuritySafeCritical]
        internal static void Dispatch<T0, T1>(T1 host, T0 command, int key1, int key2) where T0 : y.Command where T1 : g.HostContext
        {
            host.ts(command);
        }

        [SecuritySafeCritical]
        internal static y.CommandTarget ExtractOj<T0>(T0 service, int key1, int key2) where T0 : CacheBase
        {
            return service.t();
        }

        [SecuritySafeCritical]
        internal static object GetYuInstance(int key1, int key2)
        {
            return Utilities.AppContext.aab == null ? null : Utilities.AppContext.aab.GetView();
        }

        [SecuritySafeCritical]
        internal static void Pulse<T0>(T0 reader, int key1, int key2) where T0 : IComparableSource
        {
            reader.Close();
        }

        [SecuritySafeCritical]
        internal static Flag ResolveFlag<T0>(T0 text, int key1, int key2) where T0 : TextValue
        {
            return bool.Parse((string)text);
        }

        [SecuritySafeCritical]
        internal static Flag ToFlag(bool value, int key1, int key2)
        {
            return value;
        }
    }
}
