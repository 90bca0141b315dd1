using y;

namespace Utilities
{
    internal sealed partial class Downloader
    {
        /// <summary>
        /// The row state that Subscribe packs so that the notification update runs later on the
        /// Cache handler: Run hands the title and the five choices back to UpdateNotification.
        /// </summary>
        private sealed class ActionState
        {
            internal Downloader aot;

            internal TextValue d;

            internal Flag aos;

            internal Flag q;

            internal Flag u;

            internal Flag v;

            internal Flag p;

            internal void Run()
            {
                aot.UpdateNotification(d, aos, q, u, v, p);
            }
        }
    }
}
