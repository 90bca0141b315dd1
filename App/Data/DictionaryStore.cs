/*
 * Wraps a generic dictionary behind null-checked lookups and assignment. Each null check throws a
 * different exception type with an empty message. AddItem and CopyFrom use Dictionary.Add, so a
 * key already present throws; Set overwrites instead.
 */
using System.Collections.Generic;
namespace App.Data
{
  public class DictionaryStore<TKey, TValue>
  {
    private Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();

    public Dictionary<TKey, TValue>.KeyCollection Keys => this.items.Keys;

    public void CopyFrom(DictionaryStore<TKey, TValue> v)
    {
      foreach (KeyValuePair<TKey, TValue> index in v.items)
      {
        KeyValuePair<TKey, TValue> keyValuePair = index;
        this.AddItem(keyValuePair.Key, keyValuePair.Value);
      }
    }

    public void RemoveKey(TKey v)
    {
      this.items.Remove(v);
    }

    public void ClearAll()
    {
      this.items.Clear();
    }

    public IEnumerable<KeyValuePair<TKey, TValue>> AsEnumerable() => (IEnumerable<KeyValuePair<TKey, TValue>>) this.items;

    public bool ContainsKey(TKey v)
    {
      if ((object) v == null)
        throw new StreamReadException("");
      return this.items.ContainsKey(v);
    }

    public TValue Get(TKey v)
    {
      if ((object) v == null)
        throw new MatchGroupException("");
      // A missing key returns default(TValue), for example 0 for int, so a stored default looks
      // the same as an absent key.
      if (!this.ContainsKey(v))
        return default(TValue);
      return this.items[v];
    }

    public void AddItem(TKey v, TValue h)
    {
      this.items.Add(v, h);
    }

    public void Set(TKey v, TValue h)
    {
      if ((object) v == null)
        throw new WrappedException("");
      this.items[v] = h;
    }

    public int Count() => this.items.Keys.Count;
  }
}
