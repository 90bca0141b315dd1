using System;
using y;
using g;

namespace Utilities
{
    internal sealed partial class DownloadViews
    {
        /// <summary>
        /// Process's close dialog: its close button releases the window as mode 1 does at once.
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
        /// The dialog Process shows; its negative button releases it and leaves the window open.
        /// </summary>
        internal sealed class ItemDisposer
        {
            internal Component2 Control;

            internal void DisposeControl(object state)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 858, '\u031C');
                }
            }
        }

        /// <summary>
        /// ScheduleAction's worker: releases the window in the background, saving preferences when
        /// Key is set.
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
        /// QueueDispose's worker: closes the window, or its session when it has one.
        /// </summary>
        internal sealed class Cleaner
        {
            internal HostContext Form;

            internal void ApplyState()
            {
                DisposeSafely(Form);
            }
        }

        /// <summary>
        /// QueueDelete's worker: hands the (sound) download to the service, which applies its
        /// state and so flushes its entries (command H).
        /// </summary>
        internal sealed class RecordReader
        {
            internal HostContext Root;

            internal Downloader Source;

            internal void Read()
            {
                RunDeferred((Context)Root, Source, (Flag)false);
            }
        }
    }
}
