using System;
using App.Data;

namespace y
{
    /// <summary>
    /// Writes errors to the program's log (Logger) and gives texts and codes for errors,
    /// objects and enum values.
    /// </summary>
    public static class ErrorLogger
    {
        public static void o(Exception error)
        {
            Logger.WriteLog((Caption)error.GetType().Name, (Caption)error.ToString());
        }

        /// <summary>
        /// Log and Report are the same as o.
        /// </summary>
        public static void Log(Exception error)
        {
            o(error);
        }

        public static void Report(Exception error)
        {
            o(error);
        }

        /// <summary>
        /// Writes the text of any object to the log.
        /// </summary>
        public static void p(object value)
        {
            Logger.WriteLog((Caption)"value", w(value));
        }

        /// <summary>
        /// The text of a value, or null for null.
        /// </summary>
        public static Caption w(object value)
        {
            return value == null ? null : (Caption)value.ToString();
        }

        /// <summary>
        /// The text of an error or other object: its type and message for an error.
        /// </summary>
        public static TextValue Describe(object value)
        {
            Exception error = value as Exception;
            return error == null ? w(value) : (TextValue)(error.GetType().Name + ": " + error.Message);
        }

        /// <summary>
        /// The stack trace of an error, or null when it has none.
        /// </summary>
        public static TextValue s(Exception error)
        {
            return error.StackTrace == null ? null : (TextValue)error.StackTrace;
        }

        /// <summary>
        /// The code of an enum value (its number); ToCode is the same.
        /// </summary>
        public static int q(Enum value)
        {
            return Convert.ToInt32(value);
        }

        public static int ToCode(Enum value)
        {
            return q(value);
        }

        /// <summary>
        /// The class of an object.
        /// </summary>
        public static object j(object value)
        {
            return new TypeBinding(value.GetType());
        }
    }
}
