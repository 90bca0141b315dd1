namespace Utilities
{
    internal static partial class PlaybackControl
    {
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class DeferredCall { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class PlayerFaultException : System.Exception { }
        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class PlayerStateException : System.Exception { }
    }
}
