using System.Windows.Forms;
using g;

namespace Utilities
{
    internal sealed partial class DownloadViews
    {
        /// <summary>
        /// The segment view of a download: a dialog with one bar per segment (FooterSize of them,
        /// each filled to its segment's percent) and a label with the download's progress text,
        /// brought up to date every second while it is open (RefreshItemStates).
        /// </summary>
        internal static Component2 ShowSegments(HostContext host, Downloader download)
        {
            Component2 dialog = new Component2.bv(host).ly();
            UserSettings.SendToTarget<Disposable, TextValue>(dialog, download.Anchor2, 0, 0);
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
            IBindable[] bars = new IBindable[ServiceEndpoints.FooterSize];
            for (int index = 0; index < bars.Length; index++)
            {
                bars[index] = new IBindable { Width = 320 };
                panel.Controls.Add(bars[index]);
            }
            CommandOwner owner = new CommandOwner(host);
            panel.Controls.Add(owner);
            dialog.qw(panel);
            Timer timer = new Timer { Interval = 1000 };
            timer.Tick += delegate { RefreshItemStates(download, bars, owner); };
            ((Disposable)dialog).aa(new EventBinding.bg(delegate { timer.Dispose(); }));
            RefreshItemStates(download, bars, owner);
            timer.Start();
            ((HostContext)dialog).ff();
            return dialog;
        }
    }
}
