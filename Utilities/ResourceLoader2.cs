/*
 * Loads a result for each key, either at once from an in-memory map or a default handler, or later
 * through a background LoadWorker. Request hands unanswered keys to Enqueue, which adds
 * PendingRequest items to a shared RequestQueue under a lock. The worker's Execute loop takes
 * those items one at a time. For each, it picks between a disk copy (LoadFromCache), a fetch by
 * URL (Download) and LoadFallback, stores the result in the map, and posts a ResultNotifier to the
 * dispatcher. The static cachePath is set by the instance constructor and read by LoadFromCache,
 * Decode and ClearCache.
 */
using System;
using System.Collections.Generic;
using y;

namespace Utilities
{
	public class ResourceLoader2
	{
		/// <summary>
		/// In-memory results keyed by request key. Request reads it; the worker and Preload write
		/// to it; Remove drops single keys and ClearCache empties it.
		/// </summary>
		private DictionaryStore<TextValue, g.Binding> cache;

		/// <summary>
		/// Static, so each constructor call replaces it, and cachePath, for all instances and for
		/// the static helpers.
		/// </summary>
		private static Context2 cacheDirectory;

		internal static int DefaultTimeout;

		/// <summary>
		/// Built by plain string concatenation of cacheDirectory and a fixed suffix, not by a path
		/// join; Decode writes under it and LoadFromCache reads from it.
		/// </summary>
		private static TextValue cachePath;

		/// <summary>
		/// Used for the default handler and by BindingFactory.r in LoadFallback; a caller's 0 is
		/// replaced in the constructor.
		/// </summary>
		private int imageSize;

		/// <summary>
		/// When it is false, Request hands callbacks context.Handler and Download returns
		/// context.Handler before any fetch.
		/// </summary>
		internal Flag isEnabled;

		/// <summary>
		/// Chooses between BindingFactory.r and the icon query in LoadFallback, and feeds the key
		/// swap in Request and the source choice in Execute.
		/// </summary>
		internal Flag isCacheable;

		internal Flag isPreferred;

		/// <summary>
		/// Passed to LoadFromCache as its useThumbnails argument and folded into the cache-or-fetch
		/// choices in Request and Execute.
		/// </summary>
		internal Flag isStrict;

		internal Flag isVerbose;

		internal Flag isTracing;

		/// <summary>
		/// The worker posts each ResultNotifier through its m call; it is built from a value taken
		/// from the source context.
		/// </summary>
		private Binding dispatcher;

		/// <summary>
		/// Shared by Enqueue and the worker; its Items collection is the lock object on both sides.
		/// </summary>
		private RequestQueue queue;

		private LoadWorker worker;

		/// <summary>
		/// Owner is the source context used for ResourceCache and the icon query; Handler is the
		/// default result for skipped or failed requests.
		/// </summary>
		private SessionHandler.ConnectionContext context;

		/// <summary>
		/// Sets up the instance state, then overwrites the static cacheDirectory and cachePath,
		/// which every instance and static helper reads afterwards.
		/// </summary>
		public ResourceLoader2(Context source, int size)
		{
			context = new SessionHandler.ConnectionContext();
			cache = new DictionaryStore<TextValue, g.Binding>();
			isEnabled = LookupException.ToFlag(true, 924, 925);
			isCacheable = LookupException.ToFlag(false, 291, 290);
			isPreferred = LookupException.ToFlag(false, 518, 519);
			isStrict = LookupException.ToFlag(false, 29, 28);
			queue = new RequestQueue(this);
			worker = new LoadWorker(this);
			worker.Source = source;
			FlowHelper.Invoke<Worker>(worker, Worker.y - 1, 'ʛ', 680);
			imageSize = size;
			// Only exactly 0 selects the value of tu.ah.af.t; any other size, negative included,
			// is kept.
			if (imageSize == 0)
			{
				imageSize = tu.ah.af.t;
			}
			object handler = WindowHelper.ResolveBinding<CommandTarget>(StringDecryptor.ExtractValue<Context>(source, 'ϴ', 'ϭ'), imageSize, 628, 'ȓ');
			// If ResolveBinding returns something that is not a g.Binding, the as-cast leaves
			// Handler null, and skipped requests then receive null.
			context.Handler = handler as g.Binding;
			dispatcher = new Binding(HexConverter.AcquireValue<Context>(source, 'ƫ', 432));
			context.Owner = source;
			cacheDirectory = source.a();
			if (!cacheDirectory.r())
			{
				cacheDirectory.v();
			}
			cachePath = (TextValue)string.Concat((object)cacheDirectory, (object)Helpers.LookupTable.DecodeText(typeof(Downloader), 6, 969723611));
		}

