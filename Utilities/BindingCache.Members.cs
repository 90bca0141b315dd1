using System;
using System.Collections.Generic;
using App.Data;
using y;

namespace Utilities
{
    /// <summary>
    /// The members that the three parts of the download service use and none of them declares:
    /// its constructor, the state it shares with the engine (the list of downloads, the store,
    /// the lock) and the steps ExecuteSteps runs for each command.
    /// </summary>
    internal partial class BindingCache
    {
        // The running service; Initialize stores it and the engine runs in its context.
        internal static BindingCache backingStore;

        // The database of the downloads and their ranges.
        internal static ElementSerializer serializer;

        // Every download the service knows, in list order.
        internal static TrackedList<Downloader> entries;

        private static readonly object syncLock = new object();
        private static Flag currentFlag;
        private static bool initialized;
        private static ReaderLock activeReader;
        private static CacheLoader channel;

        private Binding policy;
        private Host host;
        private TextValue cursor;
        private Flag cleared;
        private int entryCount;
        private Flag fallbackFlag;

        // What the last command A carried: the download it names and the settings WriteEntry
        // copies onto the download that is already known.
        private Downloader currentEntry;
        private Flag currentKey;
        private Flag pendingFlag;
        private TextValue host2;
        private int modeA;
        private int modeC;

        internal sealed class Node
        {
        }

        internal BindingCache(Command command) : base(command)
        {
        }

