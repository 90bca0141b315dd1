using App.Data;

namespace Utilities
{
    /// <summary>
    /// Response headers by name (each with its values): a DictionaryStore, as the callers that
    /// fill it treat it.
    /// </summary>
    internal class HeaderMap<TKey, TValue> : DictionaryStore<TKey, TValue>
    {
    }
}
