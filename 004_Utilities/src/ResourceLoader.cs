namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu (uj.each.clr.cs).</summary>
    internal static class ResourceLoader
    {
        // control-flow table: values still to be worked out
        internal static char[] LookupChars = new char[251];
    }
}
