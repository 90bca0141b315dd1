/*
 * Prepares and checks download requests for Downloader objects. CreateWriter builds a ResourceBase
 * for a URL, optionally adds the resolved key through WriteKey, and sets retry count and timeout
 * from the context. WriteEntries and WriteField copy per-downloader pairs and a value built from a
 * task's RangeStart onto a request. ValidateIndex turns the response status into log text, a Lead
 * entry or an exception. MeasureSize chains CreateWriter, ValidateIndex and several fallbacks to
 * settle on a size, and disposes the session whatever happens.
 */
using System;
using System.Collections.Generic;

namespace Utilities
{
	internal sealed partial class DownloadViews
	{
		internal static object GetItems(g.HostContext host)
		{
			// Anything other than a TrackedList<Downloader>, null included, makes the method
			// return null before any downloader is touched.
			object items = BindingCache.RunningDownloads(LookupException.ToFlag(false, 1001, 1000));
			if (!(items is TrackedList<Downloader>))
			{
				return null;
			}
			List<Downloader>.Enumerator enumerator = ((List<Downloader>)(TrackedList<Downloader>)items).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Downloader current = enumerator.Current;
					// Each ApplyFlag call has its own try block, so a throwing downloader is
					// skipped and the rest of the list still gets the flag.
					try
					{
						if (current != null)
						{
							current.ApplyFlag(LookupException.ToFlag(false, 299, 298));
						}
					}
					catch (Exception)
					{
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			// An empty list is reported as null, the same as a missing one, so callers only need a
			// null check.
			if (((List<Downloader>)(items as TrackedList<Downloader>)).Count <= 0)
			{
				return null;
			}
			return (TrackedList<Downloader>)items;
		}

		internal static int ReadValue(g.HostContext host)
		{
			// Mode stays 0 unless the theme check passes, and mode 0 leaves the resolved value
			// unchanged.
			int mode = 0;
			int result = ResolveFileName(host);
			if (TextLoader.CheckFlag(MainForm2.CustomTheme(host), 'Š', 'Ō'))
			{
				mode = MainForm2.IconScale(host);
			}
			Context.isStrict = LookupException.ToFlag(true, 470, 471);
			// Integer scaling: a value of 7 becomes 3 in mode 1 and 14 in mode 3; any other mode
			// returns it as resolved.
			if (mode == 1)
			{
				result /= 2;
			}
			else if (mode == 3)
			{
				result *= 2;
			}
			return result;
		}

		internal static void WriteEntries(ResourceBase request, Downloader downloader)
		{
			IEnumerator<KeyValuePair<TextValue, TextValue>> entries = downloader.Map.AsEnumerable().GetEnumerator();
			try
			{
				while (entries.MoveNext())
				{
					KeyValuePair<TextValue, TextValue> keyValuePair = entries.Current;
					TextValue key = keyValuePair.Key;
					TextValue value = keyValuePair.Value;
					// Keys that pass this check are written with AddHeader, after a transform of
					// the key built by GetItemAt. All other keys go through AddPair with the key
					// and value as they stand.
					if (ObjectConverters.ValidateTarget<string, TextValue>(key, MainForm2.DecodeString(1857159951, 4, 27, typeof(DownloadDialog)), '̷', 862))
					{
						request.AddHeader(DesignSurface.EntryComparer.ToStringKey<TextValue>(ButtonHelper.GetItemAt<TextValue>(key, 1, 525, 'ȥ'), 123, 41), DesignSurface.EntryComparer.ToStringKey<TextValue>(value, 958, 1004));
					}
					else
					{
						request.AddPair(DesignSurface.EntryComparer.ToStringKey<TextValue>(key, 225, 179), (string)value);
					}
				}
			}
			finally
			{
				// The enumerator is disposed even if AddHeader or AddPair throws partway through
				// the map.
				IDisposable disposable = entries as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		internal static int GetEntryId(Record record)
		{
			// The record is read as a dictionary. The value stored under the decoded key must be a
			// Downloader, because a value of any other type makes the cast throw.
			return ((Downloader)((DictionaryStore<TextValue, object>)record).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(7, 1, 847213536), '\'', 'V'))).Cursor;
		}

