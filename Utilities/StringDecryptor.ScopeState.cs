namespace Utilities;

internal static partial class StringDecryptor {
    /// <summary>
    /// What a ControlHost links to itself when it is bound.
    /// </summary>
    internal sealed class ScopeState {
        internal ControlHost Parent;
    }
}
