namespace y
{
    /// <summary>
    /// A text pattern that is not valid (see IEndpoint.d).
    /// </summary>
    public class dl : System.ArgumentException
    {
        public dl(string message, System.Exception inner) : base(message, inner)
        {
        }
    }
}
