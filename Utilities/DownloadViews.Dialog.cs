/*
 * Static helpers for a download dialog. They check entered text against four toggles and three
 * prefixes, switch per-slot bound items on or off from each entry's state, and build the dialog
 * with its commit, release and close handlers held by one CommitHandlers object. They also turn a
 * downloader's byte counts into a single percentage or a table of per-segment range records. Both
 * item loops run to ServiceEndpoints.FooterSize, so the items array must hold at least that many
 * elements, and ApplyCountLimit caps its count at the same size.
 */
#region using

using System;
using System.Windows.Forms;
using g;
using y;

#endregion

namespace Utilities {
    internal sealed partial class DownloadViews {
        /// <summary>
        /// Returns true as soon as any of the four toggles lets its check pass. Otherwise the text
        /// is lower-cased and checked for three prefixes in turn; each match shows its own message. Any other
        /// text shows a general alert that includes it. Every failing path returns false.
        /// </summary>
        internal static Flag ValidateOperand(Context context, TextValue text) {
            // When EvaluateCondition holds for the toggle, the toggle itself is kept. Otherwise it
            // goes through IntersectBits with the flag built from validating the fetched payload
            // against a decoded string. The next three toggles repeat this pattern with their own
            // strings.
            Flag toggle = ServiceEndpoints.FooterToggleN;
            Flag allowed = ControlHost.EvaluateCondition(toggle, 'ƀ', 457)
                ? toggle
                : ResponseHelper.IntersectBits(toggle, LookupException.ToFlag(ObjectConverters.ValidateTarget<string, TextValue>(MessageHandler.FetchPayload<TextValue>(text, 529, 627), StringDecoder.DecodeString(null, 6, 1746458394), '\u0090', 249), 197, 196), 383, 'ũ');
            // The first toggle whose check passes returns true at once, so the later toggles and
            // all prefix checks are skipped; the order of these blocks decides which check wins.
            if (TextLoader.CheckFlag(allowed, '\u0091', '½'))
                return LookupException.ToFlag(true, 117, 116);

            // Second toggle, same keep-or-intersect shape as the first.
            toggle = ServiceEndpoints.QuaternaryToggle;
            allowed = ControlHost.EvaluateCondition(toggle, '͘', 785)
                ? toggle
                : ResponseHelper.IntersectBits(toggle, LookupException.ToFlag(ObjectConverters.ValidateTarget<string, TextValue>(MessageHandler.FetchPayload<TextValue>(text, 360, 266), StringTable.DecodeEntry('\u0095', '\u0098', 1811720799, 5), '̙', 880), 663, 662), 56, '.');
            if (TextLoader.CheckFlag(allowed, 'ː', '˼'))
                return LookupException.ToFlag(true, 622, 623);

            toggle = ServiceEndpoints.FooterToggleO;
            allowed = ControlHost.EvaluateCondition(toggle, 'ʰ', 761)
                ? toggle
                : ResponseHelper.IntersectBits(toggle, LookupException.ToFlag(ObjectConverters.ValidateTarget<string, TextValue>(MessageHandler.FetchPayload<TextValue>(text, 220, 190), MainForm2.DecodeString(1857159961, 7, 22, typeof(FormBuilder.SaveHandler)), 'ϙ', 944), 863, 862), 444, 'ƪ');
            if (TextLoader.CheckFlag(allowed, 'Ƶ', 'ƙ'))
                return LookupException.ToFlag(true, 340, 341);

            toggle = ServiceEndpoints.FooterToggleP;
            allowed = ControlHost.EvaluateCondition(toggle, 'ǭ', 420)
                ? toggle
                : ResponseHelper.IntersectBits(toggle, LookupException.ToFlag(ObjectConverters.ValidateTarget<string, TextValue>(MessageHandler.FetchPayload<TextValue>(text, 51, 81), Helpers.LookupTable.DecodeText(typeof(ControlHelpers2), 1, 969719991), '\u000F', 102), 465, 464), 641, 'ʗ');
            if (TextLoader.CheckFlag(allowed, '\'', '\u000B'))
                return (Flag)true;

            // Prefixes are tried in order on the lower-cased text and the first match wins. Each
            // match shows its own resource message through HookSave and returns false without
            // reaching the general alert below.
            if (text.LowerCase().StartsWithText(MainForm2.DecodeString(1857159961, 7, 30, typeof(OptionsPage)))) {
                FormBuilder.HookSave(context, context.t().b(ResourceLoader4.ResourceIds.um));
                return (Flag)false;
            }

            if (text.LowerCase().StartsWithText(Helpers.LookupTable.DecodeText(typeof(DownloadViews.ItemMarker), 7, 969719985))) {
                FormBuilder.HookSave(context, context.t().b(ResourceLoader4.ResourceIds.uf));
                return (Flag)false;
            }

            if (text.LowerCase().StartsWithText(StringTable.DecodeEntry('\u008C', '^', 1811720792, 2))) {
                FormBuilder.HookSave(context, context.t().b(ResourceLoader4.ResourceIds.kj));
                return (Flag)false;
            }

            // The alert joins a resource string, the text as passed in (not lower-cased) and a
            // decoded suffix.
            FormBuilder.ShowAlert(context, context.t().b(ResourceLoader4.ResourceIds.pg) + text + ConnectionPolicy.BuildText(7, 7, 847214420));
            return (Flag)false;
        }

