namespace y
{
    /// <summary>
    /// A source of ItemSinks.
    /// </summary>
    public abstract class ItemSource
    {
        public abstract ItemSink a();
    }
}
