namespace y
{
    /// <summary>
    /// A text that a date format cannot read (see ErrorInfo.Parse).
    /// </summary>
    public class ol : System.FormatException
    {
        public ol(string message) : base(message)
        {
        }
    }
}
