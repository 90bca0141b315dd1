using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using App.Data;
using y;

namespace Utilities
{
    /// <summary>
    /// The members that the six parts of Downloader use and none of them declares: the state of
    /// one download (its fields), its nested types, the calls the parts make on it, and the keyed
    /// proxy helpers that other files call on Downloader.
    /// </summary>
    internal sealed partial class Downloader
    {
        /// <summary>
        /// How the segments are driven. Sequential is 0: BindingCache compares Stage with 0 for it.
        /// </summary>
        internal enum DownloadMode
        {
            Sequential,
            Threaded
        }

        /// <summary>
        /// The third mode kept with a download (Gate), mapped from the codes 1 to 3 by
        /// DownloadViews.MapFlagsCode.
        /// </summary>
        internal enum Cursor3
        {
            Start,
            Update,
            Verify
        }

        /// <summary>
        /// A byte span of the file, Start to End inclusive. CharBuffer is a control-flow table:
        /// ActionMenu.DispatchMenuAction takes a next state from entry 10, and
        /// ServiceEndpoints.ReadHeaderValue rewrites entry 127, which nothing reads as a state.
        /// The other entries stay zero.
        /// </summary>
        internal sealed class Glyphs
        {
            internal static char[] CharBuffer = new char[128];

            static Glyphs()
            {
                CharBuffer[10] = (char)62384;   // DispatchMenuAction: code cw -> 1, the language dialog
            }

            internal long Start;

            internal long End;

            internal Glyphs(long start, long end)
            {
                Start = start;
                End = end;
            }
        }

        /// <summary>
        /// The connection state of one PooledHttpClient. It is a struct: the client sets its fields
        /// without creating it first.
        /// </summary>
        internal struct RequestContext
        {
            internal Uri Address;
            internal IPAddress[] Addresses;
            internal Socket Connection;
            internal HttpClientHandler Handler;
            internal string Host;
            internal long Length;
            internal IPAddress LocalAddress;
            internal HttpMethod Method;
            internal HttpResponseMessage Response;
        }

        /// <summary>
        /// The guard a retry checks: RunLocked clears HasValue, Sessions reads it.
        /// </summary>
        internal struct GuardState
        {
            internal bool HasValue;
        }

        /// <summary>
        /// The per-run slot that Setup resets to Lookup.m.
        /// </summary>
        internal struct SlotState
        {
            internal object g;
        }

        /// <summary>
        /// The notice built by UpdateNotification for a change of state; Invoke runs on its own
        /// worker and shows it as a tray notice.
        /// </summary>
        internal sealed class Dispatcher2
        {
            internal Downloader aow;
            internal Command m;
            internal TextValue r;
            internal Flag i;
            internal int s;
            internal Flag aou;
            internal Flag aov;
            internal Flag j;
            internal Flag x;
            internal Flag c;

            internal void Invoke()
            {
                // The notice carries the title and the icon code; the row id keeps one notice per
                // download.
                Notice notice = new Notice(s, r, DateTime.Now.Ticks);
                new TrayNotifier(new SubscriptionHub()).ShowNotice(aow.ActiveRowId, notice);
            }
        }

        // The context the engine runs in: the service that BindingCache.Initialize stores.
        internal static Context SharedContext
        {
            get { return (Context)BindingCache.backingStore; }
        }

        // The context of this download; every download runs in the service context.
        internal Context Host
        {
            get { return SharedContext; }
        }

        // The mode DownloadTask tests (Xml while starting) is the download's own Mode.
        internal ErrorCodes2.ContentKind CurrentMode
        {
            get { return Mode; }
        }

        internal DownloadTask[] Entries;
        internal ErrorCodes2.ContentKind Mode;
        internal DownloadMode Stage;
        internal HttpSession.ReadMode Logger;
        internal Cursor3 Gate;

        // The database row of the download; -1 until it is stored (see Sessions).
        internal int Cursor = -1;
        internal ILongValue Cursor2;
        internal int ActiveRowId;
        internal int Progress;
        internal int Level;
        internal int Width;
        internal int Depth2;
        internal int Ratio;
        internal int Limit;
        internal int Attempts;
        internal int MaxRetries;

        internal long ContentLength;
        internal long ActiveCount;
        internal long BytesRead;
        internal long Threshold;
        internal long Duration;
        internal long Stamp;
        internal long Timestamp;
        internal long Misses;
        internal long StartTicks;
        internal long EndOffset;

