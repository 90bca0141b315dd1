namespace Utilities
{
    /// <summary>
    /// Fixed settings read in three places: k whether the new-download dialog shows itself when
    /// opened, o whether the list reads a file's state from its context text before resolving
    /// it, r the connections a request may open to one host (as many as a download has
    /// segments at most).
    /// </summary>
    internal static class DefaultEndpoints
    {
        internal static Flag k = (Flag)true;

        internal static bool o = false;

        internal static int r = uq.MaxConnections;
    }
}
