namespace Utilities
{
    public static partial class FormBase
    {
        /// <summary>
        /// Only selects a hidden-string entry (typeof(FormBase.Frame) in a decoder call).
        /// </summary>
        public sealed class Frame
        {
        }
    }
}
