namespace y
{
    /// <summary>
    /// An error to report, with its message.
    /// </summary>
    public class ErrorSink : System.Exception
    {
        public ErrorSink(string message) : base(message)
        {
        }
    }
}
