/*
 * Measures a download's size, resets its per-run state, and splits it into byte-range segments.
 * Execute calls DownloadViews.MeasureSize and falls back to RunGuarded when measuring throws or
 * finds nothing. Setup clears the fields and chooses Level, which is the segment count later
 * compared against failed slots, and whether writes are buffered. Walk, BuildSpan and Normalize
 * all work on the shared Entries array, so Entries must be filled after Setup clears it. Walk
 * holds a lock on this while it decides whether to add a segment.
 */
using System;
using System.Threading;
using y;

namespace Utilities
{
  sealed partial class Downloader
  {
    /// <summary>
    /// Gets the size from MeasureSize. When that throws and SeptenaryToggle is off, the exception
    /// is logged and rethrown. When the toggle is on, the size comes from RunGuarded instead.
    /// </summary>
    long Execute()
    {
      long result;
      Flag failed;

      result = -1L;
      // Records whether the first measurement threw, so the retry below cannot run RunGuarded a
      // second time after the catch block has already run it.
      failed = LookupException.ToFlag(false, 965, 964);

      try
      {
        result = DownloadViews.MeasureSize(Downloader.SharedContext, this);
      }
      catch (Exception ex)
      {
        RequestValidator.LogException<Exception>(ex, 392, 495);

        if (!TextLoader.CheckFlag(ServiceEndpoints.SeptenaryToggle, 'Œ', 'ž'))
        {
          throw ex;
        }

        failed = LookupException.ToFlag(true, 685, 684);
        result = RunGuarded();
      }

      // Retries only when nothing threw, the result is zero or less, Current is set, and Prefix
      // does not match the decoded string through ConvertTo. For example, if MeasureSize returns 0
      // with Current set and Prefix unmatched, RunGuarded measures once more.
      Flag notFailed = ProcessingService.Negate(failed, 'ó', 'Û');
      Flag noResult = ControlHost.EvaluateCondition(notFailed, 'ͮ', 807)
        ? notFailed
        : ResponseHelper.IntersectBits(notFailed, LookupException.ToFlag(result <= 0L, 1022, 1023), 738, '˴');
      Flag hasCurrent = ControlHost.EvaluateCondition(noResult, 'Y', 16)
        ? noResult
        : noResult & LookupException.ToFlag(this.Current != null, 975, 974);
      Flag retry = hasCurrent && !this.Prefix.ConvertTo(StringDecryptor.DecodeString(2, 331856314, 3L, null));

      if ((bool)retry)
      {
        result = RunGuarded();
      }

      return result;
    }

    /// <summary>
    /// Returns 0 without measuring when SeptenaryToggle is off. Otherwise it overwrites Prefix with
    /// Current before calling MeasureSize, and any exception is logged and rethrown.
    /// </summary>
    long RunGuarded()
    {
      long result = 0L;

      if (TextLoader.CheckFlag(ServiceEndpoints.SeptenaryToggle, 'Î', 'â'))
      {
        this.Prefix = this.Current;

        try
        {
          result = DownloadViews.MeasureSize(Downloader.SharedContext, this);
        }
        catch (Exception ex)
        {
          RequestValidator.LogException<Exception>(ex, 43, 76);

          throw ex;
        }
      }

      return result;
    }

    /// <summary>
    /// attach decides whether this downloader is passed to the serializer's ao at the very end,
    /// after every field has been reset.
    /// </summary>
    internal void Setup(Flag attach, DownloadMode mode)
    {
      this.Buffer = null;
      this.Attempts = 0;
      this.Digest = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(4, 331856316, 3L, null), 'ʐ', 'ˡ');
      this.Caption = StringDecryptor.DecodeString(8, 331856304, 10L, null);
      this.Lead = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(5, 331856317, 4L, null), 'Ȇ', 'ɷ');
      this.IsRunning = LookupException.ToFlag(false, 871, 870);
      this.Badge = LookupException.ToFlag(false, 322, 323);
      this.Depth2 = 0;
      this.Progress = 0;
      this.Items = null;
      BindingCache.serializer.ae(this.Cursor);
      StringDecryptor.Reset(this);
      this.Stage = mode;
      this.Context = null;

