namespace Utilities;

using System;
using global::y;

/// <summary>
/// A list row for one downloaded file, made from the file's path: GetContext() is the file's
/// name, GetSource() the file itself.
/// </summary>
internal sealed partial class NodeWrapper : INetworkNode {
    // control-flow table: values still to be worked out
    internal static int[] LookupIndices = new int[144];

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
