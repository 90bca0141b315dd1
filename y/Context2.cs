using System;
using System.Drawing;
using System.IO;

namespace y
{
    /// <summary>
    /// A file or folder by its path. d marks it to be deleted when j() releases it.
    /// </summary>
    public class Context2
    {
        public readonly string Path;
        public bool d;

        public Context2(string path)
        {
            Path = path;
        }

        public Context2(TextValue folder, TextValue name)
        {
            Path = System.IO.Path.Combine((string)folder, (string)name);
        }

        /// <summary>
        /// True when a file or folder is there.
        /// </summary>
        public bool r()
        {
            return File.Exists(Path) || Directory.Exists(Path);
        }

        /// <summary>
        /// Makes the folder and its parents; true when it exists afterwards.
        /// </summary>
        public bool v()
        {
            Directory.CreateDirectory(Path);
            return Directory.Exists(Path);
        }

        /// <summary>
        /// Deletes the file, or the folder when it is empty; true when something was deleted.
        /// </summary>
        public bool x()
        {
            if (File.Exists(Path))
            {
                File.Delete(Path);
                return true;
            }
            if (Directory.Exists(Path) && Directory.GetFileSystemEntries(Path).Length == 0)
            {
                Directory.Delete(Path);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Releases the file: true when it is a file; it is deleted when d is set.
        /// </summary>
        public bool j()
        {
            bool isFile = File.Exists(Path);
            if (d && isFile)
            {
                File.Delete(Path);
            }
            return isFile;
        }

        /// <summary>
        /// The path; s() is the same.
        /// </summary>
        public TextValue p()
        {
            return Path;
        }

        public object s()
        {
            return Path;
        }

        /// <summary>
        /// The time the file was last written, in milliseconds since 1970 (0 when missing).
        /// </summary>
        public long LastModified()
        {
            return File.Exists(Path) ? Clock.FromLocal(File.GetLastWriteTime(Path)).Time : 0L;
        }

        public long Length()
        {
            return File.Exists(Path) ? new FileInfo(Path).Length : 0L;
        }

        /// <summary>
        /// The name of the file a path names.
        /// </summary>
        public static IComparable<string> q(string path)
        {
            return System.IO.Path.GetFileName(path);
        }

        /// <summary>
        /// A picture of an image file that fits in a square of the given side; null for a file
        /// that is no image.
        /// </summary>
        public static object w(Context2 file, int side)
        {
            if (file == null || !File.Exists(file.Path))
            {
                return null;
            }
            try
            {
                using (Image image = Image.FromFile(file.Path))
                {
                    double scale = Math.Min(1.0, (double)side / Math.Max(image.Width, image.Height));
                    return new g.Binding(new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))));
                }
            }
            catch (OutOfMemoryException)
            {
                // GDI+ reports a file it cannot read as an image this way.
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// The files and folders in the folder, or null when it is no folder.
        /// </summary>
        public object ListFiles()
        {
            if (!Directory.Exists(Path))
            {
                return null;
            }
            return Array.ConvertAll(Directory.GetFileSystemEntries(Path), entry => new Context2(entry));
        }

        /// <summary>
        /// Lets the file or folder be written (true) or makes it read-only.
        /// </summary>
        public void SetWritable(bool writable)
        {
            FileSystemInfo info = Directory.Exists(Path) ? (FileSystemInfo)new DirectoryInfo(Path) : new FileInfo(Path);
            if (info.Exists)
            {
                info.Attributes = writable ? info.Attributes & ~FileAttributes.ReadOnly : info.Attributes | FileAttributes.ReadOnly;
            }
        }

        public Uri ToUri()
        {
            return new Uri(System.IO.Path.GetFullPath(Path));
        }

        public override string ToString()
        {
            return Path;
        }
    }
}
