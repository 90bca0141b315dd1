/*
 * Computes the MD5 digest of a file's contents and returns it as hex text, with dashes removed and
 * letters lowercased.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;

namespace App.Data
{
	public class FileHasher
	{
		public static StringValue ComputeHash(StringValue path)
		{
			string filePath = (string)path;
			
			MD5 md5 = Utilities2.Digests.CreateMd5(153, 159);
			object opened = AddKeyException.OpenFile<string>(filePath, 301, 351);
			FileStream stream = opened as FileStream;
			
			try
			{
				return (StringValue)CacheAccessor.BytesToHex(md5.ComputeHash(stream), 341, 326).Replace("-", "").ToLower();
			}
			finally
			{
				// The finally block runs even when hashing throws, so both the file stream and the
				// MD5 object are released.
				CloseStream<FileStream>(stream, 453, 'ǘ');
				md5.Dispose();
			}
		}

		[SecuritySafeCritical]
		internal static void CloseStream<T0>(T0 stream, int key, char seed) where T0 : Stream
		{
			stream.Dispose();
		}
		
	}
	
}
