namespace DataAccess
{
    public class ReaderState
    {
        [System.Security.SecuritySafeCritical]
        internal static KeyValue ResolveValue<T0, T1>(T1 target, T0 text, int key1, int key2) where T0 : class where T1 : KeyValue
        {
            return (KeyValue)target + (string)(object)text;
        }
    }
}