        internal TextValue Prefix;
        internal TextValue Anchor2;
        internal TextValue Anchor3;
        internal TextValue Source;
        internal TextValue Label2;
        internal TextValue Label3;
        internal TextValue Lead;
        internal TextValue Digest;
        internal TextValue Caption;
        internal TextValue Footer;
        internal TextValue Memo;
        internal TextValue Modified;
        internal TextValue Title;
        internal TextValue Tooltip;
        internal TextValue Gateway;
        internal TextValue Baseline;
        internal TextValue Context;
        internal TextValue Notice;
        internal TextValue Banner;
        internal TextValue Middle;
        internal TextValue Origin;
        internal TextValue Description;
        internal TextValue Current;
        internal TextValue Buffer2;

        // Extra request headers, written by DownloadViews.WriteEntries.
        internal DictionaryStore<TextValue, TextValue> Map = new DictionaryStore<TextValue, TextValue>();

        internal Flag Active;
        internal Flag Ready;
        internal Flag Badge;
        internal Flag Buffered;
        internal Flag Chunked;
        internal Flag Paused;
        internal Flag Dropped;
        internal Flag Hint;
        internal Flag Lookup;
        internal Flag Anchor4;
        internal Flag Caption3;
        internal Flag IsEnabled;
        internal Flag IsEnabled2;
        internal Flag IsEnabled3;
        internal Flag IsDirty;
        internal Flag IsRunning;
        internal Flag IsDeferred;
        internal Flag IsTracked;
        internal Flag IsTrusted;
        internal Flag IsDraining;
        internal Flag IsAsync;
        internal Flag IsLoaded;
        internal Flag IsHidden;
        internal Flag IsLocked2;
        internal Flag IsCancelled;
        internal Flag IsRecording;
        internal Flag IsBusy;
        internal Flag IsArmed;
        internal Flag IsRetry;

        // True while no status worker runs: StartWorker starts one only then, TrackPhase sets it
        // again to end the worker's loop.
        internal Flag IsReady = (Flag)true;

        internal bool IsBuffered;
        internal bool IsBusy2;
        internal bool IsPublished;
        internal bool Dirty;

        internal GuardState Guard;
        internal SlotState Context3;
        internal Binding Cache;
        internal Worker Dispatcher;
        internal g.Listener Context2;
        internal TrackedList<Lease> Items;
        internal TrackedList<Lease> Deferred;
        internal byte[] Buffer;
        internal object Splitter;

        /// <summary>
        /// Adds a line to the download's log, the text the progress dialog shows and ResetSlots
        /// clears.
        /// </summary>
        internal void AppendText(TextValue text)
        {
            Label2 = (object)Label2 == null ? text + "\n" : Label2 + text + "\n";
        }

        /// <summary>
        /// Starts the download: the segment array gets Level slots, slot 0 is laid out (from its
        /// saved range when one was stored) and the status worker is started.
        /// </summary>
        internal void Load()
        {
            lock (this)
            {
                StartTicks = DateTime.Now.Ticks;
                if (Entries == null || Entries.Length == 0)
                {
                    Entries = new DownloadTask[Math.Max(1, Level)];
                }
                if ((object)Entries[0] == null || (bool)Entries[0].IsFinished)
                {
                    LayoutChildren(0, -1, -1, -1L, -1L);
                }
            }
            StartWorker();
        }

        /// <summary>
        /// Lays out segment target and starts it. Its range is, in order: the explicit start and
        /// end; the second half of what slot has left (slot is then cut before it); a share of what
        /// the segment at index has left, so Level segments get equal parts, unless Items saved a
        /// range for target (a resumed download), which it then takes; or the whole file. An
        /// empty range lays out nothing.
        /// </summary>
        private void LayoutChildren(int target, int slot, int index, long start, long end)
        {
            DownloadTask task = new DownloadTask();
            task.Job2 = this;
            task.SegmentIndex = target;
            task.Url = Prefix;
            task.Target = ResolveOwner();
            task.Context = SharedContext;
            task.BufferSize = ServiceEndpoints.ChunkBytes;
            DownloadTask parent = slot >= 0 ? Entries[slot] : (index >= 0 && index < Entries.Length ? Entries[index] : null);
            if (start >= 0L)
            {
                task.RangeStart = start;
                task.RangeEnd = end;
                task.ResumeOffset = start;
            }
            else if ((object)parent != null && (slot >= 0 || (object)Items == null || target >= Items.Count || (object)Items[target] == null))
            {
                long next = parent.ResumeOffset + parent.GetBytesDone();
                long left = parent.RangeEnd - next + 1L;
                long share = slot >= 0 ? 2L : Math.Max(1L, (long)(Level - index));
                task.RangeStart = next + left / share;
                task.RangeEnd = parent.RangeEnd;
                task.ResumeOffset = task.RangeStart;
                if (task.RangeStart <= task.RangeEnd)
                {
                    parent.SetEndOffset(task.RangeStart - 1L);
                }
            }
            else if ((object)Items != null && target < Items.Count && (object)Items[target] != null)
            {
                Lease lease = Items[target];
                // The saved lease resumes where it stopped: ResumeOffset and BytesDone as saved.
                task.ResumeOffset = lease.Expires;
                task.SetBytesDone(lease.Created);
                task.RangeStart = lease.Expires + lease.Created;
                task.RangeEnd = lease.End;
            }
            else
            {
                task.RangeStart = 0L;
                // An unknown length is the measure less one, which DownloadTask checks for.
                task.RangeEnd = ContentLength > 0L ? ContentLength - 1L : MainWindow.GetMeasure(468, 407) - 1L;
            }
            if (task.RangeStart > task.RangeEnd)
            {
                return;
            }
            Entries[target] = task;
            task.Start();
        }

