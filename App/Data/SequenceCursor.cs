/*
 * List with a forward cursor: Position starts at -1, so the first Next returns element 0.
 */
namespace App.Data
{
	public class SequenceCursor<T> : TrackedList<T>
	{
		public bool HasNext()
		{
			return Position + 1 < Count;
		}
		public T Next()
		{
			Position++;
			return base[Position];
		}
		public int Position = -1;
	}
}
