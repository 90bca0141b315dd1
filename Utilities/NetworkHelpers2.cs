/*
 * Pairs a session factory with static generic helpers that each pass their first argument to one
 * member call on the constrained type and return its result. The constraints let callers pass
 * derived types without casting them first.
 */
using System;
using System.Net;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The factory keeps no state. Each CreateSession call runs the request that the helper holds
    /// and returns its answer, a new StringDecoder.
    /// </summary>
    internal abstract class NetworkHelpers2 : ISessionFactory
    {
        /// <summary>
        /// Being internal, this constructor lets only types in the same assembly derive from the
        /// class.
        /// </summary>
        internal NetworkHelpers2()
        {
        }

        public StringDecoder CreateSession(FlowHelper helper)
        {
            return new StringDecoder(helper);
        }

        [System.Security.SecuritySafeCritical]
        internal static Flag ResolveValue<TArgument, TValue>(TValue value, TArgument argument, short tag1, short tag2) where TValue : TextValue
        {
            // The cast to object boxes a value-type TArgument before ConvertTo receives it.
            return value.ConvertTo((object)argument);
        }

        [System.Security.SecuritySafeCritical]
        internal static WebHeaderCollection GetResponseHeaders<TResponse>(TResponse response, int tag1, char tag2) where TResponse : WebResponse
        {
            // The response's own header collection is returned, not a new one built here.
            return response.Headers;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAllowAutoRedirect<TRequest>(TRequest request, bool allow, int tag1, int tag2) where TRequest : HttpWebRequest
        {
            // With allow set to false, 3xx responses come back to the caller instead of being
            // followed.
            request.AllowAutoRedirect = allow;
        }

        [System.Security.SecuritySafeCritical]
        internal static TextValue FetchItem<TEntry>(TEntry entry, char tag1, int tag2) where TEntry : EntryValue
        {
            // Because of as, a result from ug that is not a TextValue comes back as null rather
            // than throwing, so callers must handle null.
            return entry.ug() as TextValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ProcessRequest<THost>(THost host, int value, short tag1, int tag2) where THost : HostContext
        {
            host.tw(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static int ComputeResult<THandler, TValue>(THandler handler, TValue value, short tag1, char tag2) where THandler : IQueryHandler where TValue : TextValue
        {
            return handler.k(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static ILongValue ConvertToHandle(long value, short tag1, char tag2)
        {
            return (ILongValue)value;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool CheckState<TItem>(TItem item, short tag1, int tag2) where TItem : Measurable
        {
            return item.y();
        }

        [System.Security.SecuritySafeCritical]
        internal static void NotifyObserver<TCanvas>(TCanvas canvas, int value, int tag1, char tag2) where TCanvas : Canvas
        {
            canvas.b(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static DateTime ToUtcTime(ref DateTime time, int tag1, int tag2)
        {
            // ref passes the DateTime without copying it. A Utc value comes back unchanged, while
            // a Local or Unspecified one is shifted by the local offset: 12:00 at UTC+2 gives
            // 10:00 UTC.
            return time.ToUniversalTime();
        }

        [System.Security.SecuritySafeCritical]
        internal static void ForwardCall<TSink, TSource>(TSource source, TSink sink, short tag1, short tag2) where TSink : IResponseSink where TSource : IResponseSource
        {
            source.b(sink);
        }
    }
}
