namespace y
{
    /// <summary>
    /// A transfer failed on the network (a connection that timed out, a socket error).
    /// </summary>
    public class TransferException : System.IO.IOException
    {
        public TransferException(string message, System.Exception inner) : base(message, inner)
        {
        }
    }
}
