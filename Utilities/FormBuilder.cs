/*
 * Static helpers that build dialogs for a host, schedule deferred view openings, send event
 * records to bindings, and read or write stored preferences. Most dialog builders follow one path:
 * a Component2.bv builder makes the dialog with ly(), the title is applied, a content control is
 * filled and attached, buttons are bound to actions, and ff() is called last. When a button must
 * act on its own dialog or on captured arguments, a small nested handler object holds them in
 * fields, and one of its methods becomes the button's delegate. The Add methods create an
 * EventArgs2 from the target binding, fill a Builder with entries, attach it, and pass it back to
 * the same binding with d(). Shared static state is LogWriter, CurrentSink, the Lookup array,
 * ActiveView and the delegates cached in Callbacks.
 */
using System;
using System.Diagnostics;
using g;
using y;
using Binding = y.Binding;

namespace Utilities
{
	/// <summary>
	/// Holds no instance state; the builders and Add methods are static, and the nested classes
	/// carry the per-call data that deferred callbacks need.
	/// </summary>
	internal sealed class FormBuilder
	{
		/// <summary>
		/// Defers opening the view: the StartHandler runs when the binding fires, not during this
		/// call.
		/// </summary>
		internal static void RegisterCommand(Context context, TextValue target)
		{
			// The handler captures the context and the target before the binding exists, because
			// Run takes no arguments and reads both fields only when it is finally invoked.
			FormBuilder.StartHandler handler = new FormBuilder.StartHandler();
			handler.Source = context;
			handler.Target = target;
			// Each call creates a fresh Binding from GetYuInstance and hands k the bound Run.
			// ConfigureDialog, ShowDialog, ConnectSource, ShowAlert, ScheduleUpdate, HookSave,
			// HookApply and HookCancel repeat this pattern with their own handler class and char
			// pair.
			new Binding(LookupException.GetYuInstance('Ú', '¡')).k(new Action(handler.Run));
		}

		/// <summary>
		/// Builds the panel, wires its single button to release the dialog through ItemHandler, and
		/// then shows it with ff().
		/// </summary>
		internal static void BuildPanel(TextValue title, TextValue message, HostContext host)
		{
			// ItemHandler exists only to remember the dialog, so that its OnCompleted callback can
			// release this same dialog when the button fires.
			FormBuilder.ItemHandler handler = new FormBuilder.ItemHandler();
			Component2.bv builder = new Component2.bv(host);
			// The dialog is stored straight into the handler field. OnCompleted reads Task when it
			// runs, so it always releases the dialog built by this call.
			handler.Task = builder.ly();
			// Passes a false flag through ApplyAction; the same call with the caller's flag is
			// what sets closability in the other builders.
			ConfigStore.ApplyAction<Disposable>(handler.Task, LookupException.ToFlag(false, 106, 107), 'ˎ', 683);
			// The title goes onto the dialog before any content is built; every builder except
			// BindCommands applies the title right after ly().
			UserSettings.SendToTarget<Disposable, TextValue>(handler.Task, title, 11, 89);
			// The label is a CommandOwner created directly on the host. Its text is the message
			// turned into a string by ToStringKey, then written with WriteText.
			CommandOwner label = new CommandOwner(host);
			StreamHelperAttribute.ProcessItem<object, CommandOwner>(label, rg.v, 861, 872);
			ResponseHelper.WriteText<CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(message, 398, 476), 985, 925);
			ProcessingException.Dispatch<CommandOwner>(label, Preferences.o, 'ζ', 'ϴ');
			ProcessingException.Dispatch<CommandOwner>(label, 11, 'Æ', '\u0085');
			HttpHeaderHelpers.Dispatch<CommandOwner>(label, 5, 5, 5, 5, 960, 1009);
			// The label is not added to the dialog itself. It is wrapped in an @if through bb, and
			// the wrapper is what qw attaches.
			@if element = new @if(host);
			((@if)element).bb(label);
			handler.Task.qw(element);
			// The button caption is looked up through the host's t().b with ResourceIdTt.
			// BuildPageList, BuildTextEditor, BuildSummary, BuildToolbar and BuildStatusBar use
			// the same id for their single button.
			handler.Task.a(((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdTt), new EventBinding.ActionTask(new Action<object>(handler.OnCompleted)));
			// ff() comes after the content and the button are attached. Every dialog builder in
			// this class ends its dialog setup with this call.
			handler.Task.ff();
		}

		/// <summary>
		/// Follows the BuildPanel flow, but the content is a FormControl filled from items, and no
		/// closability flag is applied through ApplyAction.
		/// </summary>
		internal static void BuildPageList(TextValue title, TextValue items, HostContext host)
		{
			// QueueHandler keeps the dialog in Job so that OnDone can release it from the button
			// callback.
			FormBuilder.QueueHandler handler = new FormBuilder.QueueHandler();
			Component2.bv builder = new Component2.bv(host);
			handler.Job = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(handler.Job, title, 898, 976);
			// The content control is a FormControl on the host. It is configured with a flag, the
			// item list, two ids, a float and four equal spacing values before being wrapped.
			FormControl control = new FormControl(host);
			ValueHelpers.ApplyFlag<FormControl>(control, true, 'Ⱦ', 546);
			// The items are converted to a node with CastToNode and handed to the control as its
			// data.
			Helpers.ConfigureTarget<FormControl, ColumnKey>(control, ResponseHolder.CastToNode<TextValue>(items, 567, 574), 'Ί', 931);
			ResourceLoader4.RunCg<FormControl>(control, NotificationIds.i, 'ͼ', '̰');
			NetworkProbe.ApplyIndex<FormControl>(control, NotificationIds.k, 383, 'č');
			ResourceLoader4.RunCk<FormControl>(control, 20f, 856, 840);
			DesignSurface.WriteRange<FormControl>(control, 10, 10, 10, 10, 390, 461);
			@if element = new @if(host);
			((@if)element).bb(control);
			// As in BuildPanel, the control is wrapped in an @if, and only that wrapper is added
			// to the dialog.
			handler.Job.qw(element);
			// The only button uses ResourceIdTt and releases the dialog through
			// QueueHandler.OnDone.
			handler.Job.a(((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdTt), new EventBinding.ActionTask(new Action<object>(handler.OnDone)));
			handler.Job.ff();
		}

		/// <summary>
		/// Builds an editor dialog whose controls are created on a ResultValue made from the host
		/// and a value read into a fresh lo entry.
		/// </summary>
		internal static void BuildTextEditor(TextValue title, lq text, HostContext host)
		{
			// The entry starts empty and is filled by the a(...) call on the next line; entry.r is
			// read only after that call.
			lo entry = new lo();
			// ReadValue resolves an object from the host, and its a method fills entry under the
			// key global::y.tu.ah.an.r, with false as the last argument.
			Helpers.ReadValue<HostContext>(host, 'ɪ', 'ȶ').a(global::y.tu.ah.an.r, entry, false);
			Component2.bv builder = new Component2.bv(host);
			Component2 dialog = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(dialog, title, 509, 431);
			// The editor and the wrapper each get their own ResultValue built from the same host
			// and entry.r, so both see the value read above.
			CommandOwner editor = new CommandOwner(new ResultValue(host, entry.r));
			ResponseHelper.WriteText<CommandOwner, string>(editor, DesignSurface.EntryComparer.ToStringKey<TextValue>(text, 694, 740), 325, 257);
			ProcessingException.Dispatch<CommandOwner>(editor, 15, 'ʲ', '˱');
			HttpHeaderHelpers.Dispatch<CommandOwner>(editor, 10, 10, 10, 10, 459, 506);
			@if item = new @if(new ResultValue(host, entry.r));
			// The editor is attached to its wrapper through LookupTable.AttachControl rather than
			// through bb.
			Helpers.LookupTable.AttachControl<System.Windows.Forms.Control, @if>(item, editor, '`', 100);
			dialog.qw(item);
			// The callback delegate is cached in a static field, so later calls reuse one
			// instance.
			dialog.a(((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdTt), new EventBinding.ActionTask(FormBuilder.Callbacks.SaveAction ?? (FormBuilder.Callbacks.SaveAction = new Action<object>(FormBuilder.Callbacks.Instance.OnSave))));
			// The button delegate targets Callbacks.OnSave, whose body is empty, and no handler
			// object is kept for this dialog.
			dialog.ff();
		}

		/// <summary>
		/// The caller owns the returned dialog and supplies both button actions; nothing here
		/// releases it.
		/// </summary>
		internal static Component2 BuildLabeledButton(TextValue title, lq text, HostContext host, TextValue okText, EventBinding.ActionTask okAction, TextValue cancelText, EventBinding.ActionTask cancelAction, Flag closable)
		{
			// Reads entry.r the same way as BuildTextEditor, so the label and its wrapper are
			// created on a ResultValue and not on the host directly.
			lo entry = new lo();
			Helpers.ReadValue<HostContext>(host, '̱', 'ͭ').a(global::y.tu.ah.an.r, entry, false);
			Component2.bv builder = new Component2.bv(host);
			Component2 dialog = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(dialog, title, 139, 217);
			// The caller's closable flag goes through ApplyAction, the same call that BuildPanel
			// makes with a fixed false flag.
			ConfigStore.ApplyAction<Disposable>(dialog, closable, '\u000C', 105);
			CommandOwner label = new CommandOwner(new ResultValue(host, entry.r));
			ResponseHelper.WriteText<CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(text, 888, 810), 830, 890);
			HttpHeaderHelpers.Dispatch<CommandOwner>(label, 10, 10, 10, 10, 22, 39);
			@if item = new @if(new ResultValue(host, entry.r));
			item.bb(label);
			dialog.qw(item);
			// The two buttons are added with different methods: a for the first and y for the
			// second, each with the caller's text and action.
			dialog.a(okText, okAction);
			dialog.y(cancelText, cancelAction);
			dialog.ff();
			// The dialog is returned after ff(), so the caller holds it while it is live and
			// decides when it goes away.
			return dialog;
		}

		/// <summary>
		/// The three buttons are added in the order c, w, l, each with its own caller-supplied
		/// action.
		/// </summary>
		internal static Component2 BuildTreeView(TextValue title, lq text, HostContext host, TextValue firstText, EventBinding.ActionTask firstAction, TextValue secondText, EventBinding.ActionTask secondAction, TextValue thirdText, EventBinding.ActionTask thirdAction, Flag closable)
		{
			// Unlike BuildLabeledButton, there is no lo entry lookup; the label and wrapper are
			// created directly on the host.
			Component2.bv builder = new Component2.bv(host);
			Component2 dialog = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(dialog, title, 286, 332);
			ConfigStore.ApplyAction<Disposable>(dialog, closable, 'ý', 152);
			CommandOwner label = new CommandOwner(host);
			ResponseHelper.WriteText<CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(text, 552, 634), 715, 655);
			// Two Dispatch calls configure the label, first with Preferences.o and then with 20,
			// before the four-value Dispatch of 10s.
			ProcessingException.Dispatch<CommandOwner>(label, Preferences.o, 'Ţ', 'Ġ');
			ProcessingException.Dispatch<CommandOwner>(label, 20, 'Ď', 'ō');
			HttpHeaderHelpers.Dispatch<CommandOwner>(label, 10, 10, 10, 10, 507, 458);
			@if item = new @if(host);
			// The label is attached to its wrapper through LookupTable.AttachControl, and the
			// wrapper is then added with qw.
			Helpers.LookupTable.AttachControl<System.Windows.Forms.Control, @if>(item, label, 'g', 99);
			dialog.qw(item);
			// Each f call pairs a Disposable slot constant with a caption and an action. The same
			// three slots are used by BuildSettingsPanel.
			dialog.f(Disposable.c, firstText, firstAction);
			dialog.f(Disposable.w, secondText, secondAction);
			dialog.f(Disposable.l, thirdText, thirdAction);
			dialog.ff();
			return dialog;
		}

