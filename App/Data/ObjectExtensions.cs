/*
 * Extension helpers over exceptions, enums and arbitrary objects, mostly forwarding to external
 * helpers and converting results to StringValue or TypeBinder. The internal generic methods each
 * call one framework member on a constrained argument and ignore their trailing numeric arguments.
 */
using System;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;

namespace App.Data
{
	public static class ObjectExtensions
	{
		public static void ObserveException(this Exception exception)
		{
		}
		public static StringValue GetExceptionText(this Exception exception)
		{
			object result;
			result = (StringValue)StreamWrapper.GetExceptionMessage<Exception>(exception, '\u00A2', 190);
			// Inner text is added only when an inner exception exists and its message helper
			// returns non-null.
			if (WrappedException.GetInner<Exception>(exception, '\u03C1', '\u039F') != null) {
				string inner = StreamWrapper.GetExceptionMessage<Exception>(WrappedException.GetInner<Exception>(exception, '\u0384', '\u03DA'), '\u0378', 868);
				if (inner != null) {
					// The added text is read from exception.InnerException.Message directly and
					// combined by StringValue's + operator, with no separator inserted here.
					result = (result as StringValue) + exception.InnerException.Message;
				}
			}
			return result as StringValue;
		}
		public static StringValue ToLogText(this object value)
		{
			return (StringValue)StringPool.DecodeValue<object>(value, 68, 26);
		}
		public static StringValue ToLogTextFromException(this Exception exception)
		{
			return (StringValue)StreamWrapper.GetExceptionMessage<Exception>(exception, '\u0259', 581);
		}
		public static int GetEnumValue(this System.Enum value)
		{
			return LockedBuilder.ComputeHashOf<object>(value, '\u01DA', 408);
		}
		public static TypeBinder WrapObject(this object value)
		{
			TypeBinder binder;
			binder = new TypeBinder(FileHelper.GetObjectType<object>(value, 294, '\u012B'));
			return binder;
		}
		public static void Discard(this object value)
		{
			FileTimes.WaitSignal<object>(value, '\u0263', 550);
		}
		public static void Touch(this object value)
		{
			LoggingStreamReader.SignalAll<object>(value, 310, 297);
		}
		public static void Release(this object value)
		{
			ObjectDisposer.i<object>(value, 719, 735);
		}
		/// <summary>
		/// Enum.GetValues uses the runtime enum type; T must match that element type, or the array
		/// cast throws InvalidCastException.
		/// </summary>
		public static T[] GetEnumValues<T>(this System.Enum value)
		{
			return (T[])(object)System.Enum.GetValues(FileHelper.GetObjectType<object>(value, 800, '\u032D'));
		}
		/// <summary>
		/// HashAlgorithm.ComputeHash reads the stream from its current position to the end, leaving
		/// it there.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static byte[] ComputeHashBytes<T0, T1>(T0 algorithm, T1 stream, short first, int second) where T0 : System.Security.Cryptography.HashAlgorithm where T1 : System.IO.Stream
		{
			return algorithm.ComputeHash((System.IO.Stream)stream);
		}
		/// <summary>
		/// FieldInfo.GetValue ignores the target for a static field; first and second play no part.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static object GetFieldValue<T0, T1>(T1 field, T0 target, char first, short second) where T1 : System.Reflection.FieldInfo
		{
			return field.GetValue((object)target);
		}
		internal sealed class StreamHolder
		{
			#region local variable

			internal System.IO.Stream InnerStream;

			#endregion
		}
	}
}
