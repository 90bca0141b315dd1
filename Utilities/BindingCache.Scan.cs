/*
 * Scans the shared entries list under syncLock and starts the items that pass a chain of Flag
 * tests, keeping the started entries below the limits taken from settings. ProcessItem handles one
 * item and gates threaded items on MaxThreaded. ScanItems walks entries from startIndex and builds
 * one eligibility flag per item from force, retry settings, content mode and readiness. It then
 * starts the item with WriteNodeChildren, or through a separate video path with LoadNodeById, and
 * may stop the cache when nothing started. CountMatches and ResolveCount count entries by stage,
 * mode and flags for these limits, and Initialize and ApplyHandle show alerts on backingStore.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using y;
namespace Utilities {
    internal partial class BindingCache : CacheBase {
        /// <summary>
        /// Queues are drained before anything else. The item is not run when the test on the
        /// negated CheckNode result passes, or when that check throws, in which case the exception
        /// is logged. Otherwise a non-threaded item always runs, and a threaded one runs only below
        /// MaxThreaded: with 3 running and a maximum of 3 it is not run.
        /// </summary>
        private void ProcessItem(Downloader item) {
            DrainQueues();
            try {
                if (TextLoader.CheckFlag(ProcessingService.Negate(this.CheckNode(item, null), 'Ķ', 'Ğ'), 'é', 'Å')) {
                    return;
                }
            } catch (System.Exception ex) {
                RequestValidator.LogException<System.Exception>(ex, 725, 690);
                return;
            }
            int running = RunningThreaded().Count;
            int maxRunning = MainForm2.MaxThreaded(UserSettings.ToHandle<CacheBase>(this, 'Ǜ', 511));
            if (item.Stage != Downloader.DownloadMode.Threaded || maxRunning > running) {
                item.RunLocked();
                SendPauseMessage();
            }
        }
        /// <summary>
        /// limit caps entryCount plus queued, startIndex lets a scan begin partway through entries,
        /// and force changes the retry and mode rules applied to each item.
        /// </summary>
        private void ScanItems(int limit, int startIndex, Flag force) {
            object obj = syncLock;
            bool lockTaken = false;
            try {
                // lockTaken is passed by ref so the finally block exits the monitor only when the
                // lock was actually acquired.
                HttpHeaderHelpers.LockObject<object>(obj, ref lockTaken, 'μ', 999);
                // When the test on the negated CanWriteFolder result passes, HookApply is called
                // on backingStore and the scan returns before any entry is touched.
                if (TextLoader.CheckFlag(ProcessingService.Negate(CanWriteFolder(UserSettings.ToHandle<CacheBase>(backingStore, 'Ʋ', 406)), 'ɴ', 'ɜ'), 'ǜ', 'ǰ')) {
                    FormBuilder.HookApply(UserSettings.ToHandle<CacheBase>(backingStore, 'ů', 331), Helpers.LookupTable.ConvertItem<CommandTarget>(Helpers.ValueComparer.ResolveItem<CacheBase>(this, '\u009C', 203), ResourceLoader4.ResourceIds.kv, 824, 'ͯ'));
                    return;
                }
                // started records whether any item was launched in this pass. sequentialStarted
                // records whether a non-threaded one was, and it feeds the skip test for every
                // later item.
                Flag started = LookupException.ToFlag(false, 836, 837);
                Flag sequentialStarted = LookupException.ToFlag(false, 426, 427);
                // entryCount is a field, reset here from CountMatches and then incremented during
                // the loop as items start.
                entryCount = CountMatches();
                int queued = RunningThreaded().Count;
                int maxQueued = MainForm2.MaxThreaded(UserSettings.ToHandle<CacheBase>(this, '\u0017', 51));
                for (int index = startIndex; index < entries.GetCount(); index++) {
                    Downloader item = entries.GetItem(index) as Downloader;
                    // An item is blocked when ResolveCount over the entries before it is below
                    // ServiceEndpoints.Version and the item is not Threaded.
                    bool blocked = ResolveCount(item, LookupException.ToFlag(true, 319, 318)) < ServiceEndpoints.Version && item.Stage != Downloader.DownloadMode.Threaded;
                    Flag skip = LookupException.ToFlag(blocked, 524, 525);
                    Flag skipAny;
                    if (ControlHost.EvaluateCondition(skip, '\u0344', 782)) {
                        skipAny = skip;
                    } else {
                        // Unless skip alone passes EvaluateCondition, it is combined with
                        // sequentialStarted, so a non-threaded start earlier in this pass can also
                        // cause the skip.
                        skipAny = ResourceLoader3.CombineItems(skip, sequentialStarted, 894, '̏');
                    }
                    if (TextLoader.CheckFlag(skipAny, 'è', 'Ä')) {
                        continue;
                    }
                    Flag limitReached;
                    if (ControlHost.EvaluateCondition(force, '̼', 885)) {
                        limitReached = force;
                    } else {
                        limitReached = ResponseHelper.IntersectBits(force, LookupException.ToFlag(item.Depth2 >= MainForm2.RetryLimit(UserSettings.ToHandle<CacheBase>(backingStore, 'ʮ', 650)), 123, 122), 733, 'ˋ');
                    }
                    if (TextLoader.CheckFlag(limitReached, 'Ά', 'Ϊ')) {
                        if (item.Depth2 != MainForm2.RetryLimit(UserSettings.ToHandle<CacheBase>(backingStore, '̊', 814))) {
                            continue;
                        }
                        item.AppendText(ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(ExplorerView.SelectionState), 2, 969722171), 'Ä', 'µ'));
                        item.Depth2++;
                    }
                    // item.Lookup is set from the same test on force.
                    if (TextLoader.CheckFlag(force, '\'', '\u000B')) {
                        item.Lookup = LookupException.ToFlag(true, 159, 158);
                    } else {
                        item.Lookup = LookupException.ToFlag(false, 195, 194);
                    }
                    // eligible is built in stages: the RetryFailed setting with force and Document
                    // mode, then negated force with Document mode, then Text mode, then readiness,
                    // where item.Ready can be combined with fallbackFlag.
                    Flag option = MainForm2.RetryFailed(UserSettings.ToHandle<CacheBase>(backingStore, 'M', 105));
                    Flag withForce;
                    if (ControlHost.EvaluateCondition(option, 'ȋ', 578)) {
                        withForce = option;
                    } else {
                        withForce = ResponseHelper.IntersectBits(option, force, 728, 'ˎ');
                    }
                    Flag withDocument;
                    if (ControlHost.EvaluateCondition(withForce, '\u007F', 54)) {
                        withDocument = withForce;
                    } else {
                        withDocument = ResponseHelper.IntersectBits(withForce, LookupException.ToFlag(item.Mode == ErrorCodes2.ContentKind.Document, 771, 770), 77, '[');
                    }
                    Flag eitherDocument;
                    if (ControlHost.EvaluateCondition(withDocument, 'ƙ', 467)) {
                        eitherDocument = withDocument;
                    } else {
                        Flag notForced = ProcessingService.Negate(force, 'ɍ', 'ɥ');
                        Flag plainDocument;
                        if (!ControlHost.EvaluateCondition(notForced, 'τ', 909)) {
                            plainDocument = ResponseHelper.IntersectBits(notForced, LookupException.ToFlag(item.Mode == ErrorCodes2.ContentKind.Document, 599, 598), 117, 'c');
                        } else {
                            plainDocument = notForced;
                        }
                        eitherDocument = ResourceLoader3.CombineItems(withDocument, plainDocument, 93, ',');
                    }
                    Flag withText;
                    if (ControlHost.EvaluateCondition(eitherDocument, 'ş', 277)) {
                        withText = eitherDocument;
                    } else {
                        withText = ResourceLoader3.CombineItems(eitherDocument, LookupException.ToFlag(item.Mode == ErrorCodes2.ContentKind.Text, 265, 264), 942, 'ϟ');
                    }
                    Flag eligible;
                    if (ControlHost.EvaluateCondition(withText, 'ʛ', 722)) {
                        eligible = withText;
                    } else {
                        Flag ready = item.Ready;
                        Flag readyOrFallback;
                        if (!ControlHost.EvaluateCondition(ready, '̍', 839)) {
                            readyOrFallback = ResourceLoader3.CombineItems(ready, fallbackFlag, 960, 'α');
                        } else {
                            readyOrFallback = ready;
                        }
                        eligible = ResponseHelper.IntersectBits(withText, readyOrFallback, 93, 'K');
                    }
                    if (TextLoader.CheckFlag(eligible, 'Ĉ', 'Ĥ')) {
                        // A stage-0 item needs entryCount + queued below limit, and a Threaded
                        // item passes this gate, but both must also pass the next two checks. With
                        // limit 5, entryCount 3 and queued 2, the sum is 5, so the item is
                        // skipped.
                        if (!((item.Stage == 0 && entryCount + queued < limit) || item.Stage == Downloader.DownloadMode.Threaded)) {
                            continue;
                        }
                        if (queued >= maxQueued) {
                            continue;
                        }
                        if (entryCount + queued >= limit) {
                            continue;
                        }
                        started = LookupException.ToFlag(true, 843, 842);
                        DrainQueues();
                        this.Refresh();
                        TextLoader.CheckFlag(force, 'T', 'x');
                        // The eligible item is started through WriteNodeChildren, using the
                        // MaxDownloads value read from backingStore.
                        WriteNodeChildren(item, MainForm2.MaxDownloads(HttpHelpers.ResolveTarget<CacheBase>(backingStore, 168, 'Ì')));
                    } else {
                        // Items that fail eligible get a second chance as video: RetryFailed
                        // combined with force and Video mode, or Video mode when not forced, and
                        // then ready or fallbackFlag.
                        Flag videoOption = MainForm2.RetryFailed(UserSettings.ToHandle<CacheBase>(backingStore, 'ʒ', 694));
                        Flag videoForced;
                        if (ControlHost.EvaluateCondition(videoOption, 'Ǫ', 419)) {
                            videoForced = videoOption;
                        } else {
                            videoForced = ResponseHelper.IntersectBits(videoOption, force, 187, '\u00AD');
                        }
                        Flag forcedVideo = videoForced && (Flag) (item.Mode == ErrorCodes2.ContentKind.Video);
                        Flag anyVideo = forcedVideo || (!force && (Flag) (item.Mode == ErrorCodes2.ContentKind.Video));
                        Flag videoReady = anyVideo && (item.Ready || fallbackFlag);
                        if (!(bool) videoReady) {
                            continue;
                        }
                        // These are the same three gates as the eligible branch, so both start
                        // paths respect the limit and maxQueued in the same way.
                        if (!((item.Stage == 0 && entryCount + queued < limit) || item.Stage == Downloader.DownloadMode.Threaded)) {
                            continue;
                        }
                        if (queued >= maxQueued) {
                            continue;
                        }
                        if (entryCount + queued >= limit) {
                            continue;
                        }
                        started = (Flag) true;
                        DrainQueues();
                        this.Refresh();
                        this.LoadNodeById(index);
                    }
                    // Counters are bumped right after a start so later items in the same pass see
                    // the new totals.
                    if (item.Stage == Downloader.DownloadMode.Threaded) {
                        queued++;
                    } else if (item.Stage == 0) {
                        entryCount++;
                    }
                    // Threaded items continue here, so only a non-threaded start sets
                    // sequentialStarted.
                    if (item.Stage == Downloader.DownloadMode.Threaded) {
                        continue;
                    }
                    sequentialStarted = (Flag) true;
                }
                // The cache counts as idle when nothing started in this pass and CountMatches
                // finds no running Sequential entries. Resources are released and a stop message
                // sent only if StopWhenIdle also holds.
                Flag notStarted = !started;
                Flag idle = notStarted && (Flag) (CountMatches() == 0);
                if ((bool) (idle && MainForm2.StopWhenIdle((Context) (CacheBase) this))) {
                    ReleaseResources();
                    SendStopMessage();
                }
            } finally {
                if (lockTaken) {
                    Monitor.Exit(obj);
                }
            }
        }
        /// <summary>
        /// initialized is combined with the negated force, and the method returns when that test
        /// passes. Otherwise it sets initialized and shows the alert built from the resource
        /// ResourceIdBi.
        /// </summary>
        internal static void Initialize(Flag force) {
            Flag state = LookupException.ToFlag(initialized, 525, 524);
            Flag skip;
            if (ControlHost.EvaluateCondition(state, 'ͥ', 812)) {
                skip = state;
            } else {
                skip = ResponseHelper.IntersectBits(state, ProcessingService.Negate(force, 'ː', '˸'), 775, '̑');
            }
            if (TextLoader.CheckFlag(skip, 'Ů', 'ł')) {
                return;
            }
            initialized = true;
            // initialized is set before the alert is shown, so a call made during ShowAlert meets
            // the flag already set.
            FormBuilder.ShowAlert((Context) backingStore, backingStore.t().b(PayloadHelpers.ResourceIds.ResourceIdBi));
        }
        internal static void ApplyHandle(Context handle) {
            // The alert is shown on backingStore, with text looked up on the handle passed in
            // using the resource id go.
            FormBuilder.ShowAlert(UserSettings.ToHandle<CacheBase>(backingStore, 'Ǳ', 469), StringDecryptor.ExtractValue<Context>(handle, 'ă', 'Ě').b(ResourceLoader4.ResourceIds.go));
        }
        /// <summary>
        /// Counts the Sequential entries that DownloadViews reports as running. A null entries
        /// list gives 0.
        /// </summary>
        internal static int CountMatches() {
            int matches = 0;
            object obj = syncLock;
            bool lockTaken = false;
            try {
                // The lock is taken here as well because CountMatches is also called from
                // ScanItems and from code outside this class.
                HttpHeaderHelpers.LockObject<object>(obj, ref lockTaken, 'á', 186);
                if (entries == null) {
                    return 0;
                }
                for (int index = 0; index < entries.GetCount(); index++) {
                    object entry = entries.GetItem(index);
                    Flag running = DownloadViews.IsRunning(entry as Downloader);
                    Flag match;
                    // An entry counts when its running flag passes EvaluateCondition on its own.
                    // Otherwise running is intersected with whether its stage is Sequential.
                    if (ControlHost.EvaluateCondition(running, 'Ȑ', 601)) {
                        match = running;
                    } else {
                        match = ResponseHelper.IntersectBits(running, LookupException.ToFlag(((Downloader) entry).Stage == Downloader.DownloadMode.Sequential, 151, 150), 782, '̘');
                    }
                    if (TextLoader.CheckFlag(match, 'ʩ', 'ʅ')) {
                        matches++;
                    }
                }
                return matches;
            } finally {
                if (lockTaken) {
                    Monitor.Exit(obj);
                }
            }
        }
        /// <summary>
        /// Counts entries other than item that pass the audio, anchor and tracking tests and do not
        /// have Caption3 set. No lock is taken here; ScanItems calls it while holding syncLock.
        /// </summary>
        internal static int ResolveCount(Downloader item, Flag stopAtItem) {
            int count = 0;
            if (entries == null) {
                return 0;
            }
            for (int index = 0; index < entries.GetCount(); index++) {
                object entry = entries.GetItem(index);
                // When stopAtItem passes, counting ends at item, so for an item at index 4 only
                // indices 0 to 3 are counted. If item is null or not in the list, the whole list
                // is counted.
                if (item != null && (object) entry == item) {
                    if (TextLoader.CheckFlag(stopAtItem, 'Ϧ', 'ϊ')) {
                        return count;
                    }
                    continue;
                }
                // isAudio requires both a non-zero Stage and Audio mode.
                bool isAudio = ((Downloader) entry).Stage != 0 && ((Downloader) entry).Mode == ErrorCodes2.ContentKind.Audio;
                Flag audio = LookupException.ToFlag(isAudio, 874, 875);
                Flag match;
                if (ControlHost.EvaluateCondition(audio, 'Ή', 960)) {
                    match = audio;
                } else {
                    // anchored compares Anchor4 with true. When it does not pass
                    // EvaluateCondition, it is combined with the same comparison on IsTracked
                    // before being intersected with audio.
                    Flag anchored = ProcessingService.AreEqual(((Downloader) entry).Anchor4, LookupException.ToFlag(true, 897, 896), '§', 184);
                    match = ResponseHelper.IntersectBits(audio, ControlHost.EvaluateCondition(anchored, '8', 114) ? anchored : ResourceLoader3.CombineItems(anchored, ProcessingService.AreEqual((entry as Downloader).IsTracked, LookupException.ToFlag(true, 840, 841), 'ū', 372), 768, 'ͱ'), 765, '˫');
                }
                // Entries with Caption3 set are never counted, whatever the other flags are.
                if ((bool) (match && !((Downloader) entry).Caption3)) {
                    count++;
                }
            }
            return count;
        }
    }
}
