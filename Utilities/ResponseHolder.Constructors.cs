using System;

namespace Utilities
{
    /// <summary>
    /// The result of a probe (DownloadViews.BuildResult): the redirect target, the length, and
    /// two more headers; Error holds the exception of a failed probe, and then the other members
    /// stay empty.
    /// </summary>
    internal partial class ResponseHolder
    {
        // The header BuildResult reads last; the new-download dialog takes it as the file name.
        internal TextValue Owner;

        // The header read only for a redirect status: the next address to try, or null.
        internal TextValue Target;

        // The content length, 0 or less when the server gives none.
        internal long Length;

        // The thumbnail link (FindComponent).
        internal TextValue Parent;

        internal Exception Error;

        internal ResponseHolder()
        {
        }

        internal ResponseHolder(TextValue parent, TextValue target, long length, TextValue owner)
        {
            Parent = parent;
            Target = target;
            Length = length;
            Owner = owner;
        }
    }
}
