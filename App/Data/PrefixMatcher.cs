/*
 * Checks whether one string starts with another; both generic arguments are cast to string, so any
 * other type throws InvalidCastException.
 */
namespace App.Data
{
    public class PrefixMatcher
    {
        public PrefixMatcher()
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static bool Matches<T0, T1>(T1 text, T0 prefix, int keyA, int keyB) where T0 : class where T1 : class
        {
            return ((string)(object)text).StartsWith((string)(object)prefix);
        }
    }
}
