/*
 * Wraps a FileStream opened from a FileItem or a path and forwards seek, length, read and write
 * calls to it. StreamExtensions adds a read forwarder for SocketStreamAdapter and a field lookup
 * for types. A constructor must set BaseStream before any forwarding call; the constructor that
 * takes only a path leaves it null.
 */
using System;
using System.IO;
using System.Security;

namespace App.Data
{

	public class FileAccessor
	{
		public FileStream BaseStream;
		private FileItem item;
		
		public void SeekTo(long position)
		{
			this.BaseStream.Seek(position, SeekOrigin.Begin);
		}

		public void SetLength(long length)
		{
			this.BaseStream.SetLength(length);
		}

		public int ReadFully(byte[] buffer)
		{
			// The stream may read fewer bytes than buffer.Length, for example near the end of the
			// file; it returns zero at end of stream.
			return this.BaseStream.Read(buffer, 0, (int)buffer.Length);
		}

		public int ReadChunk(byte[] buffer, int offset, int count)
		{
			return this.BaseStream.Read(buffer, offset, (int)count);
		}

		public void WriteChunk(byte[] buffer, int offset, int count)
		{
			this.BaseStream.Write(buffer, (int)offset, (int)count);
		}
		
		[SecuritySafeCritical]
		internal static string ToUpperText<T0>(T0 text, int key, short seed) where T0 : class
		{
			return ((string)(object)text).ToUpper();
		}
		
		public void Flush()
		{
			// This closes the stream rather than only flushing it, so later reads, writes or seeks
			// on this accessor fail.
			this.BaseStream.Close();
		}
		
		public FileAccessor(FileItem file, string mode)
		{
			this.item = file;
			// Mode "r" opens an existing file for reading; any other mode opens it for reading and
			// writing, creating it if absent and keeping existing content.
			this.BaseStream = mode == "r" ? new FileStream(file.NormalizePath(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite) : new FileStream(file.NormalizePath(), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
		}

		public FileAccessor(StringValue path)
		{
			this.item = new FileItem(path);
		}

		public FileAccessor(StringValue path, string mode)
		{
			this.item = new FileItem(path);
			// This opens the file, creating it if absent, with FileStream's default read-write
			// access for OpenOrCreate.
			this.BaseStream = new FileStream((string)path, FileMode.OpenOrCreate);
		}
	}
	
	public static class StreamExtensions
	{
		public static int ReadFrom(this SocketStreamAdapter stream, byte[] buffer, int offset, int count)
		{
			return stream.Read(buffer, (int)offset, (int)count);
		}
		
		public static System.Reflection.FieldInfo[] GetAllFields(this Type type)
		{
			return SetKeyException.GetFields<Type>(type, '\u0245', 604);
		}
	}
	
}
