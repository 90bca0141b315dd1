using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call or operator on its first argument; the two
    /// trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class ResourceLoader3
    {
        [SecuritySafeCritical]
        internal static bool CheckReadable<T0>(T0 folder, int key1, int key2) where T0 : y.Context2
        {
            return folder.r();
        }

        [SecuritySafeCritical]
        internal static Flag CombineItems(Flag left, Flag right, int key1, int key2)
        {
            return left | right;
        }

        [SecuritySafeCritical]
        internal static bool FetchItem<T0>(T0 folder, int key1, int key2) where T0 : y.Context2
        {
            return folder.v();
        }

        [SecuritySafeCritical]
        internal static void ForwardItem<T0, T1>(T1 extras, T0 key, Flag value, int key1, int key2) where T0 : TextValue where T1 : Builder
        {
            extras.s(key, value);
        }

        [SecuritySafeCritical]
        internal static int ReadChunk<T0>(T0 source, byte[] buffer, int offset, int count, int key1, int key2) where T0 : DataSink
        {
            return source.Read(buffer, offset, count);
        }
    }
}
