namespace y
{
    /// <summary>
    /// A value a theme resolves an attribute to: r is the resource id it names.
    /// </summary>
    public class lo
    {
        public int r;
    }
}
