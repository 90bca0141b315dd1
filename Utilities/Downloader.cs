/*
 * Manages a download split into several entries, each with its own stream, progress and stop
 * flags. A background worker started by StartWorker runs RunCycle, which refreshes totals, status,
 * speed and state, then sleeps until IsReady is set again. Refresh2 needs ComputeTotals to run
 * first, because UpdateState reads the ActiveCount it stores. ApplyEntries, ProcessEntries,
 * CloseEntries and ApplyFlag walk the same Entries array, skip null slots, and mark or hand off
 * each entry. Mode, IsReady, IsTracked and Progress are shared between the worker loop and these
 * entry passes.
 */
using System;
using y;
using System.IO;
using System.Linq;
using System.Threading;

namespace Utilities {
    internal sealed partial class Downloader {
        /// <summary>
        /// Stops every non-null entry that is not failed; the stop-requested check runs only when
        /// EvaluateCondition rejects the first flag. Each stopped entry gets its cancelled,
        /// complete and finished flags set, its response stream closed and a stop message appended.
        /// The returned flag becomes true only when ServiceEndpoints.FlagY is set.
        /// </summary>
        internal Flag ApplyEntries() {
            Flag stopped = LookupException.ToFlag(false, 232, 233);
            if (Entries == null) {
                return stopped;
            }
            for (int i = 0; i < Entries.Length; i++) {
                // A null slot is skipped, so a partly filled Entries array is allowed.
                if ((object)Entries[i] == null) {
                    continue;
                }
                Flag running = ProcessingService.Negate(Entries[i].IsFailed, 'ʥ', 'ʍ');
                Flag active = ControlHost.EvaluateCondition(running, '\u0087', 206)
                    ? running
                    : ResponseHelper.IntersectBits(running, ProcessingService.Negate(Entries[i].IsStopRequested, 'Ϭ', 'τ'), 679, 'ʱ');
                if (!TextLoader.CheckFlag(active, 'Ř', 'Ŵ')) {
                    continue;
                }
                Entries[i].IsCancelled = LookupException.ToFlag(true, 673, 672);
                Entries[i].IsComplete = LookupException.ToFlag(true, 421, 420);
                Entries[i].IsFinished = LookupException.ToFlag(true, 169, 168);
                // The stream is closed only after the flags are set, so other code that reads the
                // entry sees it as finished.
                if ((object)Entries[i].ResponseStream != null) {
                    ((Stream)Entries[i].ResponseStream).Close();
                }
                AppendText(Host.GetResources().GetString(ResourceLoader4.ResourceIds.DownloadStopped));
                if (ServiceEndpoints.FlagY) {
                    stopped = (Flag)true;
                }
            }
            return stopped;
        }
        /// <summary>
        /// Clears IsTracked, which makes ComputeTotals take its untracked branch on the next pass.
        /// </summary>
        internal void ResetPending() {
            IsTracked = LookupException.ToFlag(false, 941, 940);
        }
        internal void InitProvider() {
            if (ContentLength == MainWindow.GetMeasure(468, 407)) {
                Footer = (TextValue)StringTable.DecodeTypedEntry(6, typeof(ExplorerView), 968264338);
            }
        }
        /// <summary>
        /// Sums progress and bytes done over entries that pass the active check. ActiveCount ends
        /// up holding the byte total, which UpdateState reads later.
        /// </summary>
        private void ComputeTotals() {
            int totalProgress = 0;
            long totalBytes = 0L;
            if (Entries != null) {
                for (int i = 0; i < Entries.Length; i++) {
                    Flag active = LookupException.ToFlag((object)Entries[i] != null, 273, 272);
                    if (!ControlHost.EvaluateCondition(active, 'w', 62)) {
                        active = ResponseHelper.IntersectBits(active, ProcessingService.Negate(Entries[i].IsStopRequested, 'Ȼ', 'ȓ'), 226, 'ô');
                    }
                    if (TextLoader.CheckFlag(active, 'ʼ', 'ʐ')) {
                        int progress = Entries[i].UpdateProgress();
                        long bytes = Entries[i].GetBytesDone();
                        totalBytes += bytes;
                        totalProgress += progress;
                    }
                    // An empty entry slot can still add progress from the lease at the same index
                    // in Items. That share is Created divided by (End - Expires), times 100,
                    // truncated to int.
                    if ((object)Entries[i] == null && (object)Items != null && i < Items.GetCount() && Items.GetItem(i) != null) {
                        Lease lease = Items.GetItem(i);
                        totalProgress += (int)(lease.Created / (lease.End - lease.Expires) * 100d);
                    }
                }
            }
            ActiveCount = totalBytes;
            // Both branches pass a false flag to ComputePercent. The untracked branch first calls
            // CountMatches when there are entries and ContentLength is positive.
            if (TextLoader.CheckFlag(IsTracked, '˦', 'ˊ')) {
                Progress = DownloadViews.ComputePercent(this, LookupException.ToFlag(false, 960, 961));
            }
            else {
                if (Entries != null && ContentLength > 0L) {
                    CountMatches();
                }
                Progress = DownloadViews.ComputePercent(this, (Flag)false);
            }
            Flush();
        }
        /// <summary>
        /// Counts non-null entries that are not stop-requested. It returns at least 1, so zero
        /// running entries gives 1.
        /// </summary>
        private int CountMatches() {
            int running = 0;
            if (Entries != null) {
                for (int i = 0; i < Entries.Length; i++) {
                    if ((object)Entries[i] != null && TextLoader.CheckFlag(ProcessingService.Negate(Entries[i].IsStopRequested, 'ǈ', 'Ǡ'), 'Í', 'á')) {
                        running++;
                    }
                }
            }
            if (running == 0) {
                running = 1;
            }
            return running;
        }
        internal void Flush() {
        }
        /// <summary>
        /// Starts from Source and, when the decoded suffix check fails, appends a second decoded
        /// entry. It then combines the result with Anchor2. It returns null if the result is null
        /// or contains a third decoded entry.
        /// </summary>
        internal TextValue ResolveOwner() {
            TextValue path = Source;
            Flag present = LookupException.ToFlag((object)Source != null, 139, 138);
            Flag needsSeparator = ControlHost.EvaluateCondition(present, 'ʲ', 763)
                ? present
                : ResponseHelper.IntersectBits(present, ProcessingService.Negate(Delayer.EndsWith<string, TextValue>(Source, StringTable.DecodeEntry('ð', 'Æ', 1811721914, 1), 384, 387), '\u0013', ';'), 966, 'ϐ');
            if (TextLoader.CheckFlag(needsSeparator, '&', '\n')) {
                path = RequestHelper.ConcatValues<TextValue, string>(path, StringTable.DecodeEntry('Á', 'ò', 1811721914, 1), 318, 'ċ');
            }
            path = SyncedOperation.CombineValues<TextValue, TextValue>(path, Anchor2, 198, 238);
            present = LookupException.ToFlag((object)path != null, 284, 285);
            Flag valid = present && !path.Value.Contains(StringTable.DecodeEntry('`', '\u001C', 1811721918, 5));
            if (!(bool)valid) {
                return null;
            }
            return path;
        }
        /// <summary>
        /// Sets Mode to Css and resets Progress before passing a true outcome to every non-null
        /// entry.
        /// </summary>
        internal void ProcessEntries() {
            if (Entries == null) {
                return;
            }
            Mode = ErrorCodes2.ContentKind.Css;
            Progress = 0;
            for (int i = 0; i < Entries.Length; i++) {
                if ((object)Entries[i] != null) {
                    Entries[i].HandleOutcome(LookupException.ToFlag(true, 389, 388));
                }
            }
        }
        /// <summary>
        /// Passes an outcome only to entries that have a FileWriter. The inner catch swallows
        /// IoException and the outer catch swallows anything else, so one failing entry never stops
        /// the others from being handled.
        /// </summary>
        internal void CloseEntries() {
            if (Entries == null) {
                return;
            }
            for (int i = 0; i < Entries.Length; i++) {
                try {
                    if ((object)Entries[i] != null) {
                        try {
                            if ((object)Entries[i].FileWriter != null) {
                                Entries[i].HandleOutcome(LookupException.ToFlag(true, 22, 23));
                            }
                        }
                        catch (IoException) {
                        }
                    }
                }
                catch (Exception) {
                }
            }
        }
        /// <summary>
        /// Clears IsTracked first, sets Mode to Font only when stop passes the check, hands each
        /// entry a true outcome and finally clears Ready.
        /// </summary>
        internal void ApplyFlag(Flag stop) {
            ResetPending();
            if (TextLoader.CheckFlag(stop, '̾', '̒')) {
                Mode = ErrorCodes2.ContentKind.Font;
            }
            if (Entries != null) {
                for (int i = 0; i < Entries.Length; i++) {
                    if ((object)Entries[i] != null) {
                        Entries[i].HandleOutcome(LookupException.ToFlag(true, 872, 873));
                    }
                }
            }
            Ready = (Flag)false;
        }
        /// <summary>
        /// Guard is cleared, Sessions runs and Load runs while this instance is locked.
        /// </summary>
        internal void RunLocked() {
            object syncTarget = this;
            bool lockTaken = false;
            try {
                HttpHeaderHelpers.LockObject<object>(syncTarget as Downloader, ref lockTaken, 'ƕ', 462);
                Guard.HasValue = false;
                Sessions(ErrorCodes2.ContentKind.Xml, LookupException.ToFlag(false, 947, 946));
                Load();
            }
            finally {
                // Monitor.Exit runs only if the lock was actually taken, so a failure before the
                // lock is acquired does not release a lock this thread doesn't hold.
                if (lockTaken) {
                    Monitor.Exit((object)(syncTarget as Downloader));
                }
            }
        }
        /// <summary>
        /// Outside the Threaded stage, the retry count goes back to zero and IsReady is set, which
        /// ends the RunCycle loop. In the Threaded stage, each call adds one retry.
        /// </summary>
        internal void TrackPhase() {
            if (Stage != DownloadMode.Threaded) {
                MaxRetries = 0;
                IsReady = LookupException.ToFlag(true, 832, 833);
                return;
            }
            MaxRetries++;
        }
        /// <summary>
        /// Returns at once unless IsReady passes the check. IsReady is cleared before the worker is
        /// built so that RunCycle keeps looping. When RetryToggle is set, the binding cache is
        /// invalidated and no worker is started.
        /// </summary>
        internal void StartWorker() {
            if (TextLoader.CheckFlag(ProcessingService.Negate(IsReady, '˙', '˱'), 'ʏ', 'ʣ')) {
                return;
            }
            IsReady = LookupException.ToFlag(false, 431, 430);
            if (TextLoader.CheckFlag(ServiceEndpoints.RetryToggle, 'Ŀ', 'ē')) {
                BindingCache.Invalidate();
                return;
            }
            Dispatcher = new Worker(new ActionWrapper(new Action(RunCycle)));
            FlowHelper.Invoke<Worker>(Dispatcher, Worker.BackgroundMode, 'ʓ', 672);
            // The thread name is a decoded prefix followed by Anchor2.
            Dispatcher.SetName((string)(ConnectionPolicy.BuildText(1, 11, 847214184) + Anchor2));
            Dispatcher.Start();
        }
        /// <summary>
        /// Loops until IsReady equals the flag built from true, for example after TrackPhase runs
        /// outside the Threaded stage. An ExitException ends only the current cycle, and its sleep
        /// is skipped.
        /// </summary>
        internal void RunCycle() {
            while ((bool)(IsReady != LookupException.ToFlag(true, 524, 525))) {
                try {
                    if (Stage == DownloadMode.Threaded) {
                        ComputeStatus();
                    }
                    Refresh2();
                    Delayer.Sleep(ServiceEndpoints.TimeoutMs, 77, 63);
                }
                catch (ExitException) {
                }
            }
        }
        internal Flag ComputeStatus() {
            return StringDecryptor.CreateToken(this);
        }
        /// <summary>
        /// The four calls run in a fixed order because UpdateState depends on ActiveCount from
        /// ComputeTotals. A snapshot goes into Deferred only when the footer toggle or the shared
        /// context's pending changes pass the check.
        /// </summary>
        internal void Refresh2() {
            ComputeTotals();
            WriteStatusReport();
            RefreshSpeed();
            UpdateState();
            Flag footer = ServiceEndpoints.FooterToggleR;
            Flag snapshotDue = ControlHost.EvaluateCondition(footer, 'Ă', 331)
                ? footer
                : ResponseHelper.IntersectBits(footer, MainForm2.HasPendingChanges(SharedContext), 397, 'ƛ');
            if (TextLoader.CheckFlag(snapshotDue, 'Ͳ', '͞')) {
                Deferred = BuildSnapshot();
            }
        }
        /// <summary>
        /// Posts ReportMetadata to the host view only in Audio mode with a positive ActiveCount.
        /// SenaryToggle, an active Host and a non-null Context2 are each checked only while
        /// EvaluateCondition rejects the flag built so far.
        /// </summary>
        private void UpdateState() {
            Flag due = LookupException.ToFlag(Mode == ErrorCodes2.ContentKind.Audio && ActiveCount > 0L, 427, 426);
            if (!ControlHost.EvaluateCondition(due, '͑', 792)) {
                due = ResponseHelper.IntersectBits(due, ServiceEndpoints.SenaryToggle, 673, 'ʷ');
            }
            if (!ControlHost.EvaluateCondition(due, 'ɹ', 560)) {
                due = ResponseHelper.IntersectBits(due, MainForm2.IsActive(Host), 303, 'Ĺ');
            }
            if (!ControlHost.EvaluateCondition(due, 'Ƨ', 494)) {
                due = due & (Flag)((object)Context2 != null);
            }
            if (!(bool)due) {
                return;
            }
            Binding binding = new Binding(Host.GetView());
            binding.Post(new Action(ReportMetadata));
        }
    }
}
