using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call or operator on its first argument; the two
    /// trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class ProcessingService
    {
        [SecuritySafeCritical]
        internal static Flag AreEqual(Flag left, Flag right, int key1, int key2)
        {
            return left == right;
        }

        [SecuritySafeCritical]
        internal static void Dispatch<T0, T1>(T1 command, T0 type, int key1, int key2) where T0 : TextValue where T1 : y.Command
        {
            command.Type = type;
        }

        [SecuritySafeCritical]
        internal static bool IsValid<T0>(T0 file, int key1, int key2) where T0 : y.Context2
        {
            return file.r();
        }

        [SecuritySafeCritical]
        internal static Flag Negate(Flag flag, int key1, int key2)
        {
            return !flag;
        }

        [SecuritySafeCritical]
        internal static Flag Resolve<T0, T1>(T0 extras, T1 key, int key1, int key2) where T0 : Builder where T1 : TextValue
        {
            return extras.Read(key);
        }

        [SecuritySafeCritical]
        internal static TextValue ResolveFromTicks(long value, int key1, int key2)
        {
            return (TextValue)value.ToString();
        }
    }
}
