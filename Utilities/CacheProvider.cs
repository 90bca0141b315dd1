namespace Utilities
{
    /// <summary>
    /// The power service (Context.ReaderName): CreateLock makes a keep-awake lock of a level and tag.
    /// </summary>
    internal class CacheProvider
    {
        public ReaderLock CreateLock(string level, string tag)
        {
            return new ReaderLock(level, tag);
        }
    }
}