		private static void Activate(g.HostBase host, int slot, Downloader downloader)
		{
			object context = new y.Context2(downloader.ResolveOwner());
			object name = ObjectConverters.CastEntry<string>(ResponseHolder.ToStringValue<object>(ResourceLoader4.InvokeT<g.IUpdatable>(host.h, slot, 2, 716, 'ʤ'), 648, 652), 'ʮ', '˟');
			// The update only goes ahead when shouldUpdate holds. It is built from the downloader
			// not being deferred, combined in the other branch with its Anchor2 differing from the
			// name read from the host slot.
			Flag notDeferred = ProcessingService.Negate(downloader.IsDeferred, 'Ɵ', 'Ʒ');
			Flag shouldUpdate = ControlHost.EvaluateCondition(notDeferred, 'Ő', 282)
				? notDeferred
				: ResourceLoader3.CombineItems(notDeferred, LookupException.ToFlag(!NetworkHelpers3.AreEqual<object, object>(downloader.Anchor2, (TextValue)name, 876, 772), 19, 18), 321, 'İ');
			if (!(bool)shouldUpdate)
			{
				return;
			}
			// IsDeferred is set before the state is pushed, so a later call for the same
			// downloader sees it as deferred.
			downloader.IsDeferred = (Flag)true;
			object state = y.Context2.w(context as y.Context2, 64);
			// A null state leaves the host slot untouched.
			if (state != null)
			{
				host.h.l(slot, 1, state);
			}
		}

		internal static void WriteField(ResourceBase request, DownloadTask task)
		{
			// The value places task.RangeStart between two fixed text pieces, so each task writes
			// its own starting offset.
			request.AddPair(ConnectionPolicy.BuildText(5, 14, 847213384), Downloader.Combine<object, object, object>(StringTable.DecodeTypedEntry(0, typeof(DownloadForm.ViewState), 968264989), (object)task.RangeStart, StringTable.DecodeEntry('f', 'h', 1811720851, 8), 453, 'Ǡ'));
		}

		internal static ResourceBase CreateWriter(y.Context context, TextValue url, Flag allowAlternate, Flag proxyFlag, Flag proxyRequired, Flag useDefaultRetries, Flag reserved, Flag buildOptions, Flag includeKey)
		{
			object resolver = new ContentResolver(RequestHelper.ConcatValues<TextValue, string>(url, StringDecryptor.DecodeString(2, 331856314, 11L, null), 465, 'Ǥ'));
			object writer = null;
			// When the first check on the alternate URI passes, the view is built directly.
			// Otherwise allowAlternate decides whether the code may continue or must throw.
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(((ContentResolver)resolver).ResolveAltUri(), Helpers.LookupTable.DecodeText(typeof(@is), 4, 969720153), 792, 885), 'ť', 'ŉ'))
			{
				writer = ((ContentResolver)resolver).BuildView(buildOptions);
			}
			else
			{
				Flag alternate = ControlHost.EvaluateCondition(allowAlternate, 'ˀ', 649)
					? allowAlternate
					: ResponseHelper.IntersectBits(allowAlternate, NetworkHelpers2.ResolveValue<object, TextValue>(((ContentResolver)resolver).ResolveAltUri(), StringDecoder.DecodeString(null, 4, 1746457890), 888, 789), 673, 'ʷ');
				if (!TextLoader.CheckFlag(alternate, 'ʰ', 'ʜ'))
				{
					// The message includes the resolved alternate URI, so the failing address
					// shows up in the error.
					throw new Exception(DesignSurface.EntryComparer.ToStringKey<TextValue>(RequestHelper.ConcatValues<TextValue, string>(ValueHelpers.Concatenate<string, TextValue>(StringTable.DecodeTypedEntry(7, typeof(PanelState), 968264963), ((ContentResolver)resolver).ResolveAltUri(), 727, 701), StringTable.DecodeEntry('\u0093', ';', 1811720860, 3), 68, 'q'), 465, 387));
				}
				writer = (RequestValidator)(object)((ContentResolver)resolver).BuildView(buildOptions);
			}
			if (TextLoader.CheckFlag(includeKey, 'Ͻ', 'ϑ'))
			{
				WriteKey(context, writer as ResourceBase, url);
			}
			// This one context value serves as both the retry count and the timeout in seconds.
			int retries = MainForm2.TimeoutSeconds(context);
			Flag footerToggle = ServiceEndpoints.FooterToggleF;
			Flag useFooterLimit = ControlHost.EvaluateCondition(footerToggle, '̆', 847)
				? footerToggle
				: ResponseHelper.IntersectBits(footerToggle, ProcessingService.Negate(useDefaultRetries, '͗', 'Ϳ'), 345, 'ŏ');
			// The footer limit takes precedence. For example, with that flag off and a context
			// value of 30, both the retry count and the timeout become 30. With 0, neither setter
			// is called and the writer keeps its own defaults.
			if ((bool)useFooterLimit)
			{
				(writer as ResourceBase).SetRetryCount(ServiceEndpoints.FooterLimit);
			}
			else if (retries > 0)
			{
				(writer as ResourceBase).SetRetryCount(retries);
			}
			if (retries > 0)
			{
				((ResourceBase)writer).SetTimeoutSeconds(retries);
			}
			if ((bool)MainForm2.NoCompression(context))
			{
				((ResourceBase)writer).AddPair(StringDecryptor.DecodeString(8, 331856345, 6L, null), Helpers.LookupTable.DecodeText(typeof(NodeWrapper.ChildBuffer), 5, 969720151));
			}
			((ResourceBase)writer).AddPair(StringDecryptor.DecodeString(7, 331856342, 2L, null), ResourceLoader3.DecodeString(1109385500, typeof(RecordReader), 7, 14L));
			// FlushSink runs after every pair has been added, so the writer is returned fully
			// configured.
			FlushSink(writer as ResourceBase);
			return writer as ResourceBase;
		}

