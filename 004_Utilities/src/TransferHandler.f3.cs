namespace Utilities
{
    internal partial class TransferHandler
    {
        // The rows picked while the list is in select mode (Flag), by the download's row id
        // (Downloader.Cursor); a picked id maps to itself.
        internal DictionaryStore<int, int> Lookup = new DictionaryStore<int, int>();
    }
}
