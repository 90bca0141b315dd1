namespace Utilities
{
    internal static partial class ResponseHelper
    {
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class PackedHeader { }
    }
}
