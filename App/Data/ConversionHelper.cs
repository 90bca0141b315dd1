namespace App.Data
{
    public class ConversionHelper
    {
        [System.Security.SecuritySafeCritical]
        internal static string ConcatValues<T0>(T0 value, int key1, int key2)
        {
            return string.Concat((object)value);
        }

        [System.Security.SecuritySafeCritical]
        internal static int ParseInt<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return int.Parse((string)(object)text);
        }
    }
}
