namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu.</summary>
    internal static class GuardedResource
    {
        // Control-flow table: ActionMenu's state machines take their next state from entries 265
        // and 29. The other entries are never read and stay zero.
        internal static byte[] LookupTable = new byte[266];

        static GuardedResource()
        {
            LookupTable[265] = 5;     // BuildMenuItems: no aut item -> 5, the aue check
            LookupTable[29] = 243;    // DispatchMenuAction: code jk -> 4, the settings action
        }
    }
}
