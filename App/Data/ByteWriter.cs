/*
 * Sends every byte write and flush to the base stream of the wrapped StreamWrapper2.
 */
using System.IO;

namespace App.Data
{
    public class ByteWriter
    {
        public StreamWrapper2 source;

        public ByteWriter(StreamWrapper2 source)
        {
            this.source = source;
        }

        public void WriteAll(byte[] data)
        {
            // Writes the whole array by passing offset 0 and the array's full length.
            WriteRange(data, 0, data.Length);
        }

        public void WriteRange(byte[] data, int offset, int count)
        {
            ReadFileStream.WriteBlock<Stream>(source.BaseStream, data, offset, count, 137, 255);
        }

        public void Flush()
        {
            CacheAccessor.FlushStream<Stream>(source.BaseStream, 665, '\u02BF');
        }
    }
}
