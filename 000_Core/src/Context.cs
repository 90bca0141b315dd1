namespace y
{
    /// <summary>
    /// The context of the program's screens, dialogs and controls: it hands out the program's
    /// resources. Every screen is a context too.
    /// </summary>
    public class Context
    {
        /// <summary>
        /// The resources: strings, images and lists by resource id.
        /// </summary>
        public CommandTarget t()
        {
            return CommandTarget.ResourceLookup;
        }
    }
}