		/// <summary>
		/// The option label is placed relative to the check box via option.ag(), so the check box
		/// must be attached to the layout before the label.
		/// </summary>
		internal static Component2 BuildSettingsPanel(TextValue title, lq text, HostContext host, TextValue firstText, EventBinding.ActionTask firstAction, TextValue secondText, EventBinding.ActionTask secondAction, TextValue thirdText, EventBinding.ActionTask thirdAction, Flag closable, CheckBoxControl option, TextValue optionText)
		{
			// Uses an IControlHost layout instead of an @if wrapper, so the message label, the
			// check box and the option label sit in one container.
			Component2.bv builder = new Component2.bv(host);
			Component2 dialog = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(dialog, title, 772, 854);
			ConfigStore.ApplyAction<Disposable>(dialog, closable, 'ë', 142);
			// FlushBuffer sets lt.j on the layout before any control is added to it.
			IControlHost layout = new IControlHost(host);
			MessageHandler.FlushBuffer<IControlHost>(layout, lt.j, 49, '<');
			CommandOwner label = new CommandOwner(host);
			ResponseHelper.WriteText<CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(text, 4, 86), 298, 366);
			ProcessingException.Dispatch<CommandOwner>(label, Preferences.o, 'ʉ', 'ˋ');
			ProcessingException.Dispatch<CommandOwner>(label, 20, 'ˮ', 'ʭ');
			HttpHeaderHelpers.Dispatch<CommandOwner>(label, 10, 10, 10, 10, 276, 293);
			// The message label is placed with ps(p, s); the option row and its label both use
			// ps(s, s).
			IControlHost.ps args = new IControlHost.ps(IControlHost.ps.p, IControlHost.ps.s);
			StreamHelperAttribute.AttachControl<IControlHost, System.Windows.Forms.Control, IControlHost.ps>(layout, label, args, 1, 'b');
			// This Dispatch with lt.lc runs after the label is already in the layout, and before
			// its width is measured for the option row.
			ProcessingException.Dispatch<CommandOwner>(label, lt.lc, '͙', '̝');
			IControlHost.ps optionArgs = new IControlHost.ps(IControlHost.ps.s, IControlHost.ps.s);
			// Spaces the option row by the measured width of the message label, so the label text
			// must be written before this measurement.
			optionArgs.e(IControlHost.i, StringDecryptor.MeasureLength<CommandOwner>(label, 910, 914));
			optionArgs.ij(IControlHost.m);
			// The check box belongs to the caller and is attached with the spacing computed above,
			// then configured with lt.qj through ApplyStep.
			StreamHelperAttribute.AttachControl<IControlHost, System.Windows.Forms.Control, IControlHost.ps>(layout, option, optionArgs, 241, '\u0092');
			SyncedOperation.ApplyStep<CheckBoxControl>(option, lt.qj, 591, 610);
			// The option label is a new CommandOwner whose text comes from optionText through
			// ToStringKey.
			CommandOwner optionLabel = new CommandOwner(host);
			ResponseHelper.WriteText<CommandOwner, string>(optionLabel, DesignSurface.EntryComparer.ToStringKey<TextValue>(optionText, 276, 326), 648, 716);
			IControlHost.ps labelArgs = new IControlHost.ps(IControlHost.ps.s, IControlHost.ps.s);
			labelArgs.ij(IControlHost.a);
			labelArgs.e(IControlHost.u, option.ag());
			// The option label is added with layout.an directly, not through the
			// StreamHelperAttribute helper used for the other two controls.
			layout.an(optionLabel, labelArgs);
			// Four equal values of 5 are applied to the whole layout, after all three controls
			// have been added.
			layout.au(5, 5, 5, 5);
			// The whole layout becomes the dialog content through qw, as the @if wrappers do in
			// the other builders.
			dialog.qw(layout);
			dialog.f(Disposable.c, firstText, firstAction);
			dialog.f(Disposable.w, secondText, secondAction);
			dialog.f(Disposable.l, thirdText, thirdAction);
			dialog.ff();
			return dialog;
		}

