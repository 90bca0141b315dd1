using System;
using System.IO;

namespace Utilities
{
    /// <summary>
    /// The engine's file steps: joining the downloaded parts into the final file (Copy, then
    /// ResolveEntry drops the part) and handing a finished file over (RunLoad).
    /// </summary>
    internal static partial class ResourceCache
    {
        /// <summary>
        /// Copies count bytes of the part file source, from position from, into the file target at
        /// the cursor, chunkBytes at a time; the cursor moves past each chunk written. The piece
        /// begins at resumeOffset in the download, which is where the cursor stands when the
        /// pieces are joined in order. A file that cannot be read or written throws a
        /// CacheException, which ends the join.
        /// </summary>
        internal static void Copy(TextValue source, long from, long count, long resumeOffset, TextValue target, int chunkBytes, ref ILongValue cursor)
        {
            try
            {
                using (FileStream input = new FileStream((string)source, FileMode.Open, FileAccess.Read))
                using (FileStream output = new FileStream((string)target, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    input.Position = from;
                    output.Position = cursor.LongValue();
                    byte[] chunk = new byte[Math.Max(1, chunkBytes)];
                    while (count > 0L)
                    {
                        int read = input.Read(chunk, 0, (int)Math.Min(chunk.Length, count));
                        if (read <= 0)
                        {
                            break;
                        }
                        output.Write(chunk, 0, read);
                        count -= read;
                        cursor = (ILongValue)(output.Position);
                    }
                }
            }
            catch (IOException ex)
            {
                throw new CacheException(ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new CacheException(ex.Message, ex);
            }
        }

        /// <summary>Deletes a part file once its bytes stand in the final file.</summary>
        internal static void ResolveEntry(TextValue part)
        {
            File.Delete((string)part);
        }

        /// <summary>
        /// Hands a finished file to the system's record of files: the desktop keeps that record in
        /// the file system itself, so the file is stamped with the time it was finished.
        /// </summary>
        internal static void RunLoad(TextValue path)
        {
            if ((object)path != null && File.Exists((string)path))
            {
                File.SetLastWriteTime((string)path, DateTime.Now);
            }
        }
    }
}
