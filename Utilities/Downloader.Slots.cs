/*
 * Applies a change of the downloader's content-kind state and keeps its connection slots in step
 * with it. Under a lock on the instance, Sessions picks a branch for the new kind: it may clear or
 * set the Ready flag, release every slot's connection through ResetSlots, and build a notification
 * message. It then stores the new Mode, persists it, may show a notice, calls UpdateMode to
 * trigger a reload, may schedule a timer and refreshes. ResetSlots and UpdateMode are called only
 * from within Sessions, so they run under the same lock.
 */
using System;
using y;
using ContentKind = Utilities.ErrorCodes2.ContentKind;

namespace Utilities
{
    internal sealed partial class Downloader
    {
        /// <summary>
        /// Counts entries that are busy and redirected while not complete, not cancelled and not
        /// stop-requested. A null array gives 0, and null entries are skipped; with three entries
        /// where only one has that exact flag mix, the result is 1.
        /// </summary>
        private int CountFailedSlots()
        {
            int count = 0;
            if (this.Entries == null)
            {
                return count;
            }
            for (int i = 0; i < this.Entries.Length; i++)
            {
                if (this.Entries[i] == null)
                {
                    continue;
                }
                if (!this.Entries[i].IsComplete && this.Entries[i].IsBusy && !this.Entries[i].IsCancelled && this.Entries[i].IsRedirected && !this.Entries[i].IsStopRequested)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Moves the downloader to the given content kind; notify lets the change raise a user
        /// notice, subject to the further checks near the end.
        /// </summary>
        internal void Sessions(ContentKind state, Flag notify)
        {
            // The whole transition runs under the instance monitor, so Mode, Ready and the slot
            // state change together for any other code that locks this instance.
            lock (this)
            {
                // Only the Document kind fills prefix; for every other kind it stays null and is
                // passed as null into CombineValues below.
                object prefix = null;
                object message = null;
                if (state == ContentKind.Document)
                {
                    prefix = RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, 'ɐ', 'ɉ'), PayloadHelpers.ResourceIds.ResourceIdV, 447, 'Ǩ'), MainForm2.DecodeString(1857159910, 3, 25, typeof(TextAnchor)), 519, 'Ȳ');
                    // When buffered, the prefix built just above is replaced rather than extended.
                    if (this.Buffered)
                    {
                        prefix = RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, '°', '©'), ResourceLoader4.ResourceIds.ResourceIdYn, 307, 'Ť'), MainForm2.DecodeString(1857159908, 1, 27, typeof(DownloadViews)), 419, 'Ɩ');
                    }
                    message = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(3, 331856315, 14L, null), 'ϛ', 'Ϊ');
                }
                else if (this.Guard.HasValue)
                {
                    // Reached only for kinds other than Document when Guard has a value: outside
                    // the Threaded stage the method returns at once, leaving Mode, Ready and the
                    // slots untouched.
                    if (this.Stage != DownloadMode.Threaded)
                    {
                        return;
                    }
                    this.Ready = (Flag)false;
                    // The counter is incremented and its text form persisted as an attribute
                    // before Refresh3, and the transition then goes on to the kind branches.
                    this.Depth2 = this.Depth2 + 1;
                    BindingCache.serializer.SaveAttribute(this, ElementSerializer.ContentAttribute, ObjectConverters.CastEntry<string>(ResponseHolder.ToText<object>((object)this.Depth2, 145, '÷'), 'ĩ', 'Ř'));
                    this.Refresh3();
                }

                // Each branch below builds the message from prefix, a host-derived item and a
                // per-kind suffix; some branches also set Ready or release slots.
                if (state == ContentKind.Video)
                {
                    message = RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(prefix as TextValue, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, 'ʻ', 'ʢ'), ResourceLoader4.ResourceIds.ResourceIdOc, 119, ' '), 769, 809), StringDecoder.DecodeString(null, 3, 1746457901), 508, 'ǉ');
                    this.Ready = (Flag)true;
                }
                else if (state == ContentKind.Audio)
                {
                    message = RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(prefix as TextValue, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, 'ħ', 'ľ'), ResourceLoader4.ResourceIds.ResourceIdVw, 280, 'ŏ'), 669, 693), StringDecoder.DecodeString(null, 4, 1746457898), 426, 'Ɵ');
                }
                else if (state == ContentKind.Text || state == ContentKind.Script)
                {
                    this.Ready = (Flag)false;
                    if (state == ContentKind.Text)
                    {
                        this.ResetSlots();
                    }
                    message = RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(prefix as TextValue, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, 'Ī', 'ĳ'), ResourceLoader4.ResourceIds.ResourceIdAq, 158, 'É'), 301, 261), StringDecoder.DecodeString(null, 1, 1746457903), 616, 'ɝ');
                }
                else if (state == ContentKind.Xml)
                {
                    message = RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(prefix as TextValue, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, '4', '-'), ResourceLoader4.ResourceIds.ResourceIdOq, 775, '͐'), 973, 997), StringDecoder.DecodeString(null, 0, 1746457902), 788, '̡');
                    this.Ready = (Flag)true;
                }
                else if (state == ContentKind.Archive)
                {
                    this.Ready = (Flag)false;
                    this.ResetSlots();
                    message = RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(prefix as TextValue, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, 'Ό', 'Ε'), ResourceLoader4.ResourceIds.ResourceIdUi, 352, 'ķ'), 846, 870), StringDecoder.DecodeString(null, 2, 1746457900), 502, 'ǃ');
                }
                else if (state == ContentKind.Json)
                {
                    this.Ready = (Flag)false;
                    this.ResetSlots();
                    // The extra Reset happens only in the Threaded stage and after the connections
                    // have already been released.
                    if (this.Stage == DownloadMode.Threaded)
                    {
                        StringDecryptor.Reset(this);
                    }
                    message = RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(prefix as TextValue, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, 'ċ', 'Ē'), ResourceLoader4.ResourceIds.ResourceIdSs, 23, '@'), 588, 612), StringDecoder.DecodeString(null, 4, 1746457898), 171, '\u009E');
                }
                else if (state == ContentKind.Css)
                {
                    this.Ready = (Flag)false;
                    message = RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(prefix as TextValue, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, 'ͻ', '͢'), ResourceLoader4.ResourceIds.ResourceIdSe, 691, 'ˤ'), 224, 200), StringDecoder.DecodeString(null, 8, 1746457894), 757, 'ˀ');
                }
                else if (state == ContentKind.Document)
                {
                    // For Document, Ready mirrors Paused: true when paused, false otherwise.
                    if (this.Paused)
                    {
                        this.Ready = (Flag)true;
                    }
                    else
                    {
                        this.Ready = (Flag)false;
                    }
                    this.ResetSlots();
                    message = RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(prefix as TextValue, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Host, 'ƈ', 'Ƒ'), ResourceLoader4.ResourceIds.ResourceIdBu, 915, 'τ'), 565, 541), StringDecoder.DecodeString(null, 3, 1746457901), 938, 'Ο');
                }
                else if (state == ContentKind.Icon)
                {
                    // Icon is a short path: it clears Ready, persists the state if Active and
                    // returns, so Mode is not updated and no refresh, notice or timer follows.
                    this.Ready = (Flag)false;
                    if (this.Active)
                    {
                        BindingCache.serializer.SaveChild(this, MessageHandler.GetEnumValue<Enum>((Enum)state, 288, 345));
                    }
                    return;
                }

                // With Cursor at -1 and the downloader Active, the index is resolved first; any
                // exception is logged and swallowed so the state change still completes.
                if ((Flag)(this.Cursor == -1) && this.Active)
                {
                    try
                    {
                        this.ResolveIndex();
                    }
                    catch (Exception ex)
                    {
                        RequestValidator.LogException<Exception>(ex, 355, 260);
                    }
                }
                // The old kind is captured before the overwrite so the notice check can tell a
                // real change from a repeat of the same kind.
                ContentKind previous = this.Mode;
                this.Mode = state;
                Bootstrap.Apply(this.Host, this.Cursor);
                // A notice needs all four conditions: notify requested, Sequential stage, host
                // allowing change notices, and a kind different from the previous one.
                if (notify && (Flag)(this.Stage == DownloadMode.Sequential) && MainForm2.NotifyOnChange(this.Host) && (Flag)(previous != state))
                {
                    if (state == ContentKind.Audio || state == ContentKind.Archive || state == ContentKind.Text)
                    {
                        // Only Audio, Archive and Text can notify, each with its own host opt-out;
                        // for example, Audio with its notice switched off shows nothing even on a
                        // real change.
                        if ((!MainForm2.IsAudioNoticeOff(this.Host) && (Flag)(state == ContentKind.Audio)) || (!MainForm2.IsArchiveNoticeOff(this.Host) && (Flag)(state == ContentKind.Archive)) || (!MainForm2.IsTextNoticeOff(this.Host) && (Flag)(state == ContentKind.Text)))
                        {
                            this.UpdateNotification((TextValue)message, (Flag)false, (Flag)true, (Flag)true, (Flag)true, (Flag)true);
                        }
                    }
                }
                if (this.Active)
                {
                    // The state is persisted as a code only while Active, matching the Icon path
                    // above.
                    BindingCache.serializer.SaveChild(this, ErrorLogger.ToCode((Enum)state));
                }
                // UpdateMode reads Mode, so it must run after the assignment above.
                this.UpdateMode();
                if (MainForm2.AutoScheduleEnabled(this.Host))
                {
                    // Document and Video schedule the timer only when the host's timer is enabled,
                    // while Text schedules it whenever auto-scheduling is on.
                    if ((Flag)(state == ContentKind.Document || state == ContentKind.Video) && MainForm2.TimerEnabled(this.Host))
                    {
                        DownloadViews.ScheduleTimer(this.Host);
                    }
                    else if (state == ContentKind.Text)
                    {
                        DownloadViews.ScheduleTimer(this.Host);
                    }
                }
                this.Refresh(false);
            }
        }

        /// <summary>
        /// Releases each entry's connection, then clears the label and zeroes Ratio and Limit; the
        /// entries themselves stay in the array and keep their Connection references.
        /// </summary>
        private void ResetSlots()
        {
            if (this.Entries != null)
            {
                for (int i = 0; i < this.Entries.Length; i++)
                {
                    if (this.Entries[i] == null || this.Entries[i].Connection == null)
                    {
                        continue;
                    }
                    // The exception handling is per entry, so a connection that throws on disposal
                    // does not stop the remaining ones from being released.
                    try
                    {
                        if (this.Entries[i].Connection != null)
                        {
                            this.Entries[i].Connection.DisposeResources();
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            // These resets run even when Entries is null.
            this.Label2 = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(2, 331856314, 15L, null), '\r', '|');
            this.Ratio = 0;
            this.Limit = 0;
        }

        /// <summary>
        /// Triggers a load for the owner and marks the instance dirty, but only for the Text, Json,
        /// Archive and Document kinds and only when IsEnabled3 is set.
        /// </summary>
        private void UpdateMode()
        {
            if (Mode == ContentKind.Text || Mode == ContentKind.Json || Mode == ContentKind.Archive || Mode == ContentKind.Document)
            {
                if (IsEnabled3)
                {
                    ResourceCache.RunLoad(ResolveOwner());
                    IsDirty = (Flag)true;
                }
            }
        }
    }
}
