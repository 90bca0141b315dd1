/*
 * Sends HTTP requests through ResourceBase sessions, reads their status codes and headers, and
 * closes or schedules work on a host window. BuildResult and SerializeToBytes follow the same
 * steps: create a session with CreateWriter, optionally add a referrer pair, set the user agent,
 * streaming, cookies, retries and timeout, call CreateClient, and check the status code before
 * reading anything. Each disposes the session in finally. FindComponent, GetLength and GetPosition
 * read one header each and fall back to null or -1. Process chooses between a confirmation dialog,
 * Release, ScheduleAction and DisposeSafely, and the Queue methods wrap a small state object's
 * method in a Worker and hand it off to run.
 */
using System;
using g;
using y;

namespace Utilities
{
    internal sealed partial class DownloadViews
    {
        /// <summary>
        /// Returns the ContentThumbUrl header as a TextValue. When needsResolve holds, it first
        /// passes the value through DataFormatter.ResolveValue.
        /// </summary>
        internal static TextValue FindComponent(ResourceBase source)
        {
            object value = source.GetHeaderValue("ContentThumbUrl");
            Flag isText = LookupException.ToFlag((object)(TextValue)value != null, 838, 839);
            // needsResolve starts from the text check. Unless EvaluateCondition selects that check
            // alone, it is ANDed with the negated result of comparing the value against
            // ThumbnailUrlBase.
            Flag needsResolve = ControlHost.EvaluateCondition(isText, 'ǈ', 385)
                ? isText
                : isText & ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(value as TextValue, "ThumbnailUrlBase", 673, 716), 'ͺ', '͒');
            if ((bool)needsResolve)
            {
                // This branch is the only place the raw header is replaced. In every other case it
                // is returned as read.
                value = DataFormatter.ResolveValue(value as TextValue);
            }

            return value as TextValue;
        }

