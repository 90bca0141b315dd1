/*
 * Exception type that DictionaryStore.ContainsKey throws for a null key, plus static helpers that
 * wrap Stream.Read and set a thread's name.
 */
using System;
namespace App.Data
{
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

    [System.Security.SecuritySafeCritical]
    internal static int ReadBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key1, int key2) where T0 : System.IO.Stream
    {
      // Returns the count that Stream.Read reports, which can be less than count and is 0 at end
      // of stream.
      return stream.Read(buffer, offset, count);
    }

    [System.Security.SecuritySafeCritical]
    internal static void u<T0, T1>(T1 thread, T0 name, int key1, int key2) where T0 : class where T1 : class
    {
      ((System.Threading.Thread)(object)thread).Name = (string)(object)name;
    }
  }
}
