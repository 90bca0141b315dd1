using System.Net;
using System.Net.Http;
using System.Security;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call or operator on its first argument; the two
    /// trailing numbers are keys that these helpers do not check.
    /// </summary>
    internal static partial class ResponseHelper
    {
        [SecuritySafeCritical]
        internal static HttpStatusCode GetStatusCode<T0>(T0 response, int key1, int key2) where T0 : HttpResponseMessage
        {
            return response.StatusCode;
        }

        [SecuritySafeCritical]
        internal static Flag IntersectBits(Flag left, Flag right, int key1, int key2)
        {
            return left & right;
        }

        [SecuritySafeCritical]
        internal static int MeasureCounter<T0>(T0 text, int key1, int key2) where T0 : TextValue
        {
            return text.GetHashCode();
        }

        [SecuritySafeCritical]
        internal static void ProcessSink<T0, T1, T2>(T0 extras, T1 key, T2 value, int key1, int key2) where T0 : Builder where T1 : TextValue where T2 : IReadable
        {
            extras.o(key, value);
        }

        [SecuritySafeCritical]
        internal static void ScaleEmitter(Canvas canvas, float size, int key1, int key2)
        {
            canvas.SetTextSize(size);
        }

        [SecuritySafeCritical]
        internal static void SendObject<T0, T1>(T1 canvas, T0 color, int key1, int key2) where T0 : class where T1 : Canvas
        {
            canvas.SetColor(color);
        }

        [SecuritySafeCritical]
        internal static void WriteText<T0, T1>(T0 label, T1 text, int key1, int key2) where T0 : g.CommandOwner where T1 : class
        {
            label.Text = (string)(object)text;
        }
    }
}
