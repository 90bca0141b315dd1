/*
 * Decides whether a Downloader entry starts loading and by which route. The decision uses the
 * entry's Mode (content kind) and Stage (Sequential or Threaded), the running-threaded and match
 * counts against the MaxDownloads and MaxThreaded limits from MainForm2, and a retry count against
 * ServiceEndpoints.Version. BuildNodes hands currentEntry to WriteEntry. WriteEntry acts only on
 * non-null Audio-mode entries: it finds a related entry, copies shared cache state (currentKey,
 * pendingFlag, host2, modeA, modeC) onto it, and routes it to ApplyState, WriteNodeChildren or
 * WriteNode. WriteNode drains queues, runs its checks and calls Load when the slot rule allows.
 */
using System;
using System.Collections.Generic;
using y;

namespace Utilities {
    internal partial class BindingCache : CacheBase {
        private void WriteNode(Downloader aa) {
            // Audio entries are never loaded here; they are only the source side in WriteEntry.
            if (aa.Mode == ErrorCodes2.ContentKind.Audio) {
                return;
            }
            // Queues are drained before the checks, so the counts read further down reflect the
            // drained state.
            DrainQueues();
            try {
                // ReadLocked takes syncLock first. A false result reports through HookSave and
                // stops without loading or sending the pause message.
                if (!(bool)ReadLocked(aa)) {
                    FormBuilder.HookSave((Context)backingStore, Helpers.LookupTable.ConvertItem<CommandTarget>(Helpers.ValueComparer.ResolveItem<CacheBase>(this, '6', 97), ResourceLoader4.ResourceIds.uw, 622, 'ȹ'));
                    return;
                }
            } catch (Exception e) {
                // An exception from the lock check is turned into text and reported through
                // HookApply, and the entry is not loaded.
                FormBuilder.HookApply((Context)backingStore, ObjectConverters.CastEntry<string>(ResponseHolder.ToText<object>(e, 579, 'ȥ'), '\u0014', 'e'));
                return;
            }
            try {
                if (!(bool)CheckNode(aa, null)) {
                    return;
                }
            } catch (Exception e) {
                // A failing node check is logged through ErrorLogger.o, and the method returns
                // before loading or pausing.
                ErrorLogger.o(e);
                return;
            }
            int running = RunningThreaded().Count;
            int maxThreaded = MainForm2.MaxThreaded((Context)(CacheBase)this);
            // A Sequential entry always loads; a Threaded one loads only while the count from
            // MaxThreaded is above the running count, e.g. 4 against 3 loads and 3 against 3 does not.
            if (aa.Stage != Downloader.DownloadMode.Threaded || maxThreaded > running) {
                aa.Load();
            }
            // Runs whether or not Load was called, but never after any of the early returns above.
            SendPauseMessage();
        }
        /// <summary>
        /// Holding syncLock serializes this check with any other code that locks the same object;
        /// as shown, it yields true.
        /// </summary>
        internal Flag ReadLocked(Downloader aa) {
            lock (syncLock) {
                return (Flag)true;
            }
        }
        /// <summary>
        /// ab is the slot limit. Threaded entries need both free slots and a running count below
        /// MaxThreaded; once ResolveCount reaches ServiceEndpoints.Version the entry is flagged
        /// instead of retried; Sequential entries need free slots only.
        /// </summary>
        private void WriteNodeChildren(Downloader aa, int ab) {
            int c = CountMatches();
            int running = RunningThreaded().Count;
            int maxThreaded = MainForm2.MaxThreaded((Context)(CacheBase)this);
            if (aa.Mode == ErrorCodes2.ContentKind.Document || aa.Mode == ErrorCodes2.ContentKind.Text) {
                // Example: with ab 5, c 2, running 2 and maxThreaded 3, the test is 4 < 5 and 2 <
                // 3, so the entry is processed; with running 3 it falls through to the retry
                // check.
                if (aa.Stage == Downloader.DownloadMode.Threaded && c + running < ab && running < maxThreaded) {
                    ProcessItem(aa);
                    return;
                }
                // Entries that failed the threaded test, and all Sequential entries, reach this
                // check before any Sequential slot test. Reaching the limit ends the attempt, and
                // ApplyHandle runs only when PrimaryToggle is set.
                if (ResolveCount(aa, (Flag)false) >= ServiceEndpoints.Version) {
                    if ((bool)ServiceEndpoints.PrimaryToggle) {
                        ApplyHandle((Context)backingStore);
                    }
                    return;
                }
                if (aa.Stage == Downloader.DownloadMode.Sequential && c + running < ab) {
                    ProcessItem(aa);
                    return;
                }
                // No slot was free, so Initialize(false) runs when PrimaryToggle is set.
                if ((bool)ServiceEndpoints.PrimaryToggle) {
                    Initialize((Flag)false);
                }
                return;
            }
            // Every kind other than Document or Text is reported through ReportError, again only
            // when PrimaryToggle is set.
            if ((bool)ServiceEndpoints.PrimaryToggle) {
                ReportError();
            }
        }
        private static void ReportError() {
            FormBuilder.ConnectSource((Context)backingStore, LookupException.ExtractOj<CacheBase>(backingStore, 480, 425).b(ResourceLoader4.ResourceIds.ky));
        }
        /// <summary>
        /// Applies the same slot, retry and Initialize sequence as WriteNodeChildren, but accepts
        /// Video, Json, Text and Document and passes entries to WriteNode instead of ProcessItem.
        /// </summary>
        private void WriteTree(Downloader aa, int ab) {
            int c = CountMatches();
            // The threaded list is fetched once; its Count is read only inside the accepted-kind
            // branch.
            TrackedList<Downloader> threaded = RunningThreaded();
            int maxThreaded = MainForm2.MaxThreaded((Context)(CacheBase)this);
            if (aa.Mode == ErrorCodes2.ContentKind.Video || aa.Mode == ErrorCodes2.ContentKind.Json || aa.Mode == ErrorCodes2.ContentKind.Text || aa.Mode == ErrorCodes2.ContentKind.Document) {
                int running = threaded.Count;
                if (aa.Stage == Downloader.DownloadMode.Threaded && c + running < ab && running < maxThreaded) {
                    WriteNode(aa);
                    return;
                }
                if (ResolveCount(aa, (Flag)false) >= ServiceEndpoints.Version) {
                    if ((bool)ServiceEndpoints.PrimaryToggle) {
                        ApplyHandle((Context)backingStore);
                    }
                    return;
                }
                if (aa.Stage == Downloader.DownloadMode.Sequential && c + running < ab) {
                    WriteNode(aa);
                    return;
                }
                if ((bool)ServiceEndpoints.PrimaryToggle) {
                    Initialize((Flag)false);
                }
                return;
            }
            if ((bool)ServiceEndpoints.PrimaryToggle) {
                ReportError();
            }
        }
        /// <summary>
        /// The item stored under id aa is passed to WriteNode through an as-cast to Downloader.
        /// </summary>
        private void LoadNodeById(int aa) {
            object f = entries.GetItem(aa);
            WriteNode(f as Downloader);
        }
        /// <summary>
        /// currentEntry is used only while its Hint is unset; otherwise null goes to WriteEntry,
        /// which returns at once.
        /// </summary>
        private void BuildNodes(Builder aa) {
            object threadVal = null;
            if (currentEntry != null && !(bool)currentEntry.Hint) {
                threadVal = currentEntry;
            }
            WriteEntry(threadVal as Downloader, aa);
            // Setting Hint after the call keeps the same entry from being handed to WriteEntry
            // again by a later BuildNodes call.
            if (threadVal is Downloader) {
                (threadVal as Downloader).Hint = (Flag)true;
            }
        }
        private void WriteEntry(Downloader aa, Builder ab) {
            object localDrawData = null;
            // Only a non-null Audio-mode entry continues; the related entry it yields is what
            // actually gets loaded.
            if (aa == null || aa.Mode != ErrorCodes2.ContentKind.Audio) {
                return;
            }
            // When GetEntryFor yields a Downloader, the cache's shared settings are copied onto it
            // before any routing.
            localDrawData = GetEntryFor(aa);
            if (localDrawData is Downloader) {
                (localDrawData as Downloader).Buffered = currentKey;
                // currentKey, already copied to Buffered, also selects which of two resolved
                // strings goes into Anchor3.
                if ((bool)currentKey) {
                    ((Downloader)localDrawData).Anchor3 = ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(2, 1470443690, null), '̨', '͙');
                } else {
                    ((Downloader)localDrawData).Anchor3 = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('\u0010', 'ª', 1811721170, 8), 'ƶ', 'Ǉ');
                }
                (localDrawData as Downloader).IsDraining = pendingFlag;
                (localDrawData as Downloader).Gateway = host2;
                // modeA is copied only when it equals one of the three ReadMode values; otherwise
                // Logger keeps its previous value.
                if (modeA == (int)HttpSession.ReadMode.Read) {
                    ((Downloader)localDrawData).Logger = HttpSession.ReadMode.Read;
                } else if (modeA == (int)HttpSession.ReadMode.Default) {
                    ((Downloader)localDrawData).Logger = HttpSession.ReadMode.Default;
                } else if (modeA == (int)HttpSession.ReadMode.Write) {
                    ((Downloader)localDrawData).Logger = HttpSession.ReadMode.Write;
                }
                // modeC sets Stage only when it equals Sequential or Threaded; any other value
                // leaves Stage unchanged.
                if (modeC == (int)Downloader.DownloadMode.Sequential) {
                    ((Downloader)localDrawData).Stage = Downloader.DownloadMode.Sequential;
                } else if (modeC == (int)Downloader.DownloadMode.Threaded) {
                    ((Downloader)localDrawData).Stage = Downloader.DownloadMode.Threaded;
                }
            }
            // Without a related entry, the source is marked untrusted and goes to ApplyState
            // itself.
            if (!(localDrawData is Downloader)) {
                aa.IsTrusted = (Flag)false;
                ApplyState(aa, ab);
                return;
            }
            Downloader entry = (Downloader)localDrawData;
            // A trusted source passes its trust to the related entry, which then skips the slot
            // logic and goes straight to ApplyState.
            if ((bool)aa.IsTrusted) {
                entry.IsTrusted = (Flag)true;
                ApplyState(entry, ab);
                return;
            }
            // From here on the source is untrusted, and routing depends on the related entry
            // alone.
            aa.IsTrusted = (Flag)false;
            // An unbuffered Document entry is limited by MaxDownloads through WriteNodeChildren.
            if (entry.Mode == ErrorCodes2.ContentKind.Document && !(bool)entry.Buffered) {
                WriteNodeChildren(entry, MainForm2.MaxDownloads((Context)backingStore));
                return;
            }
            // A buffered entry whose Baseline fails the ResolveValue test goes through the slot
            // logic; one whose Baseline passes ConvertTo is written directly below.
            if ((bool)entry.Buffered && (object)entry.Baseline != null && !(bool)NetworkHelpers2.ResolveValue<object, TextValue>(entry.Baseline, ErrorCodes2.UnknownLabel, 304, 349)) {
                WriteNodeChildren(entry, MainForm2.MaxDownloads((Context)backingStore));
                return;
            }
            if ((bool)entry.Buffered && (object)entry.Baseline != null && (bool)entry.Baseline.ConvertTo((object)ErrorCodes2.UnknownLabel)) {
                WriteNode(entry);
                return;
            }
            // Text, Json and Archive entries bypass loading and go to ApplyState.
            if (entry.Mode == ErrorCodes2.ContentKind.Text || entry.Mode == ErrorCodes2.ContentKind.Json || entry.Mode == ErrorCodes2.ContentKind.Archive) {
                ApplyState(entry, ab);
                return;
            }
            if (entry.Mode != ErrorCodes2.ContentKind.Video) {
                return;
            }
            // A Threaded Video entry is written only when it has free slots and a running count
            // below MaxThreaded; otherwise it goes through the retry check like a Sequential one.
            int matches = CountMatches();
            int running = RunningThreaded().Count;
            if (entry.Stage == Downloader.DownloadMode.Threaded && matches + running < MainForm2.MaxDownloads((Context)backingStore) && running < MainForm2.MaxThreaded((Context)(CacheBase)this)) {
                WriteNode(entry);
                return;
            } else if (ResolveCount(entry, (Flag)false) >= ServiceEndpoints.Version) {
                ApplyHandle((Context)backingStore);
                return;
            } else if (entry.Stage == Downloader.DownloadMode.Threaded || entry.Stage == Downloader.DownloadMode.Sequential && matches + running >= MainForm2.MaxDownloads((Context)backingStore)) {
                Initialize((Flag)false);
                return;
            }
            WriteNode(entry);
        }
        /// <summary>
        /// Returns true whatever arguments it receives, so the check in WriteNode passes unless it
        /// throws.
        /// </summary>
        internal Flag CheckNode(Downloader aa, Builder ab) => (Flag)true;
        internal void Visit(Downloader aa, Builder ab) { }
        /// <summary>
        /// Audio entries are flushed through ProcessEntries, while Document, Video and Text entries
        /// get Sessions(Json, true); Bootstrap.Apply with the entry's ActiveRowId follows only when
        /// ab is true.
        /// </summary>
        private void ApplyState(Downloader aa, Flag ab) {
            if (aa.Mode == ErrorCodes2.ContentKind.Audio) {
                FlushNode(aa);
            } else if (aa.Mode == ErrorCodes2.ContentKind.Document || aa.Mode == ErrorCodes2.ContentKind.Video || aa.Mode == ErrorCodes2.ContentKind.Text) {
                aa.Sessions(ErrorCodes2.ContentKind.Json, (Flag)true);
            }
            if ((bool)ab) {
                Bootstrap.Apply((Context)backingStore, aa.ActiveRowId);
            }
        }
        private static void FlushNode(Downloader aa) {
            aa.ProcessEntries();
        }
    }
}
