namespace App.Data
{
    public class CaseHelper
    {
        [System.Security.SecuritySafeCritical]
        internal static string ToUpper<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).ToUpper();
        }
    }
}
