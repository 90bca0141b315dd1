namespace App.Data
{
    public partial class StringDecoder
    {
        [System.Security.SecuritySafeCritical]
        internal static global::g.ItemHandler ResolveHandler(int key1, int key2)
        {
            return global::g.ItemHandler.GetInstance();
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunCycle<T0>(T0 stream, int key1, int key2) where T0 : global::Utilities.IChunkReader
        {
            stream.Close();
        }
    }
}
