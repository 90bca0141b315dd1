namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu.</summary>
    internal static class Buffers
    {
        // Control-flow table: ActionMenu's state machines take their next state from entries 323
        // and 16. Entry 309 feeds only DispatchMenuAction's default case, which no state reaches,
        // so it stays zero like the entries that are never read.
        internal static byte[] Table = new byte[324];

        static Buffers()
        {
            Table[323] = 214;   // DispatchMenuAction: code is not jk -> 34, check ja
            Table[16] = 48;     // DialogState.OnSelectionChanged: button checked -> 48 / 8 = 6, apply it
        }
    }
}
