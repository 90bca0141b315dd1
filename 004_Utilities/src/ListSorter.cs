using System.Collections.Generic;

namespace Utilities
{
    /// <summary>Puts the items of a list in the order of a comparer (Downloader joins its pieces this way).</summary>
    internal static class ListSorter<T>
    {
        internal static void Sort(List<T> list, IComparer<T> comparer)
        {
            list.Sort(comparer);
        }
    }
}
