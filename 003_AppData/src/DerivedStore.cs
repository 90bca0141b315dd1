namespace App.Data
{
  /// <summary>
  /// Adds no members, so it behaves exactly like ItemList of T.
  /// </summary>
  public class DerivedStore<T> : ItemList<T>
  {
  }
}
