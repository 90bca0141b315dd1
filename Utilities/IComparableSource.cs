using App.Data;

namespace Utilities
{
    /// <summary>
    /// Reads a file line by line: ReadLine gives the next line as TextValue, null at the end.
    /// </summary>
    internal class IComparableSource
    {
        private readonly IChunkReader source;

        public IComparableSource(IChunkReader reader)
        {
            source = reader;
        }

        public object ReadLine()
        {
            string line = source.Reader.ReadLine();
            return line == null ? null : (TextValue)line;
        }

        public void Close()
        {
            source.Close();
        }
    }
}
