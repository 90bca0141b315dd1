namespace y
{
    /// <summary>
    /// The type of a handle the program keeps but never fills.
    /// </summary>
    public class ts
    {
    }
}
