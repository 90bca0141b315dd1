namespace Utilities
{
    /// <summary>
    /// Only selects a hidden-string entry (typeof(TextAnchor) in a decoder call).
    /// </summary>
    internal sealed class TextAnchor
    {
    }
}
