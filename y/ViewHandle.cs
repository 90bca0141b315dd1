namespace y
{
    /// <summary>
    /// A message with markup that a control hands out as its text.
    /// </summary>
    public class ViewHandle : lq
    {
        public ViewHandle(string markup) : base(markup)
        {
        }
    }
}
