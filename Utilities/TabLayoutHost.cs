using System;
using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class TabLayoutHost
    {
        [SecuritySafeCritical]
        internal static void ApplyValue<T0>(T0 control, int visibility, int key1, int key2) where T0 : g.FormControl
        {
            g.CommandGroup.SetVisibility(control, visibility);
        }

        [SecuritySafeCritical]
        internal static void CheckState<T0>(T0 folder, int key1, int key2) where T0 : y.Context2
        {
            folder.v();
        }

        [SecuritySafeCritical]
        internal static void Dispatch<T0>(T0 language, int key1, int key2) where T0 : y.ErrorSink
        {
            y.ErrorSink.Default = language;
        }

        [SecuritySafeCritical]
        internal static Flag EvaluateFlag<T0>(T0 box, int key1, int key2) where T0 : g.CheckBoxControl
        {
            return (Flag)box.am();
        }

        [SecuritySafeCritical]
        internal static DateTime GetCurrentTime(int key1, int key2)
        {
            return DateTime.Now;
        }

        [SecuritySafeCritical]
        internal static void ProcessRequest<T0>(T0 view, int value, int key1, int key2) where T0 : g.CommandGroup
        {
            g.CommandGroup.SetVisibility(view, value);
        }

        [SecuritySafeCritical]
        internal static y.Context ResolveNode<T0>(T0 context, int key1, int key2) where T0 : y.Context
        {
            return context.GetApplicationContext();
        }
    }
}
