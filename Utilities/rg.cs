namespace Utilities
{
    /// <summary>
    /// Gravity bits of a toast or label (iy.e reads them: 1 centres across, 16 down, 48 top,
    /// 80 bottom): v centres both ways, e is the top edge, y the bottom edge.
    /// </summary>
    internal static class rg
    {
        internal static readonly int v = 17;
        internal static readonly int e = 48;
        internal static readonly int y = 80;
    }
}
