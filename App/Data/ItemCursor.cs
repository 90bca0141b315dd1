/*
 * Walks a TrackedList forward by index: HasMoreItems checks index against Count, and TakeNext
 * returns the item at index and then advances.
 */
namespace App.Data {
    public class ItemCursor<T> {
        public int index;

        /// <summary>
        /// TakeNext does not test the index itself, so call HasMoreItems first.
        /// </summary>
        public T TakeNext() {
            T item = Items.GetItem(index);
            index++;
            return item;
        }

        public bool HasMoreItems() {
            return index < Items.Count;
        }

        public TrackedList<T> Items = new TrackedList<T>();

        public ItemCursor(TrackedList<T> items) {
            Items = items;
        }
    }
}