      Flag buffered = this.Buffered;
      Flag direct = ControlHost.EvaluateCondition(buffered, 'ń', 269)
        ? buffered
        : ResponseHelper.IntersectBits(buffered, ProcessingService.Negate(ServiceEndpoints.DetailToggleB, '̂', '̪'), 232, 'þ');

      // IsEnabled is only ever set to true here, never reset. It becomes true when the direct flag
      // holds or when the mode is Threaded; otherwise it keeps its earlier value.
      if (TextLoader.CheckFlag(direct, 'ή', '\u0382'))
      {
        this.IsEnabled = LookupException.ToFlag(true, 697, 696);
      }
      else if (this.Stage == DownloadMode.Threaded)
      {
        this.IsEnabled = LookupException.ToFlag(true, 988, 989);
      }

      // When IsEnabled is false, Level takes its value from the Connections setting; when it is
      // true, Level is fixed at 1.
      if (TextLoader.CheckFlag(ProcessingService.Negate(this.IsEnabled, 'ǡ', 'ǉ'), '³', '\u009F'))
      {
        this.Level = MainForm2.Connections(Downloader.SharedContext);
      }
      else
      {
        this.Level = 1;
      }

      this.Width = this.Level;
      this.Entries = null;
      this.Duration = 0L;
      this.Stamp = 0L;
      this.Misses = 0L;
      this.ActiveCount = 0L;
      this.Timestamp = 0L;
      this.Splitter = null;
      this.Context2 = null;
      this.Dropped = LookupException.ToFlag(false, 564, 565);
      this.IsDeferred = LookupException.ToFlag(false, 453, 452);
      this.Context3.g = global::Utilities.Lookup.m;
      DownloadViews.ApplyAnchorMode(Downloader.SharedContext, this);
      DownloadViews.ApplyOverlayMode(Downloader.SharedContext, this);

      // This test reads IsBuffered from the previous run, because the assignment below comes after
      // it. Moving the assignment above would change whether Reset is called.
      if (this.IsBuffered)
      {
        DownloadViews.Reset(this);
      }

      // Buffered writing is only taken from settings when Level is above 1. With a single
      // connection it is forced off.
      if (this.Level > 1)
      {
        this.IsBuffered = (bool)MainForm2.BufferedWrite(Downloader.SharedContext);
      }
      else
      {
        this.IsBuffered = false;
      }

      this.IsBusy2 = (bool)MainForm2.KeepAwake(Downloader.SharedContext);
      this.Source = MainForm2.DownloadFolder(Downloader.SharedContext);

