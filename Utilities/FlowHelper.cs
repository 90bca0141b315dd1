/*
 * Holds a GET request's address and a header collection that Apply fills, alongside static generic
 * helpers that mostly pass one call or property access on to the object given as their first
 * argument. The static constructor runs ResourceLoader4.InitializeResolver once, before any member
 * of the class is first used. A caller builds the request with a TextValue address and then calls
 * Apply once per header.
 */
namespace Utilities
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using global::g;
    using global::y;

    /// <summary>
    /// A GET request (its address and the headers it sends, set by Apply), and the holder of
    /// proxy helpers.
    /// </summary>
    internal sealed class FlowHelper
    {
        /// <summary>
        /// Set only by the one-argument constructor, so it stays null for instances made with the
        /// parameterless one.
        /// </summary>
        internal readonly TextValue Url;

        /// <summary>
        /// Each instance gets its own collection, and Apply is what writes into it.
        /// </summary>
        internal readonly System.Net.WebHeaderCollection Headers = new System.Net.WebHeaderCollection();

        internal FlowHelper()
        {
        }

        internal FlowHelper(TextValue url)
        {
            Url = url;
        }

        internal void Apply(string name, TextValue value)
        {
            // Writing through the indexer replaces any earlier value stored under the same name,
            // so two Apply calls with one name keep only the last value.
            Headers[name] = (string)value;
        }

        [System.Security.SecuritySafeCritical]
        static FlowHelper()
        {
            // The runtime runs this once per application domain, before the first access to any
            // member, so the resolver is set up before any helper runs.
            ResourceLoader4.InitializeResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetElapsedMilliseconds(ref TimeSpan f, short h, int q)
        {
            // Returns the whole span as fractional milliseconds, so a span of 1.5 seconds gives
            // 1500.0.
            return f.TotalMilliseconds;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteText<T0, T1>(T1 f, T0 h, short q, short r) where T0 : class where T1 : IWriter
        {
            // The cast through object succeeds only when h is actually a string, and throws
            // InvalidCastException otherwise.
            f.ue((string)((object)h));
        }

        [System.Security.SecuritySafeCritical]
        internal static void Invoke<T0>(T0 f, int h, char q, short r) where T0 : Worker
        {
            f.j(h);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool EvaluateCondition<T0>(T0 f, int h, char q) where T0 : CacheLoader
        {
            return f.g();
        }

        [System.Security.SecuritySafeCritical]
        internal static Uri GetCurrentUrl<T0>(T0 f, char h, char q) where T0 : WebBrowser
        {
            return f.Url;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlSize<T0>(T0 f, Size h, short q, char r) where T0 : Control
        {
            // Assigning Size raises the control's resize and layout handling.
            f.Size = h;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ProcessPair<T0, T1, T2>(T2 f, T0 h, T1 q, int r, short t) where T0 : Bound where T1 : ITransformOutput where T2 : Context
        {
            f.v(h, q);
        }

        [System.Security.SecuritySafeCritical]
        internal static Image LoadImageFromFile<T0>(T0 f, int h, short q) where T0 : class
        {
            // Image.FromFile keeps the file locked until the returned image is disposed, and
            // throws if the path does not exist.
            return Image.FromFile((string)((object)f));
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetParentControl<T0, T1>(T1 f, T0 h, int q, short r) where T0 : System.Windows.Forms.Control where T1 : System.Windows.Forms.Control
        {
            // Assigning Parent adds f to h's Controls collection and removes it from any previous
            // parent.
            f.Parent = h;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LinkNodes<T0, T1, T2>(T2 f, T0 h, T1 q, short r, char t) where T0 : TextValue where T1 : TextValue where T2 : AttributeList
        {
            f.p(h, q);
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddItem<T0, T1>(T0 f, T1 h, short q, char r) where T0 : CheckBoxControl where T1 : TextValue
        {
            f.ad(h);
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadCount(char f, int h)
        {
            return global::y.ll.w();
        }

        [System.Security.SecuritySafeCritical]
        internal static void Forward<T0, T1>(T1 f, int h, int q, int r, int t, T0 u, int v, int w) where T0 : Canvas where T1 : IRouter
        {
            f.l(h, q, r, t, u);
        }

        [System.Security.SecuritySafeCritical]
        internal static void Route<T0, T1, T2>(T0 f, T2 h, int q, int r, bool t, T1 u, short v, char w) where T0 : IRouter where T1 : Canvas where T2 : IRouteTarget
        {
            f.w(h, q, r, t, u);
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadLength<T0>(T0 f, byte[] h, char q, char r) where T0 : IContext
        {
            return f.s(h);
        }
    }
}
