namespace Utilities
{
    /// <summary>
    /// Its nested types only select hidden-string entries (typeof(...) in the decoder calls).
    /// </summary>
    internal static class BrowserPane
    {
        internal sealed class LoadOperation
        {
        }

        internal sealed class NavigationHandler
        {
        }

        internal sealed class PathLoader
        {
        }

        internal sealed class ResponseSender
        {
        }

        internal sealed class ValueResolver
        {
        }
    }
}
