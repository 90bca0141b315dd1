using System;

namespace Utilities
{
    internal sealed class RequestValidator : ResourceBase
    {
        internal sealed class StateHolder
        {
            internal object Value;

            internal StateHolder()
            {
            }
        }

        internal RequestValidator(string url) : base(url) { }

        [System.Security.SecuritySafeCritical]
        static RequestValidator()
        {
            // The resolver is set up before any member of this type runs.
            ResourceLoader4.InitializeResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool CompareUris<T0, T1>(T0 first, T1 second, int tag1, char tag2) where T0 : System.Uri where T1 : System.Uri
        {
            // Returns true when the two addresses differ. Uri's != operator compares by value, so
            // two Uri objects for the same address count as equal, and two nulls count as equal
            // too.
            return (System.Uri)first != (System.Uri)second;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogException<T0>(T0 error, short tag1, short tag2) where T0 : System.Exception
        {
            global::y.ErrorLogger.o((System.Exception)error);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Type GetRuntimeType<T0>(T0 value, char tag1, int tag2)
        {
            // A null value throws here, because GetType needs an instance.
            return ((object)value).GetType();
        }

        [System.Security.SecuritySafeCritical]
        internal static double ParseValue<T0>(T0 text, int tag1, short tag2) where T0 : class
        {
            // The text is parsed with the current culture. It throws if the argument is not a
            // string, is null, or cannot be read as a number.
            return double.Parse((string)(object)text);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetWidth(ref System.Drawing.Size size, char tag1, int tag2)
        {
            // The size is taken by ref only to read it; its Width is never changed.
            return size.Width;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SendMessage<T0, T1>(T1 sink, T0 message, int tag1, short tag2) where T0 : class where T1 : g.IMessageSink2
        {
            ((g.IMessageSink2)sink).qy((string)(object)message);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ReleaseResources<T0>(T0 source, char tag1, short tag2) where T0 : global::y.IDisposableSource
        {
            ((global::y.IDisposableSource)source).o();
        }

        [System.Security.SecuritySafeCritical]
        internal static g.Binding CreateHandler<T0, T1, T2>(T1 context, T2 source, T0 mode, int tag1, int tag2) where T0 : g.BindingFactory.bw where T1 : global::y.IContext
        {
            return (g.Binding)g.BindingFactory.m((global::y.IContext)context, (object)source, (g.BindingFactory.bw)mode);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ResetState<T0>(T0 target, char tag1, short tag2) where T0 : global::y.IResettable
        {
            target.f();
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadCount<T0>(T0 control, int tag1, char tag2) where T0 : g.FormControl
        {
            return control.cd();
        }
    }

    internal class ResourceBase : HttpSession
    {
        internal static TextValue SharedLoader;
        internal static readonly int MinRetryCount;
        internal static readonly int MaxRetryCount;
        internal static readonly int RetryDelay;
        internal static readonly int ConnectTimeout;
        internal static readonly int ReadTimeout;

        public ResourceBase(string url) : base(url)
        {
            // Every session built on this base keeps cookies between requests.
            SetUseCookies(true);
        }

        /// <summary>
        /// The body is sent in chunks of chunkLength bytes, its length not declared first.
        /// </summary>
        internal void ww(int chunkLength)
        {
            AddHeader("Transfer-Encoding", "chunked");
        }

        /// <summary>
        /// The body is declared to be exactly length bytes long.
        /// </summary>
        internal void wg(long length)
        {
            AddHeader("Content-Length", length.ToString());
        }

        /// <summary>
        /// The body the server sent with its answer (the error text of a failed request); null
        /// when no answer came.
        /// </summary>
        internal System.IO.Stream ye()
        {
            return Response == null ? null : (System.IO.Stream)GetCachedContent();
        }

        [System.Security.SecuritySafeCritical]
        static ResourceBase()
        {
            // The resolver must be set up before any other static field is assigned.
            ResourceLoader4.InitializeResolver();

            // This runs after the resolver is initialized, because the decoding call depends on
            // it.
            SharedLoader = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(8, 331856187, 8L, null), 'ʃ', '˲');

            // These values are fixed once per process, when the type is first used.
            MinRetryCount = 200;
            MaxRetryCount = 206;
            RetryDelay = 301;
            ConnectTimeout = 302;
            ReadTimeout = 303;
        }

        internal sealed class RouteBinding
        {
            /// <summary>
            /// Both references are stored as given, so later changes to either object show through
            /// this binding.
            /// </summary>
            public RouteBinding(NodeHandle source, NetworkAdapterInfo destination)
            {
                Source = source;
                Destination = destination;
            }

            [System.Security.SecuritySafeCritical]
            static RouteBinding()
            {
                ResourceLoader4.InitializeResolver();
            }

            public NodeHandle Source;
            public NetworkAdapterInfo Destination;
        }
    }
}