        /// <summary>
        /// Command A: reads the download that DownloadViews.DeferredUpdate wrote into the extras,
        /// under the same keys. A download already known gets the new settings through BuildNodes;
        /// a new one is stored, queued and started when there is room, and the windows redraw the
        /// list.
        /// </summary>
        private void LoadBindings(Builder builder)
        {
            if (builder == null)
            {
                return;
            }
            Downloader read = new Downloader();
            read.Prefix = Text(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(6, 331856236, 0L, null), 'y', '\u0008'));
            read.Anchor2 = Text(builder, ObjectConverters.CastEntry<string>(Downloader.DecodeString(12L, 4, 568809604), 'ͭ', '̜'));
            TextValue folder = Text(builder, ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(ControlHost.ControlBinding), 8, 969719808), 'Ǻ', 'Ƌ'));
            read.Baseline = Text(builder, ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(ISessionFactory), 4, 969720020), 'ϱ', '\u0380'));
            read.IsEnabled = Bit(builder, ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(5, 1470444245, null), 'υ', 'δ'));
            read.IsTrusted = Bit(builder, ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('"', 'È', 1811721596, 0), 'Σ', 'ϒ'));
            read.Context = Text(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(5, 331856734, 0L, null), 'Ő', 'ġ'));
            read.Notice = Text(builder, ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(8, typeof(ExplorerView.LoadTask), 968264426), 'Ȋ', 'ɻ'));
            read.Banner = Text(builder, ObjectConverters.CastEntry<string>(Downloader.DecodeString(12L, 0, 568810017), 'Ŵ', 'ą'));
            read.Middle = Text(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857160070, 4, 28, typeof(BrowserPane.NavigationHandler)), '̝', 'ͬ'));
            read.IsAsync = Bit(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(4, 331856228, 11L, null), 'ǒ', 'ƣ'));
            currentKey = Bit(builder, ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(0, 10, 847212732), '\u0081', 'ð'));
            host2 = Text(builder, (TextValue)ConnectionPolicy.BuildText(1, 6, 847213380));
            modeC = Number(builder, (TextValue)StringTable.DecodeTypedEntry(7, typeof(BrowserPane.ResponseSender), 968264103));
            modeA = Number(builder, (TextValue)Downloader.DecodeString(4L, 2, 568809651));
            read.Gate = (Downloader.Cursor3)Number(builder, (TextValue)MainForm2.DecodeString(1857159935, 6, 24, typeof(FormBuilder.Callbacks)));
            pendingFlag = builder.Read((TextValue)ResourceLoader3.DecodeString(1109386192, typeof(DownloadViews.FormState), 0, 5L));
            read.Buffered = currentKey;
            read.Gateway = host2;
            read.IsDraining = pendingFlag;
            read.Logger = (HttpSession.ReadMode)modeA;
            object known = GetEntryFor(read);
            if (known is Downloader)
            {
                currentEntry = (Downloader)known;
                BuildNodes(builder);
                return;
            }
            read.Setup((Flag)true, (Downloader.DownloadMode)modeC);
            if ((object)folder != null)
            {
                read.Source = folder;
            }
            read.Label3 = read.Anchor2;
            Add(read);
            currentEntry = read;
            read.Sessions(ErrorCodes2.ContentKind.Video, (Flag)false);
            RefreshEntries();
            Invalidate();
        }

        private static void Add(Downloader item)
        {
            lock (syncLock)
            {
                if (entries == null)
                {
                    entries = new TrackedList<Downloader>();
                }
                entries.Add(item);
            }
        }

        private static TextValue Text(Builder builder, TextValue key)
        {
            return RequestHelpers.ApplyTransform<Builder, TextValue>(builder, key, 748, 697) as TextValue;
        }

        private static Flag Bit(Builder builder, TextValue key)
        {
            return ProcessingService.Resolve<Builder, TextValue>(builder, key, 341, 351);
        }

        private static int Number(Builder builder, TextValue key)
        {
            IReadable reader = (IReadable)FlowHelpers.LookupByName<string, Builder>(builder, (string)key, 152, 220);
            return reader == null ? 0 : Helpers.ValueComparer.ConvertToInt<IReadable>(reader, 'Ʒ', 413);
        }

        /// <summary>
        /// Command C: a new download of url, saved as name (or the name the address gives), is
        /// stored and queued; with start set it is written at once when there is room.
        /// </summary>
        private void CreateEntry(int limit, TextValue url, TextValue name, Flag start)
        {
            Downloader created = new Downloader();
            created.Prefix = url;
            created.Setup((Flag)true, Downloader.DownloadMode.Sequential);
            created.Anchor2 = (object)name != null ? name : DataFormatter.ConvertSafely(url);
            created.Anchor2 = FreeName(created.Source, created.Anchor2);
            created.Label3 = created.Anchor2;
            Add(created);
            created.Sessions(ErrorCodes2.ContentKind.Video, (Flag)false);
            if ((bool)start)
            {
                WriteTree(created, limit);
            }
        }

        /// <summary>
        /// Command F: stop sets every running download to stop its segments; start lets the
        /// waiting ones start.
        /// </summary>
        private void ApplyFlags(Flag start, Flag stop)
        {
            if ((bool)stop)
            {
                TrackedList<Downloader> running = (TrackedList<Downloader>)RunningDownloads((Flag)false);
                foreach (Downloader item in running)
                {
                    item.ApplyFlag((Flag)true);
                }
            }
            if ((bool)start)
            {
                RefreshEntries();
            }
        }

        /// <summary>
        /// Drops the saved segment snapshots of the downloads that do not run, so one that starts
        /// is drawn from its current state.
        /// </summary>
        private void DrainQueues()
        {
            lock (syncLock)
            {
                if (entries == null)
                {
                    return;
                }
                foreach (Downloader item in entries)
                {
                    if ((object)item != null && !(bool)DownloadViews.IsRunning(item))
                    {
                        item.Deferred = null;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the store in the service's context and creates the list, once.
        /// </summary>
        private void EnsureCache(Context context)
        {
            if (serializer == null)
            {
                serializer = new ElementSerializer(context);
            }
            lock (syncLock)
            {
                if (entries == null)
                {
                    entries = new TrackedList<Downloader>();
                }
            }
        }

        /// <summary>
        /// The Threaded downloads that run.
        /// </summary>
        private static TrackedList<Downloader> RunningThreaded()
        {
            TrackedList<Downloader> running = new TrackedList<Downloader>();
            lock (syncLock)
            {
                if (entries != null)
                {
                    foreach (Downloader item in entries)
                    {
                        if ((bool)DownloadViews.IsRunning(item) && item.Stage == Downloader.DownloadMode.Threaded)
                        {
                            running.Add(item);
                        }
                    }
                }
            }
            return running;
        }

        /// <summary>
        /// The downloads that run, and with queued set also those that wait (Video).
        /// </summary>
        internal static object RunningDownloads(Flag queued)
        {
            TrackedList<Downloader> found = new TrackedList<Downloader>();
            lock (syncLock)
            {
                if (entries != null)
                {
                    foreach (Downloader item in entries)
                    {
                        if ((bool)DownloadViews.IsRunning(item) || ((bool)queued && (object)item != null && item.Mode == ErrorCodes2.ContentKind.Video))
                        {
                            found.Add(item);
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// The download in the list that has the same address and file as item, or null.
        /// </summary>
        private static object GetEntryFor(Downloader item)
        {
            lock (syncLock)
            {
                if (entries == null || (object)item == null)
                {
                    return null;
                }
                foreach (Downloader known in entries)
                {
                    if ((object)known == (object)item || ((object)known != null && string.Equals((string)known.Prefix, (string)item.Prefix) && string.Equals((string)known.ResolveOwner(), (string)item.ResolveOwner())))
                    {
                        return known;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The status worker of a download was not started: the windows redraw the list.
        /// </summary>
        internal static void Invalidate()
        {
            SendStopMessage();
        }

        /// <summary>
        /// A download's row changed: the windows are told to draw it again.
        /// </summary>
        internal static void RowChanged(Downloader item, Flag forced)
        {
            if (backingStore != null)
            {
                backingStore.SendStartMessage();
            }
        }

        // The flag Refresh checks: the entry is saved once.
        private void NotifyRefreshed()
        {
            lock (syncLock)
            {
                currentFlag = (Flag)true;
            }
        }

        private void SaveEntry(TextValue key, int value)
        {
            SettingsStore.SettingsSnapshot record = NodeHandle.LoadPayload<SettingsStore>(WindowHelper.ConvertHandle<Context>(UserSettings.ToHandle<CacheBase>(this, '̡', 773), 'Ȟ', 'ɷ'), 'ŷ', 317);
            record.SetString(key, (TextValue)value.ToString());
            record.Save();
        }

        /// <summary>
        /// Command J: the waiting downloads start as far as the limit allows.
        /// </summary>
        private void RefreshEntries()
        {
            ScanItems(MainForm2.MaxDownloads(UserSettings.ToHandle<CacheBase>(this, '̡', 773)), 0, (Flag)false);
        }

        /// <summary>
        /// Command K: the saved segment ranges are read again.
        /// </summary>
        private void ReloadEntries()
        {
            DownloadViews.LoadEntries(serializer);
        }

        /// <summary>
        /// Command I: the finished downloads leave the list.
        /// </summary>
        private void ResetEntries()
        {
            lock (syncLock)
            {
                if (entries != null)
                {
                    entries.RemoveAll(item => (object)item == null || item.Mode == ErrorCodes2.ContentKind.Archive);
                }
            }
            SendStopMessage();
        }

        /// <summary>
        /// Command G: the download's address is probed (TryConfigure marks it).
        /// </summary>
        private void ValidateEntry(Downloader session)
        {
            DownloadViews.TryConfigure(UserSettings.ToHandle<CacheBase>(this, '̡', 773), session);
        }

        /// <summary>
        /// Whether the download folder of the store can take files.
        /// </summary>
        private Flag CanWriteFolder(Context handle)
        {
            TextValue folder = MainForm2.DownloadFolder(handle);
            return (Flag)((object)folder != null && System.IO.Directory.Exists((string)folder));
        }

        /// <summary>
        /// Clears the list when the windows close.
        /// </summary>
        internal static void Reset()
        {
            lock (syncLock)
            {
                if (entries != null)
                {
                    entries.Clear();
                }
            }
        }

        /// <summary>
        /// Gives the download a file name that no file in its folder and no other download has
        /// yet; the result is always true.
        /// </summary>
        internal static Flag ResolveEntry(Downloader item, Context context)
        {
            item.Anchor2 = FreeName(item.Source, item.Anchor2, item);
            item.Label3 = item.Anchor2;
            return (Flag)true;
        }

        internal static TextValue FreeName(TextValue folder, TextValue name)
        {
            return FreeName(folder, name, null);
        }

        /// <summary>
        /// name itself when it is free, else name with (1), (2), … before its extension.
        /// </summary>
        private static TextValue FreeName(TextValue folder, TextValue name, Downloader owner)
        {
            if ((object)name == null)
            {
                return name;
            }
            string file = (string)name;
            string stem = System.IO.Path.GetFileNameWithoutExtension(file);
            string extension = System.IO.Path.GetExtension(file);
            string candidate = file;
            for (int number = 1; IsTaken(folder, candidate, owner); number++)
            {
                candidate = stem + "(" + number + ")" + extension;
            }
            return (TextValue)candidate;
        }

        private static bool IsTaken(TextValue folder, string file, Downloader owner)
        {
            if ((object)folder != null && System.IO.File.Exists(System.IO.Path.Combine((string)folder, file)))
            {
                return true;
            }
            lock (syncLock)
            {
                if (entries != null)
                {
                    foreach (Downloader item in entries)
                    {
                        if ((object)item != null && (object)item != (object)owner && string.Equals((string)item.Anchor2, file) && string.Equals((string)item.Source, (string)folder))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// WriteEntry's routing with the extras of the command: the row is updated when extras came.
        /// </summary>
        private void ApplyState(Downloader aa, Builder ab)
        {
            ApplyState(aa, (Flag)((object)ab != null));
        }
    }
}
