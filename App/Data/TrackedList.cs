/*
 * Extends List<T> with named wrappers over its own members and two cursor factories. It can also
 * copy its items into TextValue nodes.
 */
using System.Collections.Generic;

namespace App.Data
{
    public class TrackedList<T> : List<T>
    {
        public TrackedList()
        {
        }

        public TrackedList(T[] items) : base(items)
        {
        }

        public SequenceCursor2<T> ToCursor()
        {
            return new SequenceCursor2<T>(this);
        }

        public bool ContainsItem(T item)
        {
            return Contains(item);
        }

        public bool IsEmpty()
        {
            return Count == 0;
        }

        public void ClearAll()
        {
            Clear();
        }

        /// <summary>
        /// A TrackedList argument picks this overload over List&lt;T&gt;.AddRange. Items are added
        /// one by one in the other list's order, and passing this same list changes it
        /// mid-enumeration, which makes List&lt;T&gt; throw.
        /// </summary>
        public void AddRange(TrackedList<T> other)
        {
            foreach (T item in other)
            {
                AddItem(item);
            }
        }

        public T[] ToArrayCopy(T[] target)
        {
            return ToArray();
        }

        public void RemoveItem(T item)
        {
            Remove(item);
        }

        public void RemoveAtIndex(int index)
        {
            RemoveAt(index);
        }

        public int GetCount()
        {
            return Count;
        }

        public ItemCursor<T> GetWalker()
        {
            return new ItemCursor<T>(this);
        }

        public T GetItem(int index)
        {
            return this[index];
        }

        public void AddItem(T item)
        {
            Add(item);
        }

        /// <summary>
        /// Fills nodes from index 0 in list order. Items that are not StringValue reach the
        /// conversion as null, and if nodes is shorter than Count, the write past its end throws
        /// IndexOutOfRangeException.
        /// </summary>
        public TextValue[] CopyToNodes(TextValue[] nodes)
        {
            int index = 0;
            foreach (T item in this)
            {
                nodes[index] = new TextValue((string)(item as StringValue));
                index++;
            }
            return nodes;
        }
    }
}
