namespace Utilities
{
    internal sealed partial class ControlHost
    {
        /// <summary>
        /// Only selects hidden-string entries (typeof(ControlHost.ControlBinding) in decoder calls).
        /// </summary>
        internal sealed class ControlBinding
        {
        }
    }
}
