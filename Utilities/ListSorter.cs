using System.Collections.Generic;

namespace Utilities
{
    /// <summary>
    /// Sorts a list in place in the order a ComparerBase gives; items that compare equal keep
    /// their order.
    /// </summary>
    internal static class ListSorter<T>
    {
        internal static void Sort(List<T> list, ComparerBase<T> comparer)
        {
            T[] items = list.ToArray();
            int[] order = new int[items.Length];
            for (int i = 0; i < order.Length; i++)
            {
                order[i] = i;
            }
            System.Array.Sort(order, (first, second) =>
            {
                int result = comparer.Compare(items[first], items[second]);
                return result != 0 ? result : first.CompareTo(second);
            });
            for (int i = 0; i < order.Length; i++)
            {
                list[i] = items[order[i]];
            }
        }
    }
}
