namespace Utilities;

internal static partial class BrowserHelpers {
    /// <summary>
    /// A flag object a RemoteRequest holds.
    /// </summary>
    internal sealed class Flag {
    }
}
