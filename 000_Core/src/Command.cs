namespace y
{
    /// <summary>
    /// An intent: what a screen is opened with.
    /// </summary>
    public class Command
    {
        public Caption Action;

        public Command()
        {
        }

        /// <summary>
        /// The action text of the intent.
        /// </summary>
        public object o()
        {
            return Action;
        }
    }
}
