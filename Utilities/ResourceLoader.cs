namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu.</summary>
    internal static class ResourceLoader
    {
        // Control-flow table: ActionMenu's state machines take their next state from entries 250
        // and 0 (entry - constant); DispatchMenuAction rewrites entry 207, which nothing reads as
        // a state. The other entries are never read and stay zero.
        internal static char[] LookupChars = new char[251];

        static ResourceLoader()
        {
            LookupChars[250] = (char)56691;   // RunStateMachine: no language matched -> 2, send the default
            LookupChars[0] = (char)64663;     // DispatchMenuAction: code is not cw -> 25, check js
        }
    }
}
