namespace App.Data
{
    public partial class ConnectionSettings
    {
        // Control-flow table: ActionMenu's state machines take their next
        // state from entries 361, 89, 69 minus 93, 279 times 6, 48, 219 minus 278 and 379. The
        // other entries, 93, 279 and 278 among them, are zero.
        internal static byte[] buffer = new byte[380];

        static ConnectionSettings()
        {
            buffer[361] = 53;    // RunStateMachine: first language matched -> 31, and its text is set
            buffer[89] = 218;    // DispatchMenuAction: after HandleNothing -> 24, return
            buffer[69] = 32;     // DispatchMenuAction: code is not ry -> 32, check cf
            buffer[48] = 33;     // ProcessAttachment: label cut -> 1, store it
            buffer[219] = 10;    // ProcessAttachment: first link ends with the suffix -> 10, cut it
            buffer[379] = 152;   // ProcessAttachment: second link ends with the suffix -> 2, cut it
        }
    }
}
