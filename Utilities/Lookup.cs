namespace Utilities
{
    /// <summary>
    /// Holds m, the empty value that Downloader.Setup puts in its per-run slot (SlotState.g).
    /// </summary>
    internal static class Lookup
    {
        internal static readonly object m = new object();
    }
}
