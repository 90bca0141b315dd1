using System;

namespace App.Data
{
    public class ConvertException : Exception
    {
        public ConvertException(string message) : base(message)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static string ToText<T0>(ref int value, T0 format, int key1, int key2) where T0 : class
        {
            return value.ToString((string)(object)format);
        }

        /// <summary>
        /// The value and the owner that a ProductInfo holds.
        /// </summary>
        internal struct Slot
        {
            internal StringValue Payload;
            internal oo Owner;
        }
    }
}
