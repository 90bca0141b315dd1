using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// The proxy helpers of this class (the rest of the class, its constructors and instance
    /// members, is written in another part). Each helper stands for one member call on its first
    /// argument (or one static call); the two trailing numbers are keys that are not checked.
    /// </summary>
    internal partial class ResponseHolder
    {
        [SecuritySafeCritical]
        internal static y.ColumnKey CastToNode<T0>(T0 text, int key1, int key2) where T0 : TextValue
        {
            return (y.ColumnKey)(string)text;
        }

        [SecuritySafeCritical]
        internal static HttpContentHeaders GetContentHeaders<T0>(T0 content, int key1, int key2) where T0 : HttpContent
        {
            return content.Headers;
        }

        [SecuritySafeCritical]
        internal static bool IsEnabled<T0>(T0 dialog, int key1, int key2) where T0 : g.Disposable
        {
            return dialog.GetWindow().Visible;
        }

        [SecuritySafeCritical]
        internal static void ReleaseAll<T0>(T0 dialog, int key1, int key2) where T0 : g.Disposable
        {
            dialog.ee();
        }

        [SecuritySafeCritical]
        internal static object ToResourceArray<T0>(T0 folder, int key1, int key2) where T0 : y.Context2
        {
            return folder.ListFiles();
        }

        [SecuritySafeCritical]
        internal static string ToStringValue<T0>(T0 value, int key1, int key2) where T0 : class
        {
            return value.ToString();
        }

        [SecuritySafeCritical]
        internal static string ToText<T0>(T0 value, int key1, int key2)
        {
            return value.ToString();
        }

        [SecuritySafeCritical]
        internal static string WrapException<T0>(T0 error, int key1, int key2) where T0 : Exception
        {
            return error.Message;
        }
    }
}
