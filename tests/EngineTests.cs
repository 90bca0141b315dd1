using System;
using System.IO;
using System.Linq;
using System.Threading;
using App.Controls;
using App.Data;
using Utilities;
using Xunit;
using TextValue = App.Data.StringValue;

namespace App.Tests
{
    /// <summary>
    /// The engine's steps that need no network: splitting a download into segments, rebalancing
    /// when one finishes, the missing span, saving and restoring segment progress, joining parts.
    /// The segments' workers are kept from fetching (FooterToggleU ends DownloadTask.Execute).
    /// </summary>
    public class EngineTests
    {
        private const long MiB = 1L << 20;

        private static Downloader Split(long length, int level, Action<Downloader> before = null)
        {
            ServiceEndpoints.FooterToggleU = (Flag)true;
            Downloader d = new Downloader { ContentLength = length, Level = level, Mode = ErrorCodes2.ContentKind.Audio, Chunked = (Flag)true, IsReady = (Flag)false };
            before?.Invoke(d);
            d.Load();
            // Each segment, once its first bytes arrive, splits what is left (PrepareRetry).
            for (int i = 0; i < d.Entries.Length && d.Entries[i] != null; i++)
            {
                d.Entries[i].IsRedirected = (Flag)true;
                d.Entries[i].PrepareRetry();
            }
            return d;
        }

        private static void Settle(Downloader d)
        {
            while (d.Entries.Any(e => e != null && e.Life != WorkerThread.ao.Ended))
                Thread.Sleep(10);
            ServiceEndpoints.FooterToggleU = (Flag)false;
        }

        /// <summary>The ranges, sorted, follow each other from 0 to the last byte.</summary>
        private static void AssertCovers(long length, params (long from, long to)[] ranges)
        {
            long next = 0;
            foreach (var r in ranges.OrderBy(r => r.from))
            {
                Assert.Equal(next, r.from);
                next = r.to + 1;
            }
            Assert.Equal(length, next);
        }

        private static (long, long)[] Ranges(Downloader d) =>
            d.Entries.Where(e => e != null).Select(e => (e.ResumeOffset, e.RangeEnd)).ToArray();

        [Theory]
        [InlineData(40 * MiB, 4)]
        [InlineData(40 * MiB + 3, 3)]
        [InlineData(5 * MiB, 1)]
        public void ADownloadSplitsIntoLevelSegmentsThatCoverTheFile(long length, int level)
        {
            Downloader d = Split(length, level);
            Settle(d);
            Assert.Equal(level, d.Entries.Count(e => e != null));
            AssertCovers(length, Ranges(d));
        }

        [Theory]
        [InlineData(1, false)]
        [InlineData(1, true)]
        [InlineData(3, false)]
        public void AFinishedSegmentSplitsTheLargestSpanLeft(int finished, bool progressBeforeLast)
        {
            SettingsStore.SettingsSnapshot settings = EntryLoader.GetInstance(null).CreateSnapshot();
            settings.SetBool((TextValue)"tolerate_failed_parts", (Flag)true);
            settings.Save();
            try
            {
                Downloader d = Split(40 * MiB, 4);
                foreach (DownloadTask e in d.Entries)
                {
                    e.IsBusy = (Flag)true;
                    if (progressBeforeLast && e.SegmentIndex < 3)
                        e.BytesDone = 5 * MiB;
                }
                // The segment ends as TransferData ends it.
                DownloadTask done = d.Entries[finished];
                done.BytesDone = done.RangeEnd - done.ResumeOffset + 1;
                done.IsFailed = (Flag)true;
                done.IsComplete = (Flag)true;
                d.ReorderEntries(finished);
                Settle(d);
                Assert.DoesNotContain(done, d.Entries);
                Assert.Equal(4, d.Entries.Count(e => e != null));
                AssertCovers(40 * MiB, Ranges(d).Append((done.ResumeOffset, done.RangeEnd)).ToArray());
            }
            finally
            {
                settings.SetBool((TextValue)"tolerate_failed_parts", (Flag)false);
                settings.Save();
            }
        }

        [Theory]
        [InlineData("0-499 700-999", 500L, 699L)]
        [InlineData("0-998", 999L, 999L)]
        [InlineData("500-999", 0L, 499L)]
        [InlineData("0-499 500-999", -1L, -1L)]
        public void TheMissingSpanIsTheFirstGapOrTheTail(string ranges, long start, long end)
        {
            Downloader d = new Downloader { ContentLength = 1000 };
            d.Entries = ranges.Split(' ').Select(r => r.Split('-')).Select(r => new DownloadTask { Job2 = d, ResumeOffset = long.Parse(r[0]), RangeStart = long.Parse(r[0]), RangeEnd = long.Parse(r[1]) }).Reverse().ToArray();
            Downloader.Glyphs span = d.BuildSpan();
            Assert.Equal(start, span == null ? -1L : span.Start);
            Assert.Equal(end, span == null ? -1L : span.End);
        }

