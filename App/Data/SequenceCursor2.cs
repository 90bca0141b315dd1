/*
 * Steps forward through a TrackedList by position: HasMoreElements compares position with Count,
 * and TakeElement returns the element there and then advances.
 */
namespace App.Data {
    public class SequenceCursor2<T> {
        /// <summary>
        /// position is public, so callers can rewind or skip by setting it directly.
        /// </summary>
        public int position;

        public T TakeElement() {
            T element = Source.GetItem(position);
            position++;
            return element;
        }

        public bool HasMoreElements() {
            return position < Source.Count;
        }

        public TrackedList<T> Source = new TrackedList<T>();

        public SequenceCursor2(TrackedList<T> source) {
            Source = source;
        }
    }
}
