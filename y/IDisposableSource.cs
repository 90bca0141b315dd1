namespace y
{
    /// <summary>
    /// A source that is opened (m) and closed (o).
    /// </summary>
    public abstract class IDisposableSource
    {
        public abstract void m();

        public abstract void o();
    }
}
