/*
 * Builds the command menu for a download list and routes the screen's commands and events.
 * BuildToolbar chooses label suffixes from ServiceEndpoints.BackoffToggle and the Owner's Flag,
 * then adds entries to the request, each tagged with an Action2 value and a drawable. Per-item
 * helpers fetch a Downloader from the Owner's record at an index and either reconfigure it or hand
 * it to DownloadViews. ProcessCommand accepts only events from the Settings binding and branches
 * on an integer code read from the event's Builder. Static state such as Owner, Host,
 * BindingCache.entries and the flags set in the static constructor is shared by every instance,
 * and ActionHandlers.Instance supplies the delegates behind ChangedEvent and ReadyEvent.
 */
using System;
using g;
using y;
using Binding = y.Binding;

namespace Utilities
{
    public partial class DownloadForm : SliderView
    {
        /// <summary>
        /// Adds all menu entries to request and always returns true. Entries are added in the order
        /// of the calls below, so their position in the menu follows this sequence. Three labels
        /// are first given default values and are replaced only when BackoffToggle is on and the
        /// owner check passes.
        /// </summary>
        internal static Flag BuildToolbar(Request request)
        {
            // suffix is appended to the pause, cancel, delete and refresh labels further down, and
            // downloadSuffix only to the label of the second download entry.
            TextValue suffix = ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857159907, 6, 3, typeof(ViewState)), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, '"', ';'), ResourceLoader4.ResourceIds.nr, 223, '\u0088'), 514, 616);
            TextValue downloadSuffix = ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857159905, 4, 3, typeof(MainForm2.LoadContext)), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, '͵', 'ͬ'), ResourceLoader4.ResourceIds.bz, 505, 'Ʈ'), 222, 180);
            TextValue selectText = Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'p', 'i'), ResourceLoader4.ResourceIds.pe, 172, 'û');

            if (TextLoader.CheckFlag(ServiceEndpoints.BackoffToggle, '˨', '˄'))
            {
                // hasOwner records whether Owner is non-null. If EvaluateCondition holds on it,
                // ownerActive is hasOwner itself; otherwise it is hasOwner intersected with
                // Owner.Flag, so Owner.Flag is read only on that branch.
                Flag hasOwner = LookupException.ToFlag((object)Owner != null, 967, 966);
                Flag ownerActive = ControlHost.EvaluateCondition(hasOwner, 'ǧ', 430) ? hasOwner : ResponseHelper.IntersectBits(hasOwner, Owner.Flag, 781, '̛');
                if (TextLoader.CheckFlag(ownerActive, '˷', '˛'))
                {
                    selectText = Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'ǥ', 'Ǽ'), ResourceLoader4.ResourceIds.le, 508, 'ƫ');
                    suffix = ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857159904, 5, 21, typeof(FlowHelpers)), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'ɤ', 'ɽ'), ResourceLoader4.ResourceIds.ik, 264, 'ş'), 58, 80);
                    downloadSuffix = ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857159911, 2, 26, typeof(PlaybackControl.PlayerFaultException)), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'd', '}'), ResourceLoader4.ResourceIds.ik, 1000, 'ο'), 236, 134);
                }
            }

            // The first group of entries goes through ButtonHelper.Dispatch, each with its own
            // Action2 value, label and drawable. The select entry also needs BackoffToggle, and
            // the download entry needs LogFlagC.
            ButtonHelper.Dispatch<ItemRecord>(PlaybackControl.CreateMenuItem<ColumnKey, Request>(request, 0, MessageHandler.GetEnumValue<Enum>(lt.Action2.c, 1007, 918), 0, ResponseHolder.CastToNode<TextValue>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'ƞ', 'Ƈ'), ResourceLoader4.ResourceIds.nb, 360, 'Ŀ'), 229, 236), 482, 453), g.ib.drawable.add, 499, 479);
            ButtonHelper.Dispatch<ItemRecord>(PlaybackControl.CreateMenuItem<ColumnKey, Request>(request, 0, MessageHandler.GetEnumValue<Enum>(lt.Action2.w, 267, 370), 0, ResponseHolder.CastToNode<TextValue>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'ɍ', 'ɔ'), ResourceLoader4.ResourceIds.iy, 601, 'Ȏ'), 566, 575), 686, 649), g.ib.drawable.settings, 447, 403);
            if (TextLoader.CheckFlag(ServiceEndpoints.BackoffToggle, 'Ʈ', 'Ƃ'))
            {
                ButtonHelper.Dispatch<ItemRecord>(PlaybackControl.CreateMenuItem<ColumnKey, Request>(request, 0, MessageHandler.GetEnumValue<Enum>(lt.Action2.qe, 538, 611), 0, ResponseHolder.CastToNode<TextValue>(selectText, 345, 336), 642, 677), g.ib.drawable.select, 602, 630);
            }
            // The play label nests ConcatValues and CombineValues around three resource lookups
            // and two decoded strings, joined in the order written.
            ButtonHelper.Dispatch<ItemRecord>(PlaybackControl.CreateMenuItem<ColumnKey, Request>(request, 0, MessageHandler.GetEnumValue<Enum>(lt.Action2.jt, 227, 154), 0, ResponseHolder.CastToNode<TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'Ų', 'ū'), ResourceLoader4.ResourceIds.lf, 58, 'm'), StringTable.DecodeEntry('³', '³', 1811721916, 7), 101, 'P'), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'Ư', 'ƶ'), ResourceLoader4.ResourceIds.@or, 873, '̾'), 764, 724), MainForm2.DecodeString(1857159907, 6, 2, typeof(ResponseHelper.PackedHeader)), 179, '\u0086'), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'ǽ', 'Ǥ'), ResourceLoader4.ResourceIds.bz, 339, 'Ą'), 847, 871), 536, 529), 100, 67), g.ib.drawable.play, 534, 570);
            if (ServiceEndpoints.LogFlagC)
            {
                ButtonHelper.Dispatch<ItemRecord>(PlaybackControl.CreateMenuItem<ColumnKey, Request>(request, 0, MessageHandler.GetEnumValue<Enum>(lt.Action2.cn, 619, 530), 0, ResponseHolder.CastToNode<TextValue>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'Ā', 'ę'), PayloadHelpers.ResourceIds.ResourceIdBx, 421, 'ǲ'), 66, 75), 769, 806), g.ib.drawable.download, 260, 296);
            }
            ButtonHelper.Dispatch<ItemRecord>(PlaybackControl.CreateMenuItem<ColumnKey, Request>(request, 0, MessageHandler.GetEnumValue<Enum>(lt.Action2.a, 639, 518), 0, ResponseHolder.CastToNode<TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'ϒ', 'ϋ'), ResourceLoader4.ResourceIds.bs, 643, '˔'), MainForm2.DecodeString(1857159908, 1, 4, typeof(FormBuilder.ClosingHandler)), 872, '͝'), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Host, 'ʿ', 'ʦ'), ResourceLoader4.ResourceIds.nr, 141, 'Ú'), 391, 431), 777, 768), 377, 350), g.ib.drawable.pause, 357, 329);

            // The second group calls request.gg directly, and jj on each result sets its icon. The
            // next four entries need both a non-null Owner and a set Owner.Flag; the last four are
            // always added.
            Flag ownerPresent = LookupException.ToFlag((object)Owner != null, 995, 994);
            if ((bool)(ownerPresent && Owner.Flag))
            {
                request.gg(0, ErrorLogger.q(lt.Action2.qk), 0, (ColumnKey)(((Context)Host).t().b(ResourceLoader4.ResourceIds.ij) + MainForm2.DecodeString(1857159906, 7, 5, typeof(OptionsPage.ChangeHandler)) + ((Context)Host).t().b(ResourceLoader4.ResourceIds.nr))).jj(g.ib.drawable.select);
                request.gg(0, ErrorLogger.q(lt.Action2.qa), 0, (ColumnKey)(((Context)Host).t().b(ResourceLoader4.ResourceIds.vz) + MainForm2.DecodeString(1857159917, 8, 17, typeof(Defaults)) + ((Context)Host).t().b(ResourceLoader4.ResourceIds.nr))).jj(g.ib.drawable.select);
                // Only this label carries downloadSuffix, so it is the only label here that
                // changes with the owner-dependent override.
                request.gg(0, ErrorLogger.q(lt.Action2.cj), 0, (ColumnKey)(((Context)Host).t().b(ResourceLoader4.ResourceIds.lf) + StringTable.DecodeEntry('\u0085', '\u000F', 1811721919, 4) + ((Context)Host).t().b(ResourceLoader4.ResourceIds.@or) + downloadSuffix)).jj(g.ib.drawable.download);
                request.gg(0, ErrorLogger.q(lt.Action2.cq), 0, (ColumnKey)(((Context)Host).t().b(ResourceLoader4.ResourceIds.bs) + suffix)).jj(g.ib.drawable.pause);
            }
            // cancel, delete and refresh share suffix, so a change to suffix alters all three
            // labels at once.
            request.gg(0, ErrorLogger.q(lt.Action2.r), 0, (ColumnKey)(((Context)Host).t().b(PayloadHelpers.ResourceIds.ResourceIdVx) + suffix)).jj(g.ib.drawable.cancel);
            request.gg(0, ErrorLogger.q(lt.Action2.qo), 0, (ColumnKey)(((Context)Host).t().b(ResourceLoader4.ResourceIds.sx) + MainForm2.DecodeString(1857159910, 3, 1, typeof(ButtonHelper)) + ((Context)Host).t().b(ResourceLoader4.ResourceIds.ee))).jj(g.ib.drawable.minus);
            request.gg(0, ErrorLogger.q(lt.Action2.l), 0, (ColumnKey)(((Context)Host).t().b(ResourceLoader4.ResourceIds.sx) + suffix)).jj(g.ib.drawable.delete);
            request.gg(0, ErrorLogger.q(lt.Action2.h), 0, (ColumnKey)(((Context)Host).t().b(ResourceLoader4.ResourceIds.oh) + suffix)).jj(g.ib.drawable.refresh);

            // gt() is read on every pass, and the loop runs from index 0, so every item in
            // request, including any added before this method ran, is passed to g.by.e with
            // ItemRecord.v.
            for (int i = 0; i < request.gt(); i++)
            {
                g.by.e((object)request.gn(i), ItemRecord.v);
            }
            return (Flag)true;
        }

        /// <summary>
        /// Reads the Downloader stored in the Owner's record at index, under a key built from
        /// index. Unless its Mode is Audio, Font, Script or Css, it calls Setup with true and the
        /// current Stage, then Sessions. Owner.td() runs in every case, even when the mode check
        /// skips the update.
        /// </summary>
        private static void UpdateItem(int index, Flag flag)
        {
            // A stored value that is not a Downloader makes this cast throw InvalidCastException.
            Downloader downloader = (Downloader)((DictionaryStore<TextValue, object>)(Record)ConfigStore.FetchObject<IFetchable>(Owner, index, 90, 68)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(6, index, 847213537), '\u038B', 'Ϻ'));
            if (downloader.Mode != ErrorCodes2.ContentKind.Audio
                && downloader.Mode != ErrorCodes2.ContentKind.Font
                && downloader.Mode != ErrorCodes2.ContentKind.Script
                && downloader.Mode != ErrorCodes2.ContentKind.Css)
            {
                // Setup runs before Sessions, and Sessions always gets ContentKind.Video whatever
                // the downloader's own Mode is.
                downloader.Setup(LookupException.ToFlag(true, 745, 744), downloader.Stage);
                downloader.Sessions(ErrorCodes2.ContentKind.Video, flag);
            }
            Owner.td();
        }

        /// <summary>
        /// Queues every cached downloader with the same flag. GetCount() is read on each pass, so
        /// entries appended while the loop runs are also visited.
        /// </summary>
        private static void RefreshItems(Flag flag)
        {
            for (int i = 0; i < BindingCache.entries.GetCount(); i++)
            {
                Downloader downloader = (Downloader)BindingCache.entries.GetItem(i);
                DownloadViews.QueueDownload((Context)Host, downloader, flag);
            }
        }

        /// <summary>
        /// Only queues a start on Host through DownloadViews; no field is changed here.
        /// </summary>
        private static void ResetOwner()
        {
            DownloadViews.QueueStart(Host);
        }

        /// <summary>
        /// Writes two fields from the downloader into the record's store, each as a RemoveKey call
        /// followed by an AddItem call. The first value pairs Progress with a decoded string
        /// through ConcatPair. The second is Label2 converted with as, so a Label2 that is not a
        /// TextValue is stored as null.
        /// </summary>
        private void WriteItemDetails(Downloader downloader, Record record)
        {
            DictionaryStore<TextValue, object> store = (DictionaryStore<TextValue, object>)record;
            object progress = downloader.Progress;
            store.RemoveKey(ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385537, typeof(ServiceRouter), 1, 8L), '̝', 'ͬ'));
            store.AddItem(ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385537, typeof(BrowserHelpers), 1, 5L), 'ͣ', '̒'), (object)Helpers.LookupTable.ConcatPair<object, object>(progress, StringDecoder.DecodeString(null, 8, 1746457727), '͌', 849));
            object label = downloader.Label2;
            store.RemoveKey(ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('£', 'ç', 1811721986, 7), 'G', '6'));
            store.AddItem((TextValue)StringTable.DecodeEntry('Î', '\u000F', 1811721989, 0), (object)(label as TextValue));
        }

        /// <summary>
        /// Finds the Downloader at index in the same way as UpdateItem, with different arguments to
        /// BuildText, and passes it to DownloadViews.RunDeferred with false.
        /// </summary>
        private static void ReleaseItem(int index)
        {
            Downloader downloader = (Downloader)((DictionaryStore<TextValue, object>)(Record)ConfigStore.FetchObject<IFetchable>(Owner, index, 569, 551)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(4, index, 847213539), 'ȹ', 'Ɉ'));
            DownloadViews.RunDeferred((Context)Host, downloader, (Flag)false);
        }

        /// <summary>
        /// Fills a new Builder through Downloader.Process with two decoded strings, attaches it to
        /// command and sends it to host with ErrorCodes2.CodeE. ProcessCommand handles the same
        /// code in its third branch. Any exception is caught and dropped, so if a step throws
        /// before host.q, the command is not sent and the caller gets no error.
        /// </summary>
        protected virtual void OnDispatch(HostContext host, Command command)
        {
            try
            {
                Builder builder = new Builder();
                Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(4, 331856238, 4L, null), 'Ȳ', 'Ƀ'), ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(7, 331856319, 14L, null), '\u0014', 'e'), 1022, 'Σ');
                command.c(builder);
                host.q(command, ErrorCodes2.CodeE);
            }
            catch (Exception)
            {
            }
        }

        private void ActivateView()
        {
            ConfigureSlot(Host, LookupException.ToFlag(true, 219, 218));
        }

        /// <summary>
        /// Creates a keyed panel for index and reuses the focused control as ContentPanel; only
        /// when nothing has focus does it create a new one and update it with ColumnWidth. The
        /// panel is attached through n.kb only when it has no parent, and Refresh(index) runs last.
        /// </summary>
        public override void BuildPanel(int index)
        {
            IKeyedTarget panel = new IKeyedTarget((Context)this);
            ConfigStore.ProcessItem<IKeyedTarget>(panel, index, 'Ʊ', 444);
            ContentPanel = GetFocus();
            if ((object)ContentPanel == null)
            {
                ContentPanel = new IUpdatable((Context)this);
                PlaybackControl.InvokeUpdate<IUpdatable>(ContentPanel, ColumnWidth, ' ', 'C');
                // This instance is constructed but not kept in any variable.
                new g.@if((Context)this);
            }
            // Binding happens only when ContentPanel has no parent, so a reused control that
            // already sits in another parent is left where it is.
            if (Helpers.ValueComparer.GetParentControl<System.Windows.Forms.Control>(ContentPanel, 'Ʃ', 'Ƃ') == null)
            {
                ConfigStore.ConfigSnapshot.BindControl<System.Windows.Forms.Control, IKeyedTarget>(panel, ContentPanel, 47, 4);
            }
            if (panel.Parent == null)
            {
                ((HostContext)this).n.kb(panel);
            }
            Refresh(index);
        }

        /// <summary>
        /// Copies command.w into a new view from CreateView and dispatches that view, not the
        /// original command, through OnDispatch with Host.
        /// </summary>
        public override void ApplyState(Command command)
        {
            Command view = (Command)CreateView();
            view.w = command.w;
            OnDispatch(Host, view);
        }

        /// <summary>
        /// Builds a message from a decoded base string, passes it to HookApply and always returns
        /// true; the result parameter is not read.
        /// </summary>
        internal Flag ComputeResult(Flag result)
        {
            object items = BindingCache.RunningDownloads(LookupException.ToFlag(false, 67, 66));
            string message = StringDecryptor.DecodeString(3, 331856315, 14L, null);
            // If RunningDownloads returns any other type, the as conversion gives null and the
            // message keeps only its base text plus the gz resource text. An empty list gives the
            // same result.
            TrackedList<Downloader> downloads = items as TrackedList<Downloader>;
            if (downloads != null && ((System.Collections.Generic.List<Downloader>)downloads).Count > 0)
            {
                message = (string)DesignSurface.EntryComparer.ToStringKey<TextValue>(ValueHelpers.Concatenate<string, TextValue>(message, RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this, '`', 'z'), ResourceLoader4.ResourceIds.gx, 1004, 'λ'), StringTable.DecodeTypedEntry(8, typeof(ExplorerView.NameComparer), 968263995), 507, 'ǎ'), 549, 591), 345, 267);
            }
            message = message + base.t().b(ResourceLoader4.ResourceIds.gz);
            FormBuilder.HookApply((Context)this, (TextValue)message);
            return (Flag)true;
        }

        /// <summary>
        /// Empty by default; a derived class can override it.
        /// </summary>
        protected internal virtual void OnNotify(TextValue value)
        {
        }

        /// <summary>
        /// InitializeResolver runs before any other static field is set. Reading
        /// ActionHandlers.Instance to create the two Bound handlers also runs ActionHandlers' own
        /// static constructor. The starting state is IsEnabled false, IsReady true, IsActive false,
        /// an empty Groups list and no ActiveItem.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static DownloadForm()
        {
            ResourceLoader4.InitializeResolver();
            Groups = new TrackedList<TextValue>();
            IsEnabled = LookupException.ToFlag(false, 1015, 1014);
            EmptyRecord = ObjectConverters.CastEntry<string>(Downloader.DecodeString(8L, 4, 568809921), 'ũ', 'Ę');
            IsReady = LookupException.ToFlag(true, 663, 662);
            IsActive = LookupException.ToFlag(false, 273, 272);
            ChangedEvent = new Bound(new Action(ActionHandlers.Instance.ExecuteRefresh));
            ReadyEvent = new Bound(new Action(ActionHandlers.Instance.EnableSaveFlag));
            ActiveItem = null;
        }

        private void Reload()
        {
            ProcessAll();
        }

        /// <summary>
        /// Events from any binding other than Settings, compared by reference, return at once, and
        /// OnEvent is then not called either.
        /// </summary>
        private void ProcessCommand(Binding binding, EventArgs2 e)
        {
            if ((object)Settings != (object)binding)
            {
                return;
            }

            // The event's Builder holds a named IReadable, and its integer value selects the
            // branch: CodeX reprocesses every item, lt.y shows a status bar from two named values,
            // and CodeE registers a row for a key. A null reader runs no branch.
            Builder builder = (Builder)Helpers.Comparer.ResolveValue<EventArgs2>(e, 'Ǒ', 425);
            IReadable reader = (IReadable)FlowHelpers.LookupByName<string, Builder>(builder, MainForm2.DecodeString(1857159810, 4, 2, typeof(DownloadViews.Saver)), 152, 220);

            if (reader != null && Helpers.ValueComparer.ConvertToInt<IReadable>(reader, 'Ʒ', 413) == ErrorCodes2.CodeX)
            {
                ProcessAll();
            }
            else if (reader != null && Helpers.ValueComparer.ConvertToInt<IReadable>(reader, 'ϼ', 982) == lt.y)
            {
                TextValue title = (TextValue)FlowHelpers.LookupByName<string, Builder>(builder, StringDecoder.DecodeString(null, 7, 1746458023), 841, 781);
                TextValue text = (TextValue)FlowHelpers.LookupByName<string, Builder>(builder, ConnectionPolicy.BuildText(7, 12, 847213350), 223, 155);
                FormBuilder.BuildStatusBar(title, text, Host);
            }
            else if (reader != null && Helpers.ValueComparer.ConvertToInt<IReadable>(reader, 'Ģ', 264) == ErrorCodes2.CodeE)
            {
                // The results of these two lookups are discarded.
                FlowHelpers.LookupByName<string, Builder>(builder, StringDecoder.DecodeString(null, 6, 1746457956), 688, 756);
                FlowHelpers.LookupByName<string, Builder>(builder, ConfigStore.ResolveString(0, 1470444517, null), 594, 534);
                TextValue key = (TextValue)builder.t(StringTable.DecodeEntry('\u0083', '\u0019', 1811721997, 3));
                // The toolbar is built only when Host is non-null and both ft() and fk() return
                // true, while RegisterRow needs only a non-null Host. A key can therefore be
                // registered without a toolbar.
                if ((object)Host != null && Host.ft() && Host.fk())
                {
                    FormBuilder.BuildToolbar((TextValue)Downloader.DecodeString(12L, 4, 568809969), key, Host);
                }
                if ((object)Host != null)
                {
                    RegisterRow(key);
                }
            }
            // Every event from the Settings binding reaches OnEvent, whichever branch ran.
            OnEvent(e);
        }

        /// <summary>
        /// Holds one shared Instance, created by the static constructor after InitializeResolver;
        /// its methods serve as delegate targets. None of the static delegate fields below is
        /// assigned in this class.
        /// </summary>
        [Serializable]
        internal sealed class ActionHandlers
        {
            public static readonly ActionHandlers Instance;
            public static Action PlayAction;
            public static Action PauseAction;
            public static Action StopAction;
            public static Action<object> OnDownload;
            public static Action<object> OnDelete;
            public static Action OnRefresh;
            public static Action OnSelect;

            [System.Security.SecuritySafeCritical]
            static ActionHandlers()
            {
                ResourceLoader4.InitializeResolver();
                Instance = new ActionHandlers();
            }

            /// <summary>
            /// Queues disposal of Host first, then calls Finish on Owner.
            /// </summary>
            internal void InitializeOwner()
            {
                DownloadViews.QueueDispose(DownloadForm.Host);
                BrowserHelpers.Finish<HostBase>(DownloadForm.Owner, 112, 'h');
            }

            /// <summary>
            /// Logs an exception from TryStart through LogException instead of letting it
            /// propagate.
            /// </summary>
            internal void ExecuteSafely()
            {
                try
                {
                    DownloadForm.TryStart();
                }
                catch (Exception ex)
                {
                    RequestValidator.LogException<Exception>(ex, 4, 99);
                }
            }

            /// <summary>
            /// The two checks are independent: the verbose flag is set only when the custom-theme
            /// check on Host passes, and Execute runs with false only when Cursor is non-null.
            /// </summary>
            internal void ApplyDefaults()
            {
                if (TextLoader.CheckFlag(MainForm2.CustomTheme(DownloadForm.Host), 'ƀ', 'Ƭ'))
                {
                    DownloadViews.Context.isVerbose = LookupException.ToFlag(true, 65, 64);
                }
                if ((object)DownloadForm.Cursor != null)
                {
                    DownloadForm.Execute((Flag)false, (Context)DownloadForm.Host);
                }
            }

            /// <summary>
            /// Empty, so it matches the Action&lt;object&gt; shape without doing anything.
            /// </summary>
            internal void HandleNoop(object value)
            {
            }

            /// <summary>
            /// The value argument is ignored; only Host and Accessor.asz are passed on.
            /// </summary>
            internal void ShowMessage(object value)
            {
                ResourceCache.n(DownloadForm.Host, Accessor.asz);
            }

            /// <summary>
            /// RaiseStart and RaiseStop differ only in the CommandGroup member passed along with
            /// Handler.
            /// </summary>
            internal void RaiseStart()
            {
                ValueHelpers.ProcessItem<IBindable>(DownloadForm.Handler, CommandGroup.u, 796, 771);
            }

            internal void RaiseStop()
            {
                ValueHelpers.ProcessItem<IBindable>(DownloadForm.Handler, CommandGroup.r, 723, 716);
            }

            /// <summary>
            /// Target of ChangedEvent, which DownloadForm's static constructor wires up.
            /// </summary>
            internal void ExecuteRefresh()
            {
                DownloadForm.BindHandlers();
            }

            /// <summary>
            /// Target of ReadyEvent; it writes FormBase.aso.
            /// </summary>
            internal void EnableSaveFlag()
            {
                FormBase.aso = LookupException.ToFlag(true, 524, 525);
            }
        }

        internal sealed partial class ViewState
        {
            public lt.Action2 Action;
            public CheckBoxControl Target;
            public Component2 Source;
        }
    }
}
