using System;
using System.Text.RegularExpressions;

namespace App.Data
{
    public class Evaluator
    {
        [System.Security.SecuritySafeCritical]
        internal static long ComputeMax(long a, long b, int key1, int key2)
        {
            return Math.Max(a, b);
        }

        public static class MatchSet
        {
            [System.Security.SecuritySafeCritical]
            internal static MatchCollection FindMatches<T0, T1>(T0 input, T1 pattern, RegexOptions options, int key1, int key2) where T0 : class where T1 : class
            {
                return Regex.Matches((string)(object)input, (string)(object)pattern, options);
            }
        }

        public static class Reading
        {
            [System.Security.SecuritySafeCritical]
            internal static Type GetExceptionType<T0>(T0 exception, int key1, int key2) where T0 : Exception
            {
                return exception.GetType();
            }
        }
    }
}
