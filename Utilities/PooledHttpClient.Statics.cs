namespace Utilities
{
    internal sealed partial class PooledHttpClient
    {
        // Control-flow table: ActionMenu's state machines take their next state
        // from entries 13, 191, 313, 238, 73 and 97 (entry - constant); entry 51 is only mixed
        // into another table and NotifyChannel rewrites entry 167 from 167 and 171, which
        // nothing reads as a state. The other entries stay zero.
        internal static int[] Offsets = new int[314];

        static PooledHttpClient()
        {
            Offsets[13] = 35604;   // RunStateMachine: second language matched -> 5, and its text is set
            Offsets[191] = 25881;  // RunStateMachine: third language matched -> 18, and its text is set
            Offsets[313] = 40450;  // RunStateMachine: third language's and-check false -> 22, keep it
            Offsets[238] = 43334;  // BuildMenuItems: aus set -> 6, add the phone item
            Offsets[73] = 35845;   // BuildMenuItems: aue set -> 1, add the information2 item
            Offsets[97] = 37635;   // ProcessAttachment: version stored -> 13, run the label pattern
        }

        public sealed partial class StreamingContent
        {
            // Control-flow table: ActionMenu's state machines take their next
            // state from entries 546, 94 minus 184, 124 minus 59, 246, 381, 555 and 248 (entry,
            // entry - constant or a difference); the language dialog rewrites entry 475 from 475
            // and 125, which nothing reads as a state. The other entries, 184 and 59 among them,
            // are zero.
            internal static byte[] encodedBytes = new byte[556];

            static StreamingContent()
            {
                encodedBytes[546] = 34;    // RunStateMachine: second language's and-check false -> 3, keep it
                encodedBytes[94] = 10;     // RunStateMachine: second language's text chosen -> 10, take it
                encodedBytes[124] = 2;     // RunStateMachine: text taken -> 2, send it
                encodedBytes[246] = 2;     // RunStateMachine: text taken -> 2, send it
                encodedBytes[381] = 227;   // DispatchMenuAction: context is a SliderView -> 29, take its Settings
                encodedBytes[555] = 225;   // DispatchMenuAction: Settings taken -> 23, ProcessItem
                encodedBytes[248] = 18;    // ShowUpdatePrompt: message filled -> 4, build the confirm action
            }
        }
    }
}
