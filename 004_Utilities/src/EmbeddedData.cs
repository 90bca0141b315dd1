namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu (uj.each.clr.cs).</summary>
    internal static class EmbeddedData
    {
        // control-flow table: values still to be worked out
        internal static byte[] EmbeddedBytes = new byte[457];
    }
}
