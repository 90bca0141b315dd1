/*
 * Gathers static helpers for string search, time differences, MD5 creation and stream length. It
 * also has nested holders for a decoded payload string, a minimum value and a fixed run of error
 * codes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace App.Data
{
    public class Utilities2
    {
        public Utilities2()
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static int FindIndex<T0, T1>(T1 text, T0 value, short keyA, int keyB) where T0 : class where T1 : class
        {
            // Returns -1 when value is not found; both arguments are cast to string, so any other
            // type throws InvalidCastException.
            return ((string)(object)text).IndexOf((string)(object)value);
        }

        [System.Security.SecuritySafeCritical]
        internal static TimeSpan Difference(DateTime later, DateTime earlier, short keyA, short keyB)
        {
            // The result is negative when later comes before earlier: for example, 10:00 minus
            // 10:30 gives minus thirty minutes.
            return later - earlier;
        }

        public static class Digests
        {
            [System.Security.SecuritySafeCritical]
            internal static MD5 CreateMd5(short keyA, int keyB)
            {
                // Each call creates a new MD5 instance, which the caller then owns and disposes.
                return MD5.Create();
            }

            [System.Security.SecuritySafeCritical]
            internal static long GetStreamLength<T0>(T0 stream, short keyA, int keyB) where T0 : Stream
            {
                // As with Stream.Length, a stream that cannot seek throws NotSupportedException.
                return stream.Length;
            }

            public static class ResourceHolder
            {
                /// <summary>
                /// Decoded once, before ResourceHolder is first used, and then kept in this static
                /// field.
                /// </summary>
                public static StringValue Payload = (StringValue)StringDecoder.DecodeString(6, null, 23, 626561672);
            }
        }

        public static class Buffers
        {
            public static class Limits
            {
                public static int MinimumValue = -100000;
            }

            public static class ErrorCodes
            {
                /// <summary>
                /// The codes run from -5001 down to -5017, one lower per step; the fields are
                /// writable statics, not constants.
                /// </summary>
                public static int ErrorCode1 = -5001;
                public static int ErrorCode2 = -5002;
                public static int ErrorCode3 = -5003;
                public static int ErrorCode4 = -5004;
                public static int ErrorCode5 = -5005;
                public static int ErrorCode6 = -5006;
                public static int ErrorCode7 = -5007;
                public static int ErrorCode8 = -5008;
                public static int ErrorCode9 = -5009;
                public static int ErrorCode10 = -5010;
                public static int ErrorCode11 = -5011;
                public static int ErrorCode12 = -5012;
                public static int ErrorCode13 = -5013;
                public static int ErrorCode14 = -5014;
                public static int ErrorCode15 = -5015;
                public static int ErrorCode16 = -5016;
                public static int ErrorCode17 = -5017;
            }
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct Wrapper
        {
            internal SubscriptionHub Inner;
        }
    }
}