        /// <summary>
        /// Each of the first FooterSize items gets CommandGroup.e when enabled passes and
        /// CommandGroup.u otherwise, while master gets the other of the two values after the loop.
        /// </summary>
        internal static void ApplyStateToItems(Downloader downloader, Flag enabled, IBindable[] items, IBindable master, CommandOwner owner) {
            for (int index = 0; index < ServiceEndpoints.FooterSize; index++) {
                if (TextLoader.CheckFlag(enabled, '¾', '\u0092'))
                    ValueHelpers.ProcessItem<IBindable>(items[index], CommandGroup.e, 662, 649);
                else
                    ValueHelpers.ProcessItem<IBindable>(items[index], CommandGroup.u, 922, 901);
            }

            if (TextLoader.CheckFlag(enabled, 'ʛ', 'ʷ'))
                master.lb(CommandGroup.u);
            else
                master.lb(CommandGroup.e);
        }

        internal static void RefreshItemStates(Downloader downloader, IBindable[] items, CommandOwner owner) {
            // The downloader's Label2 is written to owner before any slot is refreshed.
            ResponseHelper.WriteText<CommandOwner, string>(owner, DesignSurface.EntryComparer.ToStringKey<TextValue>(downloader.Label2, 972, 926), 629, 561);
            for (int index = 0; index < ServiceEndpoints.FooterSize; index++) {
                // A slot past the end of Entries, or one holding null, counts as absent, so
                // Entries may be shorter than FooterSize.
                bool exists = index < downloader.Entries.Length && (object)downloader.Entries[index] != null;
                Flag present = LookupException.ToFlag(exists, 877, 876);
                // showProgress is built through the same keep-or-intersect pattern as in
                // ValidateOperand, folding in IsBusy, then the negated IsCancelled, then the
                // negated IsStopRequested.
                Flag active = ControlHost.EvaluateCondition(present, 'ǁ', 392)
                    ? present
                    : ResponseHelper.IntersectBits(present, downloader.Entries[index].IsBusy, 865, 'ͷ');
                Flag running = ControlHost.EvaluateCondition(active, 'Ϊ', 995)
                    ? active
                    : ResponseHelper.IntersectBits(active, ProcessingService.Negate(downloader.Entries[index].IsCancelled, '͒', 'ͺ'), 266, 'Ĝ');
                Flag showProgress = ControlHost.EvaluateCondition(running, 'Ʒ', 510)
                    ? running
                    : ResponseHelper.IntersectBits(running, ProcessingService.Negate(downloader.Entries[index].IsStopRequested, 'Ý', 'õ'), 179, '¥');

                // When the check fails, the item gets CommandGroup.e and a Bounds with ratio 0f,
                // and the loop moves to the next slot.
                if (!TextLoader.CheckFlag(showProgress, 'Ď', 'Ģ')) {
                    items[index].lb(CommandGroup.e);
                    items[index].lw(new Bounds(0, Bounds.n, 0f));
                    continue;
                }

                // The ratio is the entry's span (RangeEnd minus ResumeOffset) over ContentLength.
                // For example, RangeEnd 750, ResumeOffset 500 and length 1000 give 0.25. A zero
                // length skips the binding, since the float division would give infinity or NaN.
                if (downloader.ContentLength != 0L) {
                    float span = downloader.Entries[index].RangeEnd - downloader.Entries[index].ResumeOffset;
                    float total = downloader.ContentLength;
                    float ratio = span / total;
                    ConfigStore.BindItem<Bounds, IBindable>(items[index], new Bounds(0, Bounds.n, ratio), 474, 389);
                }

                ValueHelpers.ProcessItem<IBindable>(items[index], CommandGroup.u, 760, 743);
                // Archive mode sends a fixed notification with 100 and skips the busy and progress
                // step below.
                if (downloader.Mode == ErrorCodes2.ContentKind.Archive) {
                    HttpHelpers.DispatchNotification<IBindable>(items[index], 100, '~', 69);
                    continue;
                }

                Flag retrying = downloader.Entries[index].IsRetrying;
                // The item shows as busy when IsRetrying holds. If EvaluateCondition does not hold
                // for it, IsSkipping is OR'd in as well.
                Flag showBusy = ControlHost.EvaluateCondition(retrying, 'ʃ', 713)
                    ? retrying
                    : retrying | downloader.Entries[index].IsSkipping;
                if ((bool)showBusy) {
                    items[index].lk(true);
                } else {
                    items[index].lk(false);
                    // Only a slot that is not busy gets the value returned by UpdateProgress.
                    items[index].ly(downloader.Entries[index].UpdateProgress());
                }
            }
        }

