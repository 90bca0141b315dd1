using System.IO;

namespace Utilities
{
    /// <summary>
    /// A text file opened for reading (UTF-8); Close releases it.
    /// </summary>
    internal class IChunkReader
    {
        internal readonly TextReader Reader;

        public IChunkReader(string path)
        {
            Reader = new StreamReader(path);
        }

        public void Close()
        {
            Reader.Dispose();
        }
    }
}
