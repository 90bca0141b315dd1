using System.Collections.Generic;

namespace Utilities
{
    /// <summary>
    /// An order of items; the default is the items' own order (IComparable).
    /// </summary>
    internal class ComparerBase<T> : IComparer<T>
    {
        public virtual int Compare(T left, T right)
        {
            return Comparer<T>.Default.Compare(left, right);
        }
    }
}
