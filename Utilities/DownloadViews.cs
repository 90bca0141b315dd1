using System;
using y;

namespace Utilities
{
    internal sealed partial class DownloadViews
    {
        internal void RenderEntry(ResourceBase session, Downloader downloader)
        {
            session.AddPair(StringDecoder.DecodeString(null, 5, 1746458405), MainForm2.DecodeString(1857159868, 8, 23, typeof(ViewRenderer.fz)));
            session.AddPair(MainForm2.DecodeString(1857160063, 3, 10, typeof(ChangeHandlers)), DesignSurface.EntryComparer.ToStringKey<TextValue>(ValueHelpers.Concatenate<string, TextValue>(ConfigStore.ResolveString(7, 1470444473, null), DefaultValue, 995, 905), 573, 623));
            session.SetVerbose(true);
            session.SetAutoRedirect(true);
            session.SetUserAgent(StringDecoder.DecodeString(null, 0, 1746457905));
            Flag hasTitle = LookupException.ToFlag((object)downloader.Title != null, 427, 426);
            Flag useTitle = ControlHost.EvaluateCondition(hasTitle, 'ē', 346)
                ? hasTitle
                : ResponseHelper.IntersectBits(hasTitle, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(downloader.Title, StringDecryptor.DecodeString(2, 331856314, 8L, null), 909, 992), 'ş', 'ŷ'), 125, 'k');
            // The body is posted only when a Title is present and passes the check above.
            if ((bool)useTitle)
                SerializeEntry(session, downloader);
            if ((bool)downloader.IsRetry)
                WriteLabel(session, downloader);
            session.SetAllowStreaming(false);
            WriteEntries(session, downloader);
        }

        internal static void SerializeEntry(ResourceBase session, Downloader downloader)
        {
            session.SetUserAgent(StringDecoder.DecodeString(null, 8, 1746457913));
            object body = ConfigStore.LookupPair<TextValue, string, string>(ConfigStore.LookupPair<TextValue, string, string>(downloader.Title, ConnectionPolicy.BuildText(4, 0, 847214423), StringDecryptor.DecodeString(2, 331856314, 5L, null), 89, 29), Helpers.LookupTable.DecodeText(typeof(il), 7, 969720056), ConnectionPolicy.BuildText(5, 2, 847214410), 156, 216);
            // The length header value is computed from the byte length of the same body that is
            // written below, so the two stay consistent.
            session.AddPair(Downloader.DecodeString(5L, 2, 568810222), DesignSurface.EntryComparer.ToStringKey<TextValue>(ValueHelpers.Concatenate<string, TextValue>(StringDecryptor.DecodeString(0, 331856312, 5L, null), UserSettings.LookupKey(RequestHelpers.ReadBytes<TextValue>(body as TextValue, 726, 'ʕ').Length, '̶', '̭'), 369, 283), 368, 290));
            session.SetVerbose(true);
            session.SetAutoRedirect(true);
            // The body is written to the request stream only after the length header, verbose and
            // redirect settings are applied. They must be set before the stream is opened.
            Archive archive = new Archive(session.GetResponseStream());
            archive.m((TextValue)body);
            archive.y();
            archive.s();
        }

        internal static void WriteLabel(ResourceBase session, Downloader downloader)
        {
            DesignSurface.ResetBuffer<g.bc>(Delayer.o(437, 423), 861, 859);
            object value = NetworkProbe.ConvertItem<g.ItemHandler, TextValue>(StringDecoder.ResolveHandler('̱', '̗'), downloader.Prefix, 410, 471);
            Flag isText = LookupException.ToFlag(value is TextValue, 734, 735);
            // The header is added only when the converted Prefix is text and passes the k check.
            Flag hasValue = ControlHost.EvaluateCondition(isText, '\u0004', 77)
                ? isText
                : isText & !(value as TextValue).ConvertTo(StringDecryptor.DecodeString(8, 331856304, 12L, null));
            if ((bool)hasValue)
                session.AddPair(ConfigStore.ResolveString(4, 1470443610, null), (string)(TextValue)value);
        }

        /// <summary>
        /// Empty on purpose, so it can be used where a handler with this signature is expected and
        /// no request changes are wanted.
        /// </summary>
        internal static void DoNothing(ResourceBase session, Downloader downloader)
        {
        }

