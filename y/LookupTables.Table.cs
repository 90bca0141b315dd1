namespace y
{
    public static partial class LookupTables
    {
        // Control-flow table: ActionMenu's state machines take their next
        // state from entry 189 (entry - constant) and from entry 95 minus itself, always 0;
        // RunStateMachine rewrites entry 176 from 176 and 186, which nothing reads as a state.
        // The other entries stay zero.
        internal static char[] Table = new char[190];

        static LookupTables()
        {
            Table[189] = (char)53856;   // ProcessAttachment: no version match -> 13, try the label
        }
    }
}
