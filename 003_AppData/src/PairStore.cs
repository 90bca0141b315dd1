namespace App.Data {
    /// <summary>
    /// Adds no members and behaves as KeyedCache with the same type arguments.
    /// </summary>
    public class PairStore<TKey, TValue> : KeyedCache<TKey, TValue> {
        public PairStore() {
        }
    }
}
