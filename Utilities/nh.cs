using y;

namespace Utilities
{
    /// <summary>
    /// Gives the thing it measures (l).
    /// </summary>
    internal abstract class nh
    {
        public abstract Measurable l();
    }
}
