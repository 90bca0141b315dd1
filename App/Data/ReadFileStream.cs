/*
 * A FileStream over an existing file, opened from a string, a StringValue or a FileItem. It keeps
 * a FileItem for the path and converts implicitly to SocketStreamAdapter. Static helpers write a
 * block to any stream and draw a random number.
 */
using System;
using System.IO;
using System.Security;
using Microsoft.Win32;

namespace App.Data
{
	public class ReadFileStream : FileStream
	{
		private FileItem item;
		
		public int ReadBuffer(byte[] buffer)
		{
			return (int)this.Read(buffer, 0, (int)buffer.Length);
		}
		
		public static implicit operator SocketStreamAdapter(ReadFileStream stream)
		{
			return new SocketStreamAdapter(stream);
		}
		
		public void Release()
		{
			this.Close();
		}
		
		public ReadFileStream(string path) : base(path, FileMode.Open)
		{
			item = new FileItem(path);
		}

		public ReadFileStream(StringValue path) : base((string)path, FileMode.Open)
		{
			item = new FileItem(path);
		}

		public ReadFileStream(FileItem file) : base(file.NormalizePath(), FileMode.Open)
		{
			item = file;
		}

		[SecuritySafeCritical]
		internal static void WriteBlock<T0>(T0 stream, byte[] buffer, int offset, int count, short key, int seed) where T0 : Stream
		{
			stream.Write(buffer, offset, count);
		}

		[SecuritySafeCritical]
		internal static int NextValue<T0>(T0 random, int maxValue, char key, short seed) where T0 : Random
		{
			// The result ranges from 0 to maxValue minus one; a maxValue of zero gives zero.
			return random.Next(maxValue);
		}
	}
	
}
