/*
 * Exception type that DictionaryStore.Get throws for a null key. It also has a static helper that
 * returns a regex match's Groups and ignores both integer arguments.
 */
using System;
namespace App.Data
{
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

    [System.Security.SecuritySafeCritical]
    internal static System.Text.RegularExpressions.GroupCollection GetGroups<T0>(T0 match, int key1, int key2) where T0 : System.Text.RegularExpressions.Match
    {
      return match.Groups;
    }
  }
}
