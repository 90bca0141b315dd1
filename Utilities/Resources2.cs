namespace Utilities
{
    /// <summary>Holds a table that drives the state machines of ActionMenu.</summary>
    internal static class Resources2
    {
        // Control-flow table: ActionMenu's state machines take their next state from entries 457
        // and 361 (entry - constant). The other entries are never read and stay zero.
        internal static int[] Sizes = new int[458];

        static Resources2()
        {
            Sizes[457] = 52331;   // DispatchMenuAction: after StartStateMachine -> 24, return
            Sizes[361] = 31469;   // ProcessAttachment: label ends with the suffix -> 15, cut it
        }
    }
}
