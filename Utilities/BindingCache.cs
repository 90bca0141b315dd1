using System;
using System.Collections.Generic;
using y;

namespace Utilities
{
    internal partial class BindingCache : CacheBase
    {
        /// <summary>
        /// Every command gets the base class's default result, whichever branch in ExecuteSteps
        /// handled it or if none matched.
        /// </summary>
        public override int ProcessRequest(Command command, int wParam, int lParam)
        {
            object step = StringDecryptor.FindNode<Command>(command, 'Ο', 982);
            object builder = NodeHandle.CreateToken<Command>(command, 'ŋ', 273);
            ExecuteSteps(step as TextValue, (Builder)builder);
            return base.DefaultResult;
        }

        /// <summary>
        /// Tries each command label in turn and runs only the first branch that matches. If nothing
        /// matches, nothing happens.
        /// </summary>
        private void ExecuteSteps(TextValue step, Builder builder)
        {
            if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(step, ServiceEndpoints.PathLabelA, 805, 840), '´', '\u0098'))
            {
                Refresh();
                LoadBindings(builder);
                return;
            }

            if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(step, ServiceEndpoints.PathLabelB, 347, 310), 'ȱ', 'ȝ'))
            {
                SendStopMessage();
                return;
            }

            if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(step, ServiceEndpoints.PathLabelC, 279, 378), '̦', '̊'))
            {
                // Adding needs both the backing store and the builder. Without either, the command
                // is dropped before the wait.
                if (backingStore == null || builder == null)
                {
                    return;
                }
                // This pauses the calling thread for the given interval before the new transfer's
                // fields are read, so the window stalls for that long.
                DelayHelpers.Wait(1000L, 455, 437);
                object path = RequestHelpers.ApplyTransform<Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(3, 331856233, 8L, null), '\u0085', 'ô'), 748, 697);
                object name = RequestHelpers.ApplyTransform<Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857160178, 4, 7, typeof(NetworkAdapterInfo)), 'Ϧ', 'Η'), 668, 713);
                Flag option = ProcessingService.Resolve<Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(Downloader.DecodeString(1L, 7, 568810031), 'Ȕ', 'ɥ'), 341, 351);
                // If the path field is missing, no entry is created. The name and option are
                // passed through unchecked.
                if (path is TextValue)
                {
                    CreateEntry(MainForm2.ToIndex(HttpHelpers.ResolveTarget<CacheBase>(backingStore, 913, 'ϵ')), path as TextValue, (TextValue)name, option);
                }
                return;
            }

            if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(step, ServiceEndpoints.PathLabelE, 796, 881), 'ɲ', 'ɞ'))
            {
                Refresh();
                // Refresh runs before the store check, so a save can still happen when no store is
                // set.
                if (backingStore == null)
                {
                    return;
                }
                Downloader session = FindSession(builder);
                if (session != null)
                {
                    WriteTree(session, MainForm2.ToIndex(HttpHelpers.ResolveTarget<CacheBase>(backingStore, 167, 'Ã')));
                }
                return;
            }

            if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(step, ServiceEndpoints.PathLabelD, 380, 273), 'Ǣ', 'ǎ'))
            {
                Refresh();
                if (backingStore == null)
                {
                    return;
                }
                object found = FindSession(builder);
                if (!(found is Downloader))
                {
                    return;
                }
                Downloader session = found as Downloader;
                Flag buffered = session.Buffered;
                // Short-circuit AND: when the first check settles the result, the session's
                // buffered flag is used as is. Otherwise it is intersected with the negated
                // toggle.
                Flag useHook = ControlHost.EvaluateCondition(buffered, 'ș', 592)
                    ? buffered
                    : ResponseHelper.IntersectBits(buffered, ProcessingService.Negate(ServiceEndpoints.DetailToggleD, 'Ϝ', 'ϴ'), 765, '˫');
                // Buffered sessions go to the hook on the store. The rest have their node children
                // written to the store's index.
                if (TextLoader.CheckFlag(useHook, 'Ϫ', 'φ'))
                {
                    FormBuilder.HookApply(UserSettings.ToHandle<CacheBase>(backingStore, '\u0006', 34), Helpers.LookupTable.ConvertItem<CommandTarget>(Helpers.ValueComparer.ResolveItem<CacheBase>(this, 'r', 37), ResourceLoader4.ResourceIds.Apply, 840, '̟'));
                }
                else
                {
                    WriteNodeChildren(session, MainForm2.ToIndex(HttpHelpers.ResolveTarget<CacheBase>(backingStore, 749, 'ʉ')));
                }
                return;
            }

            if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(step, ServiceEndpoints.PathLabelH, 339, 318), 'Ǐ', 'ǣ'))
            {
                if (backingStore == null)
                {
                    return;
                }
                object found = FindSession(builder);
                if (found is Downloader)
                {
                    ApplyState((Downloader)found, LookupException.ToFlag(true, 766, 767));
                }
                return;
            }

            if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(step, ServiceEndpoints.PathLabelL, 990, 947), '͆', 'ͪ'))
            {
                if (backingStore == null)
                {
                    return;
                }
                // The result of this transform is discarded. Only the call itself runs.
                RequestHelpers.ApplyTransform<Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(2, 331856232, 3L, null), 'ś', 'Ī'), 782, 859);
                Flag requested = ProcessingService.Resolve<Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(2, 0, 847212751), 'ϧ', 'Ζ'), 1010, 1016);
                Downloader session = FindSession(builder);
                if (session != null)
                {
                    // A restart needs both the request and a Css, Script, Audio or Font session.
                    // Other kinds fall through to reset-and-update, or to a plain update when not
                    // requested.
                    Flag restart = ControlHost.EvaluateCondition(requested, 'ń', 269)
                        ? requested
                        : requested & (Flag)(session.Mode == ErrorCodes2.ContentKind.Css || session.Mode == ErrorCodes2.ContentKind.Script || session.Mode == ErrorCodes2.ContentKind.Audio || session.Mode == ErrorCodes2.ContentKind.Font);
                    if ((bool)restart)
                    {
                        // The session flag is set before ApplyState so that ApplyState sees it.
                        session.IsEnabled3 = (Flag)true;
                        ApplyState(session, (Flag)true);
                    }
                    else if ((bool)requested)
                    {
                        DownloadViews.Reset(session);
                        UpdateState(session, (Flag)true);
                    }
                    else
                    {
                        UpdateState(session, (Flag)false);
                    }
                }
                // A stop message is sent even when no matching session was found.
                SendStopMessage();
                return;
            }

            if ((bool)step.ConvertTo((object)ServiceEndpoints.PathLabelG))
            {
                if (backingStore == null)
                {
                    return;
                }
                Downloader session = FindSession(builder);
                if (session != null)
                {
                    ValidateEntry(session);
                }
                return;
            }

            if ((bool)step.ConvertTo((object)ServiceEndpoints.PathLabelI))
            {
                if (backingStore != null)
                {
                    ResetEntries();
                }
                return;
            }

            if ((bool)step.ConvertTo((object)ServiceEndpoints.PathLabelJ))
            {
                if (backingStore != null)
                {
                    RefreshEntries();
                }
                return;
            }

            if ((bool)step.ConvertTo((object)ServiceEndpoints.PathLabelK))
            {
                if (backingStore != null)
                {
                    ReloadEntries();
                }
                return;
            }

            if ((bool)step.ConvertTo((object)ServiceEndpoints.PathLabelF))
            {
                // Both flags are read before the store check, so the builder is read even when
                // ApplyFlags is skipped.
                Flag first = builder.Read((TextValue)Downloader.DecodeString(8L, 8, 568810016));
                Flag second = builder.Read((TextValue)ConfigStore.ResolveString(4, 1470444457, null));
                if (backingStore != null)
                {
                    ApplyFlags(first, second);
                }
            }
        }

        /// <summary>
        /// Returns the first entry whose prefix matches the key and whose owner matches the owner
        /// field, or null if none does. A match is only returned while the shared lock is held.
        /// </summary>
        private Downloader FindSession(Builder builder)
        {
            object key = RequestHelpers.ApplyTransform<Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(7, 331856237, 8L, null), '\u038B', 'Ϻ'), 775, 850);
            object owner = RequestHelpers.ApplyTransform<Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857160182, 0, 13, typeof(PayloadHelpers)), '\u000E', '\u007F'), 930, 1015);
            // This lookup is resolved for its side effects only; its value is not used in the
            // match.
            ProcessingService.Resolve<Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(6, 5, 847212730), 'Ŷ', 'ć'), 366, 356);
            object syncRoot = syncLock;
            bool lockTaken = false;
            try
            {
                HttpHeaderHelpers.LockObject<object>(syncRoot, ref lockTaken, 'Ɔ', 477);
                for (int index = 0; index < entries.GetCount(); index++)
                {
                    object candidate = entries.GetItem(index);
                    // A null candidate gives false here, so the prefix and owner checks are never
                    // reached for it.
                    Flag found = LookupException.ToFlag((Downloader)candidate != null, 366, 367);
                    Flag prefixMatches = ControlHost.EvaluateCondition(found, '\u0002', 75)
                        ? found
                        : ResponseHelper.IntersectBits(found, NetworkHelpers2.ResolveValue<object, TextValue>((candidate as Downloader).Prefix, key as TextValue, 167, 202), 276, 'Ă');
                    Flag matches = prefixMatches && (candidate as Downloader).ResolveOwner().ConvertTo((object)(TextValue)owner);
                    if ((bool)matches)
                    {
                        // Returning from inside the try still runs the finally, so the lock is
                        // released on this path too.
                        return candidate as Downloader;
                    }
                }
            }
            finally
            {
                // The lock is only released if it was actually taken, so a failed acquire does not
                // call Exit on a monitor this thread does not own.
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(syncRoot);
                }
            }
            return null;
        }

        /// <summary>
        /// Finishes a session under the shared lock and always drops it from the entry list
        /// afterwards.
        /// </summary>
        private void UpdateState(Downloader session, Flag state)
        {
            object syncRoot = syncLock;
            bool lockTaken = false;
            try
            {
                HttpHeaderHelpers.LockObject<object>(syncRoot, ref lockTaken, 'S', 8);
                // Video and Text sessions are switched to Json instead of taking the requested
                // state, so the state argument is ignored for them.
                if (session.Mode == ErrorCodes2.ContentKind.Video || session.Mode == ErrorCodes2.ContentKind.Text)
                {
                    session.Sessions(ErrorCodes2.ContentKind.Json, LookupException.ToFlag(true, 1005, 1004));
                }
                else
                {
                    this.ApplyState(session, state);
                }
                if (entries != null)
                {
                    // The Contains check means removing an entry that is not in the list does
                    // nothing.
                    bool contained = entries.Contains(session);
                    if (contained)
                    {
                        entries.Remove(session);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(syncRoot);
                }
            }
        }

        public override void Initialize()
        {
            policy = new Binding();
            // The reader is created disabled. ReleaseResources closes it only if it is open.
            activeReader = HexConverter.Resolve<CacheProvider, string, string>((CacheProvider)DesignSurface.EntryComparer.ResolveValue<CacheBase, TextValue>(this, ObjectConverters.CastEntry<string>(Context.ReaderName, '\u001C', 'm'), 1023, '΄'), MessageHandler.ReadName(738, 'ʾ'), MainForm2.DecodeString(1857160847, 4, 8, typeof(FlowHelper)), 183, 'ë');
            activeReader.SetEnabled(false);
            channel = Helpers.Comparer.InvokeWithArgs<TextValue, CacheOwner>((CacheOwner)DesignSurface.EntryComparer.ResolveValue<CacheBase, TextValue>(this, ObjectConverters.CastEntry<string>(Context.LoaderName, 'Ɠ', 'Ǣ'), 745, 'ʒ'), CacheOwner.Default, cursor, 624, 543);
            MainForm.Dispatch<CacheLoader>(channel, false, 185, 214);
            host = (Host)DesignSurface.EntryComparer.ResolveValue<CacheBase, TextValue>(this, ObjectConverters.CastEntry<string>(Context.HostName, 'ĺ', 'ŋ'), 228, '\u009F');
            // The store is always this instance, so the null check below always passes here.
            backingStore = this;
            if (backingStore != null)
            {
                EnsureCache(backingStore.GetApplicationContext());
                // The download icon context is shared across instances and is created only on
                // first initialization.
                if (DownloadViews.Context == null)
                {
                    DownloadViews.Context = DownloadViews.CreateDownloadIcon(backingStore.GetApplicationContext());
                }
            }
            // The timer is cancelled only when the cleared and footer toggles are both set and the
            // form is not shown.
            if ((bool)cleared && (bool)ServiceEndpoints.FooterToggleB && (bool)!MainForm2.IsShown((Context)backingStore))
            {
                DownloadViews.CancelTimer((Context)backingStore);
            }
        }

        private void Refresh()
        {
            Flag flag = MainForm2.ReadFlag(UserSettings.ToHandle<CacheBase>(this, '̡', 773));
            // A save happens only when the handle flag holds and the current flag is false.
            Flag shouldSave = ControlHost.EvaluateCondition(flag, 'â', 171)
                ? flag
                : ResponseHelper.IntersectBits(flag, ProcessingService.AreEqual(GetCurrentFlag(), LookupException.ToFlag(false, 914, 915), 'Ä', 219), 769, '̗');
            if ((bool)shouldSave)
            {
                SaveEntry(Accessor.Prefix + Downloader.DecodeString(4L, 6, 568807845), ServiceEndpoints.DefaultMinItems);
            }
            NotifyRefreshed();
        }

        /// <summary>
        /// Reads the shared flag under the same lock that guards the entry list, so the read does
        /// not interleave with changes to it.
        /// </summary>
        private static Flag GetCurrentFlag()
        {
            object syncRoot = syncLock;
            bool lockTaken = false;
            Flag flag;
            try
            {
                HttpHeaderHelpers.LockObject<object>(syncRoot, ref lockTaken, 'ú', 161);
                flag = currentFlag;
            }
            finally
            {
                if (lockTaken)
                {
                    UserSettings.ReleaseLock<object>(syncRoot, 'Ǆ', 492);
                }
            }
            return flag;
        }

        /// <summary>
        /// These senders do nothing when no store is set, so they are safe to call before
        /// Initialize.
        /// </summary>
        internal static void SendStopMessage()
        {
            if (backingStore != null)
            {
                NetworkHelpers.Dispatch<Command, CacheBase>(backingStore, new Command(ServiceEndpoints.PathLabelN), 180, '¯');
            }
        }

        internal void SendStartMessage()
        {
            if (backingStore != null)
            {
                NetworkHelpers.Dispatch<Command, CacheBase>(backingStore, new Command(ServiceEndpoints.PathLabelO), 105, 'r');
            }
        }

        internal void SendPauseMessage()
        {
            if (backingStore != null)
            {
                NetworkHelpers.Dispatch<Command, CacheBase>(backingStore, new Command(ServiceEndpoints.PathLabelM), 251, 'à');
            }
        }

        private static void ReleaseResources()
        {
            if (activeReader != null && activeReader.IsOpen())
            {
                activeReader.Close();
            }
            if (channel != null)
            {
                // The channel is stopped only while it reports itself as running.
                bool running = FlowHelper.EvaluateCondition<CacheLoader>(channel, 744, '˲');
                if (running)
                {
                    channel.Stop();
                }
            }
        }
    }
}
