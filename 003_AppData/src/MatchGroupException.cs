using System;
namespace App.Data
{
  /// <summary>
  /// Thrown by DictionaryStore.Get for a null key; internal, so invisible outside.
  /// </summary>
  internal sealed class MatchGroupException : Exception
  {
    public MatchGroupException()
    {
    }

    public MatchGroupException(string m)
      : base(m)
    {
    }

    public MatchGroupException(string m, Exception i)
      : base(m, i)
    {
    }
  }
}
