using System;
using System.Security;
using g;
using y;
using Binding = g.Binding;

namespace Utilities
{
	internal sealed partial class ILEmitter : Grid2
	{
		internal ILEmitter(HostContext _dl, TrackedList<Record> _l, int _DownloadId, TextValue[] _l_fragments, int[] _l_fragments_size, int _iAppData, ResourceLoader2 _a)
			: base(Helpers.LookupTable.ReadItem<global::y.Context>(_dl, 390, 439), _l, _DownloadId, _l_fragments, _l_fragments_size)
		{
			this.Resolver = (IResolver)ConfigStore.ConfigSnapshot.FindItem<TextValue, global::y.Context>(Helpers.LookupTable.ReadItem<global::y.Context>(_dl, 332, 381), ObjectConverters.CastEntry<string>(global::y.Context.n, 'Ŧ', 'ė'), 931, 901);
			this.Seed = _DownloadId;
			this.Context = _dl;
			base.x = _l;
			this.State = _a;
			this.State.isCacheable = true;
			base.b = CanvasDrawer.Validate(_dl, CanvasDrawer.OffCode);
			this.Cursor = new IKeyedTarget.Bounds(base.b, base.b);
		}

		public override CommandGroup Process(int index, CommandGroup header, IContext code)
		{
			if (index == 0)
			{
				header = null;
			}
			object obj2 = null;
			try
			{
				obj2 = (Downloader)((DictionaryStore<TextValue, object>)base.x.GetItem(index)).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(4, index, 847213539), '̣', '͒'));
			}
			catch (Exception)
			{
				return header;
			}
			Downloader downloader = (Downloader)obj2;
			SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(downloader.Source, StringTable.DecodeEntry('Ð', 'Õ', 1811721917, 6), 748, '˙'), downloader.Anchor2, 330, 354);
			BrowserHelpers2.SendToTarget<object, IUpdatable>(this.h, index, 2, downloader.Anchor2, 445, 'ƙ');
			BrowserHelpers2.SendToTarget<object, IUpdatable>(this.h, index, 6, DataFormatter.BuildDescription(this.Context, downloader.Origin) as TextValue, 270, 'Ī');
			TextValue c = downloader.Anchor2;
			HexConverter.FetchEntry<TextValue>(ButtonHelper.GetItemAt<TextValue>(c, MessageHandler.ComputeLength<string, TextValue>(c, StringTable.DecodeEntry('6', ']', 1811721914, 5), 521, 'ɯ') + 1, 604, 'ɴ'), 'ǽ', 395);
			if (this.Mapping.ContainsKey(downloader.Cursor))
			{
				BrowserHelpers2.SendToTarget<object, IUpdatable>(this.h, index, 7, true, 484, 'ǀ');
				TabLayoutHost.ProcessRequest<CommandGroup>(header, NotificationIds.b, 23, 'V');
			}
			else
			{
				BrowserHelpers2.SendToTarget<object, IUpdatable>(this.h, index, 7, false, 1020, 'Ϙ');
			}
			if (downloader.ContentLength != 0L)
			{
				this.h.l(index, 3, DataFormatter.FormatSize(downloader.ContentLength));
			}
			else
			{
				this.h.l(index, 3, StringDecryptor.DecodeString(4, 331856316, 11L, null));
			}
			if (!downloader.IsDeferred)
			{
				downloader.IsDeferred = true;
				NodeWrapper node = new NodeWrapper(downloader.ResolveOwner());
				this.Emit(this.Context, index, node);
			}
			return header;
		}

		internal void Reset(int _iAppData)
		{
			base.b = _iAppData;
			this.Cursor = new IKeyedTarget.Bounds(_iAppData, _iAppData);
		}

		protected override void InitializeTypes()
		{
			base.n = new Type[9];
			base.n[0] = typeof(string);
			base.n[1] = typeof(IRequestHandler);
			base.n[2] = typeof(string);
			base.n[3] = typeof(string);
			base.n[4] = typeof(IBindable);
			base.n[5] = typeof(string);
			base.n[6] = typeof(string);
			base.n[7] = typeof(CheckBoxControl);
			base.n[8] = typeof(string);
		}

		protected override void InitializeMembers()
		{
			int w = base.b;
			FlowHelpers.InvokeUpdate<Type, IUpdatable, object, string, string>(this.h, StringDecryptor.DecodeString(1, 331856313, 11L, null), base.n[1], MainForm2.DecodeString(1857159827, 6, 7, typeof(FlowHelpers)), 0, w, 62, 79);
			w = 340;
			FlowHelpers.InvokeUpdate<Type, IUpdatable, object, string, string>(this.h, StringTable.DecodeEntry('¯', '\u0095', 1811721781, 4), base.n[2], StringTable.DecodeEntry('ý', 'm', 1811721785, 3), 1, w, 361, 280);
			w = 160;
			FlowHelpers.InvokeUpdate<Type, IUpdatable, object, string, string>(this.h, StringDecoder.DecodeString(null, 6, 1746457927), base.n[3], StringTable.DecodeEntry('å', '!', 1811721790, 4), 2, w, 531, 610);
			FlowHelpers.InvokeUpdate<Type, IUpdatable, object, string, string>(this.h, ResourceLoader3.DecodeString(1109385539, typeof(DownloadViews), 8, 6L), base.n[4], ResourceLoader3.DecodeString(1109385537, typeof(FormBase), 1, 8L), 3, w, 245, 132);
			if (TextLoader.CheckFlag(Accessor.auc, 'ɲ', 'ɞ'))
			{
				w = 340;
			}
			else
			{
				w = 200;
			}
			FlowHelpers.InvokeUpdate<Type, IUpdatable, object, string, string>(this.h, Helpers.LookupTable.DecodeText(typeof(ShellPage.SettingsUpdate), 7, 969720073), base.n[5], StringTable.DecodeEntry('f', 'W', 1811721789, 7), 4, w, 375, 262);
			w = 120;
			FlowHelpers.InvokeUpdate<Type, IUpdatable, object, string, string>(this.h, MainForm2.DecodeString(1857159855, 2, 7, typeof(iu)), base.n[6], StringTable.DecodeEntry('«', 'n', 1811721786, 0), 5, w, 944, 961);
			if (TextLoader.CheckFlag(this.Flag, '\u0379', '͕'))
			{
				FlowHelpers.InvokeUpdate<Type, IUpdatable, object, string, string>(this.h, StringTable.DecodeEntry('}', 'K', 1811721764, 7), base.n[7], StringTable.DecodeEntry('¢', 'Ø', 1811721773, 6), 6, w, 373, 260);
			}
			if (Accessor.auc)
			{
				this.h.ux(MainForm2.DecodeString(1857159840, 4, 10, typeof(FormBuilder.SaveHandler)), base.n[8], MainForm2.DecodeString(1857159869, 1, 13, typeof(PooledHttpClient.ConnectionStream.BufferDefaults)), 7, w);
			}
		}

		public override void Run()
		{
			DictionaryStore<string, string> dictionary = new DictionaryStore<string, string>();
			dictionary.Set(ResourceLoader3.DecodeString(1109385545, typeof(ExplorerView.LoadTask), 2, 13L), StringDecryptor.DecodeString(7, 331856319, 10L, null));
			dictionary.Set(Helpers.LookupTable.DecodeText(typeof(DataFormatter), 7, 969720073), StringDecryptor.DecodeString(7, 331856319, 3L, null));
			base.yx(dictionary);
			for (int i = 0; i < base.x.Count; i++)
			{
				Record record = base.x.GetItem(i);
				Downloader downloader = (Downloader)((DictionaryStore<TextValue, object>)record).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(0, 3, 847213543), 'Ņ', 'Ĵ'));
				if (SyncedOperation.CountMatches<IUpdatable, string>(this.h, ResponseHolder.ToText<object>(downloader.Cursor, 562, 'ɔ'), 271, 261) >= 0)
				{
					continue;
				}
				object icon = null;
				if (downloader.Anchor2 == null)
				{
					throw new Exception(StringDecoder.DecodeString(null, 3, 1746457336));
				}
				object key = ResourceCache.hk(downloader.Anchor2);
				if (SessionFactory.GetInstance(this.Context) != null)
				{
					if (SessionFactory.GetInstance(this.Context).NodeInfos.n((TextValue)key))
					{
						try
						{
							object info = SessionFactory.GetInstance(this.Context).NodeInfos.y((TextValue)key);
							SessionFactory.GetInstance(this.Context).NodeStates.w((info as DependencyGraph.NodeInfo).Owner);
							object resolved = RequestHelper.ResolveHandle<TextValue>(RequestHelper.ConcatValues<TextValue, string>(ValueHelpers.Concatenate<string, TextValue>(ServiceEndpoints.NameB, key as TextValue, 952, 978), ConnectionPolicy.BuildText(4, 14, 847213356), 434, 'Ƈ'), 381, 324);
							if (resolved is Binding)
							{
								icon = (Binding)resolved;
							}
						}
						catch (Exception)
						{
						}
					}
					if (icon == null)
					{
						object fallback = RequestHelper.ResolveHandle<TextValue>(ObjectConverters.CastEntry<string>(NetworkHelpers3.ConcatStrings<string, string>(ServiceEndpoints.NameB, StringTable.DecodeEntry('\u0088', '>', 1811722198, 7), 'Ί', 901), 'Β', 'ϣ'), 228, 221);
						if (fallback != null)
						{
							icon = (Binding)fallback;
						}
					}
					if (!(icon is Binding))
					{
						icon = RequestHelper.ResolveHandle<TextValue>(ValueHelpers.Concatenate<string, TextValue>(StringTable.DecodeEntry('\u009E', 'N', 1811721919, 4), CommandTarget.i.y(ResourceLoader4.drawable.tdownloader_64x64), 320, 298), 215, 238);
					}
				}
				this.h.ub(record, new object[]
				{
					ResponseHolder.ToText<object>(downloader.Cursor, 36, 'B'),
					(Binding)icon,
					DesignSurface.EntryComparer.ToStringKey<TextValue>(downloader.Anchor2, 823, 869),
					DesignSurface.EntryComparer.ToStringKey<TextValue>(DataFormatter.FormatSize(downloader.ContentLength), 946, 992),
					0,
					StringDecryptor.DecodeString(2, 331856314, 15L, null),
					(string)downloader.Origin,
					false,
					(string)downloader.Buffer2
				});
				downloader.IsDeferred = true;
				NodeWrapper node = new NodeWrapper(downloader.ResolveOwner());
				this.Emit(this.Context, i, node);
			}
		}

		internal void Emit(HostContext _dm, int _d, INetworkNode _iRes)
		{
			EmitClosure closure = new EmitClosure();
			closure.Owner = this;
			closure.Scope = _iRes;
			closure.Target = _dm;
			closure.Index = _d;
			BrowserHelpers2.SendToTarget<object, IUpdatable>(this.h, closure.Index, 13, DownloadViews.ResolveFileName(closure.Target), 516, 'Ƞ');
			object cell = ResourceLoader4.InvokeT<IUpdatable>(this.h, closure.Index, 2, 812, '\u0344');
			if (cell == null)
			{
				return;
			}
			Worker worker = new Worker(new ActionWrapper(new Action(new LoopClosure
			{
				Parent = closure,
				Item = ObjectConverters.CastEntry<string>(ResponseHolder.ToStringValue<object>(cell, 491, 495), '͑', '̠')
			}.Invoke)));
			worker.j(Worker.u);
			worker.d();
		}

		internal void Walk(int _d, INetworkNode res, TextValue lnOrbitNum)
		{
			ScopeState scope = new ScopeState();
			scope.Owner = this;
			scope.Start = _d;
			scope.Range = res;
			if (!NetworkHelpers3.AreEqual<object, object>(scope.Range.GetContext(), lnOrbitNum, 68, 44))
			{
				return;
			}
			scope.Count = DownloadViews.ReadValue(this.Context);
			Flag flag = LookupException.ToFlag(DefaultEndpoints.o, 709, 708);
			Flag matched = ControlHost.EvaluateCondition(flag, '˳', 698) ? flag : ResponseHelper.IntersectBits(flag, LookupException.ResolveFlag<TextValue>(scope.Range.GetContext() as TextValue, 254, '\u008E'), 602, 'Ɍ');
			if (!TextLoader.CheckFlag(matched, 'Ā', 'Ĭ'))
			{
				Worker.q(new Action(scope.Invoke));
				return;
			}
			ResultHolder holder = new ResultHolder();
			holder.Source = scope;
			holder.Result = holder.Source.Range.GetSource();
			if (holder.Result != null)
			{
				Worker.q(new Action(holder.Invoke));
			}
		}

		[SecuritySafeCritical]
		static ILEmitter()
		{
			ResourceLoader4.InitializeResolver();
			ILEmitter.Marker = ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(7, typeof(@is), 968262124), 'ϝ', 'ά');
		}

		internal static readonly TextValue Marker;

		internal readonly IResolver Resolver;

		internal readonly int Seed;

		internal readonly HostContext Context;

		internal ResourceLoader2 State;

		internal IKeyedTarget.Bounds Cursor;

		internal Flag Flag = LookupException.ToFlag(false, 619, 618);

		internal DictionaryStore<int, int> Mapping = new DictionaryStore<int, int>();

		internal sealed class EmitClosure
		{
			[SecuritySafeCritical]
			static EmitClosure()
			{
				ResourceLoader4.InitializeResolver();
			}

			public INetworkNode Scope;

			public HostContext Target;

			public int Index;

			public ILEmitter Owner;
		}

		internal sealed class LoopClosure
		{
			internal void Invoke()
			{
				IComparable<TextValue> context = this.Parent.Scope.GetContext();
				Flag active = MainForm2.CustomTheme(this.Parent.Target);
				Flag matched;
				if (ControlHost.EvaluateCondition(active, 'ǐ', 409))
				{
					matched = active;
				}
				else
				{
					Flag first = ResourceCache.fs(this.Parent.Target, (TextValue)context);
					Flag second = ControlHost.EvaluateCondition(first, '\u0003', 73) ? first : ResourceLoader3.CombineItems(first, ResourceCache.l(this.Parent.Target, context as TextValue), 269, 'ż');
					matched = ResponseHelper.IntersectBits(active, ControlHost.EvaluateCondition(second, '̺', 880) ? second : ResourceLoader3.CombineItems(second, ResourceCache.z((global::y.Context)this.Parent.Target, context as TextValue), 450, 'Ƴ'), 819, '̥');
				}
				if (matched)
				{
					this.Parent.Owner.Walk(this.Parent.Index, this.Parent.Scope, this.Item);
				}
			}

			[SecuritySafeCritical]
			static LoopClosure()
			{
				ResourceLoader4.InitializeResolver();
			}

			public TextValue Item;

			public EmitClosure Parent;
		}

		private sealed partial class ResultHolder
		{
			[SecuritySafeCritical]
			static ResultHolder()
			{
				ResourceLoader4.InitializeResolver();
			}

			public Context2 Result;

			public ScopeState Source;
		}

		internal sealed partial class ScopeState
		{
			[SecuritySafeCritical]
			static ScopeState()
			{
				ResourceLoader4.InitializeResolver();
			}

			public int Count;

			public int Start;

			public INetworkNode Range;

			public ILEmitter Owner;
		}
	}
}
