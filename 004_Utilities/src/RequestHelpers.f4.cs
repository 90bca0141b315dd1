namespace Utilities
{
    internal static partial class RequestHelpers
    {
        /// <summary>
        /// Orders download segments by the byte where they resume, the order in which
        /// Downloader finds gaps and joins the pieces into the file.
        /// </summary>
        internal sealed partial class ItemComparer : ComparerBase<DownloadTask>
        {
            public override int Compare(DownloadTask first, DownloadTask second)
            {
                return first.ResumeOffset.CompareTo(second.ResumeOffset);
            }
        }
    }
}
