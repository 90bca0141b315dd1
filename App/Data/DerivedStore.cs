namespace App.Data
{
  /// <summary>
  /// Adds no members, so it behaves exactly like TrackedList of T.
  /// </summary>
  public class DerivedStore<T> : TrackedList<T>
  {
  }
}
