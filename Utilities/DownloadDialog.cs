/*
 * Runs a download-setup dialog around one static Downloader, DownloadState, which every instance
 * and the nested DialogForm read and write. Load and BeginDownload capture a uri, an extras
 * Builder and a label, and SetupDownload turns them into a URL, a file name and a folder.
 * SetupDownload then starts ProbeWorker, whose FetchDownloadInfo follows up to five redirects
 * under a lock, and RefreshUi either shows the DialogForm or starts DownloadWorker at once. The OK
 * button goes through ValidateAndStart and StartDownloadTimer. DownloadWorker posts
 * ConfirmDownload or the progress window back through a Binding, and ResolveDownloadMode checks
 * the folder and hands off to ApplySettings. The controls are static fields filled by
 * BindControls, so a newer DialogForm replaces the references held for an older one.
 */
using g;
using y;
using Binding = y.Binding;

namespace Utilities
{
	public class DownloadDialog : SliderView
	{
		/// <summary>
		/// Set by Execute when DownloadViews.BuildBinding returns a Disposable. ReleaseActiveDialog
		/// releases it and sets it back to null.
		/// </summary>
		public static Disposable ActiveDialog;
		internal static TextValue ResourceKey;
		/// <summary>
		/// Shared download description, created once in the static constructor. Prefix is the URL
		/// passed to DownloadViews.BuildResult, Anchor2 is the value pushed into LocalPathBox, and
		/// Source is the target folder.
		/// </summary>
		internal static Downloader DownloadState;
		/// <summary>
		/// Static, so values captured by one instance's Load or BeginDownload can be replayed by
		/// OnBindingResult through SetupDownload.
		/// </summary>
		private static Builder pendingExtras;
		private static ColumnValue pendingUri;
		/// <summary>
		/// Filled by BindControls from the current DialogForm. WireEvents and ApplyUrl reach these
		/// static fields, so they must be bound before events are wired.
		/// </summary>
		internal static FormControl UrlBox;
		internal static ButtonControl SettingsButton;
		internal static FormControl LocalPathBox;
		internal static ButtonControl BrowseButton;
		internal static ActionButton ConnectionsControl;
		internal static CheckBoxControl DontShowAgainCheck;
		internal static ActionButton OkButton;
		internal static ActionButton CancelButton;
		internal static CommandOwner SizeLabel;
		internal TextValue SourceLocation;
		private DialogForm dialogForm;
		internal IControlHost ProgressView;
		private int closeCount;
		/// <summary>
		/// Cleared at the start of every SetupDownload and set when the extras supplied a file
		/// name. ApplyUrl reads it so a typed URL does not overwrite that name.
		/// </summary>
		internal static Flag IsDownloading;
		internal static CommandGroup ProgressCommands;
		internal CommandOwner ChunkSizeBox;
		internal ComboControl SpeedCombo;
		internal ComboControl ModeCombo;
		internal ComboControl ScheduleCombo;
		private string pendingAction;
		internal TextValue PendingUrl;
		/// <summary>
		/// Starts false in the constructor. OnProgressContinue sets it true, and after that
		/// ShowProbeResult and DownloadWorker no longer open the progress window.
		/// </summary>
		private Flag progressAcknowledged;
		private static Binding savedBinding;
		private Component2 progressWindow;
		/// <summary>
		/// Payload is the lock object for FetchDownloadInfo. IsCompleted is the latch that stops
		/// StartDownloadTimer from starting a second worker.
		/// </summary>
		private PayloadHelpers.PendingCall syncState;

		public override void Initialize()
		{
			base.Initialize();
			// Raised after base initialization so any handler sees a fully initialized base.
			Helpers.RaiseEvent<HostContext, object, System.EventArgs>(this, null, null, 'ț', 602);
		}

		public void OnUpdateRequested(HostContext host, Command command, TextValue path)
		{
		}

		public void ShowForm()
		{
			// The DialogForm constructor picks the layout, binds the static controls and wires
			// events, so the form is usable before it is handed on.
			dialogForm = new DialogForm(this, ResourceLoader4.style.Transparent);
			SessionState.p<HostContext>(dialogForm, 238, '±');
		}

		protected DownloadDialog(Command command) : base(command)
		{
			// Owner is resolved from configuration once per instance and kept in syncState
			// alongside the lock object.
			object owner = ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(5, 1470444539, null), 'Ö', '§');
			syncState.Owner = owner as TextValue;
			// A fresh private object per instance is used as the Monitor target in
			// FetchDownloadInfo. Its lock is never taken by code outside that method.
			object payload = new object();
			syncState.Payload = payload;
			// The progress window may open on the first probe because the flag starts false.
			progressAcknowledged = LookupException.ToFlag(false, 381, 380);
		}

		public override void OnDeactivate()
		{
			base.OnDeactivate();
		}

		public override void Attach()
		{
			// Releases any form left from a previous showing before the base attaches, so two
			// DialogForms do not stay alive for one dialog.
			if ((object)dialogForm != null)
				ResponseHolder.ReleaseAll<Disposable>(dialogForm, 490, 'Ƭ');
			base.Attach();
		}

		internal override void OnReady()
		{
			// Each call installs a new Binding. OnBindingResult ignores callbacks whose binding is
			// not the current Settings, so replacing it silences results from older bindings.
			base.Settings = new Binding() { c = new System.Action<Binding, EventArgs2>(OnBindingResult) };
		}

		protected virtual void OnInitialized(HostContext host)
		{
		}

		internal override void BindHost()
		{
			base.Host = this;
		}

		public override void Load(Builder builder)
		{
			// Registers with the session before base.Load runs.
			SessionState.b<HostContext>(this, PageHandle.m, 773, '̄');
			base.Load(builder);
			// BindHost sets Host to this, and the later lines pass base.Host on, so it must run
			// before them.
			this.BindHost();
			savedBinding = base.Settings;
			// The uri and the extras come from two separate descriptors of this host; the label
			// comes from DownloadViews.ReadLabel.
			ColumnValue uri = FlowHelpers.ResolveValue<Command>(Helpers.LookupTable.ToDescriptor<HostContext>(this, 131, 174), 'ą', 'ŵ');
			Builder extras = NodeHandle.CreateToken<Command>(Helpers.LookupTable.ToDescriptor<HostContext>(this, 733, 752), '˧', 701);
			string action = DownloadViews.ReadLabel();
			// Stored statically so that OnBindingResult can later call SetupDownload with the same
			// three values.
			pendingUri = uri;
			pendingExtras = extras;
			pendingAction = action;
			// Hands the host and the binding just saved to ProcessingService. Results come back
			// through OnBindingResult.
			ProcessingService.ProcessItem(base.Host, savedBinding, (Flag)true);
			DownloadState.Anchor2 = (TextValue)StringDecryptor.DecodeString(6, 331856318, 7L, null);
		}

		internal static void ResetDialog(HostContext host)
		{
		}

