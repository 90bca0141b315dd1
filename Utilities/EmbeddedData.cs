namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu.</summary>
    internal static class EmbeddedData
    {
        // Control-flow table: ActionMenu's state machines take their next state from entries 456,
        // 40, 86, 166, 196 and 417 minus 136 (entry, or entry - constant). The other entries,
        // 417 and 136 among them, are zero.
        internal static byte[] EmbeddedBytes = new byte[457];

        static EmbeddedData()
        {
            EmbeddedBytes[456] = 61;    // BuildMenuItems: no aux item -> 20, return
            EmbeddedBytes[40] = 190;    // DispatchMenuAction: code js -> 15, SendStatus
            EmbeddedBytes[86] = 12;     // DispatchMenuAction: code is not jn -> 12, check ji
            EmbeddedBytes[166] = 78;    // DispatchMenuAction: after SendCancel -> 24, return
            EmbeddedBytes[196] = 17;    // ProcessAttachment: label pattern run -> 17, did it match
        }
    }
}