        internal static void LoadEntries(ElementSerializer serializer)
        {
            // Locking on the type object serializes all loads in the process, including any other
            // code that locks on the same type.
            lock (typeof(DownloadViews))
            {
                Context2 context = null;
                try
                {
                    int skippedLines = 0;
                    context = new Context2(ServiceEndpoints.NameC);
                    context.d = true;
                    if (ProcessingService.IsValid<Context2>(context, '·', 907))
                    {
                        object path = ObjectConverters.CastEntry<string>(ObjectConverters.ReadText<Context2>(context, 'ȫ', 606), 'õ', '\u0084');
                        TrackedList<TextValue> lines = new TrackedList<TextValue>();
                        if (path != null)
                        {
                            IChunkReader stream = new IChunkReader(DesignSurface.EntryComparer.ToStringKey<TextValue>((TextValue)path, 388, 470));
                            IComparableSource reader = new IComparableSource(stream);
                            object line = MainForm.Produce<IComparableSource>(reader, 'Ύ', 899);
                            int lineNumber = 0;
                            while (line is TextValue)
                            {
                                lineNumber++;
                                // skippedLines is 0, so every line read is kept. Raising it skips
                                // that many leading lines.
                                if (lineNumber > skippedLines)
                                    lines.AddItem(line as TextValue);
                                line = MainForm.Produce<IComparableSource>(reader, 'j', 103);
                            }
                            LookupException.Pulse<IComparableSource>(reader, 'Ł', 299);
                            StringDecoder.RunCycle<IChunkReader>(stream, 'ǘ', 449);
                        }

                        TrackedList<TrackedList<Lease>> groups = new TrackedList<TrackedList<Lease>>();
                        TrackedList<Lease> group = new TrackedList<Lease>();
                        int lastId = -1;
                        foreach (TextValue entry in lines)
                        {
                            // Each line must split into at least eight fields: id, revision,
                            // start, end, created, expires, size and key. A shorter line throws,
                            // and the catch below abandons the whole load.
                            TextValue[] parts = BrowserHelpers2.LoadNodes<TextValue, string>(entry, Helpers.LookupTable.DecodeText(typeof(@is), 0, 969720063), 1023, 'ω');
                            int id = StringDecryptor.ComputeIndex<TextValue>(parts[0], 'Ʈ', 445);
                            int revision = StringDecryptor.ComputeIndex<TextValue>(parts[1], 'Ȭ', 575);
                            long start = MainForm2.PageSpec.ReadLong<TextValue>(parts[2], 33, 'e');
                            long end = MainForm2.PageSpec.ReadLong<TextValue>(parts[3], 940, 'Ϩ');
                            long created = MainForm2.PageSpec.ReadLong<TextValue>(parts[4], 622, 'Ȫ');
                            long expires = MainForm2.PageSpec.ReadLong<TextValue>(parts[5], 16, 'T');
                            long size = MainForm2.PageSpec.ReadLong<TextValue>(parts[6], 265, 'ō');
                            TextValue key = parts[7];

                            object row = serializer.ReadRow(id);
                            Downloader target = row as Downloader;
                            if (target == null)
                                continue;
                            // A row whose key is not found in the target's Tooltip is dropped.
                            // When Tooltip is null, every row for an existing download is kept.
                            if ((object)target.Tooltip != null && PlaybackControl.ResolveIndex<TextValue, TextValue>(target.Tooltip, key, '\u0090', 133) < 0)
                                continue;

                            // Rows are grouped by consecutive id only. If lines for one id are not
                            // adjacent, a second group is started for it, and its size is saved
                            // again.
                            if (id != lastId)
                            {
                                lastId = id;
                                // The total size is recorded once per group, taken from the first
                                // row of that id.
                                serializer.SaveNumber(id, size);
                                group = new TrackedList<Lease>();
                                groups.AddItem(group);
                            }
                            Lease lease = new Lease(start, end, created, expires);
                            lease.Revision = revision;
                            // Attempts carries the download id here, not a retry count. The
                            // restore loop below reads it back as the id.
                            lease.Attempts = id;
                            group.AddItem(lease);
                        }

                        foreach (TrackedList<Lease> leases in groups)
                        {
                            serializer.ReadIndex(leases[0].Attempts);
                            // Every lease in a group shares the same id (stored in Attempts), so
                            // the first lease names the download for the whole group.
                            serializer.WriteRanges(leases[0].Attempts, leases);
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // If the Context2 constructor throws, context is still null and this call
                    // raises from the finally block.
                    context.j();
                }
            }
        }

        internal static int MapFlagsCode(int kind)
        {
            // Any kind outside 1 to 3 returns 0.
            int code = 0;
            if (kind == 1)
                code = MessageHandler.GetEnumValue<Enum>(Downloader.Cursor3.Start, 488, 401);
            else if (kind == 2)
                code = MessageHandler.GetEnumValue<Enum>(Downloader.Cursor3.Update, 985, 928);
            else if (kind == 3)
                code = ErrorLogger.q(Downloader.Cursor3.Verify);
            return code;
        }

        internal static int MapStatusCode(int kind)
        {
            int code = 0;
            if (kind == 1)
                code = MessageHandler.GetEnumValue<Enum>(HttpSession.ReadMode.Default, 714, 691);
            else if (kind == 2)
                code = MessageHandler.GetEnumValue<Enum>(HttpSession.ReadMode.Read, 767, 646);
            else if (kind == 3)
                code = ErrorLogger.q(HttpSession.ReadMode.Write);
            return code;
        }

        internal static int MapKindCode(int kind)
        {
            int code = 0;
            // Kinds 1 and 2 both map to Sequential. Only kind 3 gives Threaded.
            if (kind == 1)
                code = MessageHandler.GetEnumValue<Enum>(Downloader.DownloadMode.Sequential, 351, 294);
            else if (kind == 2)
                code = MessageHandler.GetEnumValue<Enum>(Downloader.DownloadMode.Sequential, 789, 876);
            else if (kind == 3)
                code = ErrorLogger.q(Downloader.DownloadMode.Threaded);
            return code;
        }

        internal static Flag EvaluateFlag(int kind)
        {
            // Any kind other than 2 or 3 yields false.
            Flag result = LookupException.ToFlag(false, 434, 435);
            if (kind == 1)
                result = LookupException.ToFlag(false, 668, 669);
            else if (kind == 2)
                result = LookupException.ToFlag(true, 777, 776);
            else if (kind == 3)
                result = (Flag)true;
            return result;
        }

        internal static void RunPipeline(ResourceBase session, Downloader downloader, DownloadTask task)
        {
            Flag hasTitle = LookupException.ToFlag((object)downloader.Title != null, 430, 431);
            Flag useTitle = ControlHost.EvaluateCondition(hasTitle, 'ł', 267)
                ? hasTitle
                : ResponseHelper.IntersectBits(hasTitle, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(downloader.Title, StringDecryptor.DecodeString(7, 331856319, 5L, null), 776, 869), 'ĥ', 'č'), 513, 'ȗ');
            // With a posted body, SerializeEntry sets its own agent. Otherwise a fixed agent is
            // set here instead.
            if (TextLoader.CheckFlag(useTitle, 'Ϝ', 'ϰ'))
                SerializeEntry(session, downloader);
            else
                session.SetUserAgent(StringTable.DecodeTypedEntry(7, typeof(PlaybackControl.PlayerStateException), 968263942));
            // Streaming is turned off after the body is written and before the remaining headers
            // are added, in the same order as RenderEntry.
            session.SetAllowStreaming(false);
            WriteEntries(session, downloader);
            WriteCaption(session, downloader);
            session.SetUseCookies(true);
            // BaseToggle takes precedence. CollectStrings runs only when BaseToggle is false and
            // LogFlagH is set.
            if ((bool)ServiceEndpoints.BaseToggle)
                WriteSection(session, downloader, task);
            else if (ServiceEndpoints.LogFlagH)
                CollectStrings(session, downloader, task);
        }

        public static void WriteCaption(ResourceBase session, Downloader downloader)
        {
            // No Gateway means no extra header is added.
            if ((object)downloader.Gateway == null)
                return;
            session.AddHeader(StringDecoder.DecodeString(null, 0, 1746457899), DesignSurface.EntryComparer.ToStringKey<TextValue>(downloader.Gateway, 159, 205));
        }

        private static void WriteSection(ResourceBase session, Downloader downloader, DownloadTask task)
        {
            // Read mode, or an unset (zero) mode, is applied as given with the second argument
            // true. Only Write mode goes on to the per-segment choice.
            if (downloader.Logger == HttpSession.ReadMode.Read || (int)downloader.Logger == 0)
            {
                session.ApplyMode(downloader.Logger, true);
                return;
            }
            if (downloader.Logger != HttpSession.ReadMode.Write)
                return;
            // In Write mode with no task, Default is used. Even segment indexes get Default and
            // odd ones get Read, so adjacent segments alternate. A negative odd index gives -1 for
            // % 2 and matches neither branch, so no mode is applied.
            if (task == null)
                session.ApplyMode(HttpSession.ReadMode.Default, false);
            else if (task.SegmentIndex % 2 == 0)
                session.ApplyMode(HttpSession.ReadMode.Default, false);
            else if (task.SegmentIndex % 2 == 1)
                session.ApplyMode(HttpSession.ReadMode.Read, false);
        }
    }
}
