namespace Utilities
{
    internal sealed partial class PooledHttpClient
    {
        // control-flow table: values still to be worked out
        internal static int[] Offsets = new int[314];

        public sealed partial class StreamingContent
        {
            // control-flow table: values still to be worked out
            internal static byte[] encodedBytes = new byte[556];
        }
    }
}
