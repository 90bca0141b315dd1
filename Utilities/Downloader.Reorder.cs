/*
 * Keeps the Downloader's array of segment tasks in order. ReorderEntries passes the progress of
 * the entry at index to any live entry starting where it ends. It then either grows the array by
 * one or compacts it around the entry FindEntry picks, and lays out a new child in the freed
 * position. BuildSnapshot turns the entries into leases. ReorderEntries, BuildSnapshot,
 * CompactEntries and FindEntry lock on the instance, which serializes their access to Entries.
 */
using System;
using y;

namespace Utilities
{
internal
sealed
partial
class Downloader
{
internal
void ReorderEntries(int index)
{
lock (this)
{
for (int i = 0; i < Entries.Length; i++)
{
// Only live entries that begin exactly at this entry's RangeEnd inherit its resume offset and
// bytes done. Live means not cancelled and no stop requested.
if (Entries[i] != null && !(bool)Entries[i].IsCancelled && !(bool)Entries[i].IsStopRequested && Entries[i].RangeStart == Entries[index].RangeEnd)
{
Entries[i].ResumeOffset = Entries[index].ResumeOffset;
Entries[i].SetBytesDone(Entries[index].GetBytesDone());
}
}
CountFailedSlots();
int slot = FindEntry(index);
int target;
// With no chosen entry, the new child goes in a new last position. Otherwise it goes right after
// slot in the compacted array, and index is passed as -1.
if (slot < 0)
{
Array.Resize(ref Entries, Entries.Length + 1);
target = Entries.Length - 1;
}
else
{
target = CompactEntries(index, slot);
slot = target - 1;
index = -1;
}
if (target > -1)
{
LayoutChildren(target, slot, index, -1L, -1L);
}
}
}

internal
void NotifyFirst()
{
DownloadViews.CopyValue(Entries[0].PathSink, new Context2(ResolveOwner()));
}

internal
void BeginWork()
{
Cursor2 = (ILongValue)0L;
Worker worker = new Worker(new ActionWrapper(new Action(LoadPages)));
worker.j(Worker.u);
worker.d();
}

internal
TrackedList<Lease> BuildSnapshot()
{
lock (this)
{
if (Entries == null)
{
return null;
}
TrackedList<DownloadTask> tasks = new TrackedList<DownloadTask>();
for (int i = 0; i < Entries.Length; i++)
{
if (Entries[i] != null)
{
tasks.AddItem(Entries[i]);
}
}
TrackedList<Lease> leases = new TrackedList<Lease>();
ItemCursor<DownloadTask> enumerator = tasks.GetWalker();
while (enumerator.HasMoreItems())
{
DownloadTask task = enumerator.TakeNext();
// Each lease starts at the first uncovered byte: ResumeOffset 1000 with 250 done gives a lease
// from 1250 to RangeEnd.
Lease lease = new Lease(task.ResumeOffset + task.BytesDone, task.RangeEnd, task.BytesDone, task.ResumeOffset);
lease.Revision = task.SegmentIndex;
leases.AddItem(lease);
}
return leases;
}
}

private
int CompactEntries(int index, int slot)
{
lock (this)
{
int inserted = -1;
bool placed = false;
// The result always has Level positions. The entry at index and cancelled or stop-requested
// entries are dropped, and SegmentIndex is renumbered to the new position.
DownloadTask[] compacted = new DownloadTask[Level];
int count = 0;
for (int i = 0; i <= Entries.Length; i++)
{
// A null slot is left right after slot (also when slot is last or index follows it), and its
// position is returned so the caller can lay out the new child there.
if (!placed && i == slot + 1)
{
compacted[count] = null;
inserted = count;
count++;
placed = true;
}
if (i == index || i == Entries.Length)
{
continue;
}
if (Entries[i] != null && !(bool)Entries[i].IsCancelled && !(bool)Entries[i].IsStopRequested)
{
compacted[count] = Entries[i];
compacted[count].SegmentIndex = count;
count++;
}
}
Entries = compacted;
return inserted;
}
}

private
int FindEntry(int index)
{
lock (this)
{
if (Entries[index].apr)
{
return index;
}
int failed = CountFailedSlots();
int result = -1;
if (!(bool)Badge)
{
return -1;
}
if (!(bool)MainForm2.TolerateFailedParts(SharedContext) && failed != 0)
{
return -1;
}
if ((bool)MainForm2.TolerateFailedParts(SharedContext) && failed >= Level)
{
return -1;
}
// With no failed slots, any positive remainder beats the starting 0. Otherwise, while best is
// still LargeBytes, a stop-requested entry with bytes left can win.
long best = ServiceEndpoints.LargeBytes;
if (failed == 0)
{
best = 0L;
}
if (Entries == null)
{
return -1;
}
if (Mode != ErrorCodes2.ContentKind.Audio)
{
return -1;
}
for (int i = 0; i < Entries.Length; i++)
{
if (Entries[i] == null || !(bool)Entries[i].IsRedirected || (bool)Entries[i].IsFailed || Entries[i].RangeStart == Entries[i].RangeEnd)
{
continue;
}
// Inclusive of RangeEnd: RangeEnd 999, ResumeOffset 0 and 400 done give 600.
long remaining = Entries[i].RangeEnd - Entries[i].ResumeOffset - Entries[i].GetBytesDone() + 1L;
if ((remaining > best || (remaining > 0L && best == ServiceEndpoints.LargeBytes && (bool)Entries[i].IsStopRequested)) && Entries[i].RangeEnd != ILongValue.m())
{
best = remaining;
result = i;
}
}
return result;
}
}

private
int FindSlot(int length)
{
for (int i = 0; i < Entries.Length; i++)
{
if (Entries[i] != null && !(bool)Entries[i].IsBusy && Entries[i].PartLength == length)
{
return i;
}
}
return -1;
}

internal
void InsertEntry(int index, TextValue text)
{
ts();
// In Document mode with no failed slots it returns before Sessions. Failed slots or Archive mode
// skip the text append.
if (CountFailedSlots() == 0 && Mode != ErrorCodes2.ContentKind.Archive)
{
if (Mode == ErrorCodes2.ContentKind.Document)
{
return;
}
if (text != null)
{
AppendText(text);
}
}
Sessions(ErrorCodes2.ContentKind.Text, (Flag)true);
}
}
}
