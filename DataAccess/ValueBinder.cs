namespace DataAccess
{
    public class ValueBinder
    {
        /// <summary>
        /// Copies the text of source into target.
        /// </summary>
        internal static void d(KeyValue target, KeyValue source)
        {
            target.Value = source.Value;
        }
    }
}
