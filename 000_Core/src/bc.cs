namespace g
{
    /// <summary>
    /// A buffer a view keeps to be reset.
    /// </summary>
    public abstract class bc
    {
    }
}
