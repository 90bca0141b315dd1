using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace App.Data
{
	//custom exception for file not fond..doh
	public class MissingFileException : FileNotFoundException
	{
		public MissingFileException(string a)
			: base(a)
		{}

		public MissingFileException()
			: base()
		{}

		public void ClearState()
		{
		}

		[SecuritySafeCritical]
		internal static DateTime GetCurrentTime(char a, char b)
		{
			DateTime d;
			d = default(DateTime);
			if (((a ^ b) - 18) == 0)
			{
				d    = DateTime.Now;
			}
			return d;
		}

		[SecuritySafeCritical]
		internal static void CloseStreamSafely<T0>(T0 a, char b, char c)
			where T0 : Stream
		{
			if (((c ^ b) - 71) == 0)
			{
				a.Close();
			}
		}

		[SecuritySafeCritical]
		internal static string[] SplitText<T0>(T0 a, char[] b, int c, int d)
			where T0 : class
		{
			string[] h = null;
			if (((d ^ c) - 94) == 0)
			{
				h    = ((string)(object)a).Split(b);
			}
			return h;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct FlagState
		{
			internal bool IsSet;
		}
	}
}
