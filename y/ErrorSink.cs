namespace y
{
    /// <summary>
    /// A language (a locale): its message is the language's name. Default is the program's
    /// language once the language chooser has set one (null: the system's).
    /// </summary>
    public class ErrorSink : System.Exception
    {
        public static ErrorSink Default;

        public ErrorSink(string message) : base(message)
        {
        }
    }
}