		protected static void WriteKey(y.Context context, ResourceBase request, TextValue key)
		{
			object resolved = null;
			Flag enabled = MainForm2.SendKey(context);
			Flag shouldWrite = ControlHost.EvaluateCondition(enabled, 'Β', 987)
				? enabled
				: ResponseHelper.IntersectBits(enabled, LookupException.ToFlag(ServiceEndpoints.LogFlagJ, 863, 862), 779, '̝');
			// Nothing is resolved unless SendKey holds, alone or together with LogFlagJ as
			// combined above.
			if (TextLoader.CheckFlag(shouldWrite, 'ȝ', 'ȱ'))
			{
				try
				{
					// A failure while resolving or adding the pair is swallowed, and the request
					// is left without the key pair rather than failing.
					resolved = ServiceRouter.Resolve(key);
					Flag isText = LookupException.ToFlag(resolved is TextValue, 265, 264);
					Flag accepted = ControlHost.EvaluateCondition(isText, '\u0001', 72)
						? isText
						: isText & !NetworkHelpers2.ResolveValue<object, TextValue>((TextValue)resolved, StringDecryptor.DecodeString(6, 331856318, 2L, null), 842, 807);
					// Only a TextValue result that passes the check above is added. Any other
					// resolved type is dropped.
					if ((bool)accepted)
					{
						request.AddPair(ConfigStore.ResolveString(3, 1470443613, null), (string)(resolved as TextValue));
					}
				}
				catch (Exception)
				{
				}
			}
		}

		internal static void Reset(Downloader downloader)
		{
			downloader.CloseEntries();
		}

