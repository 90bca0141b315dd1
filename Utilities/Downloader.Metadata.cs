/*
 * Refreshes one download's displayed row and joins its downloaded pieces into a single target.
 * ReportMetadata reads state shared across Downloader (Host, Anchor2, Context2, ContentLength,
 * ActiveCount, Progress, Modified, Dropped, Mode) to fill the title, name, size, progress, time
 * and icon views, then passes the title to Subscribe. LoadPages sorts the non-null Entries, copies
 * each piece in that order while advancing the shared Cursor2 write position, and reports Notice
 * when the loop ends or Yield when it throws.
 */
using System;
using g;
using y;

namespace Utilities
{
    internal sealed partial class Downloader
    {
        private void ReportMetadata()
        {
            // The base title is replaced outright while Buffered holds; otherwise a suffix is
            // appended to it.
            TextValue title = RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'Ɏ', 'ɗ'), ResourceLoader4.ResourceIds.DownloadTitle, 647, 'ː'), MainForm2.DecodeString(1857159910, 3, 10, typeof(ILEmitter.LoopClosure)), 99, 'V');
            if (TextLoader.CheckFlag(Buffered, '\u0012', '>'))
            {
                title = RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, '̭', '̴'), ResourceLoader4.ResourceIds.BufferingTitle, 169, 'þ'), MainForm2.DecodeString(1857159909, 0, 0, typeof(FormBase.Frame)), 946, '·');
            }
            else
            {
                title = SyncedOperation.CombineValues<TextValue, TextValue>(title, RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'Ϣ', 'ϻ'), ResourceLoader4.ResourceIds.TitleSuffix, 76, '\u001B'), StringDecoder.DecodeString(null, 5, 1746457899), 842, 'Ϳ'), 863, 887);
            }

            SessionHandler.BindHandler<ColumnKey, Listener>(Context2, ResourceLoader4.ViewIds.FILE_NAME, ResponseHolder.CastToNode<TextValue>(Anchor2, 460, 453), 918, 950);

            // The size text keeps this decoded default when ActiveCount and ContentLength are both
            // zero.
            TextValue sizeText = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(0, 331856312, 2L, null), '̫', '͚');
            // Either count being nonzero gives "done, decoded joiner, total", each size formatted
            // by FormatSize.
            if (ActiveCount != 0L || ContentLength != 0L)
            {
                TextValue totalText = DataFormatter.FormatSize(ContentLength);
                // A ContentLength equal to the GetMeasure value shows a decoded text instead of a
                // formatted size.
                if (ContentLength == MainWindow.GetMeasure(861, 798))
                    totalText = ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(5, typeof(ResourceBase.RouteBinding), 968264337), 'Ą', 'ŵ');
                sizeText = SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(DataFormatter.FormatSize(ActiveCount), StringTable.DecodeEntry('ó', '\u009D', 1811721918, 5), 316, 'ĉ'), totalText, 523, 547);
            }

            // The progress view is given a maximum of 100, with Progress as its current value.
            Helpers.Dispatch<Listener>(Context2, ResourceLoader4.ViewIds.FILE_PROGRESS, 100, Progress, LookupException.ToFlag(false, 204, 205), 'Ď', 315);
            SessionHandler.BindHandler<ColumnKey, Listener>(Context2, ResourceLoader4.ViewIds.FILE_SIZE, ResponseHolder.CastToNode<TextValue>(sizeText, 962, 971), 953, 921);
            SessionHandler.BindHandler<ColumnKey, Listener>(Context2, ResourceLoader4.ViewIds.FILE_TIME, ResponseHolder.CastToNode<TextValue>(Modified, 494, 487), 696, 664);

            Flag hostFlag = MainForm2.QueryHostFlag(Host);
            // A host flag that passes is used as is; otherwise it is combined with the negation of
            // Dropped.
            Flag canShow = ControlHost.EvaluateCondition(hostFlag, '\u000F', 70) ? hostFlag : ResponseHelper.IntersectBits(hostFlag, ProcessingService.Negate(Dropped, 'ͫ', '̓'), 851, 'ͅ');
            // A failed canShow is narrowed further: the cached resource must exist, or else
            // ReadStatus (or Dash mode when the status fails) must pass.
            if (!ControlHost.EvaluateCondition(canShow, '\u0015', 92))
            {
                Flag exists = ResourceCache.Exists(Host, Anchor2);
                if (!ControlHost.EvaluateCondition(exists, 'ɦ', 559))
                {
                    Flag status = ReadStatus();
                    if (!ControlHost.EvaluateCondition(status, '\u0378', 818))
                        status = status | (Flag)(Mode == ErrorCodes2.ContentKind.Dash);
                    exists = exists & status;
                }
                canShow = canShow & exists;
            }

            // In Dash mode, a cache entry that is a file allows the icon even when canShow failed.
            Flag loadIcon = canShow || ((Flag)(Mode == ErrorCodes2.ContentKind.Dash) && ResourceCache.IsFile(Host, Anchor2));
            if (loadIcon)
            {
                // Setting Dropped feeds the negated Dropped term in the canShow calculation on
                // later calls.
                Dropped = (Flag)true;
                // The cache key is Source, a decoded string and Anchor2 joined; a null result
                // leaves the icon view unchanged.
                g.Binding icon = (g.Binding)ResourceLoader2.LoadFromCache(Host, Source + StringTable.DecodeEntry('b', 'Ø', 1811721916, 7) + Anchor2, (Flag)true);
                if ((object)icon != null)
                    Context2.SetImage(ResourceLoader4.ViewIds.FILE_ICON, icon);
            }

            // Subscribe receives the title on every path, whether or not an icon was loaded.
            Subscribe(title, (Flag)false, (Flag)false, (Flag)false, (Flag)false, (Flag)false);
        }

        private void LoadPages()
        {
            LookupException.ToFlag(false, 381, 380);
            // Taken before the try so the finally can time every exit, including the early return.
            long startTicks = Writer.GetTimestamp(413, 422);
            try
            {
                // A null Entries returns without reporting Notice or Yield.
                if (Entries == null)
                    return;

                // Null slots are skipped, and the comparer fixes the order in which pieces are
                // written.
                TrackedList<DownloadTask> tasks = new TrackedList<DownloadTask>();
                for (int i = 0; i < Entries.Length; i++)
                {
                    if ((object)Entries[i] != null)
                        tasks.Add(Entries[i]);
                }
                ListSorter<DownloadTask>.Sort(tasks, new RequestHelpers.ItemComparer());

                System.Collections.Generic.List<DownloadTask>.Enumerator enumerator = tasks.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DownloadTask task = enumerator.Current;
                    // Joining stops once a piece would run past ContentLength: with Cursor2 at
                    // 900, BytesDone 200 and ContentLength 1000 the loop breaks and Notice is
                    // still reported.
                    if (ConfigStore.ToLong<ILongValue>(Cursor2, 31, 92) + task.BytesDone > ContentLength)
                        break;

                    // Saved before the copy so the finally below can reset Cursor2 from it.
                    long offset = ConfigStore.ToLong<ILongValue>(Cursor2, 929, 994);
                    try
                    {
                        try
                        {
                            // ResolveEntry runs only when Copy returns without throwing.
                            ResourceCache.Copy(task.Target, 0L, task.BytesDone, task.ResumeOffset, ResolveOwner(), ServiceEndpoints.ChunkBytes, ref Cursor2);
                            ResourceCache.ResolveEntry(task.Target);
                        }
                        catch (CacheException ex)
                        {
                            // A piece that cannot be copied would leave a gap: the failure ends the
                            // join, which the outer handler reports as Yield.
                            DesignSurface.CloseStream<CacheException>(ex, 'ɾ', 'Ȇ');
                            throw;
                        }
                        catch (OutOfMemoryException ex)
                        {
                            // Out of memory sets a title built from the exception, reports Yield
                            // and returns; the finally below still moves Cursor2.
                            RequestValidator.LogException<Exception>(ex, 295, 320);
                            LookupException.ToFlag(true, 425, 424);
                            SetTitle(ValueHelpers.Concatenate<string, TextValue>(StringTable.DecodeTypedEntry(8, typeof(ExplorerView.StartState), 968265238), ResponseHolder.WrapException<Exception>(ex, 795, 'ͬ'), 80, 58));
                            Sessions(ErrorCodes2.ContentKind.Yield, LookupException.ToFlag(false, 136, 137));
                            return;
                        }
                    }
                    finally
                    {
                        // This runs even when the copy fails or throws. The write position then
                        // moves to the start captured before the copy plus this piece's BytesDone,
                        // whatever Copy left in Cursor2 through its ref.
                        Cursor2 = (ILongValue)(offset + task.BytesDone);
                    }
                }

                // Reached when the loop completes or breaks; both lead to Dirty being set and
                // Notice.
                Dirty = true;
                Sessions(ErrorCodes2.ContentKind.Notice, (Flag)false);
            }
            catch (Exception)
            {
                // Any other exception, including a rethrown CacheException, reports Yield.
                Sessions(ErrorCodes2.ContentKind.Yield, (Flag)false);
            }
            finally
            {
                DataFormatter.FormatDuration(Clock.GetTicks() - startTicks, 1d);
            }
        }
    }
}
