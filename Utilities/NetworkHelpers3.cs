/*
 * Static generic wrappers that each forward a single call, property read or cast to their first
 * argument and return its result, if any. The trailing key and salt parameters are never read by
 * any method, and no state is shared, so the calls can be made in any order.
 */
using System;

namespace Utilities
{
    internal static class NetworkHelpers3
    {
        [System.Security.SecuritySafeCritical]
        internal static System.Net.Sockets.AddressFamily GetAddressFamily<T0>(T0 address, char key, short salt) where T0 : System.Net.IPAddress
        {
            return address.AddressFamily;
        }

        [System.Security.SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, char key, short salt) where T0 : class where T1 : class
        {
            // Each argument is cast to string, so a non-null value of another type throws
            // InvalidCastException; a null argument is treated by string.Concat as empty.
            return string.Concat((string)(object)first, (string)(object)second);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRequestMethod<T0, T1>(T0 request, T1 method, char key, char salt) where T0 : System.Net.WebRequest where T1 : class
        {
            // The method argument must be a string or null, or the cast throws before the request
            // is changed.
            request.Method = (string)(object)method;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyHandler<T0, T1>(T1 button, T0 handler, int key, short salt) where T0 : g.CommandGroup.Handler where T1 : ActionButton
        {
            button.an(handler);
        }

        [System.Security.SecuritySafeCritical]
        internal static void Dispatch<T0>(T0 page, int first, int second, short key, short salt) where T0 : g.PageHandle
        {
            page.of(first, second);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.IO.Stream OpenStandardInput(short key, short salt)
        {
            // Each call opens a new stream over the process's standard input.
            return System.Console.OpenStandardInput();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreEqual<T0, T1>(T1 first, T0 second, short key, int salt)
        {
            // A null first argument throws NullReferenceException rather than returning false;
            // value types are boxed before comparison.
            return ((object)first).Equals((object)second);
        }

        [System.Security.SecuritySafeCritical]
        internal static int ComputeCount<T0>(T0 item, int key, char salt) where T0 : global::y.Measurable
        {
            return item.m();
        }

        [System.Security.SecuritySafeCritical]
        internal static y.ItemSink ResolveValue<T0>(T0 source, short key, char salt) where T0 : y.ItemSource
        {
            // The returned object must be a y.ItemSink, or the cast throws InvalidCastException.
            return (y.ItemSink)source.a();
        }

        [System.Security.SecuritySafeCritical]
        internal static global::y.Converted ConvertToResult<T0>(T0 value, int key, int salt) where T0 : global::y.IResettable
        {
            // Succeeds only when the runtime value also is a y.Converted; otherwise
            // InvalidCastException.
            return (global::y.Converted)(global::y.IResettable)value;
        }

        [System.Security.SecuritySafeCritical]
        internal static int QueryValue<T0>(T0 source, int index, short key, int salt) where T0 : global::y.Queryable
        {
            return source.n(index);
        }
    }
}
