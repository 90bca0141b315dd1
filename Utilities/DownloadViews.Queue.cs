/*
 * Builds the download dialogs and background jobs, and answers small layout and resource queries
 * for a host window. The three Queue methods each put one call into a small callback object, wrap
 * its method in an ActionWrapper inside a Worker, register the worker through FlowHelper.Invoke
 * with a priority and then start it. The dialog builders store the controls they create on a new
 * state object for each call, and that object's methods become the button and dismiss handlers, so
 * those handlers share only that object's state. ResolveDownload checks the payload taken from a
 * source, records the current URI in the host's history and opens the close dialog through
 * AttachCloseHandler. ApplyLayoutState and ResolveFileName update the shared static Context from
 * the host's theme flag, so Context must be set before they can act.
 */
namespace Utilities {
    internal sealed partial class DownloadViews {
        /// <summary>
        /// The builder keeps context, start and end, and its Send method is the job body. The
        /// worker is given to FlowHelper.Invoke with the lowest priority, Worker.MinPriority,
        /// before Start is called.
        /// </summary>
        internal static void QueueAction(y.Context context, Flag start, Flag end) {
            Worker job = new Worker(new ActionWrapper(new System.Action(new DownloadViews.RequestBuilder() { Owner = context, Start = start, End = end }.Send)));
            FlowHelper.Invoke<Worker>(job, Worker.MinPriority, 'Ƌ', 440);
            job.Start();
        }
        /// <summary>
        /// Follows the QueueAction pattern at NormalPriority. Note that the Publisher receives the
        /// download as its Context and the caller's context as its Target.
        /// </summary>
        internal static void QueueSnapshot(y.Context context, Downloader download, Flag value) {
            Worker job = new Worker(new ActionWrapper(new System.Action(new DownloadViews.Publisher() { Context = download, Value = value, Target = context }.Publish)));
            FlowHelper.Invoke<Worker>(job, Worker.NormalPriority, '\u0092', 161);
            job.Start();
        }
        /// <summary>
        /// Follows the same pattern at NormalPriority, with Notifier.Export as the job body.
        /// </summary>
        internal static void QueueDownload(y.Context context, Downloader download, Flag label) {
            Worker job = new Worker(new ActionWrapper(new System.Action(new DownloadViews.Notifier() { Root = context, Source = download, Label = label }.Export)));
            FlowHelper.Invoke<Worker>(job, Worker.NormalPriority, '_', 108);
            job.Start();
        }
        /// <summary>
        /// Builds a record for PathLabelB with the tertiary binding and writes it through
        /// PageSpec.WriteEntry. The host must also be a y.Context, because the cast throws
        /// otherwise.
        /// </summary>
        internal void RefreshItem(g.HostContext host) {
            object record = CreateDefaultRecord((y.Context)host, ServiceEndpoints.PathLabelB);
            MainForm2.PageSpec.WriteEntry<y.Context, y.Command>(host, (y.Command)record, 901, 1002);
        }
        /// <summary>
        /// The column value is always null, and the caller chooses the binding. CreateDefaultRecord
        /// below fixes the binding to TertiaryBinding instead.
        /// </summary>
        internal y.Command CreateRecord(y.Context context, TextValue text, y.TypeBinding binding) {
            return new y.Command(text, (y.ColumnValue)null, context, binding);
        }
        internal static y.Command CreateDefaultRecord(y.Context context, TextValue text) {
            return new y.Command(text, (y.ColumnValue)null, context, ServiceEndpoints.TertiaryBinding);
        }
        /// <summary>
        /// Does nothing while the shared static Context is null. Otherwise it recomputes isStrict
        /// on every call, even when the orientation has not changed.
        /// </summary>
        internal static void ApplyLayoutState(g.HostContext host) {
            if (Context == null) {
                return;
            }
            if (TextLoader.CheckFlag(MainForm2.GetThemeFlag(host), 'Ɣ', 'Ƹ')) {
                Context.isStrict = LookupException.ToFlag(true, 51, 50);
            } else {
                Context.isStrict = LookupException.ToFlag(false, 967, 966);
            }
            // Orientation 1 maps to portrait and 2 to landscape; any other value leaves the stored
            // orientation as it is. The cache is cleared only when the stored value differs, so repeated
            // calls with the same orientation do not clear it.
            if (MainForm2.GetOrientation(host) == 1) {
                if (ResourceLoader2.DefaultTimeout != global::y.AppResources.Config.Orientation.Portrait) {
                    Context.ClearCache();
                    // The new orientation is stored after the cache is cleared, so a clear that throws
                    // leaves the old value in place and the next call tries again.
                    ResourceLoader2.DefaultTimeout = global::y.AppResources.Config.Orientation.Portrait;
                }
                // Leaves whether or not the cache was cleared, so a portrait host never reaches
                // the landscape check.
                return;
            }
            if (MainForm2.GetOrientation(host) == 2 && ResourceLoader2.DefaultTimeout != global::y.AppResources.Config.Orientation.Landscape) {
                Context.ClearCache();
                ResourceLoader2.DefaultTimeout = global::y.AppResources.Config.Orientation.Landscape;
            }
        }
        /// <summary>
        /// Both row getters ignore the host and return fixed layout ids from
        /// ResourceLoader4.layout.
        /// </summary>
        internal static int GetHistoryRow(g.HostContext host) {
            return ResourceLoader4.layout.history_file_row;
        }
        internal static int GetQueueRow(g.HostContext host) {
            return ResourceLoader4.layout.queue_file_row;
        }
        /// <summary>
        /// Wraps the download_small drawable in a ResourceLoader2 bound to the given context.
        /// </summary>
        internal static ResourceLoader2 CreateDownloadIcon(y.Context context) {
            return new ResourceLoader2(context, ResourceLoader4.drawable.download_small);
        }
        /// <summary>
        /// The OffCode result is computed first and used as the fallback. It is returned when the
        /// theme check fails or the status code is outside 1 to 5. For example, status 3 gives
        /// PauseCode, and status 0 or 6 gives the OffCode result. When the theme check passes,
        /// Context.isStrict is written, so Context must be non-null in that case.
        /// </summary>
        internal static int ResolveFileName(g.HostContext host) {
            int result = CanvasDrawer.Validate(host, CanvasDrawer.OffCode);
            if (!TextLoader.CheckFlag(MainForm2.GetThemeFlag(host), '#', '\u000F')) {
                return result;
            }
            Context.isStrict = LookupException.ToFlag(true, 112, 113);
            switch (MainForm2.GetStatusCode(host)) {
                case 1:
                    return CanvasDrawer.Validate(host, CanvasDrawer.StartCode);
                case 2:
                    return CanvasDrawer.Validate(host, CanvasDrawer.OffCode);
                case 3:
                    return CanvasDrawer.Validate(host, CanvasDrawer.PauseCode);
                case 4:
                    return CanvasDrawer.Validate(host, CanvasDrawer.StopCode);
                case 5:
                    return CanvasDrawer.Validate(host, CanvasDrawer.ErrorCode);
            }
            return result;
        }
        /// <summary>
        /// Reports every download as not hidden, and the argument is never read.
        /// </summary>
        internal static bool IsHidden(Downloader download) {
            return false;
        }
        /// <summary>
        /// Returns false without side effects in three cases: the source compares equal to null,
        /// the skip flag is set, or the payload path does not exist. Only after all three checks
        /// pass does it change history, optionally finish the host and open the close dialog, and
        /// then return true.
        /// </summary>
        internal static Flag ResolveDownload(y.ColumnValue source, g.HostContext host, Flag finish) {
            if (ValueHelpers.UriEquals<System.Uri, System.Uri>(source, null, 'Ͱ', 815)) {
                return LookupException.ToFlag(false, 501, 500);
            }
            object payload = MessageHandler.ResolvePayload<y.ColumnValue>(source, 239, 'Æ');
            // The disabled flag is the negation of the DetailToggleH setting.
            Flag disabled = ProcessingService.Negate(ServiceEndpoints.DetailToggleH, '̝', '̵');
            Flag skip;
            // When disabled already evaluates true, the skip flag is that value alone and the
            // payload is not examined further.
            if (ControlHost.EvaluateCondition(disabled, 'Ì', 134)) {
                skip = disabled;
            } else {
                // The missing flag is true for a null payload. If it holds, it is combined
                // directly. Otherwise it is intersected with a value resolved from the payload and
                // a stored string.
                Flag missing = LookupException.ToFlag((object)(TextValue)payload == null, 550, 551);
                skip = ResourceLoader3.CombineItems(disabled, ControlHost.EvaluateCondition(missing, 'Ç', 142) ? missing : ResponseHelper.IntersectBits(missing, NetworkHelpers2.ResolveValue<object, TextValue>((TextValue)payload, StringDecryptor.DecodeString(1, 331856313, 10L, null), 760, 661), 391, 'Ƒ'), 220, '\u00AD');
            }
            if ((bool)skip) {
                return (Flag)false;
            }
            // NullIfMissing yields null for a null path or for one that ResourceCache.Exists
            // rejects. Either way the download is treated as unresolved.
            if ((object)NullIfMissing((TextValue)payload) == null) {
                return (Flag)false;
            }
            ((y.Context)host).GetHistory().Add(((y.Context)host).GetCurrentUri());
            // The current URI has already been pushed onto the host's history at this point, so it
            // is read before the optional Finish.
            if ((bool)finish) {
                host.Finish();
            }
            // The dialog message is the description ErrorLogger produces for the source.
            AttachCloseHandler(host, global::y.ErrorLogger.Describe((object)source));
            return (Flag)true;
        }
        /// <summary>
        /// Builds a cancellable dialog showing the message, with a spannable label as its content
        /// view. Its two buttons are bound to the state's OnClosed and to the shared restore
        /// callback, and its dismiss event is bound to OnFormClosed.
        /// </summary>
        internal static void AttachCloseHandler(g.HostContext host, TextValue message) {
            DownloadViews.FormClosingHandler state = new DownloadViews.FormClosingHandler();
            state.Window = host;
            g.EventBinding.ActionTask onClose = new g.EventBinding.ActionTask(new System.Action<object>(state.OnClosed));
            // The restore delegate is created once, cached in Callbacks.RestoreCallback and reused
            // by every later dialog. All of them therefore share the single Callbacks.Instance
            // handler.
            g.EventBinding.ActionTask onRestore = new g.EventBinding.ActionTask(DownloadViews.Callbacks.RestoreCallback ?? (DownloadViews.Callbacks.RestoreCallback = new System.Action<object>(DownloadViews.Callbacks.Instance.OnRestoring)));
            object text = BrowserHelpers2.ConvertToUrlToken<string>(StringTable.DecodeTypedEntry(5, typeof(SyncedOperation), 968265118), '5', 48);
            object title = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385759, typeof(ResourceAnchor), 7, 7L), '£', 'Ò');
            object cancelText = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(1, 331857589, 14L, null), 'Ƽ', 'Ǎ');
            g.CommandOwner label = new g.CommandOwner((y.ResultValue)state.Window);
            // The label's text is read from the converted entry and stored as a Spannable buffer.
            ContentResolver.Register<g.CommandOwner.BufferType, g.CommandOwner, string>(label, ButtonHelper.ReadText<y.ColumnKey>(text as y.ColumnKey, 313, 'Œ'), global::g.CommandOwner.BufferType.Spannable, 561, 'ɀ');
            object view = PayloadHelpers.FetchHandle<g.CommandOwner>(label, 244, 181);
            // The dialog is stored on the state so that the OnClosed and OnFormClosed handlers can
            // reach it later.
            state.Control = FormBuilder.BuildLabeledButton(message, (y.ViewHandle)view, state.Window, title as TextValue, onClose, (TextValue)cancelText, onRestore, (Flag)false);
            ((g.Disposable)state.Control).SetOnDismiss(new g.EventBinding.DismissHandler(new System.Windows.Forms.FormClosedEventHandler(state.OnFormClosed)));
            state.Control.SetCancelable(true);
        }
        /// <summary>
        /// Passes a null path straight through. Any other path is kept only if ResourceCache.Exists
        /// approves it, so an absent file yields default(TextValue).
        /// </summary>
        internal static TextValue NullIfMissing(TextValue path) {
            if ((object)path == null) {
                return path;
            }
            return (TextLoader.CheckFlag(ResourceCache.Exists(path), 'ʃ', 'ʯ')) ? path : default(TextValue);
        }
        /// <summary>
        /// All inputs and created controls live on a new SessionController, whose methods serve as
        /// the click, change, button and dismiss handlers. The dialog is not cancellable and is
        /// shown at the end, after every handler has been attached.
        /// </summary>
        internal static void ConfigureItemView(Downloader download, g.HostContext host, g.Grid2 grid, Flag active, Flag value, y.Binding viewer, Flag showOptions) {
            DownloadViews.SessionController state = new DownloadViews.SessionController();
            state.Context = download;
            state.Form = host;
            state.Value = value;
            state.Grid = grid;
            state.Viewer = viewer;
            state.IsActive = active;
            g.Component2.Builder builder = new g.Component2.Builder((y.Context)state.Form);
            state.Widget = builder.Create();
            state.Progress = new g.FormControl((y.Context)state.Form);
            g.IControlHost layout = new g.IControlHost((y.Context)state.Form);
            g.CommandOwner timerLabel = new g.CommandOwner((y.ResultValue)state.Form);
            // The timer label text depends on the download's Buffered flag, which selects between
            // two resource ids.
            if (TextLoader.CheckFlag(state.Context.Buffered, '1', '\u001D')) {
                ResponseHelper.WriteText<g.CommandOwner, string>(timerLabel, DesignSurface.EntryComparer.ToStringKey<TextValue>(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(state.Form, 'Ƴ', 'ƪ'), PayloadHelpers.ResourceIds.ResourceIdBa, 71, '\u0010'), 965, 919), 120, 60);
            } else {
                ResponseHelper.WriteText<g.CommandOwner, string>(timerLabel, DesignSurface.EntryComparer.ToStringKey<TextValue>(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(state.Form, 'À', 'Ù'), ResourceLoader4.ResourceIds.ResourceIdDg, 811, 'ͼ'), 913, 963), 929, 997);
            }
            state.Timer = new g.CheckBoxControl((y.Context)state.Form);
            g.CommandOwner optionLabel = new g.CommandOwner((y.ResultValue)state.Form);
            ResponseHelper.WriteText<g.CommandOwner, string>(optionLabel, DesignSurface.EntryComparer.ToStringKey<TextValue>(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(state.Form, '\u0007', '\u001E'), ResourceLoader4.ResourceIds.ResourceIdDt, 1014, 'Ρ'), 396, 478), 347, 287);
            g.CheckBoxControl option = new g.CheckBoxControl((y.Context)state.Form);
            // When showOptions is false, only the progress control is attached to the widget. The
            // timer and option checkboxes and their labels are still created but are not placed in
            // the layout.
            if (TextLoader.CheckFlag(ProcessingService.Negate(showOptions, '̣', '̋'), 'ϳ', 'ϟ')) {
                ControlHost.AttachControl<System.Windows.Forms.Control, g.Component2>(state.Widget, state.Progress, 'Å', 238);
            } else {
                // Builds a relative layout. Progress spans the width and is centred. The timer
                // sits below it on the left, with its label on the right aligned to the timer's
                // baseline. The option row repeats that arrangement below the timer.
                g.IControlHost.LayoutSpec progressSpec = new g.IControlHost.LayoutSpec(global::g.IControlHost.LayoutSpec.MatchParent, global::g.IControlHost.LayoutSpec.WrapContent);
                progressSpec.AddRule(global::g.IControlHost.CenterHorizontal);
                StreamHelperAttribute.AttachControl<g.IControlHost, System.Windows.Forms.Control, g.IControlHost.LayoutSpec>(layout, state.Progress, progressSpec, 773, 'ͦ');
                // Each control receives its view id right after it is attached and before any
                // later rule refers to that control.
                ConnectionPolicy.ProcessItem<g.FormControl>(state.Progress, ResourceLoader4.ViewIds.ProgressId, 121, 16);
                g.IControlHost.LayoutSpec timerSpec = new g.IControlHost.LayoutSpec(global::g.IControlHost.LayoutSpec.WrapContent, global::g.IControlHost.LayoutSpec.WrapContent);
                timerSpec.AddRelativeRule(global::g.IControlHost.Below, RequestValidator.ReadCount<g.FormControl>(state.Progress, 978, 'ϡ'));
                timerSpec.AddRule(global::g.IControlHost.AlignParentLeft);
                StreamHelperAttribute.AttachControl<g.IControlHost, System.Windows.Forms.Control, g.IControlHost.LayoutSpec>(layout, state.Timer, timerSpec, 447, 'ǜ');
                SyncedOperation.ApplyStep<g.CheckBoxControl>(state.Timer, ResourceLoader4.ViewIds.FirstOptionId, 963, 1006);
                g.IControlHost.LayoutSpec timerLabelSpec = new g.IControlHost.LayoutSpec(global::g.IControlHost.LayoutSpec.WrapContent, global::g.IControlHost.LayoutSpec.WrapContent);
                timerLabelSpec.AddRule(global::g.IControlHost.AlignParentRight);
                timerLabelSpec.AddRelativeRule(global::g.IControlHost.AlignBaseline, DesignSurface.HashPair<g.CheckBoxControl>(state.Timer, 886, 875));
                StreamHelperAttribute.AttachControl<g.IControlHost, System.Windows.Forms.Control, g.IControlHost.LayoutSpec>(layout, timerLabel, timerLabelSpec, 161, 'Â');
                g.IControlHost.LayoutSpec optionSpec = new g.IControlHost.LayoutSpec(global::g.IControlHost.LayoutSpec.WrapContent, global::g.IControlHost.LayoutSpec.WrapContent);
                optionSpec.AddRelativeRule(global::g.IControlHost.Below, DesignSurface.HashPair<g.CheckBoxControl>(state.Timer, 279, 266));
                optionSpec.AddRule(global::g.IControlHost.AlignParentLeft);
                StreamHelperAttribute.AttachControl<g.IControlHost, System.Windows.Forms.Control, g.IControlHost.LayoutSpec>(layout, option, optionSpec, 389, 'Ǧ');
                SyncedOperation.ApplyStep<g.CheckBoxControl>(option, ResourceLoader4.ViewIds.SecondOptionId, 190, 147);
                g.IControlHost.LayoutSpec optionLabelSpec = new g.IControlHost.LayoutSpec(global::g.IControlHost.LayoutSpec.WrapContent, global::g.IControlHost.LayoutSpec.WrapContent);
                optionLabelSpec.AddRule(global::g.IControlHost.AlignParentRight);
                optionLabelSpec.AddRelativeRule(global::g.IControlHost.AlignBaseline, DesignSurface.HashPair<g.CheckBoxControl>(option, 262, 283));
                StreamHelperAttribute.AttachControl<g.IControlHost, System.Windows.Forms.Control, g.IControlHost.LayoutSpec>(layout, optionLabel, optionLabelSpec, 695, '˔');
                Downloader.Broadcast<g.IControlHost>(layout, 5, 5, 5, 5, '|', 13);
                ControlHost.AttachControl<System.Windows.Forms.Control, g.Component2>(state.Widget, layout, 'ɦ', 589);
            }
            // The widget's title text comes from ResourceIdTs.
            UserSettings.SendToTarget<g.Disposable, TextValue>(state.Widget, Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(state.Form, 'À', 'Ù'), PayloadHelpers.ResourceIds.ResourceIdTs, 209, '\u0086'), 347, 265);
            Helpers.ConfigureTarget<g.FormControl, y.ColumnKey>(state.Progress, ResponseHolder.CastToNode<TextValue>(state.Context.Label3, 239, 230), 'ȟ', 566);
            // The progress control starts out indeterminate, with centred text.
            state.Progress.SetIndeterminate(true);
            state.Progress.SetTextAlignment(global::g.CommandGroup.TextAlignmentCenter);
            state.Progress.Refresh();
            // Spinner and Progress refer to the same control object.
            state.Spinner = state.Progress;
            try {
                // A failure in this initial evaluation is reported through ErrorLogger and then
                // swallowed, so the dialog is still built and shown.
                EvaluateCondition(state.Progress, state.Context, state.Widget, state.Value, (DictionaryStore<TextValue, TextValue>)null, (y.Context)state.Form);
            } catch (System.Exception ex) {
                global::y.ErrorLogger.Report(ex);
            }
            // The click and change handlers are attached only after the initial evaluation, so
            // they are not yet in place while it runs.
            state.Timer.SetOnClick(new g.CommandGroup.Handler(new System.EventHandler(state.OnTick)));
            state.Progress.SetOnChanged(new g.ChangeListener(new System.EventHandler(state.TryRefresh)));
            state.Widget.SetButton(global::g.Disposable.ButtonPositive, ((y.Context)state.Form).GetStrings().Get(PayloadHelpers.ResourceIds.ResourceIdTt), new g.EventBinding.ActionTask(new System.Action<object>(state.Shutdown)));
            state.Widget.SetButton(global::g.Disposable.ButtonNegative, ((y.Context)state.Form).GetStrings().Get(PayloadHelpers.ResourceIds.ResourceIdVx), new g.EventBinding.ActionTask(new System.Action<object>(state.Cleanup)));
            // The neutral ReleaseAll button is added only when showOptions is true. The positive
            // and negative buttons are always added.
            if ((bool)showOptions) {
                state.Widget.SetButton(global::g.Disposable.ButtonNeutral, ((y.Context)state.Form).GetStrings().Get(ResourceLoader4.ResourceIds.ResourceIdSw), new g.EventBinding.ActionTask(new System.Action<object>(state.ReleaseAll)));
            }
            ((g.Disposable)state.Widget).SetOnDismiss(new g.EventBinding.DismissHandler(new System.Windows.Forms.FormClosedEventHandler(state.OnFormClosing)));
            // Unlike the other two dialogs here, this one is not cancellable.
            state.Widget.SetCancelable(false);
            ((g.HostContext)state.Widget).Show();
        }
        /// <summary>
        /// Schedules marker.Restore with a delay value of 1000 on a new Binding. It returns without
        /// scheduling anything when the negated StrictToggle check passes.
        /// </summary>
        internal static void ScheduleDelayedAction(g.HostContext host) {
            DownloadViews.ItemMarker marker = new DownloadViews.ItemMarker();
            marker.Form = host;
            if (TextLoader.CheckFlag(ProcessingService.Negate(ServiceEndpoints.StrictToggle, 'Ñ', 'ù'), 'Ϻ', 'ϖ')) {
                return;
            }
            new y.Binding(LookupException.GetYuInstance('ʆ', '˽')).Schedule(new System.Action(marker.Restore), 1000L);
        }
        /// <summary>
        /// Builds a Command from the item resolved for the host, using the secondary binding.
        /// </summary>
        internal static y.Command CreateRecordFor(g.HostContext host) {
            return new y.Command(Helpers.ResolveItem<g.HostContext>(host, 763, 'ʅ'), ServiceEndpoints.SecondaryBinding);
        }
        /// <summary>
        /// Shows a cancellable dialog containing one centred label. The label combines
        /// download.Anchor2, a stored string and the ResourceIdUg text. The positive button is
        /// bound to state.Hide, the negative button to state.Release, and the dismiss event to
        /// OnFormClosed.
        /// </summary>
        internal static void ConfigureFileView(Downloader download, g.HostContext host, g.Grid2 grid, Flag enabled, Flag value, y.Binding root) {
            DownloadViews.CloseHandlerState state = new DownloadViews.CloseHandlerState();
            state.Root = root;
            state.IsEnabled = enabled;
            state.Session = host;
            g.Component2.Builder builder = new g.Component2.Builder((y.Context)state.Session);
            state.Control = builder.Create();
            UserSettings.SendToTarget<g.Disposable, TextValue>(state.Control, Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(state.Session, 'ĭ', 'Ĵ'), ResourceLoader4.ResourceIds.ResourceIdUr, 577, 'Ȗ'), 540, 590);
            g.CommandOwner label = new g.CommandOwner((y.ResultValue)state.Session);
            ResponseHelper.WriteText<g.CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(download.Anchor2, StringTable.DecodeTypedEntry(5, typeof(ResourceLoader), 968263990), 906, 'ο'), Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(state.Session, 'ɘ', 'Ɂ'), ResourceLoader4.ResourceIds.ResourceIdUg, 906, 'ϝ'), 534, 574), 152, 202), 523, 591);
            // The label is dispatched with true before being centred and attached to the dialog.
            MainWindow.Dispatch<g.CommandOwner>(label, true, 720, 'ʜ');
            MainForm2.PageSpec.ApplyIndex<g.CommandOwner>(label, global::g.CommandGroup.TextAlignmentCenter, '̤', 809);
            ControlHost.AttachControl<System.Windows.Forms.Control, g.Component2>(state.Control, label, '5', 30);
            state.Control.SetPositiveButton(((y.Context)state.Session).GetStrings().Get(PayloadHelpers.ResourceIds.ResourceIdTt), new g.EventBinding.ActionTask(new System.Action<object>(state.Hide)));
            state.Control.SetNegativeButton(((y.Context)state.Session).GetStrings().Get(PayloadHelpers.ResourceIds.ResourceIdVx), new g.EventBinding.ActionTask(new System.Action<object>(state.Release)));
            ((g.Disposable)state.Control).SetOnDismiss(new g.EventBinding.DismissHandler(new System.Windows.Forms.FormClosedEventHandler(state.OnFormClosed)));
            state.Control.SetCancelable(true);
            ((g.HostContext)state.Control).Show();
        }
    }
}
