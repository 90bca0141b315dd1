namespace Utilities
{
    /// <summary>
    /// A handler of numbered items (ru takes one).
    /// </summary>
    internal abstract class HandlerBase
    {
        public abstract void ru(int value);
    }
}
