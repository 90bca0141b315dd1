namespace Utilities
{
    /// <summary>
    /// The network lock the service keeps (made by CacheOwner.u): g() tells whether it is held,
    /// Stop releases it.
    /// </summary>
    internal class CacheLoader : ReaderLock
    {
        public readonly int Mode;

        public CacheLoader(int mode, string tag) : base(null, tag)
        {
            Mode = mode;
        }

        public bool g()
        {
            return IsOpen();
        }

        public void Stop()
        {
            Close();
        }
    }
}
