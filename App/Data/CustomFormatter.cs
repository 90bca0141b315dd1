using System.Text.RegularExpressions;

namespace App.Data
{
    public class CustomFormatter
    {
        [System.Security.SecuritySafeCritical]
        internal static int CountMatches<T0>(T0 matches, int key1, int key2) where T0 : MatchCollection
        {
            return matches.Count;
        }

        [System.Security.SecuritySafeCritical]
        internal static int IndexOfText<T0, T1>(T0 text, T1 value, int start, int key1, int key2) where T0 : class where T1 : class
        {
            return ((string)(object)text).IndexOf((string)(object)value, start, System.StringComparison.Ordinal);
        }
    }
}
