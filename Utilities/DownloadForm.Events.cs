using y;

namespace Utilities
{
    public partial class DownloadForm
    {
        /// <summary>
        /// The screen's handler sends what it gets to ProcessCommand, as the new-download dialog's
        /// sends to its OnBindingResult.
        /// </summary>
        internal override void OnReady()
        {
            Settings = new Binding() { c = new System.Action<Binding, EventArgs2>(ProcessCommand) };
        }

        /// <summary>
        /// Every message from the service may change a download: each row gets its progress and
        /// label written, and the list draws its rows again.
        /// </summary>
        protected virtual void OnEvent(EventArgs2 e)
        {
            foreach (Record row in ActiveRecords.ToArray())
            {
                WriteItemDetails(DownloadOf(row), row);
            }
            BindHandlers();
        }
    }
}
