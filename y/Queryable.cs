namespace y
{
    /// <summary>
    /// Something that answers a number for an index.
    /// </summary>
    public abstract class Queryable
    {
        public abstract int n(int index);
    }
}
