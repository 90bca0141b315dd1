using System.Collections.Generic;
using App.Data;
using y;

namespace Utilities
{
    /// <summary>
    /// The service's table of downloads by id (a download's Cursor), kept while the program
    /// runs: ao gives a download its row (and id), ReadRow finds it again; per id it keeps the
    /// saved segment ranges (WriteRanges, au), the total size (SaveNumber, at) and the values a
    /// download stores (SaveAttribute, SaveChild, al, ax). ae forgets an id's saved transfer.
    /// </summary>
    internal class ElementSerializer
    {
        /// <summary>
        /// The name under which a download's restart count (Depth2) is stored.
        /// </summary>
        public static readonly string ContentAttribute = "Depth";

        private const string StateAttribute = "State";
        private const string AddressAttribute = "Prefix";
        private const string FileAttribute = "Anchor2";

        public readonly Context Context;
        private readonly object sync = new object();
        private readonly Dictionary<int, Downloader> rows = new Dictionary<int, Downloader>();
        private readonly Dictionary<int, Dictionary<string, object>> values = new Dictionary<int, Dictionary<string, object>>();
        private readonly Dictionary<int, long> sizes = new Dictionary<int, long>();
        private readonly Dictionary<int, TrackedList<Lease>> ranges = new Dictionary<int, TrackedList<Lease>>();
        private int nextId;

        public ElementSerializer(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// Stores a download; one without a row (Cursor below 0) gets the next free id.
        /// </summary>
        public void ao(Downloader download)
        {
            lock (sync)
            {
                if (download.Cursor < 0)
                {
                    download.Cursor = nextId;
                }
                if (download.Cursor >= nextId)
                {
                    nextId = download.Cursor + 1;
                }
                rows[download.Cursor] = download;
            }
        }

        public object ReadRow(int id)
        {
            lock (sync)
            {
                Downloader download;
                return rows.TryGetValue(id, out download) ? download : null;
            }
        }

        /// <summary>
        /// The download starts over: its saved ranges and size are dropped.
        /// </summary>
        public void ae(int id)
        {
            lock (sync)
            {
                ranges.Remove(id);
                sizes.Remove(id);
            }
        }

        public void SaveNumber(int id, long size)
        {
            lock (sync)
            {
                sizes[id] = size;
            }
        }

        public long at(int id)
        {
            lock (sync)
            {
                long size;
                return sizes.TryGetValue(id, out size) ? size : 0L;
            }
        }

        /// <summary>
        /// Starts the ranges of an id afresh, before WriteRanges stores the ones read.
        /// </summary>
        public void ReadIndex(int id)
        {
            lock (sync)
            {
                ranges[id] = new TrackedList<Lease>();
            }
        }

        public void WriteRanges(int id, TrackedList<Lease> leases)
        {
            lock (sync)
            {
                TrackedList<Lease> saved;
                if (!ranges.TryGetValue(id, out saved))
                {
                    saved = new TrackedList<Lease>();
                    ranges[id] = saved;
                }
                saved.AddRange(leases);
            }
        }

        /// <summary>
        /// A copy of the saved ranges of an id (empty when none).
        /// </summary>
        public TrackedList<Lease> au(int id)
        {
            lock (sync)
            {
                TrackedList<Lease> copy = new TrackedList<Lease>();
                TrackedList<Lease> saved;
                if (ranges.TryGetValue(id, out saved))
                {
                    copy.AddRange(saved);
                }
                return copy;
            }
        }

        public void SaveAttribute(Downloader download, string name, object value)
        {
            ao(download);
            lock (sync)
            {
                Dictionary<string, object> row;
                if (!values.TryGetValue(download.Cursor, out row))
                {
                    row = new Dictionary<string, object>();
                    values[download.Cursor] = row;
                }
                row[name] = value;
            }
        }

        /// <summary>
        /// Stores the state code of a download.
        /// </summary>
        public void SaveChild(Downloader download, object state)
        {
            SaveAttribute(download, StateAttribute, state);
        }

        /// <summary>
        /// Stores a download whose address changed.
        /// </summary>
        public void al(Downloader download)
        {
            SaveAttribute(download, AddressAttribute, download.Prefix);
        }

        /// <summary>
        /// Stores a download whose file name changed.
        /// </summary>
        public void ax(Downloader download)
        {
            SaveAttribute(download, FileAttribute, download.Anchor2);
        }
    }
}
