namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu.</summary>
    internal static class ComboPanel
    {
        // Control-flow table: ActionMenu's state machines take their next state from entries 97,
        // 137, 47 and 84 (entry - constant); ServiceEndpoints.ReadHeaderValue only mixes entry 2
        // into another table. The other entries are never read and stay zero.
        internal static byte[] Table = new byte[138];

        static ComboPanel()
        {
            Table[97] = 11;     // RunStateMachine: third language's text is usable -> 8, take it
            Table[137] = 175;   // DispatchMenuAction: code qm -> 2, ReleaseSession
            Table[47] = 64;     // ProcessAttachment: version read -> 21, suffix check
            Table[84] = 149;    // ProcessAttachment: no suffix on the version -> 2, keep it
        }
    }
}