		/// <summary>
		/// Runs once before the type is first used, so DefaultTimeout is set before any instance or
		/// static helper reads it.
		/// </summary>
		static ResourceLoader2()
		{
			ResourceLoader4.InitializeResolver();
			DefaultTimeout = yp.ac.aw.t;
		}

		/// <summary>
		/// Answers synchronously when it can: with context.Handler for a disabled loader, a null
		/// key or a key matching a fixed string; with the stored entry on a cache hit; otherwise it
		/// queues the key for the worker.
		/// </summary>
		internal void Request(TextValue key, g.IRequestHandler callback, Flag preferLocal)
		{
			Flag valid = LookupException.ToFlag((object)key != null, 329, 328);
			// Each Flag here follows one pattern: if EvaluateCondition holds for the first flag it
			// is kept as is; otherwise it goes with a second flag into IntersectBits. The second
			// operand and its lookups are therefore computed only in that branch.
			Flag accepted = ControlHost.EvaluateCondition(valid, 'Ȑ', 601) ? valid : ResponseHelper.IntersectBits(valid, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(key, StringDecryptor.DecodeString(4, 331856316, 9L, null), 46, 67), 'ŧ', 'ŏ'), 927, 'Ή');
			if (TextLoader.CheckFlag(accepted, 'Ç', 'ë'))
			{
				// The alternate from ResourceCache.hc is fetched up front. It replaces key only at
				// the end of the chain below, when it is a TextValue and the checks allow it.
				object alternate = ResourceCache.hc(key);
				Flag strict = isStrict;
				Flag current = ControlHost.EvaluateCondition(strict, 'ä', 173) ? strict : ResponseHelper.IntersectBits(strict, preferLocal, 749, '˻');
				Flag known;
				// known is current when that passes alone; otherwise current is combined with the
				// ResourceCache fs and l results for this owner and key.
				if (ControlHost.EvaluateCondition(current, '\u0379', 816))
				{
					known = current;
				}
				else
				{
					Flag stored = ResourceCache.fs(context.Owner, key);
					Flag storedAndLocal = ControlHost.EvaluateCondition(stored, '\u009C', 214) ? stored : ResourceLoader3.CombineItems(stored, ResourceCache.l(context.Owner, key), 424, 'Ǚ');
					known = ResponseHelper.IntersectBits(current, storedAndLocal, 563, 'ȥ');
				}
				if (!TextLoader.CheckFlag(known, 'Ý', 'ñ'))
				{
					Flag cacheable = isCacheable;
					Flag isText = ControlHost.EvaluateCondition(cacheable, '~', 55) ? cacheable : ResponseHelper.IntersectBits(cacheable, LookupException.ToFlag(alternate is TextValue, 530, 531), 321, 'ŗ');
					Flag useAlternate = ControlHost.EvaluateCondition(isText, '̃', 842) ? isText : ResponseHelper.IntersectBits(isText, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>((TextValue)alternate, StringDecryptor.DecodeString(7, 331856319, 6L, null), 803, 846), 'ƅ', 'ƭ'), 428, 'ƺ');
					if (TextLoader.CheckFlag(useAlternate, 'Þ', 'ò'))
					{
						// From here on, the cache lookup and any queued request use the alternate,
						// so the result is stored under it rather than under the caller's key.
						key = alternate as TextValue;
					}
				}
			}
			Flag skip = !isEnabled || (Flag)((object)key == null);
			skip = skip || key.ConvertTo((object)StringDecryptor.DecodeString(6, 331856318, 1L, null));
			if (skip)
			{
				callback.rk(context.Handler);
				return;
			}
			// A hit goes straight to rk and leaves alone any request this callback already has
			// queued, because only Enqueue removes those.
			if (cache.ContainsKey(key))
			{
				object cached = cache.Get(key);
				callback.rk(cached as g.Binding);
				return;
			}
			Enqueue(key, callback);
		}

		/// <summary>
		/// Before adding, RemoveCallback drops queued entries that hold this same callback object,
		/// so a newer key replaces an older one that is still waiting.
		/// </summary>
		private void Enqueue(TextValue key, g.IRequestHandler callback)
		{
			queue.RemoveCallback(callback);
			object request = new PendingRequest(key, callback);
			object items = queue.Items;
			bool locked = false;
			try
			{
				// The add and rc run under the Items lock that Execute also takes, so they cannot
				// interleave with the worker's locked check or take.
				HttpHeaderHelpers.LockObject<object>((ItemCollection<PendingRequest>)items, ref locked, 'ɪ', 561);
				queue.Items.f((PendingRequest)request);
				queue.Items.rc();
			}
			finally
			{
				if (locked)
				{
					UserSettings.ReleaseLock<object>(items as ItemCollection<PendingRequest>, '̭', 773);
				}
			}
			// w, j and d are called only when ReadFlags returns the default Worker.ao value;
			// otherwise the worker is left as it is and reads the new item from Items.
			if (DesignSurface.ReadFlags<Worker>(worker, 787, 863) == default(Worker.ao))
			{
				worker.w(StringDecryptor.DecodeString(7, 331854489, 7L, null));
				worker.j(Worker.u);
				worker.d();
			}
		}

		/// <summary>
		/// Returns context.Handler when disabled. Returns null when CanDownload fails, the status
		/// is not 200, neither branch below applies, or anything throws. Otherwise the result is
		/// built from the body.
		/// </summary>
		internal g.Binding Download(TextValue url)
		{
			if (TextLoader.CheckFlag(ProcessingService.Negate(isEnabled, 'Ě', 'Ĳ'), 'ͷ', '͛'))
			{
				return context.Handler;
			}
			SyncedOperation.CombineValues<TextValue, TextValue>(GetPrefix(), url, 198, 238);
			new ContentResolver(url);
			if (TextLoader.CheckFlag(ProcessingService.Negate(CanDownload(), '˨', 'ˀ'), '%', '\t'))
			{
				return null;
			}
			object result = null;
			ContentHolder stream = null;
			object request = null;
			object response;
			try
			{
				FlowHelpers factory = new FlowHelpers();
				request = new FlowHelper(url);
				(request as FlowHelper).Apply(ConfigStore.ResolveString(7, 1470445419, null), Accessor.ve);
				response = ((ISessionFactory)factory).CreateSession(request as FlowHelper);
				// A non-200 status returns at this point; stream is still null, so the finally
				// block has nothing to release.
				if (((StringDecoder)response).GetStream().x() != 200)
				{
					return null;
				}
				// The body comes as a plain Stream; it is read through a ContentHolder.
				stream = (ContentHolder)((StringDecoder)response).GetSession().dr();
				// fs selects ExtractHandle on the raw stream; otherwise l selects Decode, which
				// first copies the body into a file under cachePath. If neither holds, result
				// stays null and the worker turns to LoadFallback.
				if (TextLoader.CheckFlag(ResourceCache.fs(context.Owner, url), 'ȵ', 'ș'))
				{
					result = RequestHelper.ExtractHandle<ContentHolder>((object)stream as ContentHolder, 451, 'Ʈ');
				}
				else if ((bool)ResourceCache.l(context.Owner, url))
				{
					result = Decode((object)stream as ContentHolder, url, DefaultTimeout);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Runs after the early returns, after success and after a swallowed exception, so
				// an opened stream gets u() on every path.
				if (stream != null)
				{
					((object)stream as ContentHolder).u();
				}
			}
			return result as g.Binding;
		}

		private TextValue GetPrefix()
		{
			return ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(5, 331856317, 10L, null), '\u008A', 'û');
		}

		internal Flag CanDownload()
		{
			Flag available = LookupException.ToFlag(true, 922, 923);
			return available;
		}

		/// <summary>
		/// Uses the copy in cachePath named by GetCacheName when that file exists and CountNodes of
		/// its time against the source file's time is positive. Otherwise it decodes the source
		/// file, sampled or whole, and returns null if no g.Binding results.
		/// </summary>
		internal static g.Binding LoadFromCache(Context owner, TextValue key, Flag useThumbnails)
		{
			object result = null;
			object cacheName = GetCacheName(key);
			object source = new Context2(key);
			object cached = new Context2(cachePath, cacheName as TextValue);
			object sourceTime = new Clock(ObjectConverters.GetTimestamp<Context2>((Context2)source, 'p', '$'));
			object cachedTime = new Clock(ObjectConverters.GetTimestamp<Context2>((Context2)cached, 'ɾ', 'Ȫ'));
			// A missing copy leads to creating the cache directory if it is absent, with errors
			// swallowed. A stale copy skips that step and also falls through to decoding the
			// source.
			if (ProcessingService.IsValid<Context2>(cached as Context2, '\u0007', 11))
			{
				if (ButtonHelper.CountNodes<Clock, Clock>((Clock)cachedTime, sourceTime as Clock, 74, 80) > 0)
				{
					result = ResourceCache.hg(cached as Context2);
					return (g.Binding)result;
				}
			}
			else
			{
				object directory = new Context2(cachePath);
				try
				{
					if (!ProcessingService.IsValid<Context2>(directory as Context2, 'Ϊ', 934))
					{
						TabLayoutHost.CheckState<Context2>(directory as Context2, 'ǭ', 393);
					}
				}
				catch (Exception)
				{
				}
			}
			// If the flag passes alone, or together with fs for this owner and key, the source is
			// sampled toward 70; otherwise it is decoded whole only when useThumbnails and l both
			// hold.
			Flag preferThumbnail = ControlHost.EvaluateCondition(useThumbnails, 'ʏ', 710) ? useThumbnails : ResponseHelper.IntersectBits(useThumbnails, ResourceCache.fs(owner, key), 280, 'Ď');
			if (TextLoader.CheckFlag(preferThumbnail, 'ť', 'ŉ'))
			{
				result = DecodeSampled((Context2)source, 70);
			}
			else
			{
				Flag full = useThumbnails && ResourceCache.l(owner, key);
				if ((bool)full)
				{
					result = DecodeFile((Context2)source, DefaultTimeout);
				}
			}
			if (!(result is g.Binding))
			{
				return null;
			}
			ResourceCache.ReportLoadError((g.Binding)result, (Context2)cached);
			return (g.Binding)result;
		}

		/// <summary>
		/// Builds a file name from the MeasureCounter value of the key, as display text, plus a
		/// fixed suffix; Decode and LoadFromCache both name their files through it.
		/// </summary>
		internal static TextValue GetCacheName(TextValue key)
		{
			TextValue name = (TextValue)(PlaybackControl.ToDisplayString<object>((object)ResponseHelper.MeasureCounter<TextValue>(key, 803, 880), 810, 895) + ConnectionPolicy.BuildText(7, 6, 847213359));
			return name;
		}

		internal static void CopyStream(ContentHolder source, Converted target)
		{
			object buffer = null;
			int read = 0;
			// Reads 1024-byte chunks until the reader reports the end (0, or -1). Errors are
			// logged, and the target keeps whatever was already copied.
			int size = 1024;
			try
			{
				buffer = new byte[size];
				while (true)
				{
					read = MainForm2.PageSpec.ReadBytes<ContentHolder>(source, (byte[])buffer, 0, size, 'Ã', 250);
					if (read <= 0)
					{
						break;
					}
					// Writing only the bytes just read stops a short final chunk from adding
					// leftover bytes from the previous pass.
					ControlHelpers.WriteBuffer<Converted>(target, buffer as byte[], 0, read, 919, 956);
				}
			}
			catch (Exception ex)
			{
				ErrorLogger.o(ex);
			}
		}

		internal static g.Binding DecodeFile(Context2 file, int size)
		{
			return (g.Binding)g.@in.n(ObjectConverters.ReadText<Context2>(file, 'ʇ', 754), size);
		}

		/// <summary>
		/// Copies the body into a file under cachePath named by GetCacheName, creating the work
		/// directory first if it is missing, then decodes that file with size.
		/// </summary>
		internal static g.Binding Decode(ContentHolder source, TextValue key, int size)
		{
			object result = null;
			object cacheName = GetCacheName(key);
			object workDirectory = new Context2(RequestHelper.ConcatValues<TextValue, string>(cachePath, ConnectionPolicy.BuildText(2, 0, 847213670), 792, '̭'));
			if (!ProcessingService.IsValid<Context2>((Context2)workDirectory, 'H', 68))
			{
				ResourceLoader3.FetchItem<Context2>((Context2)workDirectory, 580, 621);
			}
			TextValue path = SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(cachePath, ConnectionPolicy.BuildText(0, size, 847213668), 299, 'Ğ'), (TextValue)cacheName, 880, 856);
			object writer = new DataSink(path, Downloader.DecodeString(4L, 5, 568811310));
			byte[] buffer = new byte[32768];
			int read = 0;
			// The cap of 3145728 (3 × 1024 × 1024) is checked before each read. At total 3145728
			// exactly, one more 32768-byte read still runs, so the file can reach 3178496 bytes.
			int limit = 3145728;
			long total = 0L;
			object file = new Context2(path);
			while (total <= limit)
			{
				read = MainForm2.PageSpec.ReadCount<ContentHolder>(source, buffer, 571, 'ȿ');
				if (read <= 0)
				{
					break;
				}
				HexConverter.WriteBlock<DataSink>((DataSink)writer, buffer, 0, read, 80, '*');
				total += read;
			}
			result = g.@in.n(((Context2)file).p(), size);
			((Context2)file).x();
			((DataSink)writer).x();
			return (g.Binding)result;
		}

		/// <summary>
		/// Works in two passes. The first, with c set, fills w and y, which are read as width and
		/// height; the second decodes with x set to the scale found. An ro exception is passed to
		/// its f, and null is returned.
		/// </summary>
		internal static g.Binding DecodeSampled(Context2 file, int requiredSize)
		{
			object bounds = null;
			int required = 0;
			int width = 0;
			int height = 0;
			int scale = 0;
			object result = null;
			try
			{
				bounds = new g.BindingFactory.bw();
				((g.BindingFactory.bw)bounds).c = true;
				RequestValidator.CreateHandler<g.BindingFactory.bw, IContext, object>(new IContext(file), null, bounds as g.BindingFactory.bw, 611, 582);
				required = requiredSize;
				width = (bounds as g.BindingFactory.bw).w;
				height = ((g.BindingFactory.bw)bounds).y;
				scale = 1;
				// The scale doubles while both halved sides stay at least required. Example,
				// 640×480 toward 70: 320×240 (scale 2), then 160×120 (scale 4); 80×60 fails since
				// 60 < 70, so the scale is 4.
				while (width / 2 >= required && height / 2 >= required)
				{
					width /= 2;
					height /= 2;
					scale *= 2;
				}
				object options = new g.BindingFactory.bw();
				((g.BindingFactory.bw)options).x = scale;
				result = RequestValidator.CreateHandler<g.BindingFactory.bw, IContext, object>(new IContext(file), null, options as g.BindingFactory.bw, 620, 585);
			}
			catch (ro ex)
			{
				ex.f();
				return null;
			}
			return result as g.Binding;
		}

		internal void StopWorker()
		{
			FlowHelpers.FetchItem<Worker>(worker, 'ě', 274);
		}

		/// <summary>
		/// Empties the in-memory map, then calls IsReady3 on each entry ToResourceArray gives for
		/// the cachePath directory. A result that is not a Context2 array, null included, skips the
		/// loop.
		/// </summary>
		internal void ClearCache()
		{
			Context2 directory = new Context2(cachePath);
			cache.ClearAll();
			object files = ResponseHolder.ToResourceArray<Context2>(directory, 177, '¤');
			if (files is Context2[])
			{
				Context2[] entries = (Context2[])files;
				for (int index = 0; index < entries.Length; index++)
				{
					MainWindow2.IsReady3<Context2>(entries[index], 374, 375);
				}
			}
		}

		/// <summary>
		/// If isCacheable fails, returns BindingFactory.r for the owner's t() at imageSize.
		/// Otherwise takes the key from one past the position ComputeLength gives for a fixed
		/// marker and queries a session with it. A RowIcon's content is returned; anything else
		/// gives context.Handler.
		/// </summary>
		private g.Binding LoadFallback(TextValue key)
		{
			object result = null;
			if (!TextLoader.CheckFlag(isCacheable, 'Υ', 'Ή'))
			{
				result = g.BindingFactory.r(context.Owner.t(), imageSize);
				return (g.Binding)result;
			}
			object id = HexConverter.FetchEntry<TextValue>(ButtonHelper.GetItemAt<TextValue>(key, MessageHandler.ComputeLength<string, TextValue>(key, StringTable.DecodeEntry('J', '\u0083', 1811721912, 7), 243, '\u0095') + 1, 401, 'ƹ'), 'ƣ', 469);
			object query = SessionFactory.GetInstance(context.Owner).g(id as TextValue, isPreferred);
			object icon = QueryIcon(context.Owner, new Context2(key), (TextValue)query);
			if (icon is RowIcon)
			{
				result = BrowserHelpers2.ReadContent<g.IContentProvider>((g.IContentProvider)(object)(icon as RowIcon), 515, 632);
			}
			else
			{
				result = context.Handler;
			}
			return (g.Binding)result;
		}

		/// <summary>
		/// Returns null for a null query, a result that is not a List of oh, or an empty list;
		/// otherwise only the first entry is used, with n called on it with the same resolver.
		/// </summary>
		internal static RowIcon QueryIcon(Context owner, Context2 file, TextValue query)
		{
			if ((object)query == null)
			{
				return null;
			}
			object resolver = TextLoader.ResolveItem<Context>(owner, 265, 'ġ');
			System.Uri uri = ConfigStore.ConfigSnapshot.CreateLookup<Context2>(file, 573, 'ɘ');
			object command = new Command(Command.r);
			Downloader.Apply<TextValue, ColumnValue, Command>((Command)command, (ColumnValue)(object)uri, query, 76, 15);
			object results = ((IRequest)resolver).o((Command)command, IRequest.e);
			if (!(results is List<oh>))
			{
				return null;
			}
			if (((List<oh>)results).Count <= 0)
			{
				return null;
			}
			int first = 0;
			return (results as List<oh>)[first].n((IRequest)resolver);
		}

		/// <summary>
		/// Drops only the in-memory entry; files under cachePath are left in place.
		/// </summary>
		internal void Remove(TextValue key)
		{
			cache.RemoveKey(key);
		}

		/// <summary>
		/// Loads each key synchronously and stores whatever LoadResource returns, null included;
		/// nothing goes through the queue or the worker.
		/// </summary>
		internal void Preload(TextValue[] keys)
		{
			for (int index = 0; index < keys.Length; index++)
			{
				object loaded = LoadResource(keys[index], LookupException.ToFlag(true, 457, 456));
				cache.Set(keys[index], loaded as g.Binding);
			}
		}

		/// <summary>
		/// Only the ExtractHandle call is inside the try, so a throw from FetchItem reaches the
		/// caller, while one from the lookup gives null.
		/// </summary>
		private g.Binding LoadResource(TextValue key, Flag flag)
		{
			object provider = ContentResolver.FetchItem<Context>(context.Owner, 115, 73);
			object result = null;
			try
			{
				result = RequestHelper.ExtractHandle<ContentHolder>(Helpers.LookupTable.ApplyBinding<FetchedItem, TextValue>(provider as FetchedItem, key, 'I', 86), 842, '̧');
			}
			catch (Exception)
			{
				return null;
			}
			return (g.Binding)result;
		}

		/// <summary>
		/// One queued unit of work; RemoveCallback compares Callback by reference, so an equal but
		/// distinct callback object is not removed.
		/// </summary>
		internal sealed class PendingRequest
		{
			internal TextValue Key;

			internal g.IRequestHandler Callback;

			internal PendingRequest(TextValue key, g.IRequestHandler callback)
			{
				Key = key;
				Callback = callback;
			}
		}

		private sealed class RequestQueue
		{
			internal ItemCollection<PendingRequest> Items;

			private ResourceLoader2 owner;

			internal RequestQueue(ResourceLoader2 loader)
			{
				owner = loader;
				Items = new ItemCollection<PendingRequest>();
			}

			/// <summary>
			/// The index is not advanced after a(index), so the same position is checked again. It
			/// advances when the entry there does not match, or when u threw and left item null.
			/// </summary>
			internal void RemoveCallback(g.IRequestHandler callback)
			{
				if (Items == null)
				{
					return;
				}
				int index = 0;
				while (index < Items.rn())
				{
					object item = null;
					try
					{
						item = Items.u(index);
					}
					catch (Exception)
					{
					}
					if ((PendingRequest)item != null && (object)(item as PendingRequest).Callback == (object)callback)
					{
						try
						{
							Items.a(index);
						}
						catch (Exception)
						{
						}
						continue;
					}
					index++;
				}
			}
		}

		internal sealed class LoadWorker : Worker
		{
			public Context Source;

			private ResourceLoader2 owner;

			internal LoadWorker(ResourceLoader2 loader)
			{
				owner = loader;
			}

			/// <summary>
			/// Each pass of the do-while takes at most one request, chooses a source, caches the
			/// result and may post it. continue jumps to the while condition, so Worker.v() is
			/// checked after empty passes too. An ExitException ends the loop and is logged.
			/// </summary>
			public override void Execute()
			{
				object items;
				object request = null;
				object result;
				bool locked;
				try
				{
					do
					{
						if (owner.queue.Items.rn() == 0)
						{
							items = owner.queue.Items;
							locked = false;
							try
							{
								HttpHeaderHelpers.LockObject<object>((ItemCollection<PendingRequest>)items, ref locked, 'ʠ', 763);
								// Checked again under the lock because Enqueue adds under that
								// same lock, so an item can arrive between the first check and the
								// lock; ri is called only if the queue is still empty.
								if (owner.queue.Items.rn() == 0)
								{
									owner.queue.Items.ri();
								}
							}
							finally
							{
								if (locked)
								{
									UserSettings.ReleaseLock<object>(items as ItemCollection<PendingRequest>, 'Ĥ', 268);
								}
							}
						}
						if (owner.queue.Items.rn() == 0)
						{
							continue;
						}
						items = owner.queue.Items;
						locked = false;
						try
						{
							HttpHeaderHelpers.LockObject<object>((ItemCollection<PendingRequest>)items, ref locked, 'ɶ', 557);
							request = owner.queue.Items.rr();
						}
						finally
						{
							if (locked)
							{
								UserSettings.ReleaseLock<object>(items as ItemCollection<PendingRequest>, 'ƚ', 434);
							}
						}
						result = null;
						PendingRequest pending = (PendingRequest)request;
						Flag strict = owner.isStrict;
						Flag storedLocally;
						if (ControlHost.EvaluateCondition(strict, 'ͦ', 815))
						{
							storedLocally = strict;
						}
						else
						{
							Flag local = ResourceCache.l(Source, pending.Key);
							storedLocally = ResponseHelper.IntersectBits(strict, ControlHost.EvaluateCondition(local, 'ɵ', 575) ? local : ResourceLoader3.CombineItems(local, ResourceCache.fs(Source, pending.Key), 475, 'ƪ'), 671, 'ʉ');
						}
						// Uses the same keep-or-IntersectBits pattern as Request, chaining
						// storedLocally, the negated isVerbose and a negated check of the key
						// against a fixed string.
						Flag quiet = ControlHost.EvaluateCondition(storedLocally, 'ś', 274) ? storedLocally : ResponseHelper.IntersectBits(storedLocally, ProcessingService.Negate(owner.isVerbose, '̙', '̱'), 348, 'Ŋ');
						Flag fromCache = ControlHost.EvaluateCondition(quiet, 'Ȼ', 626) ? quiet : ResponseHelper.IntersectBits(quiet, LookupException.ToFlag(!ObjectConverters.ValidateTarget<string, TextValue>(pending.Key, Helpers.LookupTable.DecodeText(typeof(TransferHandler.DeliveryState), 8, 969720149), '˔', 701), 778, 779), 606, 'Ɉ');
						// fromCache uses the disk copy. Otherwise useFallback goes straight to
						// LoadFallback, a key that passes the second fixed-string check is
						// downloaded, and any other key uses the disk copy. Each path ends in
						// LoadFallback when its result is null.
						if (TextLoader.CheckFlag(fromCache, 'ư', 'Ɯ'))
						{
							result = LoadFromCache(Source, pending.Key, owner.isStrict);
							if ((g.Binding)result == null)
							{
								result = owner.LoadFallback(pending.Key);
							}
						}
						else
						{
							Flag cacheable = owner.isCacheable;
							Flag useFallback = ControlHost.EvaluateCondition(cacheable, 'Ȉ', 577) ? cacheable : ResponseHelper.IntersectBits(cacheable, LookupException.ToFlag(!ObjectConverters.ValidateTarget<string, TextValue>(pending.Key, Helpers.LookupTable.DecodeText(typeof(RequestHelpers.ItemComparer), 3, 969720158), '\u0012', 123), 675, 674), 453, 'Ǔ');
							if (TextLoader.CheckFlag(useFallback, 'ǵ', 'Ǚ'))
							{
								result = owner.LoadFallback(pending.Key);
							}
							else if (ObjectConverters.ValidateTarget<string, TextValue>(pending.Key, Helpers.LookupTable.DecodeText(typeof(Helpers.ValueComparer), 4, 969720153), '×', 190))
							{
								try
								{
									try
									{
										result = owner.Download(pending.Key);
									}
									catch (Exception ex)
									{
										RequestValidator.LogException<Exception>(ex, 505, 414);
									}
								}
								finally
								{
									// The finally block runs whether Download returned a value,
									// returned null or threw (after logging), so a null result
									// reaches LoadFallback in each case.
									if ((g.Binding)result == null)
									{
										result = owner.LoadFallback(pending.Key);
									}
								}
							}
							else
							{
								result = LoadFromCache(Source, pending.Key, owner.isStrict);
								if ((g.Binding)result == null)
								{
									result = owner.LoadFallback(pending.Key);
								}
							}
						}
						// Stored before the callback check, so the result is cached even when no
						// notifier is posted.
						owner.cache.Set(pending.Key, result as g.Binding);
						// A notifier is posted only when the value from the callback's rn passes
						// ConvertTo against this key; the callback then runs through the
						// dispatcher, not inside this loop.
						if ((bool)pending.Callback.rn().ConvertTo((object)pending.Key))
						{
							object notifier = new ResultNotifier(result as g.Binding, pending.Callback, pending.Key);
							owner.dispatcher.m((ActionWrapper)(notifier as ResultNotifier));
						}
					}
					while (!Worker.v());
				}
				catch (ExitException ex)
				{
					ErrorLogger.o((Exception)ex);
				}
			}
		}

		internal sealed class ResultNotifier : ActionWrapper
		{
			private g.IRequestHandler callback;

			private TextValue key;

			private TextLoader.LinkPair pair = new TextLoader.LinkPair();

			internal ResultNotifier(g.Binding result, g.IRequestHandler target, TextValue requestKey)
			{
				pair.Primary = result;
				callback = target;
				key = requestKey;
				// The dispatcher runs a wrapper's Callback; Notify is this wrapper's work.
				Callback = Notify;
			}

			internal void Notify()
			{
				// A null Primary is replaced by pair.Secondary before ProcessPair receives the
				// callback and the value.
				if ((object)pair.Primary == null)
				{
					object fallback = pair.Secondary;
					pair.Primary = fallback as g.Binding;
				}
				ConnectionPolicy.ProcessPair<g.IRequestHandler, g.Binding>(callback, pair.Primary, 930, 937);
			}
		}
	}
}
