namespace y
{
    /// <summary>
    /// Something with a size (m) that may be set (y).
    /// </summary>
    public abstract class Measurable
    {
        public abstract int m();

        public abstract bool y();
    }
}
