using System;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// The proxy helpers of this class (the rest of the class, its constructors and instance
    /// members, is written in another part). Each helper stands for one member call on its first
    /// argument (or one static call); the two trailing numbers are keys that are not checked.
    /// </summary>
    internal partial class ContentResolver
    {
        [SecuritySafeCritical]
        internal static FetchedItem FetchItem<T0>(T0 context, int key1, int key2) where T0 : y.Context
        {
            return context.GetAssets();
        }

        [SecuritySafeCritical]
        internal static void Register<T0, T1, T2>(T1 label, T2 text, T0 type, int key1, int key2) where T1 : g.CommandOwner where T2 : class
        {
            label.Text = (string)(object)text;
        }

        [SecuritySafeCritical]
        internal static TimeSpan ToTimeSpan(int milliseconds, int key1, int key2)
        {
            return TimeSpan.FromMilliseconds(milliseconds);
        }
    }
}
