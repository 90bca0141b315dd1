using System;
using System.Text.RegularExpressions;

namespace App.Data
{
    public class PathException : Exception
    {
        public PathException(string message) : base(message)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static Match GetMatch<T0>(T0 matches, int index, int key1, int key2) where T0 : MatchCollection
        {
            return matches[index];
        }

        [System.Security.SecuritySafeCritical]
        internal static string JoinStrings<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
        }
    }
}
