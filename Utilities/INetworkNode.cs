namespace Utilities;

using System;
using global::y;

/// <summary>
/// The file of a list row (NodeWrapper is one): GetContext() its name, GetSource() the file.
/// </summary>
internal interface INetworkNode {
    IComparable<TextValue> GetContext();

    Context2 GetSource();
}
