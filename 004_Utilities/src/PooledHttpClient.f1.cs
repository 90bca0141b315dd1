namespace Utilities
{
    internal sealed partial class PooledHttpClient
    {
        // Control-flow table: ActionMenu's state machines (uj.each.clr.cs) take their next state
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
            // control-flow table: values still to be worked out
            internal static byte[] encodedBytes = new byte[556];
        }
    }
}
