namespace Utilities;

using System;
using global::y;

/// <summary>
/// A list row for one downloaded file, made from the file's path: GetContext() is the file's
/// name, GetSource() the file itself.
/// </summary>
internal sealed partial class NodeWrapper : INetworkNode {
    // Control-flow table: ActionMenu's state machines take their next state from entries 113,
    // 25 (twice, with two constants), 117, 68 and 143 (entry - constant). The other entries are
    // never read and stay zero.
    internal static int[] LookupIndices = new int[144];

    static NodeWrapper() {
        LookupIndices[113] = 50528;   // RunStateMachine: fourth language's check false -> 25, keep it
        LookupIndices[25] = 24761;    // DispatchMenuAction: not jp -> 14, check m; code cf -> 20, StartStateMachine
        LookupIndices[117] = 4038;    // DispatchMenuAction: code ry -> 33, OpenDeferredDialog
        LookupIndices[68] = 49140;    // DispatchMenuAction: context is neither kind -> 23, ProcessItem with no binding
        LookupIndices[143] = 41150;   // ProcessAttachment: fetched version parsed -> 14, compare
    }

    private readonly TextValue path;

    internal NodeWrapper(TextValue path) {
        this.path = path;
    }

    public IComparable<TextValue> GetContext() {
        return (TextValue)System.IO.Path.GetFileName((string)path);
    }

    public Context2 GetSource() {
        return new Context2((string)path);
    }
}