		public override Flag Execute(ItemRecord item)
		{
			// Opens a binding view only for items whose computed code equals Action2.m. The base
			// still runs for every item, and the method always returns true.
			if (MainForm2.ComputeCode<ItemRecord>(item, 'Ϋ', 1014) == MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.m, 197, 188))
			{
				object dialog = DownloadViews.BuildBinding(base.Host, LookupException.ToFlag(true, 13, 12));
				if (dialog is Disposable)
					ActiveDialog = (Disposable)dialog;
			}
			base.Execute(item);
			return (Flag)true;
		}

		public override void BeginDownload()
		{
			base.BeginDownload();
			// Acts only while base.a is set, and clears it at the end, so repeated calls do
			// nothing until something sets the flag again.
			if (base.a)
			{
				Flag canSave = FormBuilder.CreateSaveAction((Context)base.Host, Accessor.q);
				// In this ternary form the second operand is evaluated only when EvaluateCondition
				// rejects the first flag. The same shape recurs throughout the class to guard
				// later checks, such as string comparisons on a Prefix that may be null.
				Flag blocked = ControlHost.EvaluateCondition(canSave, 'ƣ', 490) ? canSave : ResponseHelper.IntersectBits(canSave, LookupException.ToFlag(Accessor.aut, 361, 360), 131, '\u0095');
				if (TextLoader.CheckFlag(ProcessingService.Negate(blocked, 'Ȥ', 'Ȍ'), ';', '͒'))
				{
					// Re-reads uri, extras and label from fresh descriptors rather than reusing
					// the values captured in Load.
					pendingUri = FlowHelpers.ResolveValue<Command>(Helpers.LookupTable.ToDescriptor<HostContext>(this, 443, 406), 'ĉ', 'Ź');
					pendingExtras = Helpers.LookupTable.ToDescriptor<HostContext>(this, 660, 697).w;
					pendingAction = DownloadViews.ReadLabel();
					SetupDownload(pendingUri, pendingExtras, pendingAction);
					DownloadViews.ResolveDownload(pendingUri, base.Host, (Flag)false);
				}
			}
			base.a = false;
		}

		public override void OnCompleted()
		{
			base.OnCompleted();
		}

		internal Command BuildDataModel()
		{
			// Used by the Browse button. CreateDataModel builds the same kind of command but
			// passes the host through AsInterface.
			Command model = new Command((Context)this, ServiceEndpoints.CacheBindingB);
			return model;
		}

		internal Command CreateDataModel()
		{
			return new Command(RequestHelpers.AsInterface<HostContext>(this, 835, 863), ServiceEndpoints.CacheBindingB);
		}

		internal void ApplySettings(Downloader downloader)
		{
			// Rejects a downloader whose Prefix is null or fails the decoded-string comparison,
			// reopening the binding view instead of scheduling.
			Flag missing = LookupException.ToFlag((object)downloader.Prefix == null, 711, 710);
			Flag invalid = ControlHost.EvaluateCondition(missing, '\n', 64) ? missing : ResourceLoader3.CombineItems(missing, NetworkHelpers2.ResolveValue<object, TextValue>(HexConverter.FetchEntry<TextValue>(downloader.Prefix, 'γ', 966), StringDecryptor.DecodeString(2, 331856314, 2L, null), 342, 315), 641, '˰');
			if (TextLoader.CheckFlag(invalid, 'ɪ', 'Ɇ'))
			{
				DownloadViews.BuildBinding(base.Host, LookupException.ToFlag(true, 573, 572));
				return;
			}
			// Schedules the given downloader, not necessarily DownloadState.
			DownloadViews.ScheduleAction((Context)base.Host, downloader, base.Settings, LookupException.ToFlag(false, 735, 734));
			// When the host is set to close after start, DownloadForm.act is raised and a delayed
			// action and a CodeV message follow the scheduling.
			if ((bool)MainForm2.CloseAfterStart(base.Host))
			{
				DownloadForm.act = (Flag)true;
				DownloadViews.ScheduleDelayedAction(base.Host);
				FormBuilder.AddMessage(base.Settings, ErrorCodes2.CodeV);
			}
			// Closes the form and progress bindings once the download is scheduled.
			ExecuteSynchronized();
			// Reopens the StartDownloadTimer latch so the same dialog can start another download
			// later.
			syncState.IsCompleted = false;
		}

		internal void ApplyGlobalSettings()
		{
			Flag missing = LookupException.ToFlag((object)DownloadState.Prefix == null, 874, 875);
			// Same guard as ApplySettings but applied to the shared DownloadState. On failure it
			// shows a view built from a host resource instead of the binding view.
			Flag invalid = ControlHost.EvaluateCondition(missing, 'Ů', 292) ? missing : ResourceLoader3.CombineItems(missing, NetworkHelpers2.ResolveValue<object, TextValue>(HexConverter.FetchEntry<TextValue>(DownloadState.Prefix, 'ä', 145), StringDecryptor.DecodeString(3, 331856315, 4L, null), 631, 538), 189, 'Ì');
			if (TextLoader.CheckFlag(invalid, 'Ļ', 'ė'))
			{
				DesignSurface.EntryComparer.Finish<iy>(PlaybackControl.CreateView<Context, TextValue>(TabLayoutHost.ResolveNode<Context>(this, 507, 'Ƅ'), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(base.Host, 'ʷ', 'ʮ'), ResourceLoader4.ResourceIds.yp, 799, '͈'), iy.q, 36, 14), 838, 803);
				return;
			}
			DownloadViews.ScheduleAction((Context)base.Host, DownloadState, base.Settings, (Flag)false);
			if ((bool)MainForm2.CloseAfterStart(base.Host))
			{
				DownloadForm.act = (Flag)true;
				DownloadViews.ScheduleDelayedAction(base.Host);
				FormBuilder.AddMessage(base.Settings, ErrorCodes2.CodeV);
			}
			ExecuteSynchronized();
			syncState.IsCompleted = false;
		}

		/// <summary>
		/// Shared teardown used by Cancel, ApplySettings, ReleaseActiveDialog and the failing
		/// branches of ResolveDownloadMode.
		/// </summary>
		protected virtual void ExecuteSynchronized()
		{
			if ((object)dialogForm != null)
			{
				try
				{
					// Exceptions from releasing the form are swallowed so the progress binding and
					// base.fg still run.
					ResponseHolder.ReleaseAll<Disposable>(dialogForm, 726, 'ʐ');
				}
				catch (System.Exception)
				{
				}
			}
			if ((object)ProgressView != null)
				SyncedOperation.BindHandler<IControlHost, CommandGroup>(ProgressView, ProgressCommands, 459, 428);
			closeCount++;
			base.fg();
		}

		internal Command CreateTemplate()
		{
			return new Command(RequestHelpers.AsInterface<HostContext>(this, 899, 927), ServiceEndpoints.SecondaryBinding);
		}

		/// <summary>
		/// Chooses between showing the form and starting without it, based on the ShowDialog
		/// setting and on whether DownloadState.Prefix is null or fails a comparison.
		/// </summary>
		internal void RefreshUi()
		{
			Flag showForm = MainForm2.ShowDialog(this);
			Flag needsForm = ControlHost.EvaluateCondition(showForm, '˯', 677) ? showForm : ResourceLoader3.CombineItems(showForm, LookupException.ToFlag((object)DownloadState.Prefix == null, 79, 78), 248, '\u0089');
			Flag showNow = ControlHost.EvaluateCondition(needsForm, 'ͩ', 803) ? needsForm : ResourceLoader3.CombineItems(needsForm, LookupException.ToFlag(Delayer.t<string, string>(DesignSurface.EntryComparer.ToStringKey<TextValue>(DownloadState.Prefix, 654, 732), StringDecryptor.DecodeString(2, 331856314, 2L, null), 123, '\u001F'), 915, 914), 846, '̿');
			if (TextLoader.CheckFlag(showNow, 'B', 'n'))
			{
				// Returns after showing the form, so the direct start below does not also run.
				this.ShowForm();
				return;
			}
			Flag hasPrefix = (Flag)((object)DownloadState.Prefix != null);
			// Starts without the form only when a URL exists and the ShowDialog setting is off.
			// For example, Prefix set with ShowDialog false goes straight to StartDownloadTimer.
			if ((bool)(hasPrefix && !MainForm2.ShowDialog(this)))
				StartDownloadTimer();
		}

		/// <summary>
		/// Fills DownloadState from the first usable source: uri, then keys in extras, then the
		/// action text. Each branch that takes a source resets ContentLength and Threshold to 0,
		/// sets Source from the download folder, gives Label3 the same value as Anchor2, starts a
		/// probe when a URL exists and calls InitializeView.
		/// </summary>
		internal void SetupDownload(ColumnValue uri, Builder extras, string action)
		{
			IsDownloading = LookupException.ToFlag(false, 800, 801);
			// The uri branch is taken when CompareUris accepts the uri against null. In that
			// branch the file name is always derived from the URL.
			if (RequestValidator.CompareUris<System.Uri, System.Uri>(uri, null, 636, 'ȗ'))
			{
				DownloadState.ContentLength = 0L;
				DownloadState.Threshold = 0L;
				DownloadState.Prefix = ResourceLoader4.CastToComparable<object>(uri, 'ϭ', 903);
				DownloadState.Source = MainForm2.DownloadFolder(base.Host);
				DownloadState.Anchor2 = DataFormatter.ConvertSafely(DownloadState.Prefix);
				DownloadState.Label3 = DownloadState.Anchor2;
				if ((object)DownloadState.Prefix != null)
					StartProbe();
				this.InitializeView(base.Host);
			}
			else
			{
				// Checks that extras exists and holds a value under the first key before the
				// second key's value is tested.
				bool hasUrl = (object)extras != null && (object)RequestHelpers.ApplyTransform<Builder, TextValue>(extras, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(2, 331856232, 4L, null), '\u008E', 'ÿ'), 416, 501) != null;
				Flag hasKey = LookupException.ToFlag(hasUrl, 730, 731);
				Flag useExtras = ControlHost.EvaluateCondition(hasKey, 'é', 160) ? hasKey : ResponseHelper.IntersectBits(hasKey, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>((TextValue)RequestHelpers.ApplyTransform<Builder, TextValue>(extras, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(3, 331856233, 4L, null), 'ǁ', 'ư'), 889, 812), StringDecryptor.DecodeString(8, 331856304, 14L, null), 144, 253), 'Ē', 'ĺ'), 293, 'ĳ');
				if (TextLoader.CheckFlag(useExtras, '́', '̭'))
				{
					DownloadState.ContentLength = 0L;
					DownloadState.Threshold = 0L;
					// The URL is read from one key of the extras. The next lines fall back to a
					// second key and then to a fixed decoded string, so Prefix is non-null after
					// this block.
					DownloadState.Prefix = (TextValue)RequestHelpers.ApplyTransform<Builder, TextValue>(extras, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(5, 331856239, 12L, action), 'ͣ', '̒'), 644, 721);
					// Gateway is stored here and later passed to every request in
					// FetchDownloadInfo.
					DownloadState.Gateway = (TextValue)RequestHelpers.ApplyTransform<Builder, TextValue>(extras, ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(4, 1, 847213377), 'Q', ' '), 233, 188);
					Flag noUrl = LookupException.ToFlag((object)DownloadState.Prefix == null, 334, 335);
					Flag emptyUrl = ControlHost.EvaluateCondition(noUrl, 'u', 63) ? noUrl : ResourceLoader3.CombineItems(noUrl, NetworkHelpers2.ResolveValue<object, TextValue>(DownloadState.Prefix, StringDecryptor.DecodeString(1, 331856313, 3L, action), 101, 8), 481, 'Ɛ');
					if (TextLoader.CheckFlag(emptyUrl, '̜', '̰'))
						DownloadState.Prefix = (TextValue)RequestHelpers.ApplyTransform<Builder, TextValue>(extras, ObjectConverters.CastEntry<string>(Command.m, 'ǲ', 'ƃ'), 478, 395);
					if ((object)DownloadState.Prefix == null)
						DownloadState.Prefix = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(2, 331856314, 8L, action), 'ʙ', '˨');
					RequestHelpers.ApplyTransform<Builder, TextValue>(extras, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(0, 331856644, 13L, action), 'û', '\u008A'), 495, 442);
					DownloadState.Anchor2 = (TextValue)RequestHelpers.ApplyTransform<Builder, TextValue>(extras, ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('¼', '\u0095', 1811722028, 5), '\u0081', 'ð'), 941, 1016);
					// A file name supplied by the extras is rewritten by two successive LookupPair
					// substitutions, and IsDownloading is raised so ApplyUrl keeps it.
					if ((object)DownloadState.Anchor2 != null)
					{
						DownloadState.Anchor2 = ConfigStore.LookupPair<TextValue, string, string>(ConfigStore.LookupPair<TextValue, string, string>(DownloadState.Anchor2, StringTable.DecodeEntry('¤', '\u001C', 1811721917, 6), StringDecryptor.DecodeString(0, 331856312, 13L, action), 896, 964), Helpers.LookupTable.DecodeText(typeof(Delayer), 2, 969720155), StringDecryptor.DecodeString(0, 331856312, 4L, null), 197, 129);
						IsDownloading = LookupException.ToFlag(true, 949, 948);
					}
					DownloadState.Label3 = DownloadState.Anchor2;
					DownloadState.Source = MainForm2.DownloadFolder(base.Host);
					Flag noName = LookupException.ToFlag((object)DownloadState.Anchor2 == null, 919, 918);
					Flag emptyName = ControlHost.EvaluateCondition(noName, 'Θ', 978) ? noName : ResourceLoader3.CombineItems(noName, NetworkHelpers2.ResolveValue<object, TextValue>(DownloadState.Anchor2, StringDecryptor.DecodeString(8, 331856304, 9L, null), 666, 759), 336, 'ġ');
					// When no usable name came from the extras, it is derived from the URL with
					// DataFormatter.ConvertSafely.
					if (TextLoader.CheckFlag(emptyName, 'v', 'Z'))
						DownloadState.Anchor2 = DataFormatter.ConvertSafely(DownloadState.Prefix);
					DownloadState.Label3 = DownloadState.Anchor2;
					if ((object)DownloadState.Prefix != null)
						StartProbe();
					this.InitializeView(base.Host);
				}
				else if (action != null)
				{
					// The action-text branch resets the counters and Prefix even when neither
					// prefix test passes, leaving Prefix at the decoded default.
					DownloadState.ContentLength = 0L;
					DownloadState.Threshold = 0L;
					DownloadState.Prefix = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(8, 331856304, 11L, null), 'Ȋ', 'ɻ');
					// The action text is used as the URL only when it starts with one of two
					// decoded prefixes.
					if (NetworkAdapterInfo.HasPrefix<string, string>(action, StringDecryptor.DecodeString(5, 331856766, 12L, action), 168, 219) || NetworkAdapterInfo.HasPrefix<string, string>(action, Helpers.LookupTable.DecodeText(typeof(DependencyGraph.NodeInfo), 0, 969719825), 374, 261))
					{
						DownloadState.Prefix = ObjectConverters.CastEntry<string>(action, 'ģ', 'Œ');
						DownloadState.Source = MainForm2.DownloadFolder(base.Host);
						DownloadState.Anchor2 = DataFormatter.ConvertSafely(DownloadState.Prefix);
						DownloadState.Label3 = DownloadState.Anchor2;
						StartProbe();
						this.InitializeView(base.Host);
					}
				}
			}
			Flag hasPrefix = (Flag)((object)DownloadState.Prefix != null);
			// Each flag in this chain requires the previous one, so the save prompt needs a URL
			// that differs from a decoded value, DownloadState.IsEnabled off, exactly one
			// connection and CreateSaveAction returning true.
			Flag notDefault = hasPrefix && !DownloadState.Prefix.ConvertTo((object)StringDecryptor.DecodeString(1, 331856313, 1L, action));
			Flag notSequential = notDefault && !DownloadState.IsEnabled;
			Flag singleConnection = notSequential && (Flag)(MainForm2.Connections(base.Host) == 1);
			Flag promptSave = singleConnection && FormBuilder.CreateSaveAction((Context)base.Host, Accessor.vk + StringTable.DecodeTypedEntry(0, typeof(FormBuilder.ApplyHandler), 968264329));
			if ((bool)promptSave)
			{
				FormBuilder.ShowMessage((Context)base.Host, Accessor.vk + StringTable.DecodeTypedEntry(1, typeof(DownloadForm.ViewState), 968264328));
				new EventBinding.ActionTask(state => { });
			}
			// Guarantees a non-null Prefix before RefreshUi reads it.
			if ((object)DownloadState.Prefix == null)
				DownloadState.Prefix = (TextValue)StringDecryptor.DecodeString(4, 331856316, 1L, action);
			RefreshUi();
		}

		internal virtual void InitializeView(HostContext host)
		{
			// Default behavior schedules a timer for the host; subclasses may replace it.
			DownloadViews.TryScheduleTimer(host);
		}

		/// <summary>
		/// Resolves the final URL, size and description for DownloadState.Prefix, and returns the
		/// last response or null.
		/// </summary>
		private ResponseHolder FetchDownloadInfo()
		{
			object syncRoot = syncState.Payload;
			bool lockTaken = false;
			ResponseHolder result = null;
			try
			{
				// LockObject takes the lock and reports it through lockTaken, and the outer
				// finally exits only when it was taken. Probe and download workers on different
				// threads therefore never run a fetch on one instance together.
				HttpHeaderHelpers.LockObject<object>(syncRoot, ref lockTaken, 'ͬ', 823);
				object url = DownloadState.Prefix;
				// Cleared first, so a failed or exhausted fetch leaves both fields null for
				// ProbeWorker and DownloadWorker.
				SourceLocation = null;
				PendingUrl = null;
				try
				{
					uq.u();
					// Follows at most five hops. If URL A answers with a Target B and B answers
					// with no Target, the second pass accepts it and Prefix becomes B. If all five
					// responses carry a Target, the method returns null and Prefix is left
					// unchanged.
					for (int attempt = 0; attempt < 5; attempt++)
					{
						// Each request passes the current URL, 10000 and the Gateway from
						// DownloadState.
						ResponseHolder response = DownloadViews.BuildResult(base.Host, (TextValue)url, 10000, DownloadState.Gateway, LookupException.ToFlag(false, 254, 255)) as ResponseHolder;
						if (response == null)
							break;
						Flag noRedirect = LookupException.ToFlag((object)response.Target == null, 418, 419);
						Flag done = ControlHost.EvaluateCondition(noRedirect, 'ò', 184) ? noRedirect : ResourceLoader3.CombineItems(noRedirect, NetworkHelpers2.ResolveValue<object, TextValue>(HexConverter.FetchEntry<TextValue>(response.Target, 'ɞ', 555), StringDecryptor.DecodeString(5, 331856317, 10L, null), 974, 931), 330, 'Ļ');
						if (TextLoader.CheckFlag(done, 'Ʒ', 'ƛ'))
						{
							result = response;
							DownloadState.Prefix = url as TextValue;
							SourceLocation = response.Owner;
							PendingUrl = response.Parent;
							DownloadState.Description = response.Parent;
							// Only a positive Length replaces ContentLength, so the 0 set by
							// SetupDownload stays when the server reports none.
							if (response.Length > 0L)
								DownloadState.ContentLength = response.Length;
							break;
						}
						url = response.Target;
					}
				}
				catch (System.Exception ex)
				{
					// Errors are logged and the method returns whatever result was set before the
					// exception.
					ErrorLogger.o(ex);
				}
				finally
				{
					// uq.a runs in finally so it always pairs with the uq.u call above, even when
					// a request throws.
					uq.a();
				}
			}
			finally
			{
				if (lockTaken)
					System.Threading.Monitor.Exit(syncRoot);
			}
			return result;
		}

		private void StartProbe()
		{
			Flag noUrl = LookupException.ToFlag((object)DownloadState.Prefix == null, 771, 770);
			Flag skip = ControlHost.EvaluateCondition(noUrl, 'ƛ', 465) ? noUrl : ResourceLoader3.CombineItems(noUrl, NetworkHelpers2.ResolveValue<object, TextValue>(DownloadState.Prefix, StringDecryptor.DecodeString(7, 331856319, 4L, null), 701, 720), 803, '͒');
			// No probe runs for a missing URL or one that fails the decoded-string comparison.
			if (TextLoader.CheckFlag(skip, '̷', '̛'))
				return;
			// MainForm2.ProbeUrl must also allow probing for this dialog.
			if (!TextLoader.CheckFlag(MainForm2.ProbeUrl(this), 'ʱ', 'ʝ'))
				return;
			// ProbeWorker runs on its own Worker thread. Its UI updates come back through a
			// Binding callback.
			Worker worker = new Worker(new ActionWrapper(new System.Action(ProbeWorker)));
			worker.w(StringTable.DecodeEntry('Å', 'Ó', 1811721425, 7));
			worker.j(Worker.u);
			worker.d();
		}

		private void OnExtras(Builder extras)
		{
		}

		/// <summary>
		/// Picks one of four layout ids in this order: the turbo_ads layout when the combined
		/// DetailToggleP, URL and comparison checks pass; the turbo_nosave layout when
		/// DetailToggleP is set; the turbo layout when LoggingToggle is set and
		/// DownloadState.IsEnabled is off; otherwise the normal layout.
		/// </summary>
		internal int GetLayoutId()
		{
			Flag detail = ServiceEndpoints.DetailToggleP;
			Flag withUrl = ControlHost.EvaluateCondition(detail, 'L', 5) ? detail : ResponseHelper.IntersectBits(detail, LookupException.ToFlag((object)DownloadState.Prefix != null, 149, 148), 508, 'Ǫ');
			Flag withAds = ControlHost.EvaluateCondition(withUrl, 'ɞ', 535) ? withUrl : ResponseHelper.IntersectBits(withUrl, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(DownloadState.Prefix, StringDecryptor.DecodeString(6, 331856318, 11L, null), 262, 363), 'Ġ', 'Ĉ'), 943, 'ι');
			if (TextLoader.CheckFlag(withAds, 'Ƹ', 'Ɣ'))
				return ResourceLoader4.layout.new_download_dialog_turbo_ads;
			if ((bool)ServiceEndpoints.DetailToggleP)
				return ResourceLoader4.layout.new_download_dialog_turbo_nosave;
			Flag logging = ServiceEndpoints.LoggingToggle;
			if ((bool)(logging && !DownloadState.IsEnabled))
				return ResourceLoader4.layout.new_download_dialog_turbo;
			return ResourceLoader4.layout.new_download_dialog_normal;
		}

		protected virtual void NotifyDataChanged()
		{
			object model = this.CreateDataModel();
			HexConverter.ForwardRecords<HostContext, Command>(this, (Command)model, ErrorCodes2.CodeA, 'ά', 915);
		}

		/// <summary>
		/// Assigns the static control fields by view id. The ids must exist in the layout chosen by
		/// GetLayoutId, or the casts yield nothing usable.
		/// </summary>
		private void BindControls(DialogForm form)
		{
			UrlBox = (FormControl)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.urlpath, 20, 56);
			SettingsButton = (ButtonControl)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.settings, 370, 350);
			LocalPathBox = (FormControl)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.localpath, 418, 398);
			BrowseButton = (ButtonControl)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.browse, 770, 814);
			SizeLabel = (CommandOwner)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.SIZE, 55, 27);
			DontShowAgainCheck = (CheckBoxControl)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.dontshowagain, 412, 432);
			OkButton = (ActionButton)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.Ok, 902, 938);
			CancelButton = (ActionButton)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.CANCEL, 620, 576);
			// The chunk-size box and the connections control are bound only when LoggingToggle is
			// set. WireEvents uses the same test before wiring the connections button.
			if (TextLoader.CheckFlag(ServiceEndpoints.LoggingToggle, 's', '_'))
			{
				ChunkSizeBox = (CommandOwner)(object)RequestHelper.ResolveControl<HostContext>(form, ResourceLoader4.ViewIds.downloadchunksmaxstr, 789, 825);
				ConnectionsControl = (ActionButton)(object)((HostContext)form).tx(ResourceLoader4.ViewIds.conns);
				uq.y(base.Host, ConnectionsControl, MainForm2.Connections(base.Host));
			}
			// The three combos use fixed negative ids that RegisterControls also lists, and
			// ResolveDownloadMode null-checks each before reading it.
			SpeedCombo = (ComboControl)(object)((HostContext)form).tx(-1000100);
			ModeCombo = (ComboControl)(object)((HostContext)form).tx(-1000101);
			ScheduleCombo = (ComboControl)(object)((HostContext)form).tx(-1000102);
		}

		public override void ReleaseActiveDialog()
		{
			// When an active dialog exists it is released and cleared, and the method returns
			// without ExecuteSynchronized. The finally clears the field even if the release
			// throws.
			if ((object)ActiveDialog != null)
			{
				try
				{
					ResponseHolder.ReleaseAll<Disposable>(ActiveDialog, 694, '˰');
					return;
				}
				catch (System.Exception)
				{
					return;
				}
				finally
				{
					ActiveDialog = null;
				}
			}
			ExecuteSynchronized();
		}

		private void OnControlsBound(DialogForm form)
		{
		}

		internal void OnStatusChanged(Flag status)
		{
		}

		internal virtual void AttachControl(Context context, ActionButton button)
		{
			uq.j(context, button);
		}

		internal void BindButton(HostContext host, ActionButton button, int index)
		{
			uq.y(host, button, MainForm2.Connections(host));
		}

		public override void OnDataReceived(int requestCode, int resultCode, Command data)
		{
			base.OnDataReceived(requestCode, resultCode, data);
			// Only a result code equal to lt.pa carries a chosen folder. Every other result just
			// refreshes the layout and the connections control.
			if (resultCode == lt.pa)
			{
				object folder = RequestHelpers.ApplyTransform<Builder, TextValue>(NodeHandle.CreateToken<Command>(data, 'ȣ', 633), ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(6, typeof(StringDecryptor), 968264072), 'ɭ', 'Ȝ'), 949, 992);
				Flag hasFolder = LookupException.ToFlag((object)(TextValue)folder != null, 211, 210);
				// The folder must be non-null and must pass the negated comparison with a decoded
				// string before it is used.
				Flag valid = ControlHost.EvaluateCondition(hasFolder, 'Ã', 138) ? hasFolder : ResponseHelper.IntersectBits(hasFolder, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(folder as TextValue, StringDecryptor.DecodeString(8, 331856304, 3L, null), 139, 230), '\u007F', 'W'), 824, '̮');
				if (TextLoader.CheckFlag(valid, 'õ', 'Ù'))
				{
					DownloadState.Source = (TextValue)folder;
					// Ensures a file name exists before ResolveDestination and the LocalPathBox
					// update use it.
					if ((object)DownloadState.Anchor2 == null)
						DownloadState.Anchor2 = (TextValue)StringDecryptor.DecodeString(1, 331856313, 11L, null);
					ResolveDestination(DownloadState, (Context)base.Host);
					LocalPathBox.ca((ColumnKey)DownloadState.Anchor2);
					// Saves the chosen folder as the host's download folder for later dialogs.
					MainForm2.SetDownloadFolder((Context)this, folder as TextValue);
				}
			}
			OnLayoutChanged();
			// Runs for every result code, so ConnectionsControl is refreshed with the current
			// connection count.
			uq.y(base.Host, ConnectionsControl, MainForm2.Connections(base.Host));
		}

		internal void OnLayoutChanged()
		{
		}

		/// <summary>
		/// Packs the URL, the file name, a null entry, a fixed text entry, the IsEnabled flag and a
		/// readable source into one Builder. The Builder is attached to the command and sent with
		/// CodeC; any exception is caught and ignored.
		/// </summary>
		internal void SubmitData(HostContext host, Command data)
		{
			try
			{
				object command = data;
				object extras = new Builder();
				Downloader.Process<TextValue, Builder, TextValue>(extras as Builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(7, 331856237, 2L, null), 'ǟ', 'Ʈ'), DownloadState.Prefix, 501, 'ƨ');
				Downloader.Process<TextValue, Builder, TextValue>(extras as Builder, ObjectConverters.CastEntry<string>(Downloader.DecodeString(15L, 2, 568809602), '\u0010', 'a'), DownloadState.Anchor2, 95, '\u0002');
				Downloader.Process<TextValue, Builder, TextValue>(extras as Builder, ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(Defaults), 4, 969719820), 'Ő', 'ġ'), null, 754, 'ʯ');
				Downloader.Process<TextValue, Builder, TextValue>(extras as Builder, ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(4, 331856640, 8L, null), 'ý', '\u008C'), new TextValue(StringDecryptor.DecodeString(0, 331856644, 6L, null)), 634, 'ȧ');
				ResourceLoader3.ForwardItem<TextValue, Builder>((Builder)extras, ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(0, 1470444240, null), '\u0015', 'd'), DownloadState.IsEnabled, 'Ͱ', '͑');
				object source = ((ISource)(object)((Context)this).a((TextValue)Context.w)).k().b();
				(extras as Builder).o((TextValue)ResourceLoader3.DecodeString(1109385233, typeof(FormBuilder.SaveHandler), 0, 5L), (IReadable)source);
				((Command)command).c(extras as Builder);
				host.q(command as Command, ErrorCodes2.CodeC);
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Runs when OK is pressed. Rejection goes back to the binding view; a split-mode conflict
		/// shows a notice; otherwise the user may be asked whether to keep showing the dialog
		/// before the worker starts.
		/// </summary>
		protected virtual void ValidateAndStart(HostContext host)
		{
			TextValue prompt = null;
			// The rejection test combines the presence of UrlBox, an empty-text check and
			// DownloadViews.ValidateOperand on the box text.
			Flag hasUrlBox = LookupException.ToFlag((object)UrlBox != null, 997, 996);
			Flag rejected;
			if (ControlHost.EvaluateCondition(hasUrlBox, 'ǫ', 418))
			{
				rejected = hasUrlBox;
			}
			else
			{
				Flag empty = NetworkHelpers2.ResolveValue<object, TextValue>(RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(UrlBox, 385, 'ƴ'), StringDecryptor.DecodeString(1, 331856313, 10L, null), 359, 'Œ'), StringDecryptor.DecodeString(4, 331856316, 2L, null), 263, 362);
				rejected = ResponseHelper.IntersectBits(hasUrlBox, ControlHost.EvaluateCondition(empty, '̐', 858) ? empty : ResourceLoader3.CombineItems(empty, ProcessingService.Negate(DownloadViews.ValidateOperand(TabLayoutHost.ResolveNode<Context>(this, 207, '°'), RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(UrlBox, 64, 'u'), StringDecryptor.DecodeString(6, 331856318, 5L, null), 277, 'Ġ')), '\u0006', '.'), 809, '͘'), 912, 'Ά');
			}
			if (TextLoader.CheckFlag(rejected, 'ɜ', 'ɰ'))
			{
				DownloadViews.BuildBinding(host, LookupException.ToFlag(true, 24, 25));
				return;
			}
			// Split mode 3 with fewer than two connections stops here with an information box
			// whose action does nothing. For example, mode 3 with one connection never reaches
			// StartDownloadTimer.
			if (MainForm2.SplitMode(host) == 3 && MainForm2.Connections(host) < 2)
			{
				object confirm = new EventBinding.ActionTask(state => { });
				FormBuilder.BuildGroupBox(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(host, '\u0099', '\u0080'), ResourceLoader4.ResourceIds.kd, 217, '\u008E'), Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(host, 'Ǳ', 'Ǩ'), ResourceLoader4.ResourceIds.ry, 228, '³'), host, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(host, 'İ', 'ĩ'), PayloadHelpers.ResourceIds.ResourceIdTt, 475, 'ƌ'), (EventBinding.ActionTask)confirm, LookupException.ToFlag(false, 132, 133));
				return;
			}
			prompt = (TextValue)ResourceLoader3.DecodeString(1109385227, typeof(ExplorerView.FinishState), 8, 10L);
			Flag askFirst = (Flag)ServiceEndpoints.FlagQ;
			// When FlagQ is set and CreateSaveAction agrees, both answers show the prompt, store
			// their choice in ShowDialog and then start the worker, so the download starts either
			// way.
			if ((bool)(askFirst && FormBuilder.CreateSaveAction((Context)host, prompt)))
			{
				object accept = new EventBinding.ActionTask(state =>
				{
					FormBuilder.ShowMessage((Context)host, prompt);
					MainForm2.SetShowDialog(host, LookupException.ToFlag(true, 1014, 1015));
					StartDownloadTimer();
				});
				object decline = new EventBinding.ActionTask(state =>
				{
					FormBuilder.ShowMessage((Context)host, prompt);
					MainForm2.SetShowDialog(host, LookupException.ToFlag(false, 717, 716));
					StartDownloadTimer();
				});
				FormBuilder.BuildLabeledButton(((Context)host).t().b(ResourceLoader4.ResourceIds.rv), new lq((string)ServiceEndpoints.BuildApiBaseUrl(host)), host, ((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdGg), accept as EventBinding.ActionTask, ((Context)host).t().b(PayloadHelpers.ResourceIds.ResourceIdBp), (EventBinding.ActionTask)decline, (Flag)true);
				return;
			}
			StartDownloadTimer();
		}

		/// <summary>
		/// Starts DownloadWorker on a new Worker at most once until the latch is reopened.
		/// </summary>
		internal void StartDownloadTimer()
		{
			if (syncState.IsCompleted)
				return;
			// Set before the worker starts, so a second OK click while the first is running
			// returns at the check above. ApplySettings, ApplyGlobalSettings and the
			// missing-folder branch of ResolveDownloadMode clear it.
			syncState.IsCompleted = true;
			Worker worker = new Worker(new ActionWrapper(new System.Action(DownloadWorker)));
			ConfigStore.ConfigSnapshot.ApplyItem<Worker, string>(worker, StringTable.DecodeEntry('\u0016', 'Î', 1811721438, 8), 161, 'Ï');
			worker.j(Worker.u);
			worker.d();
		}

		internal virtual void WireUpControls(Downloader downloader, HostContext host)
		{
			// An existing, enabled progress window is reused rather than rebuilt.
			if ((object)progressWindow != null && ResponseHolder.IsEnabled<Disposable>(progressWindow, 118, 114))
				return;
			if ((object)MainForm2.DownloadFolder(host) == null)
			{
				// Without a download folder a message is posted instead of building the window.
				DownloadViews.PostMessage(host, null);
				return;
			}
			progressWindow = new Component2.bv((Context)host).ly();
			object label = new CommandOwner((ResultValue)host);
			MessageHandler.FlushBuffer<IControlHost>(new IControlHost((Context)host), lt.j, 207, 'Â');
			System.Windows.Forms.Control panel = new @if((Context)host);
			Helpers.LookupTable.AttachControl<System.Windows.Forms.Control, @if>((object)panel as @if, (CommandOwner)label, 'Ǻ', 510);
			ControlHost.AttachControl<System.Windows.Forms.Control, Component2>(progressWindow, (@if)(object)panel, 'Ƀ', 616);
			UserSettings.SendToTarget<Disposable, TextValue>(progressWindow, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(host, 'å', 'ü'), PayloadHelpers.ResourceIds.ResourceIdBx, 376, 'į'), 607, 525);
			ResponseHelper.WriteText<CommandOwner, string>(label as CommandOwner, DesignSurface.EntryComparer.ToStringKey<TextValue>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(host, 'ı', 'Ĩ'), ResourceLoader4.ResourceIds.ya, 371, 'Ĥ'), 303, 381), 476, 408);
			// Applies 10 to each of the four sides of the label.
			HttpHeaderHelpers.Dispatch<CommandOwner>((CommandOwner)label, 10, 10, 10, 10, 259, 306);
			MainForm2.PageSpec.ApplyIndex<CommandOwner>((CommandOwner)label, CommandGroup.u, '͓', 862);
			// The first button builds a LogBinding command carrying downloader.Prefix under two
			// keys plus a true flag, records the URL in DownloadForm.Anchor, forwards the command,
			// and closes both the progress window and the dialog form.
			progressWindow.f(Disposable.c, ((Context)host).t().b(ResourceLoader4.ResourceIds.ux), new EventBinding.ActionTask(state =>
			{
				Command model = new Command(RequestHelpers.AsInterface<HostContext>(this, 203, 215), ServiceEndpoints.LogBinding);
				HexConverter.DispatchEntries<TextValue, Command>(model, Command.v, 429, 'ƙ');
				ProcessingService.Dispatch<TextValue, Command>(model, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 4, 1746457976), '!', 'P'), 386, 'ƽ');
				RequestHelper.NotifyChange<string, Command, object>(model, Command.t, downloader.Prefix, 200, 248);
				RequestHelper.NotifyChange<string, Command, object>(model, Command.m, downloader.Prefix, 220, 236);
				RequestHelper.NotifyChange<string, Command, object>(model, ResourceLoader3.DecodeString(1109385512, typeof(DownloadViews.RecordReader), 4, 15L), (object)true, 400, 416);
				DownloadForm.Anchor = downloader.Prefix;
				OnModelUpdated(model);
				if ((object)progressWindow != null)
					((Disposable)progressWindow).ee();
				if ((object)dialogForm != null)
					dialogForm.ee();
			}));
			// The second button continues the download through OnProgressContinue.
			progressWindow.f(Disposable.l, ((Context)host).t().b(ResourceLoader4.ResourceIds.kw), new EventBinding.ActionTask(new System.Action<object>(OnProgressContinue)));
			((Disposable)progressWindow).aa(new EventBinding.bg(new System.Windows.Forms.FormClosedEventHandler(OnProgressClosed)));
			progressWindow.qd(false);
			// The window is shown only when host.ft() returns false.
			if (!host.ft())
				((HostContext)progressWindow).ff();
		}

		protected virtual void OnModelUpdated(Command data)
		{
			RequestHelpers.ApplyChange<HostContext, Command>(this, data, 681, '˪');
		}

		/// <summary>
		/// Copies combo choices into DownloadState, checks that the target folder exists and is
		/// readable, and then decides how to treat an existing file. Returns false on each folder
		/// failure.
		/// </summary>
		internal Flag ResolveDownloadMode()
		{
			if ((object)SpeedCombo != null)
			{
				// Speed index 0, 1 or 2 maps to ReadMode Default, Read or Write. Any other index
				// leaves Logger unchanged.
				if (UserSettings.GetSelectedIndex<System.Windows.Forms.ListControl>(SpeedCombo, 738, 764) == 0)
					DownloadState.Logger = HttpSession.ReadMode.Default;
				else if (UserSettings.GetSelectedIndex<System.Windows.Forms.ListControl>(SpeedCombo, 552, 566) == 1)
					DownloadState.Logger = HttpSession.ReadMode.Read;
				else if (UserSettings.GetSelectedIndex<System.Windows.Forms.ListControl>(SpeedCombo, 436, 426) == 2)
					DownloadState.Logger = HttpSession.ReadMode.Write;
			}
			if ((object)ModeCombo != null)
			{
				// Mode indexes 0 and 1 both select Sequential and differ only in IsEnabled (false,
				// then true). Index 2 selects Threaded and leaves IsEnabled as it was.
				if (UserSettings.GetSelectedIndex<System.Windows.Forms.ListControl>(ModeCombo, 345, 327) == 0)
				{
					DownloadState.Stage = Downloader.DownloadMode.Sequential;
					DownloadState.IsEnabled = LookupException.ToFlag(false, 197, 196);
				}
				else if (UserSettings.GetSelectedIndex<System.Windows.Forms.ListControl>(ModeCombo, 877, 883) == 1)
				{
					DownloadState.Stage = Downloader.DownloadMode.Sequential;
					DownloadState.IsEnabled = LookupException.ToFlag(true, 30, 31);
				}
				else if (UserSettings.GetSelectedIndex<System.Windows.Forms.ListControl>(ModeCombo, 287, 257) == 2)
				{
					DownloadState.Stage = Downloader.DownloadMode.Threaded;
				}
			}
			if ((object)DownloadState.Source == null)
				DownloadState.Source = MainForm2.DownloadFolder(base.Host);
			// With no folder from DownloadState or the host, the latch is reopened so the user can
			// retry after choosing one.
			if ((object)DownloadState.Source == null)
			{
				syncState.IsCompleted = false;
				ReportMissingFolder();
				return LookupException.ToFlag(false, 575, 574);
			}
			object folder = new Context2(DownloadState.Source);
			if (!ProcessingService.IsValid<Context2>(folder as Context2, 'μ', 944))
			{
				// An invalid folder is created when the negated FetchItem check passes, ignoring
				// every exception. Otherwise a message naming the folder is shown, the form is
				// closed and false is returned.
				if (TextLoader.CheckFlag(ProcessingService.Negate(ResourceLoader3.FetchItem<Context2>((Context2)folder, 504, 465), '\u0014', '<'), 'ł', 'Ů'))
				{
					try
					{
						ProcessingException.Handle<Context2>(folder as Context2, true, 175, 180);
					}
					catch (TransportException)
					{
					}
					catch (System.Exception)
					{
					}
				}
				else
				{
					FormBuilder.HookApply((Context)this, ObjectConverters.CastEntry<string>(NetworkHelpers3.ConcatStrings<string, string>(StringDecoder.DecodeString(null, 0, 1746457740), ControlHost.ToStringValue<Context2>(folder as Context2, 324, 267), '̩', 806), 'Α', 'Ϡ'));
					ExecuteSynchronized();
					return LookupException.ToFlag(false, 683, 682);
				}
			}
			// A folder that fails the readability check also closes the form and returns false.
			if (!ResourceLoader3.CheckReadable<Context2>(folder as Context2, 'Ő', 292))
			{
				DesignSurface.EntryComparer.Finish<iy>(PlaybackControl.CreateView<Context, TextValue>(TabLayoutHost.ResolveNode<Context>(this, 378, 'ą'), ObjectConverters.CastEntry<string>(Helpers.LookupTable.DecodeText(typeof(ResponseHolder), 4, 969719809), 'o', '\u001E'), iy.q, 331, 353), 990, 955);
				ExecuteSynchronized();
				return LookupException.ToFlag(false, 770, 771);
			}
			// The target file path is Source, then a decoded separator, then Anchor2.
			object target = new Context2(DownloadState.Source + StringTable.DecodeEntry('E', 'Þ', 1811721919, 4) + DownloadState.Anchor2);
			// For an existing file, ExistingFileMode 1 opens the item view instead of applying
			// settings, and mode 3 applies them only when BindingCache.ResolveEntry succeeds. Any
			// other case applies them directly. True is returned in all three cases, even when
			// mode 3 skips ApplySettings.
			if (((Context2)target).r() && MainForm2.ExistingFileMode(base.Host) == 1)
			{
				DownloadViews.ConfigureItemView(DownloadState, base.Host, null, base.Highlighted, (Flag)true, base.Settings, (Flag)false);
			}
			else if (((Context2)target).r() && MainForm2.ExistingFileMode(base.Host) == 3)
			{
				if ((bool)BindingCache.ResolveEntry(DownloadState, base.Host))
					ApplySettings(DownloadState);
			}
			else
			{
				ApplySettings(DownloadState);
			}
			return (Flag)true;
		}

		private void ReportMissingFolder()
		{
			// Reports the missing folder using the current file name as the message text.
			DownloadViews.PostMessage(base.Host, DesignSurface.EntryComparer.ToStringKey<TextValue>(DownloadState.Anchor2, 536, 586));
		}

		internal void OnPreview()
		{
		}

		internal virtual void OnValidate()
		{
		}

		internal virtual void OnCancelled()
		{
		}

		internal virtual void OnCommitted()
		{
		}

		internal virtual void OnReset()
		{
		}

		private static void ResolveDestination(Downloader downloader, Context context)
		{
			// Only RenameMode 3 lets BindingCache adjust the downloader's destination.
			if (MainForm2.RenameMode(context) == 3)
				BindingCache.ResolveEntry(downloader, context);
		}

		[System.Security.SecuritySafeCritical]
		static DownloadDialog()
		{
			// The resolver is initialized before the decoded resource key is read.
			ResourceLoader4.InitializeResolver();
			ResourceKey = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('^', 'ã', 1811721419, 7), '`', '\u0011');
			// The single Downloader shared by every dialog and form for the life of the process.
			DownloadState = new Downloader();
			pendingExtras = null;
			pendingUri = null;
		}

		/// <summary>
		/// Dispatches on an integer read from the binding result. lt.d replays the pending setup,
		/// CodeV calls OnInitialized, CodeN does nothing, and lt.avr hooks a save resource and then
		/// replays.
		/// </summary>
		private void OnBindingResult(Binding binding, EventArgs2 args)
		{
			// Results from a binding that is no longer the current Settings are dropped.
			if ((object)base.Settings != (object)binding)
				return;
			object result = (IReadable)FlowHelpers.LookupByName<string, Builder>(Helpers.Comparer.ResolveValue<EventArgs2>(args, 'ΐ', 1000), MainForm2.DecodeString(1857159822, 8, 25, typeof(RequestDispatcher)), 825, 893);
			if ((object)(IReadable)result != null && ValueComparer.ConvertToInt<IReadable>(result as IReadable, 'ŵ', 351) == lt.d)
			{
				// Replays only when Load or BeginDownload captured at least one of uri or extras.
				if ((object)pendingUri != null || (object)pendingExtras != null)
				{
					SetupDownload(pendingUri, pendingExtras, pendingAction);
					DownloadViews.ResolveDownload(pendingUri, base.Host, (Flag)false);
				}
				return;
			}
			if ((object)(IReadable)result != null && ValueComparer.ConvertToInt<IReadable>((IReadable)result, '͍', 871) == ErrorCodes2.CodeV)
			{
				this.OnInitialized(base.Host);
				return;
			}
			if ((object)(IReadable)result != null && ValueComparer.ConvertToInt<IReadable>(result as IReadable, '̚', 816) == ErrorCodes2.CodeN)
				return;
			if (result is IReadable && ValueComparer.ConvertToInt<IReadable>(result as IReadable, '\u001A', 48) == lt.avr)
			{
				FormBuilder.HookSave((Context)base.Host, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(base.Host, 'Ȑ', 'ȉ'), ResourceLoader4.ResourceIds.@is, 817, 'ͦ'));
				if ((object)pendingUri != null || (object)pendingExtras != null)
				{
					SetupDownload(pendingUri, pendingExtras, pendingAction);
					DownloadViews.ResolveDownload(pendingUri, base.Host, (Flag)false);
				}
			}
		}

		/// <summary>
		/// Runs on the probe Worker thread. The fetch result is not used directly;
		/// FetchDownloadInfo leaves its data in DownloadState and SourceLocation.
		/// </summary>
		private void ProbeWorker()
		{
			FetchDownloadInfo();
			Flag hasLocation = LookupException.ToFlag((object)SourceLocation != null, 78, 79);
			Flag useLocation = ControlHost.EvaluateCondition(hasLocation, '̺', 883) ? hasLocation : ResponseHelper.IntersectBits(hasLocation, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(SourceLocation, StringDecryptor.DecodeString(5, 331856317, 7L, null), 5, 104), 'ȿ', 'ȗ'), 899, 'Ε');
			// A usable SourceLocation becomes both the file name and Label3, replacing a name
			// derived from the URL.
			if (TextLoader.CheckFlag(useLocation, 'q', ']'))
			{
				DownloadState.Label3 = SourceLocation;
				DownloadState.Anchor2 = SourceLocation;
			}
			// The destination is resolved only once the form has bound LocalPathBox.
			if ((object)LocalPathBox != null && DownloadState != null)
				ResolveDestination(DownloadState, (Context)base.Host);
			// The UI update is queued through a new Binding with 1000 rather than done on this
			// worker thread.
			new Binding(ValueHolder.s()).e(new System.Action(ShowProbeResult), 1000L);
		}

		private void ShowProbeResult()
		{
			object sizeText = null;
			// Writes the file name into LocalPathBox before the size label is updated.
			if ((object)LocalPathBox != null && DownloadState != null)
				Helpers.ConfigureTarget<FormControl, ColumnKey>(LocalPathBox, ResponseHolder.CastToNode<TextValue>(DownloadState.Anchor2, 125, 116), 'Ϫ', 963);
			// The size label changes only when ContentLength is not negative and differs from the
			// value returned by MainWindow.GetMeasure. A length of 0 shows decoded text instead of
			// a formatted size.
			if (DownloadState.ContentLength >= 0L)
			{
				sizeText = DataFormatter.FormatSize(DownloadState.ContentLength);
				if (DownloadState.ContentLength != MainWindow.GetMeasure(410, 473))
				{
					if (DownloadState.ContentLength == 0L)
						sizeText = ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857160167, 0, 4, typeof(ExplorerView.RefreshTask)), 'Ǒ', 'Ơ');
					ResponseHelper.WriteText<CommandOwner, string>(SizeLabel, DesignSurface.EntryComparer.ToStringKey<TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(base.Host, 'Ğ', 'ć'), ResourceLoader4.ResourceIds.la, 641, '˖'), StringDecoder.DecodeString(null, 7, 1746457897), 565, 'Ȁ'), (TextValue)sizeText, 998, 974), 459, 409), 883, 823);
				}
			}
			// Opens the progress window when LogFlagC is set, the description matches a configured
			// pattern and the user has not yet continued past it.
			bool hasDescription = ServiceEndpoints.LogFlagC && (object)DownloadState.Description != null && DownloadState.Description.MatchesPattern(ConfigStore.ResolveString(6, 1470444283, null));
			Flag showProgress = (Flag)hasDescription;
			if ((bool)(showProgress && !progressAcknowledged))
				this.WireUpControls(DownloadState, base.Host);
		}

		/// <summary>
		/// Runs on the download Worker thread after StartDownloadTimer.
		/// </summary>
		private void DownloadWorker()
		{
			// A failed fetch shows a message but does not stop the method, so the download path
			// below still runs with the data already in DownloadState.
			if (FetchDownloadInfo() == null)
				FormBuilder.HookApply((Context)base.Host, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this, 'g', '}'), ResourceLoader4.ResourceIds.sa, 510, 'Ʃ'));
			bool matches = ServiceEndpoints.LogFlagC && DownloadState != null && (object)PendingUrl != null && ObjectConverters.ValidateTarget<string, TextValue>(PendingUrl, ConfigStore.ResolveString(6, 1470444283, null), 'ɏ', 551);
			Flag showProgress = LookupException.ToFlag(matches, 236, 237);
			// With a matching PendingUrl and no earlier acknowledgement, the progress window opens
			// after the delay. Otherwise ConfirmDownload is queued.
			Flag proceed = ControlHost.EvaluateCondition(showProgress, 'ΐ', 985) ? showProgress : ResponseHelper.IntersectBits(showProgress, ProcessingService.Negate(progressAcknowledged, 'Ɨ', 'ƿ'), 586, 'ɜ');
			if ((bool)proceed)
			{
				new Binding(ValueHolder.s()).e(new System.Action(ShowProgressWindow), 1000L);
				return;
			}
			new Binding(ValueHolder.s()).k(new System.Action(ConfirmDownload));
		}

		private void ShowProgressWindow()
		{
			this.WireUpControls(DownloadState, base.Host);
		}

		private void ConfirmDownload()
		{
			// The dialog form closes only when ResolveDownloadMode returns true and a form exists.
			Flag started = ResolveDownloadMode();
			Flag close = ControlHost.EvaluateCondition(started, '˸', 689) ? started : ResponseHelper.IntersectBits(started, LookupException.ToFlag((object)dialogForm != null, 833, 832), 179, '¥');
			if ((bool)close)
				dialogForm.ee();
		}

		private void OnProgressContinue(object state)
		{
			// The window is released before anything else, and ee is still called on the same
			// reference at the end.
			if ((object)progressWindow != null)
				ResponseHolder.ReleaseAll<Disposable>(progressWindow, 901, 'σ');
			// The download is resolved only the first time. Later calls skip straight to closing,
			// because progressAcknowledged is set at the end.
			if (TextLoader.CheckFlag(ProcessingService.Negate(progressAcknowledged, '¢', '\u008A'), 'Ϊ', 'Ά'))
			{
				Flag started = ResolveDownloadMode();
				Flag close = ControlHost.EvaluateCondition(started, 'ʹ', 752) ? started : ResponseHelper.IntersectBits(started, LookupException.ToFlag((object)dialogForm != null, 148, 149), 438, 'Ơ');
				if ((bool)close)
					dialogForm.ee();
			}
			((Disposable)progressWindow).ee();
			// From now on ShowProbeResult and DownloadWorker skip the progress window for this
			// instance.
			progressAcknowledged = (Flag)true;
		}

		private void OnProgressClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Closing the window by any route releases it.
			if ((object)progressWindow != null)
				ResponseHolder.ReleaseAll<Disposable>(progressWindow, 522, 'Ɍ');
		}

		/// <summary>
		/// The visible form. It keeps its owning DownloadDialog and, during construction, binds the
		/// owner's static controls and fills them from DownloadState.
		/// </summary>
		internal sealed class DialogForm : Disposable
		{
			private DownloadDialog owner;
			private Flag showOnOpen;

			/// <summary>
			/// Registers every view id the layouts can contain, including the three combo ids and
			/// one more fixed id.
			/// </summary>
			public override void RegisterControls(int layoutId)
			{
				uq.o(this, layoutId, ResourceLoader4.ViewIds.urlpath, ResourceLoader4.ViewIds.settings, ResourceLoader4.ViewIds.localpath, ResourceLoader4.ViewIds.browse, ResourceLoader4.ViewIds.downloadchunksmaxstr, ResourceLoader4.ViewIds.dontshowagain, ResourceLoader4.ViewIds.speed_str, ResourceLoader4.ViewIds.conns, ResourceLoader4.ViewIds.Ok, ResourceLoader4.ViewIds.CANCEL, ResourceLoader4.drawable.settings, ResourceLoader4.drawable.folder, ResourceLoader4.ViewIds.list, -1000100, -1000101, -1000102, ResourceLoader4.ViewIds.SIZE, -1000103);
			}

			internal DialogForm(DownloadDialog dialog, int style) : base((Context)dialog, style)
			{
				// Read once at construction. OnShown consults it before running the base behavior.
				showOnOpen = DefaultEndpoints.k;
				owner = dialog;
				// The layout is chosen from the owner's current state, so DownloadState.Prefix
				// should be set before the form is built.
				int layoutId = dialog.GetLayoutId();
				Delayer.p<HostContext>(this, layoutId, 64, '\u0004');
				ValueHelpers.Attach<Disposable, TextValue>(this, Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(dialog, '\u0383', 'Κ'), ResourceLoader4.ResourceIds.nb, 759, 'ʠ'), 679, '˓');
				// Must come before WireEvents, since the handlers attach to the static control
				// fields that BindControls assigns.
				dialog.BindControls(this);
				WireEvents(dialog, this);
				// Runs last, after the handlers are attached.
				InitializeFields(this);
			}

			public override void OnShown()
			{
				if (TextLoader.CheckFlag(showOnOpen, 'ȍ', 'ȡ'))
					base.OnShown();
			}

			public override void OnClosed()
			{
				MessageHandler.ReleaseResources<Disposable>(this, 747, 761);
			}

			private void WireEvents(DownloadDialog dialog, DialogForm form)
			{
				// Closing the form releases it through the same call the Cancel button uses.
				PlaybackControl.AddItem<EventBinding.bg, Disposable>(form, new EventBinding.bg(new System.Windows.Forms.FormClosedEventHandler((sender, e) =>
				{
					if ((object)form != null)
						ResponseHolder.ReleaseAll<Disposable>(form, 785, '͗');
				})), '\u001F', '|');
				NetworkHelpers3.ApplyHandler<CommandGroup.Handler, ActionButton>(DownloadDialog.SettingsButton, new CommandGroup.Handler(new System.EventHandler((sender, e) => dialog.NotifyDataChanged())), 194, 226);
				// Cancel releases the form and then runs the owner's teardown.
				NetworkHelpers3.ApplyHandler<CommandGroup.Handler, ActionButton>(DownloadDialog.CancelButton, new CommandGroup.Handler(new System.EventHandler((sender, e) =>
				{
					if ((object)form != null)
						ResponseHolder.ReleaseAll<Disposable>(form, 497, 'Ʒ');
					dialog.ExecuteSynchronized();
				})), 853, 885);
				// OK passes the owning dialog as the host to ValidateAndStart.
				NetworkHelpers3.ApplyHandler<CommandGroup.Handler, ActionButton>(DownloadDialog.OkButton, new CommandGroup.Handler(new System.EventHandler((sender, e) => dialog.ValidateAndStart((HostContext)dialog))), 876, 844);
				if ((object)DownloadDialog.BrowseButton != null)
				{
					NetworkHelpers3.ApplyHandler<CommandGroup.Handler, ActionButton>(DownloadDialog.BrowseButton, new CommandGroup.Handler(new System.EventHandler((sender, e) =>
					{
						object data = dialog.BuildDataModel();
						dialog.OnUpdateRequested((HostContext)dialog, (Command)data, DownloadDialog.DownloadState.Anchor2);
					})), 824, 792);
				}
				// Uses the same LoggingToggle test as BindControls, so the handler is attached
				// only when ConnectionsControl was bound.
				if (TextLoader.CheckFlag(ServiceEndpoints.LoggingToggle, 'K', 'g'))
				{
					NetworkHelpers3.ApplyHandler<CommandGroup.Handler, ActionButton>(DownloadDialog.ConnectionsControl, new CommandGroup.Handler(new System.EventHandler((sender, e) =>
						NodeHandle.j<System.Action>(new System.Action(() => dialog.AttachControl(dialog, DownloadDialog.ConnectionsControl)), 'ō', 'ă'))), 285, 317);
				}
				if ((object)DownloadDialog.DontShowAgainCheck != null)
					DownloadDialog.DontShowAgainCheck.aq(new CheckBoxControl.bt(new System.EventHandler((sender, e) => dialog.OnStatusChanged((Flag)TabLayoutHost.EvaluateFlag<CheckBoxControl>(DownloadDialog.DontShowAgainCheck, 65, 126)))));
				if ((object)DownloadDialog.UrlBox != null)
					DownloadDialog.UrlBox.ce(new @is(new System.EventHandler(OnUrlChanged)));
				// LocalPathBox is not null-checked here, so every layout must contain it.
				DownloadDialog.LocalPathBox.ce(new @is(new System.EventHandler(OnLocalPathChanged)));
			}

			/// <summary>
			/// Copies the typed URL into DownloadState.Prefix and, unless IsDownloading is set,
			/// derives the file name from it. For example, typing a new URL with IsDownloading
			/// false replaces the name, while a name supplied by the extras stays.
			/// </summary>
			private void ApplyUrl()
			{
				if (DownloadDialog.DownloadState == null)
					return;
				DownloadDialog.DownloadState.Prefix = RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(DownloadDialog.UrlBox, 504, 'Ǎ'), StringDecryptor.DecodeString(6, 331856318, 5L, null), 1005, 'Ϙ');
				if (TextLoader.CheckFlag(ProcessingService.Negate(DownloadDialog.IsDownloading, '\u0017', '?'), 'ĸ', 'Ĕ'))
				{
					DownloadDialog.DownloadState.Anchor2 = DataFormatter.ConvertSafely(RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(DownloadDialog.UrlBox, 23, '"'), StringDecryptor.DecodeString(2, 331856314, 8L, null), 949, '\u0380'));
					DownloadDialog.DownloadState.Label3 = DownloadDialog.DownloadState.Anchor2;
				}
				// The destination is resolved after the name changes and before the name is shown
				// in LocalPathBox.
				DownloadDialog.ResolveDestination(DownloadDialog.DownloadState, (Context)owner);
				DownloadDialog.LocalPathBox.ca((ColumnKey)DownloadDialog.DownloadState.Anchor2);
			}

			private void ApplyLocalPath()
			{
				object path = RequestHelper.ConcatValues<TextValue, string>(BrowserHelpers2.FetchNode<FormControl>(DownloadDialog.LocalPathBox, 246, 'Ã'), StringDecryptor.DecodeString(1, 331856313, 1L, null), 524, 'ȹ');
				if (DownloadDialog.DownloadState != null)
				{
					// The text typed in LocalPathBox becomes both Anchor2 and Label3 after
					// ResourceCache.ha converts it.
					DownloadDialog.DownloadState.Anchor2 = ResourceCache.ha(path as TextValue);
					DownloadDialog.DownloadState.Label3 = DownloadDialog.DownloadState.Anchor2;
				}
			}

			private void InitializeFields(DialogForm form)
			{
				// When FlagE is set the URL box shows a token built from ServiceEndpoints.NameA;
				// otherwise it shows the current Prefix.
				if (ServiceEndpoints.FlagE)
					Helpers.ConfigureTarget<FormControl, ColumnKey>(DownloadDialog.UrlBox, BrowserHelpers2.ConvertToUrlToken<string>(ServiceEndpoints.NameA, 'Ȅ', 513), 'Ƥ', 397);
				else if ((object)DownloadDialog.UrlBox != null)
					Helpers.ConfigureTarget<FormControl, ColumnKey>(DownloadDialog.UrlBox, ResponseHolder.CastToNode<TextValue>(DownloadDialog.DownloadState.Prefix, 813, 804), 't', 93);
				// ApplyUrl runs before ApplyLocalPath, so the name taken from the path box
				// replaces any name derived from the URL.
				ApplyUrl();
				ApplyLocalPath();
				Flag hasOwner = LookupException.ToFlag((object)DownloadDialog.DownloadState.ResolveOwner() != null, 460, 461);
				// When ResolveOwner returns a value that passes the comparison, the destination is
				// resolved again and the path box is refreshed.
				Flag changed = ControlHost.EvaluateCondition(hasOwner, '$', 109) ? hasOwner : hasOwner & !NetworkHelpers2.ResolveValue<object, TextValue>(DownloadDialog.DownloadState.ResolveOwner(), StringDecryptor.DecodeString(0, 331856312, 6L, null), 828, 849);
				if ((bool)changed)
				{
					DownloadDialog.ResolveDestination(DownloadDialog.DownloadState, (Context)owner);
					DownloadDialog.LocalPathBox.ca((ColumnKey)DownloadDialog.DownloadState.Anchor2);
				}
				owner.OnControlsBound(form);
			}

			private void OnUrlChanged(object sender, System.EventArgs e)
			{
				ApplyUrl();
			}

			private void OnLocalPathChanged(object sender, System.EventArgs e)
			{
				ApplyLocalPath();
			}

			[System.Security.SecuritySafeCritical]
			static DialogForm()
			{
				// Same resolver setup as the outer static constructor, done before the form type
				// is first used.
				ResourceLoader4.InitializeResolver();
			}
		}
	}
}
