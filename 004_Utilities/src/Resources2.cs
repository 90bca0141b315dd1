namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu (uj.each.clr.cs).</summary>
    internal static class Resources2
    {
        // control-flow table: values still to be worked out
        internal static int[] Sizes = new int[458];
    }
}
