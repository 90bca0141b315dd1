using y;

namespace Utilities
{
    /// <summary>
    /// The other halves of ILEmitter's two row closures: what Walk posts to the window's thread.
    /// </summary>
    internal sealed partial class ILEmitter : IFetchable
    {
        /// <summary>The row (a Record) at a position.</summary>
        public object GetItem(int position)
        {
            return x[position];
        }

        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class DeliveryState { }

        /// <summary>Names an entry of a hidden-string table; only its type is used.</summary>
        internal sealed class ProgressState { }

        partial class ResultHolder
        {
            /// <summary>
            /// Shows the thumbnail of the file at the row's slot, in the size Walk read.
            /// </summary>
            internal void Invoke()
            {
                object image = Context2.w(Result, Source.Count);
                if (image != null)
                {
                    Source.Owner.h.l(Source.Start, 1, image);
                }
            }
        }

        partial class ScopeState
        {
            /// <summary>
            /// The file gets no thumbnail: the slot's image is cleared, so the row shows its status
            /// icon.
            /// </summary>
            internal void Invoke()
            {
                Owner.h.l(Start, 1, null);
            }
        }
    }
}
