using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call or conversion on its first argument; the
    /// two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class TextLoader
    {
        [SecuritySafeCritical]
        internal static bool CheckFlag(Flag flag, int key1, int key2)
        {
            return flag;
        }

        [SecuritySafeCritical]
        internal static y.IRequest ResolveItem<T0>(T0 context, int key1, int key2) where T0 : y.Context
        {
            return new y.IRequest();
        }

        [SecuritySafeCritical]
        internal static TextValue ResolveValue<T0>(T0 source, int key1, int key2) where T0 : ValueSource
        {
            return source.GetName();
        }
    }
}
