using System;

namespace Utilities
{
    /// <summary>
    /// An error of the download cache, caught per piece in Downloader.Metadata and printed there.
    /// </summary>
    internal class CacheException : Exception
    {
        public CacheException()
        {
        }

        public CacheException(string message) : base(message)
        {
        }

        public CacheException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
