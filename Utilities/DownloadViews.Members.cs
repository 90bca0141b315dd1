using System;
using App.Data;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The members that the six parts of DownloadViews and their callers use and no part declares:
    /// the shared instance and fields, the nested state classes of the queued workers and
    /// dialogs (one of them the other half of CloseHandlerState), and the calls the parts make.
    /// The queued workers talk to the download service (BindingCache) with a Command whose
    /// extras carry the keys that BindingCache.ExecuteSteps reads for that command.
    /// </summary>
    internal sealed partial class DownloadViews
    {
        internal static readonly DownloadViews Instance = new DownloadViews();

        // The icon loader shared by the download lists, created on first use.
        internal static ResourceLoader2 Context;

        // The text the request errors of a download start with.
        internal static TextValue cachedKey;

        // The multipart framing of an upload: dashes, line end and boundary.
        internal static TextValue fallbackKey = "--";
        internal static TextValue defaultKey = "\r\n";
        internal static TextValue DefaultValue = Guid.NewGuid().ToString("N");

        // The delayed start of the next download, see ScheduleTimer.
        private static System.Threading.Timer timer;

        internal sealed class BindingContext
        {
        }

        /// <summary>
        /// The shared button callbacks of the close and save dialogs, created once and cached.
        /// Each one only lets the dialog close.
        /// </summary>
        internal sealed class Callbacks
        {
            internal static readonly Callbacks Instance = new Callbacks();

            internal static Action<object> RestoreCallback;

            internal static Action<object> ClearCallback;

            internal static Action<object> ResetCallback;

            internal void OnRestoring(object state)
            {
            }

            internal void OnTicking(object state)
            {
            }

            internal void OnFlushing(object state)
            {
            }
        }

        /// <summary>
        /// QueueStart's worker: it asks the service to start the downloads that wait.
        /// </summary>
        internal sealed class ControlHider
        {
            internal HostContext Host;

            internal void Sync()
            {
                SendCommand((Context)Host, ServiceEndpoints.PathLabelJ);
            }
        }

        /// <summary>
        /// The state of the close dialog built by AttachCloseHandler.
        /// </summary>
        internal sealed class FormClosingHandler
        {
            internal HostContext Window;

            internal Component2 Control;

            internal void OnClosed(object state)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 858, '̜');
                }
                DisposeSafely(Window);
            }

            internal void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 207, '\u0089');
                }
            }
        }

        /// <summary>
        /// ScheduleDelayedAction's state: once the delay has passed the window is closed.
        /// </summary>
        internal sealed class ItemMarker
        {
            internal HostContext Form;

            internal void Restore()
            {
                DisposeSafely(Form);
            }
        }

        /// <summary>
        /// QueueDownload's worker: the service restarts the download when Label is set, and
        /// otherwise stops it (command L).
        /// </summary>
        internal sealed class Notifier
        {
            internal Context Root;

            internal Downloader Source;

            internal Flag Label;

            internal void Export()
            {
                SendSession(Root, ServiceEndpoints.PathLabelL, Source, Label);
            }
        }

        /// <summary>
        /// QueueSnapshot's worker: the service resumes the paused or failed download (command D).
        /// </summary>
        internal sealed class Publisher
        {
            internal Downloader Context;

            internal Flag Value;

            internal Context Target;

            internal void Publish()
            {
                SendSession(Target, ServiceEndpoints.PathLabelD, Context, Value);
            }
        }

        /// <summary>
        /// QueueRefresh's worker: the service writes the download again (command E).
        /// </summary>
        internal sealed class RecordWriter
        {
            internal HostContext Node;

            internal Downloader Provider;

            internal void Write()
            {
                SendSession((Context)Node, ServiceEndpoints.PathLabelE, Provider, (Flag)false);
            }
        }

        /// <summary>
        /// QueueAction's worker: the service starts the waiting downloads (Start) and stops the
        /// running ones (End), command F.
        /// </summary>
        internal sealed class RequestBuilder
        {
            internal Context Owner;

            internal Flag Start;

            internal Flag End;

            internal void Send()
            {
                object record = CreateDefaultRecord(Owner, ServiceEndpoints.PathLabelF);
                Builder builder = new Builder();
                ResourceLoader3.ForwardItem<TextValue, Builder>(builder, (TextValue)Downloader.DecodeString(8L, 8, 568810016), Start, 'ϸ', 'ϙ');
                ResourceLoader3.ForwardItem<TextValue, Builder>(builder, (TextValue)ConfigStore.ResolveString(4, 1470444457, null), End, 'Ζ', 'η');
                ((Command)record).c(builder);
                Owner.f((Command)record);
            }
        }

        /// <summary>
        /// QueueUpdate's worker: it stores the setting on the window.
        /// </summary>
        internal sealed class Saver
        {
            internal HostContext Target;

            internal Flag Setting;

            internal void Restore()
            {
                MainForm2.SetWindowShown(Target, Setting);
            }
        }

        /// <summary>
        /// The state of the dialog ConfigureItemView shows when the file exists: Progress holds the
        /// name, Timer and the option row the choices. The positive button starts the download
        /// under the name in the field, the neutral one starts it under the old name (the file is
        /// overwritten), the negative one only closes.
        /// </summary>
        internal sealed class SessionController
        {
            internal Downloader Context;

            internal HostContext Form;

            internal Flag Value;

            internal Grid2 Grid;

            internal y.Binding Viewer;

            internal Flag IsActive;

            internal Component2 Widget;

            internal FormControl Progress;

            internal FormControl Spinner;

            internal CheckBoxControl Timer;

            internal void Shutdown(object state)
            {
                Context.Anchor2 = (TextValue)RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(Progress, 359, 'Œ'), StringDecryptor.DecodeString(3, 331856315, 6L, null), 351, 'Ū');
                Context.Label3 = Context.Anchor2;
                ReleaseAll(state);
            }

            internal void ReleaseAll(object state)
            {
                ScheduleAction((Context)Form, Context, Viewer, Value);
                Cleanup(state);
            }

            internal void Cleanup(object state)
            {
                if (Widget != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Widget, 634, 'ȼ');
                }
            }

            internal void OnTick(object sender, EventArgs e)
            {
                IsActive = !IsActive;
            }

            // A name edited back to empty gets the proposed free name again.
            internal void TryRefresh(object sender, EventArgs e)
            {
                object text = BrowserHelpers2.FetchNode<FormControl>(Progress, 780, '̹');
                if (text == null || ((TextValue)text).ToString().Length == 0)
                {
                    EvaluateCondition(Progress, Context, Widget, Value, null, (Context)Form);
                }
            }

            internal void OnFormClosing(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
                Cleanup(null);
            }
        }

        /// <summary>
        /// The other half of the file information dialog's state: both buttons close it.
        /// </summary>
        partial class CloseHandlerState
        {
            internal y.Binding Root;

            internal Flag IsEnabled;

            internal HostContext Session;

            internal Component2 Control;

            internal void Hide(object state)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 880, '̶');
                }
            }

            internal void Release(object state)
            {
                if (Control != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Control, 996, '\u03A2');
                }
            }
        }

        /// <summary>
        /// A reply to an upload shows as a short notice.
        /// </summary>
        internal void OnEventRaised(Context context, DownloadTask task, TextValue reply)
        {
            FormBuilder.ScheduleUpdate(context, reply);
        }

        /// <summary>
        /// The key (cookie) header is sent for a download as the context's option says, the same
        /// option BuildResult passes for a probe.
        /// </summary>
        internal static void ApplyAnchorMode(Context context, Downloader downloader)
        {
            downloader.IsRetry = MainForm2.GetOption(context);
        }

        /// <summary>
        /// A download may be redirected to an alternate address, as the probes allow.
        /// </summary>
        internal static void ApplyOverlayMode(Context context, Downloader downloader)
        {
            downloader.IsRecording = (Flag)true;
        }

        /// <summary>
        /// Shows the help box; its button opens the help page. The box is returned so a caller can
        /// keep and close it.
        /// </summary>
        internal static object BuildBinding(HostContext host, Flag closable)
        {
            EventBinding.ActionTask open = new EventBinding.ActionTask(DownloadForm.ActionHandlers.OnDownload ?? (DownloadForm.ActionHandlers.OnDownload = new Action<object>(DownloadForm.ActionHandlers.Instance.ShowMessage)));
            return FormBuilder.BuildGroupBox(((Context)host).t().b(ResourceLoader4.ResourceIds.kd), ((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdBh), host, ((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdTt), open, closable);
        }

        /// <summary>
        /// Hands a new download to the service: its fields go in the extras of command A, written
        /// by a worker.
        /// </summary>
        internal static void ScheduleAction(Context context, Downloader downloader, y.Binding settings, Flag key)
        {
            DeferredUpdate update = new DeferredUpdate();
            update.Owner = context;
            update.Fields = downloader;
            Worker worker = new Worker(new ActionWrapper(new Action(update.WriteProperties)));
            FlowHelper.Invoke<Worker>(worker, Worker.Priority, 'Ʒ', 388);
            worker.Start();
        }

        /// <summary>
        /// The next waiting download starts after the pause of one status round, unless the timer is
        /// cancelled first; a new schedule replaces the old one.
        /// </summary>
        internal static void ScheduleTimer(Context context)
        {
            lock (typeof(DownloadViews))
            {
                if (timer != null)
                {
                    timer.Dispose();
                }
                timer = new System.Threading.Timer(state => SendCommand(context, ServiceEndpoints.PathLabelJ), null, ServiceEndpoints.TimeoutMs, System.Threading.Timeout.Infinite);
            }
        }

        internal static void TryScheduleTimer(HostContext host)
        {
            if (timer == null)
            {
                ScheduleTimer((Context)host);
            }
        }

        internal static void CancelTimer(Context context)
        {
            lock (typeof(DownloadViews))
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        /// <summary>
        /// True for a download that runs: it is starting (Xml) or fetching (Audio).
        /// </summary>
        internal static Flag IsRunning(Downloader downloader)
        {
            return (Flag)((object)downloader != null && (downloader.Mode == ErrorCodes2.ContentKind.Audio || downloader.Mode == ErrorCodes2.ContentKind.Xml));
        }

        /// <summary>
        /// A route is bound only on an interface that is up, so a bound route is active.
        /// </summary>
        internal static AdapterCategory ClassifyInterface(NetworkAdapterInfo adapter)
        {
            return (object)adapter == null ? AdapterCategory.Failed : AdapterCategory.Active;
        }

        internal static int ComputeCode(NetworkAdapterInfo adapter)
        {
            return (int)ClassifyInterface(adapter);
        }

        /// <summary>
        /// Logs the address of each request a download sends, when request logging is on.
        /// </summary>
        internal static void CollectStrings(ResourceBase session, Downloader downloader, DownloadTask task)
        {
            Logger.WriteLog(HttpSession.LogSource, downloader.Prefix);
        }

        /// <summary>
        /// A new request starts with the default agent; the pipeline may set another one.
        /// </summary>
        internal static void FlushSink(ResourceBase writer)
        {
            if (writer != null && (object)DownloadTask.DefaultAgent != null)
            {
                writer.SetUserAgent(DownloadTask.DefaultAgent);
            }
        }

        internal static void PollStatus(ResourceBase session, Downloader downloader)
        {
            session.CreateClient();
        }

        /// <summary>
        /// Copies the first segment's file over the download's file. A file stands for its path
        /// when written as text.
        /// </summary>
        internal static void CopyValue(Context2 source, Context2 target)
        {
            if (source != null && target != null && !string.Equals(source.ToString(), target.ToString()))
            {
                System.IO.File.Copy(source.ToString(), target.ToString(), true);
            }
        }

        /// <summary>
        /// Fills the name field with the first name the download can be saved under: the file
        /// name itself, or the name with a number added when that file exists.
        /// </summary>
        internal static void EvaluateCondition(FormControl field, Downloader downloader, Component2 widget, Flag value, DictionaryStore<TextValue, TextValue> extras, Context context)
        {
            TextValue name = BindingCache.FreeName(downloader.Source, downloader.Anchor2);
            Helpers.ConfigureTarget<FormControl, ColumnKey>(field, ResponseHolder.CastToNode<TextValue>(name, 239, 230), 'ȟ', 566);
        }

        /// <summary>
        /// Asks for a file and writes the text into it.
        /// </summary>
        internal static void ExportWithSaveDialog(Context context, string text)
        {
            using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.File.WriteAllText(dialog.FileName, text);
                }
            }
        }

        /// <summary>
        /// A download that cannot start (no folder) is reported with a short notice.
        /// </summary>
        internal static void PostMessage(HostContext host, TextValue text)
        {
            FormBuilder.ScheduleUpdate((Context)host, text);
        }

        /// <summary>
        /// The text on the clipboard, which the new-download dialog takes as an address when it is
        /// one; null when there is none.
        /// </summary>
        internal static string ReadLabel()
        {
            try
            {
                return System.Windows.Forms.Clipboard.ContainsText() ? System.Windows.Forms.Clipboard.GetText() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Hands the download to the service to start it again (command H: the service applies
        /// its state).
        /// </summary>
        internal static void RunDeferred(Context context, Downloader downloader, Flag value)
        {
            SendSession(context, ServiceEndpoints.PathLabelH, downloader, value);
        }

        /// <summary>
        /// Sends the service a command that names one download by its address and file; the
        /// flag is the one command L reads.
        /// </summary>
        private static void SendSession(Context context, TextValue action, Downloader downloader, Flag requested)
        {
            object record = CreateDefaultRecord(context, action);
            Builder builder = new Builder();
            Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(7, 331856237, 8L, null), '\u038B', 'Ϻ'), downloader.Prefix, 400, 'Ǎ');
            Downloader.Process<TextValue, Builder, TextValue>(builder, ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857160182, 0, 13, typeof(PayloadHelpers)), '\u000E', '\u007F'), downloader.ResolveOwner(), 387, 'Ǟ');
            ResourceLoader3.ForwardItem<TextValue, Builder>(builder, ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(2, 0, 847212751), 'ϧ', 'Ζ'), requested, 'ϸ', 'ϙ');
            ((Command)record).c(builder);
            context.f((Command)record);
        }

        private static void SendCommand(Context context, TextValue action)
        {
            MainForm2.PageSpec.WriteEntry<Context, Command>(context, CreateDefaultRecord(context, action), 901, 1002);
        }
    }
}
