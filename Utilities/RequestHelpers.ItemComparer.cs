namespace Utilities
{
    internal static partial class RequestHelpers
    {
        /// <summary>
        /// Orders the segments of a download by where they resume, nulls last.
        /// </summary>
        internal sealed partial class ItemComparer : ComparerBase<DownloadTask>
        {
            public override int Compare(DownloadTask left, DownloadTask right)
            {
                if (left == null || right == null)
                {
                    return (left == null ? 1 : 0) - (right == null ? 1 : 0);
                }
                return left.ResumeOffset.CompareTo(right.ResumeOffset);
            }
        }
    }
}