        /// <summary>
        /// The CommitHandlers instance carries the downloader, the built control and the
        /// FormControl. Its Commit, Release and OnClosed methods are bound as delegates, so the
        /// handlers act on this one shared state.
        /// </summary>
        public static void InitializeDialog(Downloader downloader, HostContext hostContext, TransferHandler handler) {
            var state = new CommitHandlers();
            state.Value = downloader;
            state.Control = new Component2.bv((Context)hostContext).ly();

            state.Result = new FormControl((Context)hostContext);
            new IControlHost((Context)hostContext);
            // The FormControl is attached to the control before its text, prefix value, flag and
            // group are applied.
            ControlHost.AttachControl<System.Windows.Forms.Control, Component2>(state.Control, state.Result, 'ǂ', 489);

            UserSettings.SendToTarget<Disposable, TextValue>(state.Control, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(hostContext, 'ͺ', 'ͣ'), ResourceLoader4.ResourceIds.yc, 177, 'æ'), 965, 919);
            Helpers.ConfigureTarget<FormControl, ColumnKey>(state.Result, ResponseHolder.CastToNode<TextValue>(state.Value.Prefix, 240, 249), '\u0086', 175);
            ValueHelpers.ApplyFlag<FormControl>(state.Result, true, 'ɏ', 596);
            TabLayoutHost.ApplyValue<FormControl>(state.Result, CommandGroup.u, 957, 'Ψ');

            // Commit and Release are wired to two separate actions on the control, each with its
            // own label resource.
            state.Control.f(Disposable.c, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(hostContext, 'Á', 'Ø'), PayloadHelpers.ResourceIds.ResourceIdTt, 245, '¢'), new EventBinding.ActionTask(new Action<object>(state.Commit)));
            state.Control.f(Disposable.l, ((Context)hostContext).t().b(PayloadHelpers.ResourceIds.ResourceIdVx), new EventBinding.ActionTask(new Action<object>(state.Release)));