        /// <summary>
        /// Probes url and packs the thumbnail, a conditional header, the length and one more header
        /// into a ResponseHolder. Failures do not propagate: both catch blocks store the exception
        /// in Error on the empty holder created first. Callers must check Error rather than expect
        /// a throw.
        /// </summary>
        internal static ResponseHolder BuildResult(Context context, TextValue url, int timeout, TextValue referrer, Flag useAlternateAgent)
        {
            ResponseHolder result = new ResponseHolder();
            // Declared outside the try so finally can dispose it. It stays null if CreateWriter
            // throws.
            object session = null;
            try
            {
                // The six positional flags have the same truth values (true, false, false, true,
                // false, false) as the call in SerializeToBytes. The two requests are built alike,
                // apart from the user agent choice below.
                session = CreateWriter(context, url, LookupException.ToFlag(true, 755, 754), LookupException.ToFlag(false, 775, 774), LookupException.ToFlag(false, 194, 195), LookupException.ToFlag(true, 511, 510), LookupException.ToFlag(false, 582, 583), LookupException.ToFlag(false, 100, 101), MainForm2.GetOption(context));
                // A referrer pair is added only when a referrer is given. A null referrer sends no
                // such pair.
                if ((object)referrer != null)
                {
                    ((ResourceBase)session).AddPair(StringDecoder.DecodeString(null, 8, 1746457891), DesignSurface.EntryComparer.ToStringKey<TextValue>(referrer, 613, 567));
                }

                // useAlternateAgent picks one of two user agent strings. SerializeToBytes always
                // uses a third, fixed one.
                if (TextLoader.CheckFlag(useAlternateAgent, 'Ä', 'è'))
                {
                    (session as ResourceBase).SetUserAgent(ConfigStore.ResolveString(8, 1470444074, null));
                }
                else
                {
                    (session as ResourceBase).SetUserAgent(StringTable.DecodeTypedEntry(4, typeof(Resources2), 968263941));
                }

                (session as ResourceBase).SetAllowStreaming(false);
                (session as ResourceBase).SetUseCookies(true);
                ((ResourceBase)session).SetRetryCount(timeout);
                ((ResourceBase)session).SetTimeoutSeconds(timeout);
                ((ResourceBase)session).CreateClient();
                TextLoader.CheckFlag(ServiceEndpoints.SecondaryToggle, '͆', 'ͪ');

                // headerValue stays null unless the status code equals RetryDelay, ConnectTimeout
                // or ReadTimeout. Only then is the extra header read and passed into the result.
                object headerValue = null;
                if (((ResourceBase)session).GetStatusCode() == ResourceBase.RetryDelay
                    || ((ResourceBase)session).GetStatusCode() == ResourceBase.ConnectTimeout
                    || (session as ResourceBase).GetStatusCode() == ResourceBase.ReadTimeout)
                {
                    headerValue = ((ResourceBase)session).GetHeaderValue(ConfigStore.ResolveString(1, 1470443648, null));
                }
                else if ((session as ResourceBase).GetStatusCode() != ResourceBase.MinRetryCount)
                {
                    object errorText = ObjectConverters.CastEntry<string>(Downloader.Combine<object, object, object>((object)((ResourceBase)session).GetStatusCode(), StringDecoder.DecodeString(null, 8, 1746457894), ((ResourceBase)session).GetResponseText(), 875, '͎'), 'ĭ', 'Ŝ');
                    // This plain Exception is caught by the general catch below. It ends up in
                    // result.Error and is not rethrown.
                    throw new Exception(DesignSurface.EntryComparer.ToStringKey<TextValue>(ValueHelpers.Concatenate<string, TextValue>(Helpers.LookupTable.DecodeText(typeof(ISessionFactory), 5, 969719944), (TextValue)errorText, 361, 259), 33, 115));
                }

                // These header reads run for MinRetryCount and for the three codes above.
                TextValue thumbnail = FindComponent(session as ResourceBase);
                long length = GetLength(session as ResourceBase);
                object lastHeader = (session as ResourceBase).GetHeaderValue(MainForm2.DecodeString(1857160058, 6, 13, typeof(SessionHandler)));
                // The holder is replaced only after every read succeeds. On a failure, the empty
                // holder is kept.
                result = new ResponseHolder(thumbnail, headerValue as TextValue, length, (TextValue)lastHeader);
            }
            catch (TransferException ex)
            {
                // This catch must come before the general one; C# rejects a general catch placed
                // ahead of a more specific type.
                result.Error = ex;
            }
            catch (Exception ex)
            {
                object message = ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 7, 1746458429), '£', 'Ò');
                // PrimaryToggle chooses between appending the full exception text and a
                // description built by ErrorLogger.Describe.
                if ((bool)ServiceEndpoints.PrimaryToggle)
                {
                    message = (message as TextValue) + string.Concat((object)"\n\nException exception = > \n", (object)ex);
                }
                else
                {
                    message = (TextValue)message + (MainForm2.DecodeString(1857159946, 5, 20, typeof(BindingCache.Node)) + ErrorLogger.Describe(ex));
                }

