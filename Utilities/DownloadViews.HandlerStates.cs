/*
 * Holds the small state classes that DownloadViews' form events and deferred callbacks run on,
 * each keeping the values its handler reads in public fields. Most handlers pass a Component2
 * field to ResponseHolder.ReleaseAll when a form closes or a callback fires, some after a null
 * check and some without. DeferredUpdate fills a Builder from a Downloader's fields under a lock
 * on the DownloadViews type and hands the resulting record to its Context. ChangeHandlers compares
 * the text of two controls and writes one of three messages to a log. BindingState builds a
 * labeled button whose shown and hidden callbacks update the owner's window state and messages.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using g;
using y;

namespace Utilities
{
    internal sealed partial class DownloadViews
    {
        private sealed partial class CloseHandlerState
        {
            /// <summary>
            /// Runs two independent steps: Control is released only when set, and Session.tl(false)
            /// runs whenever the IsEnabled check passes, even if Control was null.
            /// </summary>
            internal void OnFormClosed(object sender, FormClosedEventArgs e)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 619, 'ȭ');
                }

                if (TextLoader.CheckFlag(IsEnabled, '̯', '̃'))
                {
                    Session.tl(false);
                }
            }
        }

        /// <summary>
        /// Holds the Context and Window used by three callbacks; each callback checks for null on
        /// its own, so either field may be left unset.
        /// </summary>
        internal sealed class FormState
        {
            public global::y.Binding Context;

            /// <summary>
            /// Read by Flush and OnFormClosed, each of which guards it with its own null check.
            /// </summary>
            public Component2 Window;

            /// <summary>
            /// Adds the CodeA message only when a Context is bound; with a null Context this method
            /// does nothing.
            /// </summary>
            internal void Release(object state)
            {
                if (Context != null)
                {
                    FormBuilder.AddMessage(Context, ErrorCodes2.CodeA);
                }
            }

            /// <summary>
            /// The Window is released only when it is present, but the CodeF message is always added,
            /// even when Context is null.
            /// </summary>
            internal void Flush(object state)
            {
                if (Window != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Window, 520, 'Ɏ');
                }

                FormBuilder.AddMessage(Context, ErrorCodes2.CodeF);
            }

            /// <summary>
            /// Releases Window on close and, unlike Flush, adds no message to Context.
            /// </summary>
            internal void OnFormClosed(object sender, FormClosedEventArgs e)
            {
                if (Window != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Window, 377, 'Ŀ');
                }
            }
        }

        /// <summary>
        /// Pairs a Context with a Downloader whose Anchor2 text ends the scheduled message.
        /// </summary>
        internal sealed class ActionState
        {
            public Context Target;

            public Downloader Suffix;

            internal void Notify()
            {
                // The text is built from three parts in order: a resource item looked up through
                // Target, a decoded string, then Suffix.Anchor2; the first argument is a separate
                // value read from Target.
                FormBuilder.ScheduleUpdate(Helpers.LookupTable.ReadItem<Context>(Target, 526, 575), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Target, 'ý', 'ä'), ResourceLoader4.ResourceIds.ow, 785, '͆') + StringDecoder.DecodeString(null, 6, 1746457896) + Suffix.Anchor2);
            }
        }

        /// <summary>
        /// Copies the fields of a Downloader into a Builder and attaches it to a record for Owner.
        /// </summary>
        internal sealed class DeferredUpdate
        {
            public Context Owner;

            public Downloader Fields;

            internal void WriteProperties()
            {
                // A Type object is shared by the whole process, so this block contends with any
                // other code that locks typeof(DownloadViews).
                Type lockTarget = typeof(DownloadViews);
                // Passed by ref to the lock call; the finally block calls Monitor.Exit only when
                // the lock call has set it to true.
                bool lockTaken = false;
                try
                {
                    HttpHeaderHelpers.LockObject<object>(lockTarget, ref lockTaken, '?', 100);
                    // Created as object and cast to Command only when the builder is attached and
                    // the record is handed to Owner.
                    object record = CreateDefaultRecord(Owner, ServiceEndpoints.PathLabelA);
                    // A fresh Builder on each call, so no entries from an earlier call carry over.
                    Builder builder = new Builder();
                    // Each line adds one key and value pair: a key text passed through CastEntry
                    // and a value taken from Fields, in the order shown. Prefix is the field that
                    // CommitHandlers.Commit sets.
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(6, 331856236, 0L, null), 'y', '\u0008'), Fields.Prefix, 400, 'Ǎ');
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(Downloader.DecodeString(12L, 4, 568809604), 'ͭ', '̜'), Fields.Anchor2, 387, 'Ǟ');
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(ControlHost.ControlBinding), 8, 969719808), 'Ǻ', 'Ƌ'), Fields.Source, 744, 'ʵ');
                    // This entry's value is a fixed decoded text rather than a Downloader field.
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(6, 331856642, 15L, null), 'û', '\u008A'), new TextValue(StringDecryptor.DecodeString(4, 331856316, 4L, null)), 442, 'ǧ');
                    // ForwardItem carries Buffered, IsEnabled, IsTrusted and IsAsync, while
                    // Process carries the other Downloader fields.
                    ResourceLoader3.ForwardItem<TextValue, Builder>(builder, ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(0, 10, 847212732), '\u0081', 'ð'), Fields.Buffered, 'ϸ', 'ϙ');
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(ISessionFactory), 4, 969720020), 'ϱ', '\u0380'), Fields.Baseline, 197, '\u0098');
                    ResourceLoader3.ForwardItem<TextValue, Builder>(builder, ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(5, 1470444245, null), 'υ', 'δ'), Fields.IsEnabled, 'Ζ', 'η');
                    ResourceLoader3.ForwardItem<TextValue, Builder>(builder, ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('"', 'È', 1811721596, 0), 'Σ', 'ϒ'), Fields.IsTrusted, '˷', '˖');
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(5, 331856734, 0L, null), 'Ő', 'ġ'), Fields.Context, 118, '+');
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(8, typeof(ExplorerView.LoadTask), 968264426), 'Ȋ', 'ɻ'), Fields.Notice, 219, '\u0086');
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(Downloader.DecodeString(12L, 0, 568810017), 'Ŵ', 'ą'), Fields.Banner, 338, 'ď');
                    Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857160070, 4, 28, typeof(BrowserPane.NavigationHandler)), '̝', 'ͬ'), Fields.Middle, 255, '¢');
                    ResourceLoader3.ForwardItem<TextValue, Builder>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(4, 331856228, 11L, null), 'ǒ', 'ƣ'), Fields.IsAsync, '¸', '\u0099');
                    builder.w((TextValue)ConnectionPolicy.BuildText(1, 6, 847213380), Fields.Gateway);
                    // Stage, Logger and Gate are each cast to Enum and passed through
                    // ErrorLogger.q before being added with builder.o.
                    builder.o((TextValue)StringTable.DecodeTypedEntry(7, typeof(BrowserPane.ResponseSender), 968264103), (IReadable)ErrorLogger.q((Enum)Fields.Stage));
                    builder.o((TextValue)Downloader.DecodeString(4L, 2, 568809651), (IReadable)ErrorLogger.q((Enum)Fields.Logger));
                    builder.o((TextValue)MainForm2.DecodeString(1857159935, 6, 24, typeof(FormBuilder.Callbacks)), (IReadable)ErrorLogger.q((Enum)Fields.Gate));
                    // IsDraining is the last field added, through builder.s.
                    builder.s((TextValue)ResourceLoader3.DecodeString(1109386192, typeof(FormState), 0, 5L), Fields.IsDraining);
                    ((Command)record).c(builder);
                    // The record is handed to Owner only after the builder has been filled and
                    // attached with c, and all of this happens while the lock is still held.
                    Owner.f((Command)record);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockTarget);
                    }
                }
            }
        }

        /// <summary>
        /// Reads text from Source and Destination, compares it, and writes the outcome to Log;
        /// Control is the component released on close or by callback.
        /// </summary>
        internal sealed class ChangeHandlers
        {
            public FormControl Source;

            public FormControl Destination;

            public CommandOwner Log;

            public Component2 Control;

            internal void OnChanged(object sender, EventArgs e)
            {
                // Each side's text comes from its control's node joined with a decoded suffix,
                // then passed through FetchEntry and FetchPayload.
                TextValue source = MessageHandler.FetchPayload<TextValue>(HexConverter.FetchEntry<TextValue>(RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(Source, 389, 'ư'), StringDecryptor.DecodeString(5, 331856317, 14L, null), 927, 'Ϊ'), 'ɀ', 565), 115, 17);
                TextValue target = MessageHandler.FetchPayload<TextValue>(HexConverter.FetchEntry<TextValue>(RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(Destination, 780, '̹'), StringDecryptor.DecodeString(2, 331856314, 6L, null), 643, 'ʶ'), 'ȣ', 598), 540, 638);
                // When the ResolveValue result passes the flag check, a fixed text is written and
                // the method returns early, so neither br message below is written.
                if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(source, target, 909, 992), 'Ò', 'þ'))
                {
                    ResponseHelper.WriteText<CommandOwner, string>(Log, ConnectionPolicy.BuildText(6, 7, 847212721), 138, 206);
                    return;
                }

                // Otherwise the bool obtained from target.ConvertTo picks which of two messages
                // goes to Log.br.
                if ((bool)target.ConvertTo(StringDecryptor.DecodeString(6, 331856318, 13L, null)))
                {
                    Log.br(StringTable.DecodeTypedEntry(7, typeof(NodeWrapper.ChildBuffer), 968264999));
                }
                else
                {
                    Log.br(Downloader.DecodeString(2L, 0, 568810204));
                }
            }

            /// <summary>
            /// Has the same three-way shape as OnChanged but its own strings and keys, so a change
            /// to one of these handlers usually needs the matching change in the other.
            /// </summary>
            internal void OnValidated(object sender, EventArgs e)
            {
                TextValue source = MessageHandler.FetchPayload<TextValue>(HexConverter.FetchEntry<TextValue>(RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(Source, 211, 'æ'), StringDecryptor.DecodeString(4, 331856316, 8L, null), 74, '\u007F'), '̸', 845), 245, 151);
                TextValue target = MessageHandler.FetchPayload<TextValue>(HexConverter.FetchEntry<TextValue>(RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(Destination, 411, 'Ʈ'), StringDecryptor.DecodeString(3, 331856315, 4L, null), 448, 'ǵ'), 'a', 20), 95, 61);
                if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(source, target, 332, 289), '˲', '˞'))
                {
                    ResponseHelper.WriteText<CommandOwner, string>(Log, ConnectionPolicy.BuildText(8, 6, 847212735), 140, 200);
                    return;
                }

                if ((bool)target.ConvertTo(StringDecryptor.DecodeString(8, 331856304, 0L, null)))
                {
                    Log.br(StringTable.DecodeTypedEntry(3, typeof(HelperError), 968264995));
                }
                else
                {
                    Log.br(Downloader.DecodeString(0L, 7, 568810203));
                }
            }

            /// <summary>
            /// Has the signature of a state callback, while OnClosed has that of a form event; both
            /// release Control only when it is set.
            /// </summary>
            internal void Dispose2(object state)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 634, 'ȼ');
                }
            }

            internal void OnClosed(object sender, FormClosedEventArgs e)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 100, '"');
                }
            }
        }

        private sealed class CallbackState
        {
            public Component2 Handle;

            /// <summary>
            /// Passes Handle with no null check, unlike the guarded handlers above.
            /// </summary>
            internal void Close(object state)
            {
                ResponseHolder.ReleaseAll<Disposable>(Handle, 880, '̶');
            }
        }

        internal sealed class ButtonReleaser
        {
            public Component2 Button;

            internal void Destroy(object state)
            {
                // Passes Button as-is, with no null check.
                ResponseHolder.ReleaseAll<Disposable>(Button, 996, '\u03A2');
            }
        }

        /// <summary>
        /// Writes a control's text back into a Downloader and hands that Downloader on.
        /// </summary>
        internal sealed class CommitHandlers
        {
            public FormControl Result;

            public Downloader Value;

            public Component2 Control;

            internal void Commit(object state)
            {
                // Prefix is set before the call below, so al sees the new value; the text is the
                // Result control's node joined with a decoded suffix.
                Value.Prefix = (TextValue)RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(Result, 359, 'Œ'), StringDecryptor.DecodeString(3, 331856315, 6L, null), 351, 'Ū');
                BindingCache.serializer.al(Value);
            }

            /// <summary>
            /// Release and OnClosed do the same guarded release from a callback and from a close
            /// event.
            /// </summary>
            internal void Release(object state)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 858, '̜');
                }
            }

            internal void OnClosed(object sender, FormClosedEventArgs e)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 207, '\u0089');
                }
            }
        }

        internal sealed class ApplyState
        {
            public HostContext Host;

            public string Key;

            internal void Apply(object state)
            {
                // Host is cast to Context before the call, and Key is passed through unchanged.
                ExportWithSaveDialog((Context)Host, Key);
            }
        }

        private sealed class ScheduleClosure
        {
            public Component2 Widget;

            internal void Dispose3(object state)
            {
                // Releases Widget with no null check.
                ResponseHolder.ReleaseAll<Disposable>(Widget, 117, '3');
            }
        }

        /// <summary>
        /// Owner is the host context the button and messages belong to, and Label is the text shown
        /// on both the shown and hidden paths.
        /// </summary>
        private sealed class BindingState
        {
            public HostContext Owner;

            public TextValue Label;

            internal void Bind()
            {
                // OnShown and OnHidden are wrapped as ActionTask objects so they can be passed as
                // the button's two callbacks.
                EventBinding.ActionTask onShown = new EventBinding.ActionTask(new Action<object>(OnShown));
                EventBinding.ActionTask onHidden = new EventBinding.ActionTask(new Action<object>(OnHidden));
                // Passes two resource items looked up through Owner, an lq made from
                // BuildCdnBaseUrl(Owner), Owner itself, onShown, a resource text, onHidden and a
                // true flag.
                FormBuilder.BuildLabeledButton(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Owner, 'Ʌ', 'ɜ'), ResourceLoader4.ResourceIds.gk, 78, '\u0019'), new lq(DesignSurface.EntryComparer.ToStringKey<TextValue>(ServiceEndpoints.BuildCdnBaseUrl(Owner), 128, 210)), Owner, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(Owner, '\u0097', '\u008E'), PayloadHelpers.ResourceIds.ResourceIdGg, 447, 'Ǩ'), onShown, ((Context)Owner).t().b(PayloadHelpers.ResourceIds.ResourceIdBp), onHidden, (Flag)true);
            }

            internal void OnShown(object state)
            {
                // Marks the window shown before Label is displayed; OnHidden mirrors this with
                // false.
                MainForm2.SetWindowShown(Owner, LookupException.ToFlag(true, 178, 179));
                FormBuilder.ShowMessage((Context)Owner, Label);
                // single is true only when MainForm2.Connections reports exactly one item for the owner;
                // zero or several items give false.
                Flag single = LookupException.ToFlag(MainForm2.Connections(Owner) == 1, 296, 297);
                // The ternary evaluates only one branch: when EvaluateCondition passes, single is
                // used and CreateSaveAction is never called. Otherwise a save action is created
                // and its result is intersected with single.
                Flag shouldNotify = ControlHost.EvaluateCondition(single, 'ǅ', 396)
                    ? single
                    : ResponseHelper.IntersectBits(single, FormBuilder.CreateSaveAction((Context)Owner, RequestHelper.ConcatValues<TextValue, string>(Accessor.vk, StringDecoder.DecodeString(null, 2, 1746457810), 176, '\u0085')), 161, '·');
                // Shows a second message, made of Accessor.vk and a decoded string, only when the
                // combined flag passes.
                if (TextLoader.CheckFlag(shouldNotify, 'v', 'Z'))
                {
                    FormBuilder.ShowMessage((Context)Owner, Accessor.vk + StringDecoder.DecodeString(null, 0, 1746457808));
                    new EventBinding.ActionTask(Callbacks.ClearCallback ?? (Callbacks.ClearCallback = new Action<object>(Callbacks.Instance.OnTicking)));
                }
            }

            internal void OnHidden(object state)
            {
                MainForm2.SetWindowShown(Owner, LookupException.ToFlag(false, 195, 194));
                FormBuilder.ShowMessage((Context)Owner, Label);
                Flag single = LookupException.ToFlag(MainForm2.Connections(Owner) == 1, 511, 510);
                // Same choice as in OnShown: CreateSaveAction runs only when EvaluateCondition
                // does not pass.
                Flag shouldNotify = ControlHost.EvaluateCondition(single, 'Ȋ', 579)
                    ? single
                    : ResponseHelper.IntersectBits(single, FormBuilder.CreateSaveAction((Context)Owner, RequestHelper.ConcatValues<TextValue, string>(Accessor.vk, StringDecoder.DecodeString(null, 7, 1746457815), 201, 'ü')), 303, 'Ĺ');
                if (TextLoader.CheckFlag(shouldNotify, 'ȍ', 'ȡ'))
                {
                    FormBuilder.ShowMessage((Context)Owner, RequestHelper.ConcatValues<TextValue, string>(Accessor.vk, StringDecoder.DecodeString(null, 8, 1746457816), 285, 'Ĩ'));
                    // The ?? assignment stores the delegate in Callbacks.ResetCallback on first
                    // use, so later calls reuse that same Action instead of creating a new one.
                    EventBinding.ActionTask onClose = new EventBinding.ActionTask(Callbacks.ResetCallback ?? (Callbacks.ResetCallback = new Action<object>(Callbacks.Instance.OnFlushing)));
                    // The group box gets three resource texts from Owner, onClose as its callback
                    // and a false flag.
                    FormBuilder.BuildGroupBox(((Context)Owner).t().b(ResourceLoader4.ResourceIds.kd), ((Context)Owner).t().b(ResourceLoader4.ResourceIds.@is), Owner, ((Context)Owner).t().b(PayloadHelpers.ResourceIds.ResourceIdTt), onClose, (Flag)false);
                }
            }
        }

        /// <summary>
        /// Unset = 0 is the value any uninitialized field of this enum type holds; the other values
        /// count up from 1 to 6.
        /// </summary>
        public enum AdapterCategory
        {
            Unset = 0,
            Active = 1,
            Paused = 2,
            Stopped = 3,
            Closed = 4,
            Pending = 5,
            Failed = 6
        }
    }
}