        [Fact]
        public void ASegmentResumingInsideAnotherCutsItsEndAndStopsOneWhollyInside()
        {
            Downloader d = new Downloader { ContentLength = 1000 };
            d.Entries = new[] { (0L, 999L), (600L, 999L), (700L, 800L) }.Select(r => new DownloadTask { Job2 = d, ResumeOffset = r.Item1, RangeStart = r.Item1, RangeEnd = r.Item2 }).ToArray();
            d.Normalize(1);
            Assert.Equal(599L, d.Entries[0].RangeEnd);
            Assert.False((bool)d.Entries[0].IsStopRequested);
            Assert.True((bool)d.Entries[2].IsStopRequested);
        }

        [Fact]
        public void SavedSegmentProgressIsRestoredAtItsOffsets()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid())).FullName;
            string cwd = Environment.CurrentDirectory;
            try
            {
                Downloader saved = Split(40 * MiB, 4);
                Settle(saved);
                for (int i = 0; i < 4; i++)
                    saved.Entries[i].BytesDone = (i + 1) * MiB;
                TrackedList<Lease> snapshot = saved.BuildSnapshot();

                // The saved ranges file (its name and field separator are hidden strings: tokens).
                BindingCache.serializer = BindingCache.serializer ?? new ElementSerializer(null);
                Downloader restored = new Downloader { Cursor = -1, Active = (Flag)true };
                BindingCache.serializer.ao(restored);
                string sep = Helpers.LookupTable.DecodeText(typeof(@is), 0, 969720063);
                Environment.CurrentDirectory = dir;
                File.WriteAllLines(ServiceEndpoints.NameC, snapshot.Select(l => string.Join(sep, restored.Cursor, l.Revision, l.Start, l.End, l.Created, l.Expires, 40 * MiB, "k")));
                DownloadViews.LoadEntries(BindingCache.serializer);
                Assert.False(File.Exists(ServiceEndpoints.NameC));

                restored.Refresh3();
                Assert.Equal(40 * MiB, restored.Misses);
                restored.ContentLength = restored.Misses;
                Downloader resumed = Split(restored.Misses, 4, r => r.Items = restored.Items);
                Settle(resumed);
                Assert.Equal(saved.Entries.Select(e => (e.ResumeOffset, e.BytesDone, e.RangeEnd)), resumed.Entries.Select(e => (e.ResumeOffset, e.BytesDone, e.RangeEnd)));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PercentagesOfAnUnknownSizeAreZero()
        {
            Downloader tracked = new Downloader { IsTracked = (Flag)true, BytesRead = 500 };
            Downloader whole = new Downloader { ActiveCount = 500 };
            foreach (var table in new[] { DownloadViews.BuildPercentageTable(tracked, (Flag)true), DownloadViews.BuildPercentageTable(whole, (Flag)false) })
                Assert.Equal(0, table.Get(0).AsEnumerable().ElementAt(1).Value);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ThePartsAreJoinedInOrderIntoTheFileAndRemoved(bool partLost)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid())).FullName;
            string cwd = Environment.CurrentDirectory;
            byte[] body = Enumerable.Range(0, 30000).Select(i => (byte)(i * 7 % 251)).ToArray();
            try
            {
                // The target joins folder and name with a hidden separator: with no folder it is
                // the (token) empty text and the name, a file in the current folder.
                Environment.CurrentDirectory = dir;
                Downloader d = new Downloader { ContentLength = body.Length, Anchor2 = (TextValue)"whole.bin", Entries = new DownloadTask[3] };
                int[] sizes = { 12000, 10000, 8000 };
                for (int i = 0, at = 0; i < 3; at += sizes[i], i++)
                {
                    string part = Path.Combine(dir, "part" + i);
                    File.WriteAllBytes(part, body.Skip(at).Take(sizes[i]).ToArray());
                    d.Entries[2 - i] = new DownloadTask { Job2 = d, Target = (TextValue)part, ResumeOffset = at, RangeEnd = at + sizes[i] - 1, BytesDone = sizes[i] };
                }
                if (partLost)
                    File.Delete(Path.Combine(dir, "part1"));
                d.BeginWork();
                for (int i = 0; i < 100 && d.Mode != ErrorCodes2.ContentKind.Notice && d.Mode != ErrorCodes2.ContentKind.Yield; i++)
                    Thread.Sleep(50);
                if (partLost)
                {
                    // A part that cannot be read fails the join instead of leaving a gap.
                    Assert.Equal(ErrorCodes2.ContentKind.Yield, d.Mode);
                    Assert.False(d.Dirty);
                    return;
                }
                Assert.Equal(ErrorCodes2.ContentKind.Notice, d.Mode);
                Assert.Equal(body, File.ReadAllBytes((string)d.ResolveOwner()));
                Assert.Empty(Directory.GetFiles(dir, "part*"));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }
    }
}
