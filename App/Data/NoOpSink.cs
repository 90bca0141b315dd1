/*
 * Accept ignores its value; AppendNumber casts builder to StringBuilder and appends the integer,
 * ignoring both key arguments.
 */
using System.Security.Cryptography;

namespace App.Data
{
	public class NoOpSink
	{
		public void Accept(int value)
		{
		}

		[System.Security.SecuritySafeCritical]
		internal static void AppendNumber<T0>(T0 builder, int value, int key1, int key2) where T0 : class
		{
			((System.Text.StringBuilder)(object)builder).Append(value);
		}
	}
}