		internal static Flag ValidateIndex(ResourceBase response, Downloader downloader, int index)
		{
			object segment = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(4, 331856316, 7L, null), 'ό', 'ν');
			// A negative index, as MeasureSize passes with -1, keeps the default segment and also
			// skips the entry-specific resume check below.
			if (index >= 0)
			{
				segment = ObjectConverters.CastEntry<string>(Downloader.Combine<object, object, object>(StringDecryptor.DecodeString(2, 331857735, 14L, null), (object)index, Downloader.DecodeString(1L, 7, 568809936), 333, 'Ũ'), 'å', '\u0094');
			}
			// Any status of 400 or above is logged together with the segment and the response
			// text, then raised as a ProtocolException.
			if (response.GetStatusCode() >= 400)
			{
				downloader.AppendText(RequestHelper.ConcatValues<TextValue, string>(RequestHelper.ConcatValues<TextValue, string>(ControlHelpers2.CastToElement<TextValue>(RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(cachedKey, (TextValue)segment, 414, 438), Helpers.LookupTable.DecodeText(typeof(ShellPage.ActionCache), 2, 969720155), 870, '͓'), response.GetStatusCode(), 1006, 'ϴ'), MainForm2.DecodeString(1857159911, 2, 1, typeof(NetworkAdapterInfo)), 20, '!'), response.GetResponseText(), 461, 'Ǹ'));
				throw new y.ProtocolException(ConnectionPolicy.JoinStrings(new object[] { StringTable.DecodeTypedEntry(5, typeof(lt.fe), 968265047), (object)response.GetStatusCode(), StringDecoder.DecodeString(null, 7, 1746457897), response.GetResponseText() }, 329, 298));
			}
			// A range request for an entry that already has progress (BytesDone > 0) must come back with
			// the status held in ResourceBase.MaxRetryCount. Any other status means the server
			// ignored the range, so the download cannot resume from this entry.
			if (index >= 0 && downloader.Entries[index].BytesDone > 0L && response.GetStatusCode() != ResourceBase.MaxRetryCount)
			{
				// Lead is overwritten here, not appended to, with the status and the response
				// text.
				downloader.Lead = ObjectConverters.CastEntry<string>(Downloader.Combine<object, object, object>((object)response.GetStatusCode(), MainForm2.DecodeString(1857159905, 4, 0, typeof(LookupException)), response.GetResponseText(), 679, 'ʂ'), 'ˑ', 'ʠ');
				object message = ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(4, 1470443621, null), 'Ⱥ', 'ɋ');
				// The detailed log line is written only while PrimaryToggle is set.
				if (TextLoader.CheckFlag(ServiceEndpoints.PrimaryToggle, '̶', '̚'))
				{
					downloader.AppendText(RequestHelper.ConcatValues<TextValue, string>(RequestHelper.ConcatValues<TextValue, string>(ControlHelpers2.CastToElement<TextValue>(RequestHelper.ConcatValues<TextValue, string>(ControlHelpers2.CastToElement<TextValue>(RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(cachedKey, (TextValue)segment, 134, 174), (TextValue)message, 414, 438), StringTable.DecodeTypedEntry(6, typeof(Downloader.Dispatcher2), 968265054), 790, '̣'), ResourceBase.MaxRetryCount, 56, '"'), StringTable.DecodeTypedEntry(4, typeof(ResourceLoader4.layout), 968265143), 882, '͇'), response.GetStatusCode(), 998, 'ϼ'), MainForm2.DecodeString(1857159906, 7, 21, typeof(ResourceLoader4.ResourceIds)), 112, 'E'), response.GetResponseText(), 1019, 'ώ'));
				}
				if (response.GetStatusCode() != ResourceBase.MaxRetryCount)
				{
					downloader.IsRunning = LookupException.ToFlag(true, 620, 621);
				}
				// IsLoaded picks the exception type: a plain Exception when loaded, otherwise a
				// LookupException, both with the same message.
				if ((bool)downloader.IsLoaded)
				{
					throw new Exception((string)(TextValue)message);
				}
				throw new LookupException((string)(TextValue)message);
			}
			object details = (TextValue)string.Concat(new object[] { Downloader.DecodeString(11L, 3, 568810274), (object)response.GetStatusCode(), MainForm2.DecodeString(1857159907, 6, 7, typeof(sa)), response.GetResponseText() });
			// When the checks pass, the status details are appended to Lead, and the method
			// returns true.
			downloader.Lead += cachedKey + (segment as TextValue) + Helpers.LookupTable.DecodeText(typeof(ProcessingException), 0, 969720153) + (TextValue)details;
			return (Flag)true;
		}

		internal static long MeasureSize(y.Context context, Downloader downloader)
		{
			long size = 0L;
			HttpSession session = null;
			try
			{
				// The request uses the downloader's own prefix and flags, asks for default
				// retries, and turns off buildOptions.
				session = (HttpSession)(object)CreateWriter(context, downloader.Prefix, downloader.IsRecording, downloader.IsBusy, downloader.IsArmed, LookupException.ToFlag(true, 975, 974), downloader.Buffered, LookupException.ToFlag(false, 284, 285), downloader.IsRetry);
				// No DownloadTask is passed, so no per-task range value is involved in this
				// request.
				RunPipeline((object)session as ResourceBase, downloader, (DownloadTask)null);
				if (TextLoader.CheckFlag(ServiceEndpoints.DetailToggleS, '\u001D', '1'))
				{
					PollStatus((ResourceBase)(object)session, downloader);
				}
				else
				{
					((object)session as ResourceBase).CreateClient();
				}
				// Index -1 restricts validation to the status check of 400 or above.
				if (TextLoader.CheckFlag(ProcessingService.Negate(ValidateIndex((ResourceBase)(object)session, downloader, -1), 'º', '\u0092'), 'ϗ', 'ϻ'))
				{
					downloader.AppendText(ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('Ô', '3', 1811720868, 2), 'ɵ', 'Ȅ'));
					size = -1L;
				}
				else
				{
					size = ((ResourceBase)(object)session).GetContentLength();
				}
				// Fallback chain: content length, then GetLength, then Threshold, then GetMeasure.
				// For example, with a content length of 0, GetLength -1 and a Threshold of 5000,
				// the result is 5000. A negative Threshold is still assigned, but it fails the
				// last check and GetMeasure is used.
				if (size <= 0L)
				{
					size = GetLength((object)session as ResourceBase);
				}
				if (size <= 0L && downloader.Threshold != 0L)
				{
					size = downloader.Threshold;
				}
				if (size <= 0L)
				{
					size = MainWindow.GetMeasure(646, 709);
				}
			}
			catch (y.TransferException transferException)
			{
				// Transfer errors get their own log line before being rethrown. Every other
				// exception is logged with the ErrorLogger text.
				downloader.AppendText(ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(0, 1470443732, null), '\u0018', 'i'));
				throw transferException;
			}
			catch (Exception ex)
			{
				downloader.AppendText(Downloader.DecodeString(8L, 6, 568810325) + y.ErrorLogger.s(ex));
				throw ex;
			}
			finally
			{
				// The session is still null if CreateWriter threw, and in that case there is
				// nothing to dispose.
				if ((ResourceBase)(object)session != null)
				{
					ResourceCleanup.SafeDispose((object)session as ResourceBase, null, null);
				}
			}
			return size;
		}
	}
}
