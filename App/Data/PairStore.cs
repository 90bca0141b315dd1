namespace App.Data {
    /// <summary>
    /// Adds no members and behaves as DictionaryStore with the same type arguments.
    /// </summary>
    public class PairStore<TKey, TValue> : DictionaryStore<TKey, TValue> {
        public PairStore() {
        }
    }
}
