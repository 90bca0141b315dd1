namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu (uj.each.clr.cs).</summary>
    internal static class ResourceStrings
    {
        // control-flow table: values still to be worked out
        internal static char[] charBuffer = new char[257];
    }
}
