using System;
using System.Security.Cryptography;

namespace App.Data
{
	public interface ISizeProvider
	{
		int GetSize();
	}

	public class ConfigStore
	{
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
