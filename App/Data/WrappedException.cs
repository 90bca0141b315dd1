/*
 * Exception type that DictionaryStore.Set throws for a null key. Its helper returns the
 * InnerException, or null if none was wrapped.
 */
using System;
namespace App.Data
{
  internal sealed class WrappedException : Exception
  {
    public WrappedException()
    {
    }

    public WrappedException(string m)
      : base(m)
    {
    }

    public WrappedException(string m, Exception i)
      : base(m, i)
    {
    }

    [System.Security.SecuritySafeCritical]
    internal static Exception GetInner<T0>(T0 exception, int key1, int key2) where T0 : Exception
    {
      return exception.InnerException;
    }
  }
}
