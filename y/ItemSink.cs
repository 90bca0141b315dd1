namespace y
{
    /// <summary>
    /// What an ItemSource hands out.
    /// </summary>
    public abstract class ItemSink
    {
    }
}
