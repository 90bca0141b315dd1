namespace Utilities
{
    /// <summary>
    /// A keep-awake lock of the service (made by CacheProvider.CreateLock): SetEnabled sets
    /// whether holds are counted, IsOpen tells whether it is held, Close releases one hold (all
    /// when holds are not counted).
    /// </summary>
    internal class ReaderLock
    {
        public readonly string Level;
        public readonly string Tag;
        private bool counted = true;
        private int holds;

        public ReaderLock(string level, string tag)
        {
            Level = level;
            Tag = tag;
        }

        public void SetEnabled(bool countHolds)
        {
            lock (this)
            {
                counted = countHolds;
            }
        }

        public bool IsOpen()
        {
            lock (this)
            {
                return holds > 0;
            }
        }

        public void Close()
        {
            lock (this)
            {
                holds = counted && holds > 0 ? holds - 1 : 0;
            }
        }
    }
}
