namespace y
{
    /// <summary>
    /// A server answered in a way the program cannot use.
    /// </summary>
    public class ProtocolException : System.IO.IOException
    {
        public ProtocolException(string message) : base(message)
        {
        }
    }
}