            ((Disposable)state.Control).aa(new EventBinding.bg(new System.Windows.Forms.FormClosedEventHandler(state.OnClosed)));
            // These two closing calls run only after every handler above is attached.
            state.Control.qd(false);
            ((HostContext)state.Control).ff();
        }

        /// <summary>
        /// A null downloader gives null rather than an empty table. The cases are tried in order:
        /// tracked, archive, then useTotal false, then per-entry and deferred records. Each of the
        /// first three returns a single record keyed 0.
        /// </summary>
        internal static DictionaryStore<int, Record> BuildPercentageTable(Downloader downloader, Flag useTotal) {
            if (downloader == null)
                return null;

            var table = new DictionaryStore<int, Record>();
            // A tracked download reports one record from bytes read, ignoring segments; an unknown
            // size gives 0, as in ComputePercent.
            if (TextLoader.CheckFlag(downloader.IsTracked, '\u0095', '¹')) {
                // Percentages truncate. For example, BytesRead 250 of 1000 gives 25, and 999 of
                // 1000 gives 99.
                int percent = downloader.ContentLength == 0L ? 0 : (int)((double)downloader.BytesRead / (double)downloader.ContentLength * 100d);
                table.Set(0, CreateStatusRecord(0, percent, AdapterCategory.Failed));
                return table;
            }

            // Archive mode always reports one full 0 to 100 record.
            if (downloader.Mode == ErrorCodes2.ContentKind.Archive) {
                table.Set(0, CreateStatusRecord(0, 100, AdapterCategory.Failed));
                return table;
            }

            // With useTotal false, ActiveCount over ContentLength gives the single percentage.
            if (TextLoader.CheckFlag(ProcessingService.Negate(useTotal, 'ɂ', 'ɪ'), 'Δ', 'θ')) {
                int percent = downloader.ContentLength == 0L ? 0 : (int)((double)downloader.ActiveCount / (double)downloader.ContentLength * 100d);
                table.Set(0, CreateStatusRecord(0, percent, AdapterCategory.Failed));
                return table;
            }

            if (downloader.Entries != null) {
                for (int index = 0; index < downloader.Entries.Length; index++) {
                    DownloadTask entry = downloader.Entries[index];
                    // Null entries are skipped, and so is every entry when ContentLength is 0,
                    // which avoids a division by zero.
                    if ((object)entry == null || downloader.ContentLength == 0L)
                        continue;

                    // For example, with ContentLength 1000, ResumeOffset 500 and BytesDone 250,
                    // start is 50 and end is 75.
                    int start = (int)((float)entry.ResumeOffset / (float)downloader.ContentLength * 100f);
                    int end = (int)((float)(entry.ResumeOffset + entry.BytesDone) / (float)downloader.ContentLength * 100f);
                    // An entry is skipped when the table already holds a key equal to its start
                    // percentage; records themselves are stored under the entry index.
                    if (table.ContainsKey(start))
                        continue;

                    // The category stays Failed unless the redirected, not-completed and
                    // not-stop-requested chain passes, in which case entry.GetResult() supplies
                    // it.
                    AdapterCategory state = AdapterCategory.Failed;
                    Flag redirected = entry.IsRedirected;
                    Flag pending = ControlHost.EvaluateCondition(redirected, 'ʜ', 725)
                        ? redirected
                        : ResponseHelper.IntersectBits(redirected, ProcessingService.Negate(entry.GetCompleted(), '́', '̩'), 616, 'ɾ');
                    Flag running = ControlHost.EvaluateCondition(pending, 'r', 59)
                        ? pending
                        : ResponseHelper.IntersectBits(pending, ProcessingService.Negate(entry.IsStopRequested, 'ϵ', 'ϝ'), 1013, 'ϣ');
                    if (TextLoader.CheckFlag(running, 'ȃ', 'ȯ'))
                        state = entry.GetResult();

                    table.Set(index, CreateStatusRecord(start, end, state));
                }
            }

            // For each of Level slots, one lease is taken while the walker still has items. Slots
            // with no lease, or a zero ContentLength, add nothing.
            if ((object)downloader.Deferred != null) {
                var leases = downloader.Deferred.GetWalker();
                for (int slot = 0; slot < downloader.Level; slot++) {
                    Lease lease = null;
                    if (leases.HasMoreItems())
                        lease = (Lease)leases.TakeNext();
                    if (lease == null || downloader.ContentLength == 0L)
                        continue;

                    // The range runs from Expires to Expires plus Created. A zero-width range, or
                    // a start already present as a key, is skipped, and the record is stored under
                    // the slot number.
                    int start = (int)((float)lease.Expires / (float)downloader.ContentLength * 100f);
                    int end = (int)((float)(lease.Expires + lease.Created) / (float)downloader.ContentLength * 100f);
                    if (start == end || table.ContainsKey(start))
                        continue;

                    table.Set(slot, CreateStatusRecord(start, end, AdapterCategory.Failed));
                }
            }

            return table;
        }

        /// <summary>
        /// The record holds three entries under decoded keys: the boxed from value, the boxed to
        /// value and the category.
        /// </summary>
        public static Record CreateStatusRecord(int from, int to, AdapterCategory category) {
            Record record = new Record();
            ((DictionaryStore<TextValue, object>)record).AddItem(ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(Lookup), 2, 969719903), 'ƃ', 'ǲ'), (object)from);
            ((DictionaryStore<TextValue, object>)record).AddItem(ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(8, typeof(FormBuilder.StartHandler), 968264746), '̌', 'ͽ'), (object)to);
            ((DictionaryStore<TextValue, object>)record).AddItem((TextValue)StringTable.DecodeEntry('U', 'ä', 1811722171, 5), (object)category);
            return record;
        }

        /// <summary>
        /// A null downloader or zero ContentLength returns 0 before any division. Unlike
        /// BuildPercentageTable, a null downloader gives 0 here rather than null.
        /// </summary>
        internal static int ComputePercent(Downloader downloader, Flag useTotal) {
            int percent = 0;
            if (downloader == null || downloader.ContentLength == 0L)
                return 0;

            // The cases are tried in priority order: tracked, Map mode using Cursor2, Archive at
            // 100, then ActiveCount when useTotal is false. With useTotal true and none of the
            // others matching, the result stays 0.
            if (TextLoader.CheckFlag(downloader.IsTracked, 'Ð', 'ü'))
                percent = (int)((double)downloader.BytesRead / (double)downloader.ContentLength * 100d);
            else if (downloader.Mode == ErrorCodes2.ContentKind.Map)
                percent = (int)((double)ConfigStore.ToLong<ILongValue>(downloader.Cursor2, 288, 355) / (double)downloader.ContentLength * 100d);
            else if (downloader.Mode == ErrorCodes2.ContentKind.Archive)
                percent = 100;
            else if (TextLoader.CheckFlag(ProcessingService.Negate(useTotal, 'ƃ', 'ƫ'), 'ͣ', '\u034F'))
                percent = (int)((double)downloader.ActiveCount / (double)downloader.ContentLength * 100d);

            return percent;
        }

        internal static void ApplyCountLimit(Context context, Flag save) {
            // Nothing is counted or stored unless the CreateSaveAction check passes.
            if (TextLoader.CheckFlag(FormBuilder.CreateSaveAction(context, Accessor.vk), ']', 'q')) {
                int count = Delayer.d<ItemHandle>(Helpers.ValueComparer.CreateDefault('Ï', 235), 818, 890);
                // The count is capped at FooterSize. For example, with FooterSize 8 a count of 12
                // becomes 8.
                if (count >= ServiceEndpoints.FooterSize)
                    count = ServiceEndpoints.FooterSize;

                // Only when save passes is the capped count applied through SetConnections and
                // also kept as text in ServiceEndpoints.ImageHost.
                if (TextLoader.CheckFlag(save, '\u0086', 'ª')) {
                    MainForm2.SetConnections(context, count);
                    ServiceEndpoints.ImageHost = new TextValue(count.ToString());
                }
            }

            // The message is shown whether or not the count was applied.
            FormBuilder.ShowMessage(context, Accessor.vk);
        }
    }
}
