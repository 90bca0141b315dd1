namespace g
{
    /// <summary>
    /// A value read from an entry: ug() gives it.
    /// </summary>
    public class EntryValue
    {
        public object Value;

        public object ug()
        {
            return Value;
        }
    }
}
