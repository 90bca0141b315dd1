/*
 * A FileStream that opens an existing file, given as a FileItem, a string or a StringValue, and
 * records a FileItem for it. It adds whole-buffer read and write helpers, Finish to close it, and
 * a conversion to StreamWrapper2. Static helpers create a file or test whether one exists.
 */
using System.IO;
using System.Security;

namespace App.Data
{
	public class ManagedFileStream : FileStream
	{
		private FileItem item;

		public void WriteAll(byte[] buffer)
		{
			this.Write(buffer, 0, buffer.Length);
		}

		public static implicit operator StreamWrapper2(ManagedFileStream stream)
		{
			return new StreamWrapper2(stream);
		}

		public void Finish()
		{
			this.Close();
		}

		public int ReadAll(byte[] buffer)
		{
			// The stream may return fewer bytes than buffer.Length, so callers must check the
			// count.
			return this.Read(buffer, 0, buffer.Length);
		}

		public ManagedFileStream(FileItem file) : base(file.NormalizePath(), FileMode.Open)
		{
			item = file;
		}

		public ManagedFileStream(string path) : base(path, FileMode.Open)
		{
			item = new FileItem(path);
		}

		public ManagedFileStream(StringValue path) : base((string)path, FileMode.Open)
		{
			item = new FileItem(path);
		}

		[SecuritySafeCritical]
		internal static FileStream CreateFile<T0>(T0 path, int key, int seed) where T0 : class
		{
			return File.Create((string)(object)path);
		}

		[SecuritySafeCritical]
		internal static bool FileExists<T0>(T0 path, int key, short seed) where T0 : class
		{
			return File.Exists((string)(object)path);
		}
	}

}
