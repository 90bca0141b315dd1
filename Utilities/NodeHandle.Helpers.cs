using System;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// The proxy helpers of this class (the rest of the class, its constructors and instance
    /// members, is written in another part). Each helper stands for one member call on its first
    /// argument (or one static call); the two trailing numbers are keys that are not checked.
    /// </summary>
    internal partial class NodeHandle
    {
        [SecuritySafeCritical]
        internal static Builder CreateToken<T0>(T0 command, int key1, int key2) where T0 : y.Command
        {
            return command.w;
        }

        [SecuritySafeCritical]
        internal static void j<T0>(T0 action, int key1, int key2) where T0 : class
        {
            ((Action)(object)action).Invoke();
        }

        [SecuritySafeCritical]
        internal static SettingsStore.SettingsSnapshot LoadPayload<T0>(T0 preferences, int key1, int key2) where T0 : SettingsStore
        {
            return preferences.CreateSnapshot();
        }

        [SecuritySafeCritical]
        internal static int ReadSize<T0>(T0 display, int key1, int key2) where T0 : SizeProvider
        {
            return display.s();
        }
    }
}
