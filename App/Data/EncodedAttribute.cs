/*
 * An attribute whose constructor takes a string without storing it, a nested holder for a
 * StringBuilder, and a helper that returns the Base64 text of a byte array.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;

namespace App.Data
{
	internal sealed class EncodedAttribute : Attribute
	{
		public EncodedAttribute(string value)
		{
		}
		
		internal sealed class BuilderHolder
		{
			internal StringBuilder Buffer;
			internal BuilderHolder()
			{
			}
		}

		[SecuritySafeCritical]
		internal static string ToBase64(byte[] data, int key, int seed)
		{
			var text = Convert.ToBase64String(data);
			return text;
		}
	}
}