		/// <summary>
		/// Builds a one-button dialog and returns it. The caller supplies the caption, the action
		/// and the closability flag.
		/// </summary>
		internal static Component2 BuildGroupBox(TextValue title, TextValue message, HostContext host, TextValue buttonText, EventBinding.ActionTask buttonAction, Flag closable)
		{
			Component2.bv builder = new Component2.bv(host);
			Component2 dialog = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(dialog, title, 381, 303);
			ConfigStore.ApplyAction<Disposable>(dialog, closable, 'ȱ', 596);
			CommandOwner label = new CommandOwner(host);
			ResponseHelper.WriteText<CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(message, 893, 815), 886, 818);
			ProcessingException.Dispatch<CommandOwner>(label, Preferences.o, 'Ϭ', 'ή');
			ProcessingException.Dispatch<CommandOwner>(label, 20, 'ə', 'Ț');
			// Spacing is set on the label itself with bj, instead of through the
			// HttpHeaderHelpers.Dispatch call used by the other builders.
			label.bj(10, 10, 10, 10);
			@if item = new @if(host);
			item.bb(label);
			dialog.qw(item);
			// Only one button is added, with a and the caller's own action; nothing in this method
			// releases the dialog.
			dialog.a(buttonText, buttonAction);
			dialog.ff();
			return dialog;
		}

		/// <summary>
		/// Follows BuildPanel with an extra rg.v setting on the label, but keeps no handler object
		/// and sets no closability flag.
		/// </summary>
		internal static void BuildSummary(TextValue title, TextValue message, HostContext host)
		{
			Component2.bv builder = new Component2.bv(host);
			Component2 dialog = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(dialog, title, 667, 713);
			CommandOwner label = new CommandOwner(host);
			// ProcessItem applies rg.v to the label before its text is written, in the same order
			// as BuildPanel.
			StreamHelperAttribute.ProcessItem<object, CommandOwner>(label, rg.v, 903, 946);
			ResponseHelper.WriteText<CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(message, 533, 583), 326, 258);
			ProcessingException.Dispatch<CommandOwner>(label, Preferences.o, '˥', 'ʧ');
			ProcessingException.Dispatch<CommandOwner>(label, 10, 'Ʊ', 'ǲ');
			HttpHeaderHelpers.Dispatch<CommandOwner>(label, 10, 10, 10, 10, 839, 886);
			@if item = new @if(host);
			Helpers.LookupTable.AttachControl<System.Windows.Forms.Control, @if>(item, label, 'ė', 275);
			dialog.qw(item);
			// The button delegate is the shared Callbacks.OnApply, whose body is empty; it is
			// built once and cached in ApplyAction.
			dialog.a(((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdTt), new EventBinding.ActionTask(FormBuilder.Callbacks.ApplyAction ?? (FormBuilder.Callbacks.ApplyAction = new Action<object>(FormBuilder.Callbacks.Instance.OnApply))));
			dialog.ff();
		}

		/// <summary>
		/// Value and host are captured in DataSetter so that the second button can publish the
		/// value as a command later.
		/// </summary>
		internal static void BuildRecordView(TextValue title, TextValue message, HostContext host, TextValue value)
		{
			// The setter is filled before the dialog exists. Later calls in this method use
			// setter.Document in place of host, so both names refer to the same object.
			FormBuilder.DataSetter setter = new FormBuilder.DataSetter();
			setter.Source = value;
			setter.Document = host;
			Component2.bv builder = new Component2.bv(setter.Document);
			Component2 dialog = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(dialog, title, 773, 855);
			// The content is an IMessageSink2, not a CommandOwner. NotificationIds.i is applied to
			// it before its text is set.
			IMessageSink2 sink = new IMessageSink2(setter.Document);
			Helpers.Comparer.ProcessItem<IMessageSink2>(sink, NotificationIds.i, 538, 572);
			// The sink's text is the message with decoded pieces joined before and after it. Two
			// more decoded strings and two ids follow as further arguments to ProcessEntry.
			FlowHelpers.ProcessEntry<IMessageSink2, string, string, TextValue>(sink, RequestHelper.ConcatValues<TextValue, string>(ValueHelpers.Concatenate<string, TextValue>(StringDecoder.DecodeString(null, 4, 1746457932), message, 233, 131), ConfigStore.ResolveString(8, 1470444256, null), 227, 'Ö'), ConfigStore.ResolveString(7, 1470444282, null), MainForm2.DecodeString(1857159862, 2, 18, typeof(ResourceCleanup)), 760, 708);
			// The sink is attached to the dialog directly through ControlHost.AttachControl, with
			// no @if wrapper.
			ControlHost.AttachControl<System.Windows.Forms.Control, Component2>(dialog, sink, 'ŏ', 356);
			// The first button takes its caption from ResourceIdTb through ConvertItem. It runs
			// the shared OnCancel, which has an empty body.
			dialog.a(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(setter.Document, 'ɮ', 'ɷ'), PayloadHelpers.ResourceIds.ResourceIdTb, 694, 'ˡ'), new EventBinding.ActionTask(FormBuilder.Callbacks.CancelAction ?? (FormBuilder.Callbacks.CancelAction = new Action<object>(FormBuilder.Callbacks.Instance.OnCancel))));
			// The second button, added with y, takes its caption from ResourceIdOz and runs
			// setter.Publish, which sends Source as a command to Document.
			dialog.y(((Context)setter.Document).t().b(PayloadHelpers.ResourceIds.ResourceIdOz), new EventBinding.ActionTask(new Action<object>(setter.Publish)));
			dialog.ff();
		}

		/// <summary>
		/// Builds a message dialog around an IMessageSink2 and releases it through
		/// ListHandler.OnListCompleted.
		/// </summary>
		internal static void BuildStatusBar(TextValue title, TextValue message, HostContext host)
		{
			FormBuilder.ListHandler handler = new FormBuilder.ListHandler();
			Component2.bv builder = new Component2.bv(host);
			handler.Task = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(handler.Task, title, 195, 145);
			IMessageSink2 sink = new IMessageSink2(host);
			// Here the sink is attached to the dialog before its text is set, the reverse of the
			// order in BuildRecordView.
			ControlHost.AttachControl<System.Windows.Forms.Control, Component2>(handler.Task, sink, 'Ñ', 250);
			FlowHelpers.ProcessEntry<IMessageSink2, string, string, TextValue>(sink, message, ConfigStore.ResolveString(7, 1470444282, null), MainForm2.DecodeString(1857159860, 0, 5, typeof(uq)), 923, 935);
			// The caption comes from ExtractValue on the host, not from a cast to Context, but
			// still uses ResourceIdTt.
			handler.Task.a(StringDecryptor.ExtractValue<Context>(host, 'ě', 'Ă').b(PayloadHelpers.ResourceIds.ResourceIdTt), new EventBinding.ActionTask(new Action<object>(handler.OnListCompleted)));
			handler.Task.ff();
		}

		/// <summary>
		/// Like BuildRecordView, but the message is applied to the dialog itself with no content
		/// control. The publish button is added through MessageHandler.ApplyCommand.
		/// </summary>
		internal static void BuildDetailView(TextValue title, TextValue message, HostContext host, TextValue value)
		{
			FormBuilder.SendHandler handler = new FormBuilder.SendHandler();
			handler.Source = value;
			handler.Document = host;
			Component2.bv builder = new Component2.bv(handler.Document);
			Component2 dialog = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(dialog, title, 249, 171);
			// InvokeWith gives the message directly to the dialog; no sink, label or wrapper is
			// created.
			Helpers.ValueComparer.InvokeWith<Component2, TextValue>(dialog, message, 408, 422);
			// The ResourceIdOz button runs SendHandler.PublishData, which wraps Source and sends
			// it to Document as a Command.
			MessageHandler.ApplyCommand<Component2, TextValue, EventBinding.ActionTask>(dialog, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(handler.Document, '»', '¢'), PayloadHelpers.ResourceIds.ResourceIdOz, 50, 'e'), new EventBinding.ActionTask(new Action<object>(handler.PublishData)), 810, 841);
			// The second button uses ResourceIdTb and the shared OnRefresh, which has an empty
			// body.
			dialog.a(StringDecryptor.ExtractValue<Context>(handler.Document, 'è', 'ñ').b(PayloadHelpers.ResourceIds.ResourceIdTb), new EventBinding.ActionTask(FormBuilder.Callbacks.RefreshAction ?? (FormBuilder.Callbacks.RefreshAction = new Action<object>(FormBuilder.Callbacks.Instance.OnRefresh))));
			dialog.ff();
		}

		/// <summary>
		/// Builds one event record that carries only the code and sends it to the target binding.
		/// </summary>
		internal static void AddMessage(Binding target, int code)
		{
			// Writer.m derives the event args from the same binding that later receives them
			// through d().
			EventArgs2 args = Writer.m<Binding>(target, '̜', 782);
			Builder builder = new Builder();
			// The single entry pairs a decoded key with a record made from code by CastToRecord.
			builder.o(ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159811, 5, 30, typeof(DownloadViews.CommitHandlers)), 'ϯ', 'Ξ'), StringTable.CastToRecord(code, 'B', 'z'));
			// The builder is filled before it is attached with args.a, and args are sent to the
			// target last.
			args.a(builder);
			target.d(args);
		}

		internal static void AddItems(Binding target, int code, TextValue[] keys, TextValue[] values)
		{
			EventArgs2 args = Writer.m<Binding>(target, '̷', 805);
			Builder builder = new Builder();
			// The code record goes in first under a fixed decoded key, ahead of the caller's
			// pairs. With an empty keys array, it is the only entry sent.
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159822, 8, 28, typeof(ControlHost)), 'ɔ', 'ȥ'), StringTable.CastToRecord(code, '\u0380', 'θ'), 'ŝ', 'Ğ');
			int i = 0;
			// The loop is driven by keys.Length, so values must have at least as many entries as
			// keys or the indexing throws. Extra values are ignored.
			while (i < keys.Length)
			{
				// Each pair is added by Downloader.Process, keys[i] with values[i]. For example,
				// keys {k0, k1} add two pairs after the code entry.
				Downloader.Process<TextValue, Builder, TextValue>(builder, keys[i], values[i], 495, 'Ʋ');
				i++;
			}
			args.a(builder);
			target.d(args);
		}

		internal static void AddField(Binding target, int code, TextValue key, TextValue value)
		{
			EventArgs2 args = Writer.m<Binding>(target, '{', 105);
			Builder builder = new Builder();
			// Same opening entry as AddItems, under a different decoded key, then exactly one
			// caller pair added with w.
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159812, 2, 7, typeof(PayloadHelpers.drawable)), 'Γ', 'Ϣ'), StringTable.CastToRecord(code, 'ȷ', 'ȏ'), 'Ś', 'ę');
			builder.w(key, value);
			args.a(builder);
			target.d(args);
		}

		internal static void AddNumber(Binding target, int code, TextValue key, int value)
		{
			EventArgs2 args = Writer.m<Binding>(target, 'ɟ', 589);
			Builder builder = new Builder();
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159815, 1, 21, typeof(BrowserPane.LoadOperation)), 'ű', 'Ā'), StringTable.CastToRecord(code, 'ū', 'œ'), 'Ê', '\u0089');
			// Unlike AddField, the value is an int converted with an explicit IReadable cast and
			// added with o instead of w.
			builder.o(key, (IReadable)value);
			args.a(builder);
			target.d(args);
		}

		/// <summary>
		/// Each Add method builds one event record with a fixed category, then the source and the
		/// message, and sends it to the target.
		/// </summary>
		internal static void AddLabel(TextValue source, TextValue message, Binding target)
		{
			// The category record comes from lt.y. The sibling methods AddTitle, AddFooter,
			// AddHeader, AddSeparator, AddLinks and AddCaption differ mainly in this lt value and
			// their decode arguments.
			EventArgs2 args = Writer.m<Binding>(target, 'ˀ', 722);
			Builder builder = new Builder();
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159808, 6, 15, typeof(ConnectionSettings)), 'Ⱥ', 'ɋ'), StringTable.CastToRecord(lt.y, 'ù', 'Á'), '\u009E', 'Ý');
			// The source is added under a decoded key through Downloader.Process, and the message
			// is added next with w.
			Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 8, 1746458024), 'ʞ', '˯'), source, 406, 'ǋ');
			builder.w((TextValue)ConnectionPolicy.BuildText(4, 12, 847213349), message);
			args.a(builder);
			target.d(args);
		}

		/// <summary>
		/// Builds the same shape as AddLabel with category lt.u, plus a third entry that holds
		/// detail under its own decoded key.
		/// </summary>
		internal static void AddCaption(TextValue source, TextValue message, Binding target, TextValue detail)
		{
			EventArgs2 args = Writer.m<Binding>(target, 'Ņ', 343);
			Builder builder = new Builder();
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159808, 6, 25, typeof(BrowserHelpers2)), 'Ď', 'ſ'), StringTable.CastToRecord(lt.u, '˱', 'ˉ'), '϶', 'ε');
			Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 5, 1746458021), '΅', 'ϴ'), source, 891, '̦');
			builder.w(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(5, 5, 847213348), 'c', '\u0012'), message);
			// The detail entry is added last, after source and message, before the builder is
			// attached.
			builder.w((TextValue)StringDecryptor.DecodeString(0, 331856234, 12L, null), detail);
			args.a(builder);
			target.d(args);
		}

		internal FormBuilder()
		{
		}

		/// <summary>
		/// The log methods with empty bodies are Conditional as well, so calls to them vanish
		/// unless WRITE_LOG is defined.
		/// </summary>
		[Conditional("WRITE_LOG")]
		internal static void LogEnter(TextValue source, TextValue message)
		{
		}

		[Conditional("WRITE_LOG")]
		internal static void LogTrace(TextValue message)
		{
		}

		internal static void AddTitle(TextValue source, TextValue message, Binding target)
		{
			EventArgs2 args = Writer.m<Binding>(target, 'ͅ', 855);
			Builder builder = new Builder();
			// AddTitle uses category lt.avq; its source and message entries follow the AddLabel
			// shape.
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159808, 6, 5, typeof(ExplorerView.StartState)), 'ͳ', '̂'), StringTable.CastToRecord(lt.avq, 'ɭ', 'ɕ'), 'Ξ', 'ϝ');
			Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 5, 1746458021), 'ϖ', 'Χ'), source, 431, 'ǲ');
			builder.w((TextValue)ConnectionPolicy.BuildText(6, 15, 847213351), message);
			args.a(builder);
			target.d(args);
		}

		internal static void AddFooter(TextValue source, TextValue message, Binding target)
		{
			EventArgs2 args = Writer.m<Binding>(target, '͉', 859);
			Builder builder = new Builder();
			// AddFooter uses category lt.q, with the same source-then-message order.
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159813, 3, 0, typeof(OptionsPage.ChangeHandler)), 'ď', 'ž'), StringTable.CastToRecord(lt.q, 'ʾ', 'ʆ'), 'Ɩ', 'Ǖ');
			Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 0, 1746458016), 'Ȑ', 'ɡ'), source, 941, 'ϰ');
			builder.w((TextValue)ConnectionPolicy.BuildText(1, 13, 847213344), message);
			args.a(builder);
			target.d(args);
		}

		internal static void AddHeader(TextValue source, TextValue message, Binding target)
		{
			EventArgs2 args = Writer.m<Binding>(target, '«', 185);
			Builder builder = new Builder();
			// AddHeader uses category lt.w, with the same source-then-message order.
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159815, 1, 22, typeof(DependencyGraph.NodeInfo)), '˒', 'ʣ'), StringTable.CastToRecord(lt.w, '̓', '̫'), 'Ə', 'ǌ');
			Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 4, 1746458020), '͑', '̠'), source, 215, '\u008A');
			builder.w((TextValue)ConnectionPolicy.BuildText(4, 15, 847213349), message);
			args.a(builder);
			target.d(args);
		}

		internal static void AddSeparator(TextValue source, TextValue message, Binding target)
		{
			EventArgs2 args = Writer.m<Binding>(target, 'ķ', 293);
			Builder builder = new Builder();
			// AddSeparator uses category lt.p, with the same source-then-message order.
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159812, 2, 9, typeof(ResourceLoader4.style)), 'Ȕ', 'ɥ'), StringTable.CastToRecord(lt.p, 'ȼ', 'Ȅ'), 'ē', 'Ő');
			Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 3, 1746458019), 'Π', 'ϑ'), source, 901, 'Ϙ');
			builder.w((TextValue)ConnectionPolicy.BuildText(8, 10, 847213353), message);
			args.a(builder);
			target.d(args);
		}

		internal static void ProcessQueue(TextValue value, Context context, int mode)
		{
			// Runs at once, not deferred through a Binding. The caller's mode goes in the slot
			// where the handler classes pass an iy constant, and view.e and yx are not called
			// here.
			PlaybackControl.CreateView<Context, TextValue>(context, value, mode, 986, 1008);
		}

		internal static int ReadFlags(HostContext host)
		{
			// The source is resolved from the host in two steps, first ResolveTarget and then
			// ExtractValue, and cast to SizeProvider with as.
			SizeProvider provider = HelperError.ExtractValue<ISource>(RequestHelpers.ResolveTarget<HostContext>(host, 224, 192), 565, 609) as SizeProvider;
			int result = StringTable.ReadCounter(816, 846);
			// When the two sizes are equal, the result is the j state. Otherwise the state depends
			// on whether s() is below p(). The ReadCounter value above is always overwritten.
			if (NodeHandle.ReadSize<SizeProvider>(provider, 'ɋ', 533) != Helpers.Comparer.CountItems<SizeProvider>(provider, 746, 'ʬ'))
			{
				// Reached only when ReadSize and CountItems differ. With s() = 3 and p() = 5 the
				// result is Clock2.b(); with s() = 5 and p() = 5 it is Clock2.e(), because the
				// test is strict.
				if (provider.s() < provider.p())
				{
					result = Clock2.b();
				}
				else
				{
					result = Clock2.e();
				}
			}
			else
			{
				result = Clock2.j();
			}
			return result;
		}

		internal static void AddLinks(TextValue source, TextValue message, Binding target)
		{
			EventArgs2 args = Writer.m<Binding>(target, 'ɯ', 637);
			Builder builder = new Builder();
			// AddLinks uses category lt.c, with the source and message entries in the AddLabel
			// order.
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159822, 8, 1, typeof(RequestHelpers.ItemComparer)), 'ˉ', 'ʸ'), StringTable.CastToRecord(lt.c, 'ˡ', '˙'), '˴', 'ʷ');
			Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 3, 1746458019), 'ϩ', 'Θ'), source, 69, '\u0018');
			builder.w((TextValue)ConnectionPolicy.BuildText(3, 0, 847213346), message);
			args.a(builder);
			target.d(args);
		}

		/// <summary>
		/// This method has an empty body, so a call has no effect.
		/// </summary>
		internal static void AddEmpty(TextValue source, TextValue message, TextValue detail, Binding target)
		{
		}

		internal static void ConfigureDialog(Context context, TextValue value)
		{
			// The handler is built inline with an object initializer. Its Build method runs only
			// when the binding fires, using the captured Host and Config.
			new Binding(LookupException.GetYuInstance('ȁ', 'ɺ')).k(new Action(new FormBuilder.RefreshHandler
			{
				Host = context,
				Config = value
			}.Build));
		}

		internal static void ShowDialog(Context context, Binding target, TextValue value)
		{
			// Same deferral as ConfigureDialog; the captured handler is ReloadHandler and the
			// bound method is Rebuild.
			new Binding(LookupException.GetYuInstance('Ì', '·')).k(new Action(new FormBuilder.ReloadHandler
			{
				Host = context,
				Config = value
			}.Rebuild));
		}

		internal static void ConnectSource(Context context, TextValue value)
		{
			// Defers ClosingHandler.Run, the only handler that pairs iy.d with rg.e.
			new Binding(LookupException.GetYuInstance('ώ', 'ε')).k(new Action(new FormBuilder.ClosingHandler
			{
				Host = context,
				Config = value
			}.Run));
		}

		internal static void ShowAlert(Context context, TextValue value)
		{
			// Fields are assigned one by one instead of through an initializer; the effect is the
			// same capture as in the other deferred methods.
			FormBuilder.InitHandler handler = new FormBuilder.InitHandler();
			handler.Host = context;
			handler.Settings = value;
			new Binding(LookupException.GetYuInstance('ˎ', 'ʵ')).k(new Action(handler.Initialize));
		}

		internal static void ScheduleUpdate(Context context, TextValue value)
		{
			// Defers ResetHandler.Reset, which opens with iy.d and combines rg.y with rg.v.
			new Binding(LookupException.GetYuInstance('ư', 'ǋ')).k(new Action(new FormBuilder.ResetHandler
			{
				Host = context,
				Config = value
			}.Reset));
		}

		internal static void HookSave(Context context, TextValue value)
		{
			// Defers ApplyHandler.Execute, which uses iy.q and rg.v.
			new Binding(LookupException.GetYuInstance('ê', '\u0091')).k(new Action(new FormBuilder.ApplyHandler
			{
				Host = context,
				Config = value
			}.Execute));
		}

		internal static void HookApply(Context context, TextValue value)
		{
			// Defers SaveHandler.Apply, whose captured field is named Settings instead of Config.
			new Binding(LookupException.GetYuInstance('Ǹ', 'ƃ')).k(new Action(new FormBuilder.SaveHandler
			{
				Host = context,
				Settings = value
			}.Apply));
		}

		internal static void HookCancel(Context context, TextValue value)
		{
			// Defers PrintHandler.Start, the only handler that opens its view with iy.w.
			FormBuilder.PrintHandler handler = new FormBuilder.PrintHandler();
			handler.Host = context;
			handler.Config = value;
			new Binding(LookupException.GetYuInstance('α', 'ϊ')).k(new Action(handler.Start));
		}

		internal static void BuildToolbar(TextValue title, TextValue message, HostContext host)
		{
			// ExecuteHandler holds the dialog so that OnFinished can release it when the single
			// button is pressed.
			FormBuilder.ExecuteHandler handler = new FormBuilder.ExecuteHandler();
			Component2.bv builder = new Component2.bv(host);
			handler.Task = builder.ly();
			UserSettings.SendToTarget<Disposable, TextValue>(handler.Task, title, 799, 845);
			IMessageSink2 sink = new IMessageSink2(host);
			// The sink gets NotificationIds.i, then its text is built from a decoded prefix, the
			// message and a decoded suffix.
			Helpers.Comparer.ProcessItem<IMessageSink2>(sink, NotificationIds.i, 903, 929);
			FlowHelpers.ProcessEntry<IMessageSink2, string, string, TextValue>(sink, RequestHelper.ConcatValues<TextValue, string>(ValueHelpers.Concatenate<string, TextValue>(ConnectionPolicy.BuildText(3, 13, 847213341), message, 216, 178), ConfigStore.ResolveString(7, 1470444271, null), 306, 'ć'), ConfigStore.ResolveString(1, 1470444284, null), MainForm2.DecodeString(1857159861, 1, 4, typeof(TransferHandler.ProgressState)), 696, 644);
			@if item = new @if(host);
			// Unlike BuildRecordView and BuildStatusBar, the sink goes inside an @if wrapper
			// instead of directly onto the dialog.
			Helpers.LookupTable.AttachControl<System.Windows.Forms.Control, @if>(item, sink, 'Ë', 207);
			handler.Task.qw(item);
			handler.Task.a(((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdTt), new EventBinding.ActionTask(new Action<object>(handler.OnFinished)));
			handler.Task.ff();
		}

		internal static void BindCommands(TextValue title, TextValue message, HostContext host, TextValue settingKey, TextValue value, int layoutId, int labelId, int applyId, int closeId, int optionId)
		{
			// The handler object receives every value that the three control callbacks read later:
			// value, host, the setting key, the dialog and the check box.
			FormBuilder.EventHandlers handlers = new FormBuilder.EventHandlers();
			handlers.Source = value;
			handlers.Document = host;
			handlers.Target = settingKey;
			// This dialog is a Disposable built from layoutId, not a Component2 from the builder;
			// its controls are looked up by id and cast, so each id must name a control of the
			// matching type.
			handlers.Task = new Disposable(handlers.Document);
			// The dialog's layout is applied from layoutId first, then the title is set, and only
			// after that are the controls looked up.
			NetworkHelpers2.ProcessRequest<HostContext>(handlers.Task, layoutId, 380, 336);
			UserSettings.SendToTarget<Disposable, TextValue>(handlers.Task, title, 70, 20);
			// Each control comes from a direct cast on the ResolveControl result, so an id naming
			// another control type raises InvalidCastException here.
			CommandOwner label = (CommandOwner)(object)RequestHelper.ResolveControl<HostContext>(handlers.Task, labelId, 245, 217);
			ActionButton applyButton = (ActionButton)(object)RequestHelper.ResolveControl<HostContext>(handlers.Task, applyId, 84, 120);
			ActionButton closeButton = (ActionButton)(object)RequestHelper.ResolveControl<HostContext>(handlers.Task, closeId, 359, 331);
			handlers.Tool = (CheckBoxControl)(object)RequestHelper.ResolveControl<HostContext>(handlers.Task, optionId, 848, 892);
			// Only the label's text is set from this code; the button captions and the check box
			// state come from the layout.
			ResponseHelper.WriteText<CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(message, 933, 1015), 940, 1000);
			// The handler object keeps Task, Tool and the keys alive for as long as the buttons
			// hold these delegates.
			applyButton.an(new CommandGroup.Handler(new EventHandler(handlers.OnApply)));
			closeButton.an(new CommandGroup.Handler(new EventHandler(handlers.OnClose)));
			// The check box handler is attached through ah, not an; OnShow reads Tool, so Tool
			// must be assigned before this line.
			handlers.Tool.ah(new CommandGroup.Handler(new EventHandler(handlers.OnShow)));
			// No dialog-level buttons are added; the apply and close buttons from the layout are
			// the only ways out shown here.
			handlers.Task.ff();
		}

		internal static void BuildMenu(HostContext host, TextValue key, Binding tracker)
		{
			FormBuilder.CloseHandlers handlers = new FormBuilder.CloseHandlers();
			handlers.Document = host;
			handlers.Source = key;
			handlers.Tracker = tracker;
			// The whole dialog is built only when lw.aut is set; otherwise the call does nothing
			// and no handler is wired.
			if (lw.aut)
			{
				// The title is resolved before the dialog is built, and the lookup in ResolveTitle
				// runs each time the dialog is built.
				TextValue title = FormBuilder.ResolveTitle(handlers.Document);
				lo entry = new lo();
				Helpers.ReadValue<HostContext>(handlers.Document, 'Ǫ', 'ƶ').a(global::y.tu.ah.an.r, entry, false);
				Component2.bv builder = new Component2.bv(handlers.Document);
				handlers.Task = builder.ly();
				// The title combines lw.t joined with a decoded piece, and that result is then
				// combined with the resolved title.
				UserSettings.SendToTarget<Disposable, TextValue>(handlers.Task, SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(lw.t, StringDecryptor.DecodeString(7, 331856005, 5L, null), 952, '\u038D'), title, 254, 214), 861, 783);
				@if item = new @if(handlers.Document);
				CommandOwner label = new CommandOwner(handlers.Document);
				// The body text comes from the static lw.s, not from any parameter.
				ResponseHelper.WriteText<CommandOwner, string>(label, DesignSurface.EntryComparer.ToStringKey<TextValue>(lw.s, 706, 656), 155, 223);
				Helpers.LookupTable.AttachControl<System.Windows.Forms.Control, @if>(item, label, 'î', 234);
				// The wrapper is attached with four equal spacing values of 20 through
				// ApplyLayoutToControl, in place of qw.
				ControlHelpers.ApplyLayoutToControl<Component2, System.Windows.Forms.Control>(handlers.Task, item, 20, 20, 20, 20, 'ʩ', 761);
				// The ResourceIdBq button runs OnComplete, which stores false under Source,
				// records an event when Tracker is set, and releases the dialog.
				MainForm2.AddEntry<Component2, EventBinding.ActionTask, TextValue>(handlers.Task, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(handlers.Document, 'Á', 'Ø'), PayloadHelpers.ResourceIds.ResourceIdBq, 259, 'Ŕ'), new EventBinding.ActionTask(new Action<object>(handlers.OnComplete)), '!', '%');
				// The ResourceIdBj button runs OnFinish, which stores true under Source followed
				// by a decoded suffix, then ends the dialog with ee().
				handlers.Task.y(StringDecryptor.ExtractValue<Context>(handlers.Document, 'ĕ', 'Č').b(PayloadHelpers.ResourceIds.ResourceIdBj), new EventBinding.ActionTask(new Action<object>(handlers.OnFinish)));
				((Disposable)handlers.Task).aa(new EventBinding.bg(FormBuilder.Callbacks.ClosedHandler ?? (FormBuilder.Callbacks.ClosedHandler = new System.Windows.Forms.FormClosedEventHandler(FormBuilder.Callbacks.Instance.OnFormClosed))));
				((Disposable)handlers.Task).am((Flag)false);
				// The closed handler, am(false) and qj(true) are all applied after both buttons
				// and before ff().
				handlers.Task.qj(true);
				((HostContext)handlers.Task).ff();
			}
		}

		internal static TextValue ResolveTitle(HostContext host)
		{
			object response = null;
			try
			{
				// The request is built from the host in three steps, FetchRecord then ReadValue
				// then ResolveValue, and passed with IRequest.u to s on the ResolveItem result.
				response = TextLoader.ResolveItem<Context>(host, 728, '˰').s(TextLoader.ResolveValue<ValueSource>(DesignSurface.ReadValue<TypeBinding>(ControlHelpers.FetchRecord<HostContext>(host, '\u0083', 248), 838, '̔'), 935, 952), IRequest.u);
			}
			catch (yw error)
			{
				// Only yw is caught and logged through ErrorLogger.o; any other exception leaves
				// the method.
				ErrorLogger.o(error);
			}
			// If the lookup threw, response is still null and this line dereferences null, so a
			// caught yw error does not give a fallback title.
			TextValue result = (response as IResponse).q;
			return result;
		}

		internal static Flag CreateOpenAction(Context context, TextValue path)
		{
			// When lw.aur is set, this returns a false flag and no lookup or file action runs.
			if (lw.aur)
			{
				return LookupException.ToFlag(false, 637, 636);
			}
			object response = null;
			try
			{
				// Same request shape as ResolveTitle, but the context is wrapped with
				// MainWindow2.WrapObject and the call goes through Downloader.Fetch.
				response = Downloader.Fetch<TextValue, IRequest, object>(TextLoader.ResolveItem<Context>(context, 231, 'Ï'), TextLoader.ResolveValue<ValueSource>(DesignSurface.ReadValue<TypeBinding>(MainWindow2.WrapObject<object>(context, 548, 576), 770, '͐'), 518, 537), IRequest.u, 'Ϳ', '͉');
			}
			catch (yw error)
			{
				ErrorLogger.o(error);
			}
			// The path and the fetched text are joined by plain concatenation, with no separator
			// added. If the fetch failed, response is null and this line throws.
			return HandleFactory.oh(context).ReadBool((string)(path + (response as IResponse).q), true);
		}

		internal static Flag CreateSaveAction(Context context, TextValue path)
		{
			// The same lw.aur short-circuit as CreateOpenAction: it returns false without touching
			// the handle.
			if (lw.aur)
			{
				return LookupException.ToFlag(false, 577, 576);
			}
			// Reads the flag under path exactly as given, with no fetched suffix, passing true as
			// the second argument like CreateOpenAction does.
			return WindowHelper.ConvertHandle<Context>(context, '̑', '\u0378').ReadBool((string)path, true);
		}

		internal static void ShowMessage(Context context, TextValue key)
		{
			SettingsStore.SettingsSnapshot record = NodeHandle.LoadPayload<SettingsStore>(WindowHelper.ConvertHandle<Context>(context, 'Ȟ', 'ɷ'), 'ŷ', 317);
			// Writes false under the key and commits at once. ShowPrompt does the same with the
			// key prefixed, and ShowWarning writes true instead.
			record.SetBool(key, (Flag)false);
			record.Save();
		}

		internal static void ShowPrompt(Context context, TextValue key, TextValue prefix)
		{
			SettingsStore.SettingsSnapshot record = NodeHandle.LoadPayload<SettingsStore>(WindowHelper.ConvertHandle<Context>(context, '¦', 'Ï'), 'ͮ', 804);
			// The stored name is prefix followed by key. For example, prefix "p." and key "k" give
			// "p.k".
			record.SetBool(prefix + key, (Flag)false);
			record.Save();
		}

		internal static void ShowWarning(HostContext host, TextValue key, TextValue prefix)
		{
			SettingsStore.SettingsSnapshot record = NodeHandle.LoadPayload<SettingsStore>(WindowHelper.ConvertHandle<Context>(host, 'β', 'ϛ'), 'ǡ', 427);
			// Same prefixed name as ShowPrompt, but the stored value is true.
			record.SetBool(prefix + key, (Flag)true);
			record.Save();
		}

		[Conditional("WRITE_LOG")]
		internal static void LogWarning(TextValue source, TextValue message)
		{
		}

		[Conditional("WRITE_LOG")]
		internal static void LogError(TextValue source, TextValue message)
		{
		}

		[Conditional("WRITE_LOG")]
		internal static void LogDebug(TextValue source, TextValue message)
		{
		}

		[Conditional("WRITE_LOG")]
		internal static void LogStep(TextValue source, TextValue message)
		{
		}

		[Conditional("WRITE_LOG")]
		internal static void LogValue(TextValue source, TextValue message)
		{
		}

		private static void PostLog(TextValue source, TextValue message, int level)
		{
			// Does nothing while LogWriter is null. The callback is built once, cached in
			// DisconnectAction and then reused.
			if (FormBuilder.LogWriter != null)
			{
				System.Action action = FormBuilder.Callbacks.DisconnectAction;
				if (action == null)
				{
					action = new System.Action(FormBuilder.Callbacks.Instance.TryConnect);
					FormBuilder.Callbacks.DisconnectAction = action;
				}
				// The worker wraps the cached TryConnect delegate, then is configured with a
				// decoded string, given Worker.u through j, and started with d(), in that order.
				Worker worker = new Worker(new ActionWrapper(action));
				ConfigStore.ConfigSnapshot.ApplyItem<Worker, string>(worker, Helpers.LookupTable.DecodeText(typeof(ExplorerView.SelectionState), 6, 969720127), 866, '̌');
				worker.j(Worker.u);
				worker.d();
			}
		}

		private static TextValue FormatTimestamp()
		{
			// The current time from GetCurrentTime is formatted with a decoded format string and
			// then converted to TextValue.
			return (TextValue)TabLayoutHost.GetCurrentTime('đ', 280).ToString(Helpers.LookupTable.DecodeText(typeof(DownloadViews.Notifier), 6, 969720117));
		}

		/// <summary>
		/// Compiled in only when WRITE_LOG is defined. Without that symbol, every call site and its
		/// argument evaluation is removed, so building the buffer and reaching LogWriter cost
		/// nothing in normal builds.
		/// </summary>
		[Conditional("WRITE_LOG")]
		private static void WriteLog(TextValue source, TextValue message, int level)
		{
			TextBuffer buffer = new TextBuffer(StringDecryptor.DecodeString(2, 331856314, 12L, null));
			// Pieces are appended in a fixed order: a decoded constant, the timestamp, another
			// constant and the source through LookupByName, then a constant and the message
			// through e().
			MainWindow2.LookupByName<TextBuffer, string>(buffer, StringTable.DecodeTypedEntry(5, typeof(Bootstrap), 968263990), 884, '̧');
			MainWindow2.LookupByName<TextBuffer, string>(buffer, DesignSurface.EntryComparer.ToStringKey<TextValue>(FormBuilder.FormatTimestamp(), 91, 9), 656, '˃');
			MainWindow2.LookupByName<TextBuffer, string>(buffer, MainForm2.DecodeString(1857159917, 8, 5, typeof(DownloadViews.ChangeHandlers)), 233, 'º');
			MainWindow2.LookupByName<TextBuffer, string>(buffer, DesignSurface.EntryComparer.ToStringKey<TextValue>(source, 577, 531), 768, '͓');
			buffer.e(MainForm2.DecodeString(1857159909, 0, 19, typeof(ComboPanel)));
			buffer.e((string)message);
			// LogWriter is not null-checked here, so a WRITE_LOG build must set LogWriter before
			// any WriteLog call.
			FormBuilder.LogWriter.bz((TextValue)buffer.ToString());
		}

		internal static void AddPairs(Binding target, int code, TextValue[] keys, Flag[] values)
		{
			EventArgs2 args = Writer.m<Binding>(target, 'ʹ', 870);
			Builder builder = new Builder();
			// Opens with the code entry in the same way as AddItems; only the value type differs.
			ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159809, 7, 15, typeof(Helpers.NetworkComparer)), 'ι', 'ψ'), StringTable.CastToRecord(code, 'ɱ', 'ɉ'), 'ǆ', 'ƅ');
			int i = 0;
			// The same length rule as AddItems applies: values must be at least as long as keys.
			while (i < keys.Length)
			{
				// Each Flag value is forwarded with its key by ResourceLoader3.ForwardItem instead
				// of Downloader.Process.
				ResourceLoader3.ForwardItem<TextValue, Builder>(builder, keys[i], values[i], 'ͺ', '͛');
				i++;
			}
			args.a(builder);
			target.d(args);
		}

		/// <summary>
		/// The order of entries is significant: the position of each entry lines up with the
		/// indexes that ResolveLabel and ReadCount use (0 to 4).
		/// </summary>
		internal static TrackedList<ColumnKey> CreateChoices()
		{
			TrackedList<ColumnKey> choices = new TrackedList<ColumnKey>();
			choices.AddItem(BrowserHelpers2.ConvertToUrlToken<string>(StringDecryptor.DecodeString(1, 331856006, 2L, null), 'ȴ', 561));
			choices.AddItem(BrowserHelpers2.ConvertToUrlToken<string>(ConfigStore.ResolveString(6, 1470444167, null), 'Ƙ', 413));
			choices.AddItem(BrowserHelpers2.ConvertToUrlToken<string>(ConnectionPolicy.BuildText(6, 9, 847213312), '϶', 1011));
			choices.AddItem(BrowserHelpers2.ConvertToUrlToken<string>(ResourceLoader3.DecodeString(1109385597, typeof(ResourceLoader2.ResultNotifier), 0, 4L), 'ƌ', 393));
			// The fifth entry is the only one that skips ConvertToUrlToken; it is cast straight to
			// ColumnKey.
			choices.AddItem((ColumnKey)Downloader.DecodeString(5L, 6, 568809683));
			return choices;
		}

		internal static TextValue ResolveLabel(int index)
		{
			// The default is built first and is replaced only by an exact index match; for
			// example, index 2 yields the third label.
			IComparable<TextValue> label = ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 8, 1746458016), 'Ɣ', 'ǥ');
			// Each index from 0 to 4 picks its own label; any other index keeps the default set
			// above.
			if (index == 0)
			{
				label = ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 0, 1746458024), '͘', '̩');
			}
			if (index == 1)
			{
				label = ObjectConverters.CastEntry<string>(Downloader.DecodeString(7L, 5, 568809668), 'ļ', 'ō');
			}
			if (index == 2)
			{
				label = ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(ResourceLoader), 0, 969720111), 'υ', 'δ');
			}
			if (index == 3)
			{
				label = ObjectConverters.CastEntry<string>(Downloader.DecodeString(9L, 5, 568809665), 'ē', 'Ţ');
			}
			if (index == 4)
			{
				label = (TextValue)Helpers.LookupTable.DecodeText(typeof(CanvasDrawer), 4, 969720102);
			}
			// The label is held as IComparable<TextValue>, so the as conversion returns null when
			// the chosen object is not a TextValue.
			return label as TextValue;
		}

		internal static int ReadCount(TextValue value)
		{
			// The value is replaced by the CreateHandle result before any test, so all five checks
			// look at that transformed value.
			value = BrowserControlHelper.CreateHandle<TextValue>(value, 0, 2, 393, 500);
			int result = 0;
			// The checks run in order and a later match overwrites an earlier one, so the highest
			// matching index (0 to 4) wins. If nothing matches, the result stays 0.
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(value, StringDecoder.DecodeString(null, 1, 1746458025), 459, 422), 'Ȳ', 'Ȟ'))
			{
				// A match on this first check sets 0, which is also the starting value, so it
				// cannot change the outcome by itself.
				result = 0;
			}
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(value, Downloader.DecodeString(14L, 6, 568809671), 1008, 925), ';', '\u0017'))
			{
				result = 1;
			}
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(value, Helpers.LookupTable.DecodeText(typeof(ILEmitter.ScopeState), 2, 969720109), 502, 411), 'Ɩ', 'ƺ'))
			{
				result = 2;
			}
			// The last two checks use value.ConvertTo cast to bool instead of ResolveValue and
			// CheckFlag. For example, if the second and fourth checks both match, the result is 3.
			if ((bool)value.ConvertTo(Downloader.DecodeString(3L, 3, 568809671)))
			{
				result = 3;
			}
			if ((bool)value.ConvertTo(Helpers.LookupTable.DecodeText(typeof(PooledHttpClient.ConnectionStream.TimeoutDefaults), 1, 969720099)))
			{
				result = 4;
			}
			return result;
		}

		internal static void ApplySession(HostContext host, ErrorSink sink, Flag close)
		{
			// The language is stored before the null check, so passing null clears CurrentSink and
			// saves nothing, and the Dispatch below makes the system's language the program's again.
			FormBuilder.CurrentSink = sink;
			if (FormBuilder.CurrentSink != null)
			{
				// ShowError stores the text that LookupItem takes from the sink in the preferences
				// record.
				FormBuilder.ShowError(host, NetworkHelpers.LookupItem<ErrorSink>(sink, 'ˠ', 'ʦ'));
			}
			// Dispatch runs whether or not a sink was given, and receives the value just stored in
			// CurrentSink.
			TabLayoutHost.Dispatch<ErrorSink>(FormBuilder.CurrentSink, 111, 77);
			// The host is closed only when close is set, and only after the language has been
			// saved and made the program's.
			if ((bool)close)
			{
				// Finish is the last step and runs only for a true close flag.
				host.Finish();
			}
		}

		internal static TextValue ResolveName(Context context)
		{
			// Forwards to ReadDisplayName with no change to the result.
			return FormBuilder.ReadDisplayName(context);
		}

		internal static void ShowError(Context context, TextValue message)
		{
			// The key is a decoded constant, so every call overwrites the same preference entry.
			SettingsStore.SettingsSnapshot record = NodeHandle.LoadPayload<SettingsStore>(WindowHelper.ConvertHandle<Context>(context, '̅', 'ͬ'), 'Ų', 312);
			// The message is written into the preferences record and committed, not shown in a
			// window.
			record.SetString((TextValue)MainForm2.DecodeString(1857159754, 6, 25, typeof(ButtonHelper)), message);
			record.Save();
		}

		internal static TextValue ReadDisplayName(Context context)
		{
			// The fallback is built from a new instance on every call, even when a stored value
			// exists.
			object fallback = NetworkHelpers.LookupItem<ErrorSink>(RequestHelpers.ItemComparer.CreateInstance(1005, 'ω'), 'O', '\t');
			// ReadString uses the fallback as the value to return for the decoded key.
			TextValue result = WindowHelper.ConvertHandle<Context>(context, 'Ϻ', 'Γ').ReadString(MainForm2.DecodeString(1857159753, 5, 24, typeof(PooledHttpClient.ConnectionStream.TimeoutDefaults)), (TextValue)fallback);
			return result;
		}

		/// <summary>
		/// Read by WriteLog, PostLog and TryConnect; PostLog and TryConnect do nothing while it is
		/// null.
		/// </summary>
		internal static CommandOwner LogWriter;

		/// <summary>
		/// Assigned only in ApplySession, and then passed to TabLayoutHost.Dispatch.
		/// </summary>
		private static ErrorSink CurrentSink;

		// Control-flow table: ActionMenu's state machines take their next state
		// from entries 351, 375, 83, 234 and 483 (entry - constant), and from entry 12 minus
		// itself, always 0. The other entries stay zero.
		internal static int[] Lookup = new int[484];

		/// <summary>
		/// The array size 484 gives indexes 0 to 483, so 483, the highest slot written here, is the
		/// last valid one.
		/// </summary>
		static FormBuilder()
		{
			Lookup[351] = 12083;   // RunStateMachine: fourth language's text chosen -> 30, take it
			Lookup[375] = 49419;   // BuildMenuItems: aus unset -> 18, check aut
			Lookup[83] = 50511;    // DispatchMenuAction: code jp -> 3, SendPreview
			Lookup[234] = 57083;   // DispatchMenuAction: WebPage's Owner taken -> 23, ProcessItem
			Lookup[483] = 16076;   // DispatchMenuAction: code cl -> 24, return with nothing run
		}

		internal static @if ActiveView;

		/// <summary>
		/// Each command handler captures its arguments in fields so that the parameterless Action
		/// passed to Binding.k can use them later.
		/// </summary>
		internal sealed class StartHandler
		{
			internal void Run()
			{
				// Each deferred handler creates its view and calls e before yx; the handlers
				// differ only in the iy constant and the two rg values.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Source, this.Target, iy.q, 674, 648);
				int mode = rg.y;
				int option = rg.y;
				// Both operands are the same value here, so the OR equals that value alone.
				view.e(mode | option, 0, 0);
				view.yx();
			}

			/// <summary>
			/// Set by RegisterCommand before the binding is created, and read only when Run
			/// executes.
			/// </summary>
			public Context Source;

			public TextValue Target;
		}

		private sealed class ItemHandler
		{
			/// <summary>
			/// The sender argument is ignored; the button always releases the dialog captured in
			/// Task.
			/// </summary>
			internal void OnCompleted(object sender)
			{
				ResponseHolder.ReleaseAll<Disposable>(Task, 596, 'Ȓ');
			}

			public Component2 Task;
		}

		private sealed class QueueHandler
		{
			/// <summary>
			/// Releases the captured Job with the same ReleaseAll call as ItemHandler, using its
			/// own id pair.
			/// </summary>
			internal void OnDone(object sender)
			{
				ResponseHolder.ReleaseAll<Disposable>(Job, 602, 'Ȝ');
			}

			public Component2 Job;
		}

		/// <summary>
		/// A single shared instance is created in the static constructor, and the cached delegates
		/// below all point at it.
		/// </summary>
		[Serializable]
		internal sealed class Callbacks
		{
			/// <summary>
			/// InitializeResolver runs before Instance is created, and Instance is assigned only
			/// here, as a readonly field.
			/// </summary>
			static Callbacks()
			{
				ResourceLoader4.InitializeResolver();
				FormBuilder.Callbacks.Instance = new FormBuilder.Callbacks();
			}

			/// <summary>
			/// OnSave, OnApply, OnCancel, OnRefresh and OnFormClosed have empty bodies; they give
			/// the builders a stable delegate target.
			/// </summary>
			internal void OnSave(object sender)
			{
			}

			internal void OnApply(object sender)
			{
			}

			internal void OnCancel(object sender)
			{
			}

			internal void OnRefresh(object sender)
			{
			}

			internal void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs args)
			{
			}

			/// <summary>
			/// Builds the no-op ConnectAction once and reuses it; nothing runs while LogWriter is
			/// null.
			/// </summary>
			internal void TryConnect()
			{
				if (FormBuilder.LogWriter != null)
				{
					if (FormBuilder.Callbacks.ConnectAction == null)
					{
						FormBuilder.Callbacks.ConnectAction = new Action(FormBuilder.Callbacks.Instance.Ignore);
					}
					// The cached delegate is passed to NodeHandle.j; it points at Ignore, which
					// has an empty body.
					NodeHandle.j<System.Action>(FormBuilder.Callbacks.ConnectAction, 'ɮ', 'Ƞ');
				}
			}

			internal void Ignore()
			{
			}

			public static readonly FormBuilder.Callbacks Instance;

			/// <summary>
			/// Each of these fields starts null and is filled the first time a builder needs it,
			/// after which the same delegate is reused.
			/// </summary>
			public static System.Action<object> SaveAction;

			public static System.Action<object> ApplyAction;

			public static System.Action<object> CancelAction;

			public static System.Action<object> RefreshAction;

			public static System.Windows.Forms.FormClosedEventHandler ClosedHandler;

			public static System.Action ConnectAction;

			public static System.Action DisconnectAction;
		}

		internal sealed class DataSetter
		{
			/// <summary>
			/// The sender argument is ignored. Source is wrapped with WrapEndpoint and converted
			/// with as, so a non-ColumnValue result becomes a null payload in the Command.
			/// </summary>
			internal void Publish(object sender)
			{
				object value = ConnectionPolicy.WrapEndpoint<TextValue>(this.Source, 492, 447);
				// The command always uses the kind Command.r and goes to the captured host through
				// ts.
				this.Document.ts(new Command(Command.r, value as ColumnValue));
			}

			public TextValue Source;

			public HostContext Document;
		}

		internal sealed class ListHandler
		{
			internal void OnListCompleted(object sender)
			{
				ResponseHolder.ReleaseAll<Disposable>(Task, 366, 'Ĩ');
			}

			public Component2 Task;
		}

		private sealed class SendHandler
		{
			internal void PublishData(object sender)
			{
				// Same publish steps as DataSetter.Publish, with different WrapEndpoint arguments.
				object value = ConnectionPolicy.WrapEndpoint<TextValue>(this.Source, 325, 278);
				this.Document.ts(new Command(Command.r, value as ColumnValue));
			}

			public TextValue Source;

			public HostContext Document;
		}

		private sealed class RefreshHandler
		{
			internal void Build()
			{
				// Opens with iy.q and passes rg.v combined with itself, so the mode is rg.v alone.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Host, this.Config, iy.q, 349, 375);
				int mode = rg.v;
				int option = rg.v;
				view.e(mode | option, 0, 0);
				view.yx();
			}

			public Context Host;

			public TextValue Config;
		}

		private sealed class ReloadHandler
		{
			internal void Rebuild()
			{
				// Identical steps to RefreshHandler.Build apart from the CreateView id pair.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Host, this.Config, iy.q, 882, 856);
				int mode = rg.v;
				int option = rg.v;
				view.e(mode | option, 0, 0);
				view.yx();
			}

			public Context Host;

			public TextValue Config;
		}

		internal sealed class ClosingHandler
		{
			internal void Run()
			{
				// Uses iy.d, and the mode is the bitwise OR of rg.e and rg.v.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Host, this.Config, iy.d, 297, 259);
				int mode = rg.e;
				int option = rg.v;
				view.e(mode | option, 0, 0);
				view.yx();
			}

			public Context Host;

			public TextValue Config;
		}

		private sealed class InitHandler
		{
			internal void Initialize()
			{
				// Uses iy.q with the same rg.e and rg.v combination as ClosingHandler.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Host, this.Settings, iy.q, 759, 733);
				int mode = rg.e;
				int option = rg.v;
				view.e(mode | option, 0, 0);
				view.yx();
			}

			public Context Host;

			public TextValue Settings;
		}

		private sealed class ResetHandler
		{
			internal void Reset()
			{
				// Uses iy.d, and the mode is the bitwise OR of rg.y and rg.v.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Host, this.Config, iy.d, 425, 387);
				int mode = rg.y;
				int option = rg.v;
				view.e(mode | option, 0, 0);
				view.yx();
			}

			public Context Host;

			public TextValue Config;
		}

		internal sealed class ApplyHandler
		{
			internal void Execute()
			{
				// Uses iy.q with rg.v alone, like RefreshHandler.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Host, this.Config, iy.q, 662, 700);
				int mode = rg.v;
				int option = rg.v;
				view.e(mode | option, 0, 0);
				view.yx();
			}

			public Context Host;

			public TextValue Config;
		}

		internal sealed class SaveHandler
		{
			internal void Apply()
			{
				// Uses iy.d with rg.v alone.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Host, this.Settings, iy.d, 724, 766);
				int mode = rg.v;
				int option = rg.v;
				view.e(mode | option, 0, 0);
				view.yx();
			}

			public Context Host;

			public TextValue Settings;
		}

		internal sealed class PrintHandler
		{
			internal void Start()
			{
				// Uses iy.w with rg.v alone.
				iy view = PlaybackControl.CreateView<Context, TextValue>(this.Host, this.Config, iy.w, 387, 425);
				int mode = rg.v;
				int option = rg.v;
				view.e(mode | option, 0, 0);
				view.yx();
			}

			public Context Host;

			public TextValue Config;
		}

		private sealed class ExecuteHandler
		{
			internal void OnFinished(object sender)
			{
				// Releases the dialog that BuildToolbar stored in Task.
				ResponseHolder.ReleaseAll<Disposable>(Task, 634, 'ȼ');
			}

			public Component2 Task;
		}

		private sealed class EventHandlers
		{
			internal void OnApply(object sender, EventArgs args)
			{
				object value = ConnectionPolicy.WrapEndpoint<TextValue>(this.Source, 729, 650);
				// Sends the command through LookupException.Dispatch instead of Document.ts, so it
				// is built and sent before any attempt to end the dialog.
				LookupException.Dispatch<Command, HostContext>(this.Document, new Command(Command.r, value as ColumnValue), 'ͅ', 870);
				// Failures while closing are swallowed, so the command is always sent before the
				// dialog closes and a close error never hides it.
				try
				{
					this.Task.ee();
				}
				catch (Exception)
				{
				}
			}

			internal void OnClose(object sender, EventArgs args)
			{
				// Release errors are swallowed so that the close button never throws into the
				// event loop.
				try
				{
					ResponseHolder.ReleaseAll<Disposable>(this.Task, 65, '\u0007');
				}
				catch (Exception)
				{
				}
			}

			internal void OnShow(object sender, EventArgs args)
			{
				// The check box state is read through Tool.am() at the moment the event fires, so
				// each run stores the state the box has then.
				SettingsStore.SettingsSnapshot record = NodeHandle.LoadPayload<SettingsStore>(WindowHelper.ConvertHandle<Context>(this.Document, 'ȼ', 'ɕ'), 'Έ', 962);
				// Stores the check box state under the caller's key each time OnShow runs; the
				// value is saved at once with ct().
				record.SetBool(this.Target, (Flag)this.Tool.am());
				record.Save();
			}

			public TextValue Source;

			public HostContext Document;

			public Disposable Task;

			public TextValue Target;

			public CheckBoxControl Tool;
		}

		private sealed class CloseHandlers
		{
			internal void OnComplete(object sender)
			{
				// Stores false under Source itself, while OnFinish stores true under Source
				// followed by a decoded suffix, so the two buttons write different keys.
				FormBuilder.ShowMessage((Context)this.Document, this.Source);
				// The tracker is optional; an event record is added only when one was supplied.
				bool flag = this.Tracker != null;
				if (flag)
				{
					// The event code is the fixed lt.avr, sent through AddMessage as a
					// single-entry record.
					FormBuilder.AddMessage(this.Tracker, lt.avr);
				}
				// The preference is written and the event is recorded before the dialog is
				// released, so that both happen even though the dialog goes away.
				ResponseHolder.ReleaseAll<Disposable>(this.Task, 111, ')');
			}

			internal void OnFinish(object sender)
			{
				// Stores the warning flag under the prefixed key, closes the dialog, then calls
				// Preferences.bv().
				FormBuilder.ShowWarning(this.Document, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(6, 331856318, 0L, null), '\u007F', '\u000E'), this.Source);
				((Disposable)this.Task).ee();
				Preferences.bv();
			}

			public HostContext Document;

			public TextValue Source;

			/// <summary>
			/// May be null; OnComplete checks it before use.
			/// </summary>
			public Binding Tracker;

			/// <summary>
			/// Assigned only when BuildMenu takes the lw.aut branch, so both callbacks exist only
			/// when it is set.
			/// </summary>
			public Component2 Task;
		}
	}
}
