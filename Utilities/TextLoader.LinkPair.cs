namespace Utilities
{
    internal static partial class TextLoader
    {
        /// <summary>
        /// A loaded icon (Primary) and the one to use in its place when it is missing (Secondary).
        /// </summary>
        internal sealed class LinkPair
        {
            public g.Binding Primary;
            public object Secondary;
        }
    }
}
