namespace Utilities;

using System;
using System.Collections.Generic;
using global::g;
using global::y;
using Binding = global::g.Binding;

/// <summary>
/// The source of the download queue list (layout queue_file_row), as ILEmitter is for its list:
/// one row per Record that holds a Downloader, keyed by the record, holding the download's icon, file name, size and
/// percent done. Run adds the rows the list lacks; Process brings a row's cells up to date.
/// Rebind sets the icon size. GetItem gives the Record at a position.
/// </summary>
internal partial class TransferHandler : Grid2, IFetchable {
    // Selectors of hidden strings (typeof only).
    internal sealed class DeliveryState {
    }

    internal sealed class ProgressState {
    }

    internal readonly HostContext Context;
    internal readonly ResourceLoader2 State;
    internal readonly int IconId;
    internal Flag Flag = false;
    private readonly TextValue[] names;

    internal TransferHandler(HostContext host, TrackedList<Record> rows, int layout, TextValue[] names, int[] views, int iconId, ResourceLoader2 state)
        : base((global::y.Context)host, rows, layout, names, views) {
        Context = host;
        x = rows;
        this.names = names ?? new TextValue[0];
        IconId = iconId;
        State = state;
    }

    /// <summary>
    /// A new icon size; the list is filled again.
    /// </summary>
    internal void Rebind(int size) {
        b = size;
        td();
    }

    public object GetItem(int position) {
        return x[position];
    }

    protected override void InitializeTypes() {
        n = new Type[] { typeof(string), typeof(Binding), typeof(string), typeof(string), typeof(string) };
    }

    /// <summary>
    /// The file name column takes the name given to the source; size and percent follow.
    /// </summary>
    protected override void InitializeMembers() {
        string title = names.Length > 0 ? (string)names[0] : string.Empty;
        h.ux(title, n[2], string.Empty, null, 340);
        h.ux(string.Empty, n[3], string.Empty, null, 120);
        h.ux(string.Empty, n[4], string.Empty, null, 80);
    }

    public override void Run() {
        if (h == null || x == null) {
            return;
        }
        for (int index = 0; index < x.Count; index++) {
            Record record = x[index];
            Downloader downloader = Find(record);
            if (downloader == null || RowOf(record) >= 0) {
                continue;
            }
            object icon = BindingFactory.r(((global::y.Context)Context).t(), IconId);
            h.ub(record, new object[] {
                null,
                icon as Binding,
                (string)downloader.Anchor2,
                (string)DataFormatter.FormatSize(downloader.ContentLength),
                Percent(downloader)
            });
        }
    }

    public override CommandGroup Process(int index, CommandGroup header, IContext code) {
        if (index < 0 || index >= x.Count) {
            return header;
        }
        Downloader downloader = Find(x[index]);
        int row = RowOf(x[index]);
        if (downloader == null || row < 0) {
            return header;
        }
        h.l(row, 2, downloader.Anchor2);
        h.l(row, 3, DataFormatter.FormatSize(downloader.ContentLength));
        h.l(row, 4, Percent(downloader));
        return header;
    }

    /// <summary>
    /// The list row whose key is this record, or -1.
    /// </summary>
    private int RowOf(Record record) {
        for (int row = 0; row < h.Items.Count; row++) {
            if (ReferenceEquals(h.Items[row].Tag, record)) {
                return row;
            }
        }
        return -1;
    }

    private static string Percent(Downloader downloader) {
        return DownloadViews.ComputePercent(downloader, false) + "%";
    }

    /// <summary>
    /// The download a row's record holds, or null.
    /// </summary>
    private static Downloader Find(Record record) {
        if (record == null) {
            return null;
        }
        foreach (KeyValuePair<TextValue, object> entry in record.AsEnumerable()) {
            if (entry.Value is Downloader) {
                return (Downloader)entry.Value;
            }
        }
        return null;
    }
}
