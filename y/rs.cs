namespace y
{
    /// <summary>
    /// The calendar of the program's time zone, set to now.
    /// </summary>
    public class rs : IWritable
    {
    }
}
