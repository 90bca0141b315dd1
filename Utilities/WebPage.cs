namespace Utilities
{
    /// <summary>
    /// A screen that shows a web page; Owner is the handler that its page's requests report to.
    /// </summary>
    internal class WebPage : g.HostContext
    {
        internal y.Binding Owner;
    }
}
