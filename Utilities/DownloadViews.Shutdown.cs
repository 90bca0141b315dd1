using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The states of Process's close dialog and of the workers QueueDispose, QueueDelete and
    /// ScheduleAction start (DownloadViews.Responses makes and fills them).
    /// </summary>
    internal sealed partial class DownloadViews
    {
        /// <summary>
        /// The close action of the confirmation dialog: the window is closed as a window of mode 1
        /// is when nothing needs confirming.
        /// </summary>
        internal sealed class ShutdownHandler
        {
            internal DownloadViews Owner;

            internal HostContext Window;

            internal void Close(object state)
            {
                Owner.Release(Window, ServiceEndpoints.FooterToggleW);
            }
        }

        /// <summary>
        /// The negative button of the confirmation dialog: it only closes the dialog.
        /// </summary>
        internal sealed class ItemDisposer
        {
            internal Component2 Control;

            internal void DisposeControl(object state)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 858, '̜');
                }
            }
        }

        /// <summary>
        /// ScheduleAction's worker: the closing steps of Release (Key says whether the preferences
        /// are saved) run off the window's thread.
        /// </summary>
        internal sealed class Finalizer
        {
            internal DownloadViews Store;

            internal HostContext Form;

            internal Flag Key;

            internal void Persist()
            {
                Store.Release(Form, Key);
            }
        }

        /// <summary>
        /// QueueDispose's worker: the service takes the finished downloads off the list
        /// (command I).
        /// </summary>
        internal sealed class Cleaner
        {
            internal HostContext Form;

            internal void ApplyState()
            {
                SendCommand((Context)Form, ServiceEndpoints.PathLabelI);
            }
        }

        /// <summary>
        /// QueueDelete's worker: the service probes the download's address again (command G).
        /// </summary>
        internal sealed class RecordReader
        {
            internal HostContext Root;

            internal Downloader Source;

            internal void Read()
            {
                SendSession((Context)Root, ServiceEndpoints.PathLabelG, Source, (Flag)false);
            }
        }
    }
}
