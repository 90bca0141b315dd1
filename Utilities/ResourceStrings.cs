namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu.</summary>
    internal static class ResourceStrings
    {
        // Control-flow table: ActionMenu's state machines take their next state from entries 31
        // and 250 (entry - constant). Entries 256 and 64 feed only the default cases of
        // BuildMenuItems and BuildDialogForm, which no state reaches, so they stay zero like the
        // entries that are never read.
        internal static char[] charBuffer = new char[257];

        static ResourceStrings()
        {
            charBuffer[31] = (char)38953;    // BuildMenuItems: aux set -> 10, add the outlet item
            charBuffer[250] = (char)12832;   // DispatchMenuAction: after SendPreview -> 24, return
        }
    }
}
