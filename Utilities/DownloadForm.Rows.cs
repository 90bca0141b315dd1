namespace Utilities
{
    using System;
    using System.Windows.Forms;
    using g;
    using static lt;
    using y;
    using Binding = y.Binding;

    public partial class DownloadForm : SliderView
    {
        private static void ApplyResult(int position)
        {
            Downloader item = (Downloader)((DictionaryStore<TextValue, object>)(Record)ConfigStore.FetchObject<IFetchable>(Owner, position, 58, 36)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(1, position, 847213542), 'Ε', 'Ϥ'));
            if (item.Mode == ErrorCodes2.ContentKind.Audio)
            {
                DownloadViews.QueueDelete(Host, item);
            }
        }

        private static void Dispatch(int position)
        {
            Downloader item = (Downloader)((DictionaryStore<TextValue, object>)(Record)ConfigStore.FetchObject<IFetchable>(Owner, position, 754, 748)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(5, position, 847213538), 'Ȯ', 'ɟ'));
            if (item.Mode == ErrorCodes2.ContentKind.Document || item.Mode == ErrorCodes2.ContentKind.Text)
            {
                DownloadViews.QueueSnapshot((Context)Host, item, (Flag)false);
                ((HostBase)Owner).td();
            }
        }

        /// <summary>
        /// ProcessItems acts only on Archive downloads; any other mode returns without touching the
        /// file.
        /// </summary>
        private static void ProcessItems(int position, Flag force)
        {
            Downloader item = (Downloader)((DictionaryStore<TextValue, object>)(Record)ConfigStore.FetchObject<IFetchable>(Owner, position, 599, 585)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(0, 2, 847213543), 'Ȓ', 'ɣ'));
            if (item.Mode != ErrorCodes2.ContentKind.Archive)
            {
                return;
            }
            TextValue file = item.tr() as TextValue;
            IComparable<TextValue> name = ResourceCache.hc(file);
            Flag ready = LookupException.ToFlag(ServiceEndpoints.LogFlagG, 906, 907);
            // Each step keeps ready as it is once EvaluateCondition accepts it, and otherwise
            // intersects it with the next condition: first the negated force flag, then whether
            // the resolved name is valid.
            ready = ControlHost.EvaluateCondition(ready, 'ʍ', 708) ? ready : ResponseHelper.IntersectBits(ready, ProcessingService.Negate(force, '˱', '˙'), 158, '\u0088');
            ready = ControlHost.EvaluateCondition(ready, 'ɐ', 537) ? ready : ResponseHelper.IntersectBits(ready, LookupException.ToFlag(SessionFactory.IsValid(name as TextValue), 849, 848), 982, 'π');
            if (!ControlHost.EvaluateCondition(ready, 'Ă', 331))
            {
                Flag loaded = ResourceCache.l(Host, file);
                ready = ResponseHelper.IntersectBits(ready, ControlHost.EvaluateCondition(loaded, '̂', 840) ? loaded : ResourceLoader3.CombineItems(loaded, ResourceCache.z((Context)Host, file), 197, '´'), 310, 'Ġ');
            }
            // When the combined flag passes, the file is handed to Reload and the method returns,
            // so ResourceCache.q is not reached on this path.
            if (TextLoader.CheckFlag(ready, 'ȱ', 'ȝ'))
            {
                Reload(file);
                return;
            }
            // The fallback uses plain && short-circuiting: ResourceCache.fs is called only when
            // the log flag is set, force is false and the name is valid.
            Flag retry = LookupException.ToFlag(ServiceEndpoints.LogFlagG, 379, 378) && !force && (Flag)SessionFactory.IsValid(name as TextValue) && ResourceCache.fs(Host, file);
            if ((bool)retry)
            {
                Reload(file);
            }
            else
            {
                // Passes item.tr() itself rather than the TextValue cast, so this call still
                // receives the value when the as-cast yielded null.
                ResourceCache.q(Host, item.tr());
            }
        }

        private static void SetLabel(int position)
        {
            Downloader item = (Downloader)((DictionaryStore<TextValue, object>)(Record)ConfigStore.FetchObject<IFetchable>(Owner, position, 806, 824)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(5, 9, 847213538), 'ƶ', 'Ǉ'));
            ResourceCache.y(Host, item.Source);
        }

        /// <summary>
        /// Same decision chain as ProcessItems, but it applies to Audio and Document downloads
        /// instead of Archive.
        /// </summary>
        private static void ProcessRows(int position, Flag force)
        {
            Downloader item = (Downloader)((DictionaryStore<TextValue, object>)(Record)ConfigStore.FetchObject<IFetchable>(Owner, position, 244, 234)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(6, 1, 847213537), 'ˈ', 'ʹ'));
            if (item.Mode != ErrorCodes2.ContentKind.Audio && item.Mode != ErrorCodes2.ContentKind.Document)
            {
                return;
            }
            TextValue file = item.tr() as TextValue;
            IComparable<TextValue> name = ResourceCache.hc(file);
            Flag ready = LookupException.ToFlag(ServiceEndpoints.LogFlagG, 918, 919);
            ready = ControlHost.EvaluateCondition(ready, 'ʀ', 713) ? ready : ResponseHelper.IntersectBits(ready, ProcessingService.Negate(force, 'ɥ', 'ɍ'), 341, 'Ń');
            ready = ControlHost.EvaluateCondition(ready, 'Ϙ', 913) ? ready : ResponseHelper.IntersectBits(ready, LookupException.ToFlag(SessionFactory.IsValid(name as TextValue), 880, 881), 626, 'ɤ');
            if (!ControlHost.EvaluateCondition(ready, 'î', 167))
            {
                Flag loaded = ResourceCache.l(Host, file);
                ready = ResponseHelper.IntersectBits(ready, ControlHost.EvaluateCondition(loaded, 'ś', 273) ? loaded : ResourceLoader3.CombineItems(loaded, ResourceCache.z((Context)Host, file), 403, 'Ǣ'), 592, 'Ɇ');
            }
            if (TextLoader.CheckFlag(ready, 'Ϝ', 'ϰ'))
            {
                Reload(file);
                return;
            }
            Flag retry = LookupException.ToFlag(ServiceEndpoints.LogFlagG, 764, 765) && !force && (Flag)SessionFactory.IsValid(name as TextValue) && ResourceCache.fs(Host, file);
            if ((bool)retry)
            {
                Reload(file);
            }
            else
            {
                ResourceCache.q(Host, item.tr());
            }
        }

        /// <summary>
        /// Reload only acts when Host is a DownloadForm; for any other host it does nothing.
        /// </summary>
        private static void Reload(TextValue file)
        {
            DownloadForm form = (object)Host as DownloadForm;
            if (form != null)
            {
                form.OnNotify(file);
            }
        }

        private static void AppendText(int position)
        {
            Downloader item = (Downloader)((DictionaryStore<TextValue, object>)(Record)ConfigStore.FetchObject<IFetchable>(Owner, position, 1002, 1012)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(0, 1, 847213543), 'S', '"'));
            if (item.Mode == ErrorCodes2.ContentKind.Audio || item.Mode == ErrorCodes2.ContentKind.Document)
            {
                // Joins the source and the anchor with a decoded separator, and does so only for
                // Audio or Document downloads.
                ResourceCache.w(Host, item.Source + StringTable.DecodeEntry('È', '\u0004', 1811721913, 2) + item.Anchor2);
            }
        }

        /// <summary>
        /// Calls ProcessItems with force set to true, so the negated-force condition in its chain
        /// never holds.
        /// </summary>
        internal static void Refresh2(int position)
        {
            ProcessItems(position, LookupException.ToFlag(true, 476, 477));
        }

        internal static void Initialize()
        {
            // The shared context for download views is created once and then reused by every later
            // call to Initialize.
            if (DownloadViews.Context == null)
            {
                DownloadViews.Context = new ResourceLoader2(Helpers.LookupTable.ReadItem<Context>(Host, 397, 444), ResourceLoader4.drawable.download_small);
            }
            // When the adapter already exists, only its data source is reset and td is called; the
            // cursor wiring and Flush further down run only on the first setup.
            if (Owner != null)
            {
                ApplyDataSource();
                ((HostBase)Owner).td();
                return;
            }
            Handle = DownloadViews.GetQueueRow(Host);
            // The adapter gets one display column, mapped to FileNameId, and the small download
            // icon.
            Owner = new TransferHandler(Host, ActiveRecords, Handle, new TextValue[] { ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 2, 1746457952), 'ˈ', 'ʹ') }, new int[] { FileNameId }, ResourceLoader4.drawable.download_small, DownloadViews.Context);
            Owner.Reset(DownloadViews.ResolveFileName(Host));
            // Cursor may be null; in that case the adapter is still created, but no source is
            // attached to a cursor.
            if (Cursor != null)
            {
                Helpers.DetachSource<HostBase, IUpdatable>(Cursor, Owner, 118, 51);
                HelperError.ProcessItem<IUpdatable>(Cursor, false, 760, 645);
                Cursor.ua(false);
            }
            Flush();
        }

        private static void ApplyDataSource()
        {
            ((HostBase)Owner).x = ActiveRecords;
        }

        protected virtual IBindable CreateController(HostContext host)
        {
            return null;
        }

        private static void AttachHandler()
        {
            if (Handler != null)
            {
                // The refresh delegate is created lazily and cached in ActionHandlers.OnRefresh,
                // so the same Action instance is passed on every call.
                NodeHandle.j<Action>(ActionHandlers.OnRefresh ?? (ActionHandlers.OnRefresh = new Action(ActionHandlers.Instance.RaiseStart)), '˚', 'ʔ');
            }
        }

        private static void DetachHandler()
        {
            if (Handler == null)
            {
                return;
            }
            // The stop delegate is cached in ActionHandlers.OnSelect in the same way, so repeated
            // detaches reuse a single Action.
            Action handler = ActionHandlers.OnSelect;
            if (handler == null)
            {
                handler = new Action(ActionHandlers.Instance.RaiseStop);
                ActionHandlers.OnSelect = handler;
            }
            NodeHandle.j<Action>(handler, 'Ú', '\u0094');
        }

        internal static void BindSettings(HostContext host)
        {
            Command settings = CreateSettings();
            MessageHandler.NotifyListeners<Command, HostContext>(host, settings, ErrorCodes2.CodeA, 605, 568);
        }

        internal static Command CreateSettings()
        {
            Command command = new Command(Helpers.ResolveItem<HostContext>(Host, 864, '̞'), ServiceEndpoints.CacheBindingB);
            Builder builder = new Builder();
            builder.o(ObjectConverters.CastEntry<string>(Downloader.DecodeString(15L, 8, 568809923), 'Ϊ', 'ϛ'), (IReadable)ServiceEndpoints.CacheLimit);
            command.c(builder);
            return command;
        }

        internal static Command CreateView()
        {
            return new Command(Helpers.ResolveItem<HostContext>(Host, 12, 'r'), ServiceEndpoints.CacheBindingA);
        }

        /// <summary>
        /// Builds the confirmation dialog. checkText may be null; in that case the checkbox is
        /// created but never labelled or added to the panel.
        /// </summary>
        internal static Component2 CreateWindow(HostContext host, Binding binding, Action2 action, TextValue caption, TextValue checkText)
        {
            ViewState state = new ViewState();
            state.Action = action;
            state.Source = new Component2.bv((Context)host).ly();
            UserSettings.SendToTarget<Disposable, TextValue>(state.Source, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(host, '̆', '̟'), ResourceLoader4.ResourceIds.rs, 698, '˭'), 364, 318);
            global::y.lo value = new global::y.lo();
            Helpers.ReadValue<HostContext>(host, 'Ǐ', 'Ɠ').a(global::y.tu.ah.an.r, value, false);
            CommandOwner owner = new CommandOwner(new ResultValue((Context)host, value.r));
            IControlHost.ps ownerLayout = new IControlHost.ps(IControlHost.ps.b, IControlHost.ps.s);
            ownerLayout.ij(IControlHost.m);
            ResponseHelper.WriteText<CommandOwner, string>(owner, DesignSurface.EntryComparer.ToStringKey<TextValue>(caption, 767, 685), 947, 1015);
            // The checkbox is always stored in state.Target, so state can reach it whether or not
            // it is shown.
            state.Target = new CheckBoxControl((Context)new ResultValue((Context)host, value.r));
            IControlHost panel = new IControlHost((Context)new ResultValue((Context)host, value.r));
            StreamHelperAttribute.AttachControl<IControlHost, Control, IControlHost.ps>(panel, owner, ownerLayout, 805, '͆');
            if (checkText != null)
            {
                new IControlHost.ps(IControlHost.ps.s, IControlHost.ps.s).ij(IControlHost.a);
                IControlHost.ps checkLayout = new IControlHost.ps(IControlHost.ps.s, IControlHost.ps.s);
                checkLayout.ij(IControlHost.m);
                FlowHelper.AddItem<CheckBoxControl, TextValue>(state.Target, checkText, 374, 'Ī');
                StreamHelperAttribute.AttachControl<IControlHost, Control, IControlHost.ps>(panel, state.Target, checkLayout, 824, '͛');
            }
            ControlHost.AttachControl<Control, Component2>(state.Source, panel, 'Ζ', 957);
            // The positive button runs state.Execute, the negative button runs state.Release, and
            // closing the form calls state.OnFormClosed.
            state.Source.a(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(host, 'ϫ', 'ϲ'), PayloadHelpers.ResourceIds.ResourceIdGg, 346, 'č'), new EventBinding.ActionTask(new Action<object>(state.Execute)));
            state.Source.y(((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdVx), new EventBinding.ActionTask(new Action<object>(state.Release)));
            ((Disposable)state.Source).aa(new EventBinding.bg(new FormClosedEventHandler(state.OnFormClosed)));
            state.Source.qd(true);
            ((HostContext)state.Source).ff();
            return state.Source;
        }

        public override Flag Execute(ItemRecord record)
        {
            // For this one action code, Execute builds the download binding and returns false
            // before Evaluate or the base handler are reached.
            if (MainForm2.ComputeCode<ItemRecord>(record, 'Χ', 1018) == MessageHandler.GetEnumValue<Enum>(Action2.m, 850, 811))
            {
                DownloadViews.BuildBinding(Host, LookupException.ToFlag(true, 126, 127));
                return (Flag)false;
            }
            // Returns true when Evaluate handles the record; only records it leaves unhandled fall
            // through to the base implementation.
            if (TextLoader.CheckFlag(Evaluate(record), 'Ϸ', 'ϛ'))
            {
                return (Flag)true;
            }
            return base.Execute(record);
        }
    }
}