        internal void SetTotalLength(long length)
        {
            ContentLength = length;
        }

        /// <summary>
        /// The full path of the downloaded file, which the list opens.
        /// </summary>
        internal TextValue tr()
        {
            return ResolveOwner();
        }

        /// <summary>
        /// Keeps a snapshot of the segments before a failed one changes the state, so the view still
        /// draws the ranges that were fetched.
        /// </summary>
        internal void ts()
        {
            Deferred = BuildSnapshot();
        }

        /// <summary>
        /// Whether the finished file has been handed to the media scan (UpdateMode sets IsDirty).
        /// </summary>
        private Flag ReadStatus()
        {
            return IsDirty;
        }

        /// <summary>
        /// Stores a download that has no row yet; the serializer gives it its Cursor.
        /// </summary>
        private void ResolveIndex()
        {
            BindingCache.serializer.ao(this);
        }

        /// <summary>
        /// Records the time of this report: EndOffset less StartTicks is the elapsed time the
        /// completion summary shows, Memo the time of day shown on the finished row.
        /// </summary>
        private void WriteStatusReport()
        {
            EndOffset = DateTime.Now.Ticks;
            if (StartTicks == 0L)
            {
                StartTicks = EndOffset;
            }
            Memo = DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// Computes the speed from the bytes fetched since the last measure, at most once a second,
        /// and shows it in Modified (the time field of the notice).
        /// </summary>
        private void RefreshSpeed()
        {
            long now = DateTime.Now.Ticks;
            if (Timestamp == 0L)
            {
                Timestamp = now;
                Stamp = ActiveCount;
                return;
            }
            long elapsed = now - Timestamp;
            if (elapsed < TimeSpan.TicksPerSecond)
            {
                return;
            }
            long speed = (ActiveCount - Stamp) * TimeSpan.TicksPerSecond / elapsed;
            Duration += elapsed;
            Timestamp = now;
            Stamp = ActiveCount;
            Modified = DataFormatter.FormatSize(speed) + "/s";
        }

        private void SetTitle(TextValue title)
        {
            Caption = title;
        }

        [System.Security.SecuritySafeCritical]
        internal static void Process<T0, T1, T2>(T1 bundle, T0 key, T2 value, int key1, int key2) where T0 : class where T1 : Builder where T2 : class
        {
            bundle.w((TextValue)(object)key, (TextValue)(object)value);
        }

        [System.Security.SecuritySafeCritical]
        internal static string Combine<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2)
        {
            return string.Concat(first, second, third);
        }

        [System.Security.SecuritySafeCritical]
        internal static void Apply<T0, T1, T2>(T2 command, T1 data, T0 type, int key1, int key2) where T0 : class where T1 : class where T2 : Command
        {
            command.Data = (ColumnValue)(object)data;
            command.Type = (TextValue)(object)type;
        }

        [System.Security.SecuritySafeCritical]
        internal static void Broadcast<T0>(T0 view, int left, int top, int right, int bottom, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            view.Padding = new System.Windows.Forms.Padding(left, top, right, bottom);
        }

        [System.Security.SecuritySafeCritical]
        internal static IResponse Fetch<T0, T1, T2>(T1 client, T0 address, T2 option, int key1, int key2) where T0 : class where T1 : IRequest
        {
            return client.Fetch((TextValue)(object)address, option);
        }

        [System.Security.SecuritySafeCritical]
        internal static object Lookup2<T0, T1>(T0 format, T1 text, int key1, int key2) where T0 : ErrorInfo where T1 : class
        {
            return format.Parse((TextValue)(object)text);
        }
    }
}
