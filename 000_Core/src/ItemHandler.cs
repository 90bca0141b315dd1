namespace g
{
    /// <summary>
    /// Handles an item by its text.
    /// </summary>
    public abstract class ItemHandler
    {
    }
}
