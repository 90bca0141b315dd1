using System;
using App.Data;

namespace y
{
    /// <summary>
    /// Writes errors to the program's log (Logger).
    /// </summary>
    public static class ErrorLogger
    {
        public static void o(Exception error)
        {
            Logger.WriteLog((Caption)error.GetType().Name, (Caption)error.ToString());
        }

        /// <summary>
        /// The text of a value, or null for null.
        /// </summary>
        public static Caption w(object value)
        {
            return value == null ? null : (Caption)value.ToString();
        }
    }
}
