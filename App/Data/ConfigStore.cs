using System;
using System.Security.Cryptography;

namespace App.Data
{
	public interface ISizeProvider
	{
		int GetSize();
	}

	public partial class ConfigStore
	{
		/// <summary>
		/// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
		/// the two numbers that select the entry (shift XOR code), so one entry gives one token.
		/// </summary>
		internal static string ResolveString(int shift, int code, object assembly)
		{
			return "_" + (shift ^ code);
		}

		public static int Counter;
		
		/// <summary>
		/// Three input bytes become four Base64 characters, padded with '='.
		/// </summary>
		public static string ToBase64Text(byte[] data, int length)
		{
			return Convert.ToBase64String(data);
		}
		
	}
	
}
