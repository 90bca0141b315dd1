namespace Utilities
{
    // Types that callers name only as typeof(X) arguments of hidden-string decoders.

    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ExplorerView
    {
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class FinishState { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class LoadTask { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class NameComparer { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class PopulateState { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class RefreshTask { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class SelectionState { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class StartState { }
    }

    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class BrowserPane
    {
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class LoadOperation { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class NavigationHandler { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class PathLoader { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class ResponseSender { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class ValueResolver { }
    }

    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ViewRenderer
    {
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class fz { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class ha { }
    }

    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ShellPage
    {
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class ActionCache { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class SessionConnector { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class SettingsUpdate { }
    }

    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class DependencyGraph
    {
        /// <summary>
        /// Names an entry of a hidden-string table; it is also what SessionFactory.NodeInfos
        /// knows of a file type: Owner is the MIME type of the extension.
        /// </summary>
        internal sealed class NodeInfo
        {
            internal TextValue Owner;
        }
    }

    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class RequestHandler
    {
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class CallbackHolder { }
    }

    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal sealed partial class NodeWrapper
    {
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class ChildBuffer { }
    }

    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ConnectionHandler { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ConnectionKind { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ItemTable { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class PanelState { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ResourceAnchor { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class TextAnchor { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ThreadHost { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ie { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class ij { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class il { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class it { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class iu { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class iv { }
    /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
    internal static class sa { }
}
