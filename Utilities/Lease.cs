namespace Utilities
{
    /// <summary>
    /// A saved segment of a download: Start (first byte still to fetch), End (last byte),
    /// Created (bytes done), Expires (where the segment resumes); Revision is the segment
    /// index, Attempts carries the download id while ranges are loaded.
    /// </summary>
    internal class Lease
    {
        public long Start;
        public long End;
        public long Created;
        public long Expires;
        public int Revision;
        public int Attempts;

        public Lease(long start, long end, long created, long expires)
        {
            Start = start;
            End = end;
            Created = created;
            Expires = expires;
        }
    }
}
