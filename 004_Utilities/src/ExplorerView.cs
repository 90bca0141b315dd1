namespace Utilities
{
    /// <summary>
    /// Its nested types only select hidden-string entries (typeof(...) in the decoder calls).
    /// </summary>
    internal static class ExplorerView
    {
        internal sealed class FinishState
        {
        }

        internal sealed class LoadTask
        {
        }

        internal sealed class NameComparer
        {
        }

        internal sealed class PopulateState
        {
        }

        internal sealed class RefreshTask
        {
        }

        internal sealed class SelectionState
        {
        }

        internal sealed class StartState
        {
        }
    }
}