      if ((bool)attach)
      {
        BindingCache.serializer.ao(this);
      }
    }

    /// <summary>
    /// Items is reloaded only while Active holds. Misses is reloaded for every content kind except
    /// Document and Text; for those two it keeps its current value, which Setup sets to 0.
    /// </summary>
    internal void Refresh3()
    {
      if (TextLoader.CheckFlag(this.Active, 'ξ', 'Β'))
      {
        this.Items = BindingCache.serializer.au(this.Cursor);
      }

      if (this.Mode != ErrorCodes2.ContentKind.Document && this.Mode != ErrorCodes2.ContentKind.Text)
      {
        this.Misses = BindingCache.serializer.at(this.Cursor);
      }
    }

    /// <summary>
    /// index is the segment being split. A limit of -1 lifts the small-segment rule. The monitor on
    /// this is released in the finally block only if LockObject actually took it.
    /// </summary>
    internal void Walk(int index, int limit)
    {
      bool lockTaken = false;

      try
      {
        HttpHeaderHelpers.LockObject<object>(this, ref lockTaken, 'ɮ', 565);

        Flag toggle = ServiceEndpoints.FooterToggleJ;
        Flag afterFirst = ControlHost.EvaluateCondition(toggle, 'ȃ', 586)
          ? toggle
          : ResponseHelper.IntersectBits(toggle, LookupException.ToFlag(index > 0, 1017, 1016), 75, ']');
        // A segment after the first with fewer than SmallBytes left is not split, unless limit is -1.
        Flag tooSmall = ControlHost.EvaluateCondition(afterFirst, 'Ʃ', 480)
          ? afterFirst
          : ResponseHelper.IntersectBits(afterFirst, LookupException.ToFlag(this.Entries[index].RangeEnd - this.Entries[index].ResumeOffset < ServiceEndpoints.SmallBytes && limit != -1, 978, 979), 568, 'Ȯ');

        if (TextLoader.CheckFlag(tooSmall, 'ʊ', 'ʦ'))
        {
          this.Badge = LookupException.ToFlag(true, 492, 493);
          Refresh(false);
          return;
        }

        // A null Items means no item-count limit applies. For example, with 4 entries and index 3,
        // index + 1 is not below 4, so there is no next segment to lay out.
        bool hasNext = (this.Items == null || index + 1 < this.Items.GetCount()) && index + 1 < this.Entries.Length;
        Flag next = LookupException.ToFlag(hasNext, 488, 489);
        Flag chunked = ControlHost.EvaluateCondition(next, 'ŷ', 318)
          ? next
          : ResponseHelper.IntersectBits(next, this.Chunked, 1002, 'ϼ');
        Flag idle = ControlHost.EvaluateCondition(chunked, 'ʊ', 707)
          ? chunked
          : ResponseHelper.IntersectBits(chunked, ProcessingService.Negate(this.IsRunning, ')', '\u0001'), 750, '˸');

        if (TextLoader.CheckFlag(idle, 'ʍ', 'ʡ'))
        {
          LayoutChildren(index + 1, -1, index, -1L, -1L);
        }
        else
        {
          // Sets Badge when the next segment cannot be laid out. The check below needs Badge,
          // CountFailedSlots() below Level, Chunked and not IsRunning before it adds another slot.
          this.Badge = LookupException.ToFlag(true, 747, 746);
          Refresh(false);
        }

        Flag badge = this.Badge;
        Flag room = ControlHost.EvaluateCondition(badge, '˚', 659)
          ? badge
          : ResponseHelper.IntersectBits(badge, LookupException.ToFlag(CountFailedSlots() < this.Level, 38, 39), 619, 'ɽ');
        Flag chunkedRoom = ControlHost.EvaluateCondition(room, 'µ', 252)
          ? room
          : ResponseHelper.IntersectBits(room, this.Chunked, 965, 'ϓ');
        Flag ready = ControlHost.EvaluateCondition(chunkedRoom, 'ŀ', 265)
          ? chunkedRoom
          : ResponseHelper.IntersectBits(chunkedRoom, ProcessingService.Negate(this.IsRunning, 'α', 'Ι'), 26, '\u000C');

        if (!TextLoader.CheckFlag(ready, 'Ġ', 'Č'))
        {
          return;
        }

        // A negative slot means FindEntry found nothing to reuse, so a gap from BuildSpan is used
        // instead. If there is neither a slot nor a gap, nothing is laid out.
        int slot = FindEntry(index);
        long start = -1L;
        long end = -1L;

        if (slot < 0)
        {
          Glyphs span = BuildSpan();

          if (span != null)
          {
            start = span.Start;
            end = span.End;
          }
        }

        if (slot < 0 && start == -1L)
        {
          return;
        }

        int target = -1;
        // In compact mode, CompactEntries picks the target, and index becomes -1 for
        // LayoutChildren. Otherwise Entries grows by one: a length of 3 becomes 4, with a target
        // of 3.
        Flag compact = ServiceEndpoints.FooterToggleS && (Flag)!this.IsBuffered;

        if ((bool)compact)
        {
          target = CompactEntries(index, slot);
          slot = target - 1;
          index = -1;
        }
        else
        {
          Array.Resize<DownloadTask>(ref this.Entries, this.Entries.Length + 1);
          target = this.Entries.Length - 1;
        }

        if (target > -1)
        {
          LayoutChildren(target, slot, index, start, end);
        }
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(this);
        }
      }
    }

    /// <summary>
    /// Finds the first byte range that no segment covers. It starts from the whole file and walks
    /// the non-null entries in ItemComparer order. It returns null when Entries is null, when the
    /// file is fully covered, or when anything throws.
    /// </summary>
    internal Glyphs BuildSpan()
    {
      Glyphs span = new Glyphs(0, this.ContentLength - 1L);

      try
      {
        if (this.Entries == null)
        {
          return null;
        }

        TrackedList<DownloadTask> tasks = new TrackedList<DownloadTask>();

        for (int i = 0; i < this.Entries.Length; i++)
        {
          if (this.Entries[i] != null)
          {
            tasks.AddItem(this.Entries[i]);
          }
        }

        ListSorter<DownloadTask>.Sort(tasks, (ComparerBase<DownloadTask>)new RequestHelpers.ItemComparer());
        ItemCursor<DownloadTask> enumerator = tasks.GetWalker();

        while (enumerator.HasMoreItems())
        {
          DownloadTask task = enumerator.TakeNext() as DownloadTask;

          // Null entries and entries whose ResumeOffset equals RangeEnd are skipped, so they
          // neither end a gap nor move Start.
          if (task == null || task.ResumeOffset == task.RangeEnd)
          {
            continue;
          }

          // Example: ContentLength 1000, segments resuming at 0 ending 499 and resuming at 700:
          // the first moves Start to 500, the second gives the span 500 to 699 (End inclusive).
          if (task.ResumeOffset > span.Start)
          {
            span.End = task.ResumeOffset - 1L;
            return span;
          }

          span.Start = task.RangeEnd + 1L;
        }

        // End is inclusive: a tail that ends before it starts means the file is fully covered.
        if (span.End >= span.Start)
        {
          return span;
        }
      }
      catch (Exception)
      {
      }

      return null;
    }

    /// <summary>
    /// Every other entry whose RangeEnd falls between the ResumeOffset and RangeEnd of the entry at
    /// index overlaps it. An overlapping entry that began earlier is cut short; one that began at
    /// or after that ResumeOffset is stopped.
    /// </summary>
    internal void Normalize(int index)
    {
      for (int i = 0; i < this.Entries.Length; i++)
      {
        if (this.Entries[i] == null || i == index)
        {
          continue;
        }

        if (this.Entries[i].RangeEnd < this.Entries[index].ResumeOffset || this.Entries[i].RangeEnd > this.Entries[index].RangeEnd)
        {
          continue;
        }

        // Example: the entry at index covers 500 to 999. An entry running 300 to 800 is trimmed to
        // end at 499. An entry running 600 to 900 fails this test, so it is stopped through
        // HandleOutcome.
        if (this.Entries[index].ResumeOffset - 1L >= this.Entries[i].ResumeOffset)
        {
          this.Entries[i].SetEndOffset(this.Entries[index].ResumeOffset - 1L);

          // Combines IsStopRequested with whether the bytes already done reach past the trimmed
          // end. When that flag holds, the entry is marked IsFailed.
          Flag stopping = this.Entries[i].IsStopRequested;
          Flag finished = ControlHost.EvaluateCondition(stopping, 'ί', 998)
            ? stopping
            : ResponseHelper.IntersectBits(stopping, LookupException.ToFlag(this.Entries[i].ResumeOffset + this.Entries[i].GetBytesDone() >= this.Entries[i].RangeEnd + 1L, 12, 13), 158, '\u0088');

          if (TextLoader.CheckFlag(finished, 'w', '['))
          {
            this.Entries[i].IsFailed = (Flag)true;
          }
        }
        else
        {
          this.Entries[i].IsStopRequested = LookupException.ToFlag(true, 539, 538);
          this.Entries[i].HandleOutcome(LookupException.ToFlag(true, 825, 824));
        }
      }
    }
  }
}
