namespace Utilities;

/// <summary>
/// What a receiver takes (Context.v): commands whose action is this one. Context compares the
/// action with its text.
/// </summary>
internal class ITransformOutput {
    private readonly TextValue action;

    internal ITransformOutput(TextValue action) {
        this.action = action;
    }

    public override string ToString() {
        return (string)action;
    }
}
