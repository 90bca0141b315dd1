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
            TextValue key = (TextValue)ConnectionPolicy.BuildText(0, 0, 847213543);
            foreach (Record row in ActiveRecords.ToArray())
            {
                WriteItemDetails((Downloader)((DictionaryStore<TextValue, object>)row).Get(key), row);
            }
            BindHandlers();
        }
    }
}