                result.Error = ex;
            }
            finally
            {
                // The null check covers a failed CreateWriter, where no session exists to dispose.
                if ((ResourceBase)session != null)
                {
                    ResourceCleanup.SafeDispose((ResourceBase)session, null, null);
                }
            }

            return result;
        }

        /// <summary>
        /// Downloads url and returns the body bytes, or null on any failure. Failures include a
        /// status other than MinRetryCount and a length header of 2,000,000 or more.
        /// </summary>
        internal static byte[] SerializeToBytes(Context context, TextValue url, int timeout, TextValue referrer)
        {
            object content = null;
            object session = null;
            Array bytes = null;
            try
            {
                session = CreateWriter(context, url, LookupException.ToFlag(true, 573, 572), LookupException.ToFlag(false, 59, 58), LookupException.ToFlag(false, 744, 745), LookupException.ToFlag(true, 727, 726), LookupException.ToFlag(false, 266, 267), LookupException.ToFlag(false, 2, 3), MainForm2.GetOption(context));
                if ((object)referrer != null)
                {
                    ((ResourceBase)session).AddPair(StringDecoder.DecodeString(null, 3, 1746457896), DesignSurface.EntryComparer.ToStringKey<TextValue>(referrer, 856, 778));
                }

                ((ResourceBase)session).SetUserAgent(StringTable.DecodeTypedEntry(5, typeof(ItemTable), 968263940));
                (session as ResourceBase).SetAllowStreaming(false);
                (session as ResourceBase).SetUseCookies(true);
                ((ResourceBase)session).SetRetryCount(timeout);
                (session as ResourceBase).SetTimeoutSeconds(timeout);
                ((ResourceBase)session).CreateClient();

                // errorText remains null when the status check passes. The size-limit exception
                // below reuses the same message construction.
                object errorText = null;
                if ((session as ResourceBase).GetStatusCode() != ResourceBase.MinRetryCount)
                {
                    errorText = ObjectConverters.CastEntry<string>(Downloader.Combine<object, object, object>((object)((ResourceBase)session).GetStatusCode(), StringDecoder.DecodeString(null, 2, 1746457900), ((ResourceBase)session).GetResponseText(), 362, 'ŏ'), 'Ǩ', 'ƙ');
                    throw new Exception(DesignSurface.EntryComparer.ToStringKey<TextValue>(ValueHelpers.Concatenate<string, TextValue>(Helpers.LookupTable.DecodeText(typeof(BrowserPane.PathLoader), 8, 969719941), (TextValue)errorText, 796, 886), 385, 467));
                }

                // GetLength returns -1 when the header is missing or unparsable, so such responses
                // pass this limit. For example, 1,999,999 passes and 2,000,000 throws.
                if (GetLength((ResourceBase)session) >= 2000000L)
                {
                    throw new Exception(DesignSurface.EntryComparer.ToStringKey<TextValue>(ValueHelpers.Concatenate<string, TextValue>(Helpers.LookupTable.DecodeText(typeof(BrowserPane.PathLoader), 8, 969719941), (TextValue)errorText, 796, 886), 385, 467));
                }

                // The cached content is read only after both checks pass. ResourceCache.ReadAll
                // then converts it to the returned array.
                content = (session as ResourceBase).GetCachedContent();
                bytes = ResourceCache.ReadAll((ContentHolder)content);
            }
            catch (TransferException)
            {
                // A TransferException returns null directly, without building any message.
                return null;
            }
            catch (Exception ex)
            {
                object message = ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(2, typeof(ServiceRouter), 968265126), '˩', 'ʘ');
                if (TextLoader.CheckFlag(ServiceEndpoints.PrimaryToggle, '\u001D', '1'))
                {
                    message = (message as TextValue) + string.Concat((object)MainForm2.DecodeString(1857159946, 5, 15, typeof(ResourceLoader4.AnimIds)), (object)ex);
                }
                else
                {
                    message = (message as TextValue) + (MainForm2.DecodeString(1857159943, 8, 16, typeof(BrowserHelpers)) + ErrorLogger.Describe(ex));
                }

                // Every other failure also yields null. Callers cannot tell a status error, the
                // size limit and a network fault apart from the return value.
                return null;
            }
            finally
            {
                // The is test is false for null, so a session that was never created is skipped.
                if (session is ResourceBase)
                {
                    ResourceCleanup.SafeDispose(session as ResourceBase, null, null);
                }
            }

            return (byte[])(object)bytes;
        }

        /// <summary>
        /// Reads a numeric header and parses it as a long. It returns -1 when the header is absent,
        /// fails the validity test, or cannot be parsed. Parse errors are swallowed, so non-numeric
        /// text also gives -1.
        /// </summary>
        internal static long GetLength(ResourceBase source)
        {
            long length = -1L;
            object value = source.GetHeaderValue(Downloader.DecodeString(1L, 2, 568810222));
            Flag isText = LookupException.ToFlag((object)(TextValue)value != null, 541, 540);
            // isValid ANDs the text check with the negated comparison from
            // NetworkHelpers2.ResolveValue, unless EvaluateCondition keeps isText alone.
            Flag isValid = ControlHost.EvaluateCondition(isText, '̻', 882)
                ? isText
                : ResponseHelper.IntersectBits(isText, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(value as TextValue, StringDecryptor.DecodeString(2, 331856314, 15L, null), 173, 192), '̻', '̓'), 287, 'ĉ');
            if ((bool)isValid)
            {
                try
                {
                    length = ILongValue.Parse(value as TextValue);
                }
                catch (Exception)
                {
                }
            }

            return length;
        }

        /// <summary>
        /// Same steps as GetLength, but for a different header and comparison string. The default
        /// is likewise -1.
        /// </summary>
        internal static long GetPosition(ResourceBase source)
        {
            long position = -1L;
            object value = source.GetHeaderValue(Downloader.DecodeString(4L, 1, 568810221));
            Flag isText = LookupException.ToFlag((object)(TextValue)value != null, 895, 894);
            Flag isValid = ControlHost.EvaluateCondition(isText, 'ϲ', 955)
                ? isText
                : ResponseHelper.IntersectBits(isText, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>((TextValue)value, StringDecryptor.DecodeString(2, 331856314, 12L, null), 505, 404), 'ʘ', 'ʰ'), 608, 'ɶ');
            if ((bool)isValid)
            {
                try
                {
                    position = ILongValue.Parse((TextValue)value);
                }
                catch (Exception)
                {
                }
            }

            return position;
        }

        /// <summary>
        /// Builds a session from the downloader's own flags and Prefix, runs the pipeline and sends
        /// the request. It returns true for any status except 401 (HTTP Unauthorized). An exception
        /// gives false and, when thrown before the status check, leaves IsHidden unassigned.
        /// </summary>
        internal static Flag TryConfigure(Context context, Downloader downloader)
        {
            object session = null;
            try
            {
                new ContentResolver(RequestHelper.ConcatValues<TextValue, string>(downloader.Prefix, StringDecryptor.DecodeString(0, 331856312, 5L, null), 529, 'Ȥ'));
                session = CreateWriter(context, downloader.Prefix, downloader.IsRecording, downloader.IsBusy, downloader.IsArmed, LookupException.ToFlag(true, 254, 255), downloader.Buffered, LookupException.ToFlag(false, 919, 918), downloader.IsRetry);
                // RunPipeline is applied to the session, with no DownloadTask, before CreateClient
                // sends the request.
                RunPipeline((ResourceBase)session, downloader, (DownloadTask)null);
                ((ResourceBase)session).CreateClient();
                // IsHidden is assigned on both outcomes of this check; only the returned flag
                // differs.
                if ((session as ResourceBase).GetStatusCode() != 401)
                {
                    downloader.IsHidden = LookupException.ToFlag(true, 478, 479);
                    return LookupException.ToFlag(true, 779, 778);
                }

                downloader.IsHidden = LookupException.ToFlag(true, 806, 807);
                return (Flag)false;
            }
            catch (Exception)
            {
                return (Flag)false;
            }
            finally
            {
                if ((ResourceBase)session != null)
                {
                    ResourceCleanup.SafeDispose((ResourceBase)session, null, null);
                }
            }
        }

        internal static void Reset(Context context)
        {
        }

        /// <summary>
        /// Decides how to close the host window. A dialog is shown when the ask flag holds;
        /// otherwise the window mode picks Release, ScheduleAction or DisposeSafely.
        /// </summary>
        internal void Process(HostContext host, Flag requireConfirm, TextValue message, Flag checkPending)
        {
            // The handler keeps this instance and the host so that its Close method can act later,
            // from the dialog's button.
            ShutdownHandler handler = new ShutdownHandler();
            handler.Owner = this;
            handler.Window = host;

            // hasItems is true when BindingCache reports at least one match.
            Flag hasItems = LookupException.ToFlag(GetCount() > 0, 126, 127);
            // pending combines hasItems with checkPending, unless EvaluateCondition keeps hasItems
            // alone.
            Flag pending = ControlHost.EvaluateCondition(hasItems, '\u038B', 961)
                ? hasItems
                : ResourceLoader3.CombineItems(hasItems, checkPending, 872, '̙');
            Flag ask;
            if (ControlHost.EvaluateCondition(pending, 'Ñ', 152))
            {
                ask = pending;
            }
            else
            {
                // In mode 1, requireConfirm is combined into the decision. The result is then
                // intersected with pending.
                Flag isMain = LookupException.ToFlag(MainForm2.GetMode(handler.Window) == 1, 773, 772);
                ask = ResponseHelper.IntersectBits(pending, ControlHost.EvaluateCondition(isMain, '\u0382', 968) ? isMain : ResourceLoader3.CombineItems(isMain, requireConfirm, 570, 'ɋ'), 384, 'Ɩ');
            }

            // The dialog path returns without closing anything. Closing then depends on the user
            // pressing the optional close button.
            if (TextLoader.CheckFlag(ask, 'p', '\\'))
            {
                ItemDisposer disposer = new ItemDisposer();
                Component2.Builder builder = new Component2.Builder((Context)handler.Window);
                builder.SetTitle(DesignSurface.EntryComparer.ToStringKey<TextValue>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(handler.Window, 'l', 'u'), ResourceLoader4.ResourceIds.ResourceIdAy, 670, 'ˉ'), 34, 112));
                builder.SetMessage(message);
                disposer.Control = builder.Create();
                Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(handler.Window, 'ƻ', 'Ƣ'), ResourceLoader4.ResourceIds.ResourceIdBs, 315, 'Ŭ');

                // The close button depends on FooterToggleV together with the negated IsActive
                // state of the window.
                Flag offerClose = ServiceEndpoints.FooterToggleV;
                Flag showClose = ControlHost.EvaluateCondition(offerClose, 'ą', 332)
                    ? offerClose
                    : ResponseHelper.IntersectBits(offerClose, ProcessingService.Negate(MainForm2.IsActive(handler.Window), '}', 'U'), 942, 'θ');
                if (TextLoader.CheckFlag(showClose, 'H', 'd'))
                {
                    Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(handler.Window, 'P', 'I'), PayloadHelpers.ResourceIds.ResourceIdVx, 261, 'Œ');
                    MainForm2.AddEntry<Component2, EventBinding.ActionTask, TextValue>(disposer.Control, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(handler.Window, 'ʟ', 'ʆ'), PayloadHelpers.ResourceIds.ResourceIdGg, 68, '\u0013'), new EventBinding.ActionTask(new Action<object>(handler.Close)), '8', '<');
                }

                // The negative button only disposes the dialog and leaves the window open.
                disposer.Control.SetNegativeButton(((Context)handler.Window).GetResources().GetString(PayloadHelpers.ResourceIds.ResourceIdVx), new EventBinding.ActionTask(new Action<object>(disposer.DisposeControl)));
                ((HostContext)disposer.Control).Show();
                return;
            }

            // Mode 1 releases at once and mode 2 schedules the save.
            if (MainForm2.GetMode(handler.Window) == 1)
            {
                Release(handler.Window, ServiceEndpoints.FooterToggleW);
                return;
            }

            if (MainForm2.GetMode(handler.Window) == 2)
            {
                ScheduleAction(handler.Window, ServiceEndpoints.FooterToggleW);
                return;
            }

            Flag isClosing = (Flag)(MainForm2.GetMode(handler.Window) == 3);
            // closeNow is true only in mode 3 without requireConfirm. Mode 3 with confirmation,
            // and any other mode, falls through to ScheduleAction.
            Flag closeNow = isClosing ? isClosing & !requireConfirm : isClosing;
            if ((bool)closeNow)
            {
                DisposeSafely(handler.Window);
                return;
            }

            ScheduleAction(handler.Window, ServiceEndpoints.FooterToggleW);
        }

        /// <summary>
        /// The count comes straight from BindingCache.CountMatches, so it reflects that cache's
        /// current state.
        /// </summary>
        internal int GetCount()
        {
            return BindingCache.CountMatches();
        }

        /// <summary>
        /// Packs this instance, the host and key into a Finalizer, then runs its Persist method on
        /// a new Worker.
        /// </summary>
        private void ScheduleAction(HostContext host, Flag key)
        {
            var state = new Finalizer();
            state.Store = this;
            state.Form = host;
            state.Key = key;
            var worker = new Worker(new ActionWrapper(state.Persist));
            // FlowHelper.Invoke receives the worker and Worker.Priority before Start is called.
            FlowHelper.Invoke<Worker>(worker, Worker.Priority, 'Ʒ', 388);
            worker.Start();
        }

        /// <summary>
        /// Closes the session returned by CreateSession when there is one, otherwise the host
        /// itself. CreateSession is called a second time to get the object it closes.
        /// </summary>
        internal static void DisposeSafely(HostContext host)
        {
            if ((object)MessageHandler.CreateSession<HostContext>(host, 366, 'Ě') != null)
            {
                MessageHandler.CreateSession<HostContext>(host, 961, 'ε').SetClosed(true);
                return;
            }

            host.SetClosed(true);
        }

        /// <summary>
        /// Flushes the bootstrap state and BindingCache before closing. It closes through the
        /// session when one exists, then saves preferences if savePreferences is set.
        /// </summary>
        private void Release(HostContext host, Flag savePreferences)
        {
            Bootstrap.Flush(Helpers.LookupTable.ReadItem<Context>(host, 615, 598));
            Flush();
            if ((object)MessageHandler.CreateSession<HostContext>(host, 395, 'ǿ') != null)
            {
                UserSettings.SetFlag<HostContext>(MessageHandler.CreateSession<HostContext>(host, 364, 'Ę'), true, 332, 'ī');
            }
            else
            {
                host.SetClosed(true);
            }

            if ((bool)savePreferences)
            {
                Preferences.Save();
            }
        }

        private void Flush()
        {
            // Clearing BindingCache also drives GetCount, which Process checks, back to whatever
            // CountMatches then reports.
            BindingCache.Reset();
        }

        internal static void QueueDispose(HostContext host)
        {
            // A Cleaner holding the host supplies ApplyState as the work. The worker follows the
            // same Invoke-then-Start order as ScheduleAction.
            var worker = new Worker(new ActionWrapper(new Cleaner() { Form = host }.ApplyState));
            FlowHelper.Invoke<Worker>(worker, Worker.Priority, 'Ġ', 275);
            worker.Start();
        }

        internal static void QueueUpdate(HostContext host, Flag setting)
        {
            // A Saver holding the host and setting supplies Restore as the work.
            var worker = new Worker(new ActionWrapper(new Saver() { Target = host, Setting = setting }.Restore));
            FlowHelper.Invoke<Worker>(worker, Worker.Priority, 'Ɣ', 423);
            worker.Start();
        }

        internal static void QueueStart(HostContext host)
        {
            // Unlike the other Queue methods, this one hands the worker to SessionState.Run
            // instead of calling Start itself.
            SessionState.Run<Worker>(new Worker(new ActionWrapper(new ControlHider() { Host = host }.Sync)), 'Ő', 299);
        }

        internal static void QueueRefresh(HostContext host, Downloader downloader)
        {
            // RecordWriter carries the host and downloader to Write, which runs on the worker.
            var writer = new RecordWriter();
            writer.Node = host;
            writer.Provider = downloader;
            var worker = new Worker(new ActionWrapper(writer.Write));
            FlowHelper.Invoke<Worker>(worker, Worker.Priority, 'ͽ', 846);
            worker.Start();
        }

        internal static void QueueDelete(HostContext host, Downloader downloader)
        {
            // RecordReader carries the host and downloader to Read, which runs on the worker.
            var worker = new Worker(new ActionWrapper(new RecordReader() { Root = host, Source = downloader }.Read));
            FlowHelper.Invoke<Worker>(worker, Worker.Priority, 'Ʀ', 405);
            worker.Start();
        }
    }
}
