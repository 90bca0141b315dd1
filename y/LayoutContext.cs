namespace y
{
    /// <summary>
    /// The layout a screen is built in, for screens that are parts of a layout.
    /// </summary>
    public class LayoutContext
    {
    }
}
