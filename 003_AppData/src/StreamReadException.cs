using System;
namespace App.Data
{
  /// <summary>
  /// Thrown by DictionaryStore.ContainsKey for a null key; internal, so invisible outside.
  /// </summary>
  internal sealed class StreamReadException : Exception
  {
    public StreamReadException()
    {
    }

    public StreamReadException(string message)
      : base(message)
    {
    }

    public StreamReadException(string message, Exception inner)
      : base(message, inner)
    {
    }
  }
}
