namespace Utilities
{
    /// <summary>
    /// Holds a table that drives the state machines of ActionMenu (uj.each.clr.cs). The session
    /// lookups that other files call on it (GetInstance, IsValid) are not written yet.
    /// </summary>
    internal static partial class SessionFactory
    {
        // control-flow table: values still to be worked out
        internal static char[] CharTable = new char[158];
    }
}
