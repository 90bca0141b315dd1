using System;
using g;
using y;

namespace Utilities {
	public class MainWindow2: DownloadForm {
		public AppContext appState;
		public MainWindow2(): base() {
		}

		public override void OnAttached(Builder builder) {
			if (TextLoader.CheckFlag(Accessor.auk, '\u033E', '\u0312'))
				NetworkHelpers3.Dispatch<PageHandle>(BrowserHelpers2.ResolveHandle<HostContext>(this, 'β', 922), ISource.ag.y, ISource.ag.y, 858, 776);
			DownloadForm.Host = this;
			AppBootstrap.g(this);
			base.OnAttached(builder);
			NodeHandle.CreateToken<Command>(Helpers.LookupTable.ToDescriptor<HostContext>(this, 796, 817), '˓', 649);
			ProcessingService.ProcessItem(DownloadForm.Host, Settings, LookupException.ToFlag(true, 524, 525));
			if (MainForm2.Connections(DownloadForm.Host) == 1)
				FormBuilder.ScheduleUpdate((Context)DownloadForm.Host, (TextValue)Downloader.DecodeString(0L, 8, 568809767));
			base.fp().@or(Accessor.t);
		}
		public override Flag Dispatch(Request request) {
			if (ServiceEndpoints.LogFlagP) {
				PayloadHelpers.ReleaseHandle<Request>(request, 780, 864);
				return LookupException.ToFlag(true, 832, 833);
			}
			return base.Dispatch(request);
		}
		public override void Minimize() {
			Helpers.SetWindowState<System.Windows.Forms.Form>(((HostContext)AppContext.r).c, System.Windows.Forms.FormWindowState.Minimized, 661, '˫');
		}
		public override IUpdatable GetFocus() {
			if (ContentPanel == null) {
				ContentPanel = new ThumbnailListView(this);
				PlaybackControl.InvokeUpdate<IUpdatable>(ContentPanel, DownloadForm.ColumnWidth, '\u0081', 'â');
				new @if((Context)this);
			}
			return ContentPanel;
		}
		public override void Teardown(HostContext host) {
			ControlHost.SetSelectedTab<System.Windows.Forms.TabPage, System.Windows.Forms.TabControl>(AppContext.aaa, AppContext.aae, 'Ã', '\u00A0');
			object record = DownloadForm.CreateRecord();
			HexConverter.DispatchEntries<TextValue, Command>(record as Command, Command.v, 760, 'ˌ');
			ProcessingService.Dispatch<TextValue, Command>(record as Command, ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 6, 1746457978), 'ɢ', 'ȓ'), 487, 'ǘ');
			RequestHelper.NotifyChange<string, Command, object>((Command)record, Command.t, DownloadForm.Anchor, 162, 146);
			RequestHelper.NotifyChange<string, Command, object>((Command)record, Command.m, DownloadForm.Anchor, 982, 998);
			(record as Command).c(ResourceLoader3.DecodeString(1109385512, typeof(OptionsPage.ChangeHandler), 4, 1L), (object)false);
			((HostContext)AppContext.aab).e((Command)record);
		}
		public override void Refresh() {
			base.Refresh();
			ObjectConverters.ShutdownHandle<HostContext>(appState, 409, 474);
		}

		[System.Security.SecuritySafeCritical]
		static MainWindow2() {
			ResourceLoader4.InitializeResolver();
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Net.Sockets.SocketError ReadSocketError<T0>(T0 error, char key1, int key2) where T0 : System.Net.Sockets.SocketException {
			return error.SocketErrorCode;
		}
		[System.Security.SecuritySafeCritical]
		internal static System.Reflection.Assembly LoadExecutingAssembly(char key1, char key2) {
			return System.Reflection.Assembly.GetExecutingAssembly();
		}
		[System.Security.SecuritySafeCritical]
		internal static TypeBinding WrapObject<T0>(T0 value, short key1, int key2) {
			return (TypeBinding)ErrorLogger.j((object)value);
		}
		[System.Security.SecuritySafeCritical]
		internal static TextBuffer LookupByName<T0, T1>(T0 buffer, T1 name, short key1, char key2) where T0 : TextBuffer where T1 : class {
			return (TextBuffer)(object)buffer.e((string)(object)name);
		}
		[System.Security.SecuritySafeCritical]
		internal static string JoinStrings<T0, T1, T2>(T0 first, T2 second, T1 third, short key1, int key2) where T0 : class where T1 : class where T2 : class {
			return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
		}
		[System.Security.SecuritySafeCritical]
		internal static void RunPeriodicTask(int key1, short key2) {
			Preferences.bb();
		}
		[System.Security.SecuritySafeCritical]
		internal static AppDomain GetCurrentDomain(int key1, char key2) {
			return AppDomain.CurrentDomain;
		}
		[System.Security.SecuritySafeCritical]
		internal static MenuEntry FindByKey<T0, T1>(T0 page, T1 key, int key1, char key2) where T0 : PageBase where T1 : class {
			return ((PageBase)page).mm((string)(object)key) as MenuEntry;
		}
		[System.Security.SecuritySafeCritical]
		internal static void ApplyState<T0>(T0 button, int value, char key1, char key2) where T0 : ActionButton {
			button.au(value);
		}
		[System.Security.SecuritySafeCritical]
		internal static System.Drawing.Size GetRectSize(ref System.Drawing.Rectangle bounds, char key1, char key2) {
			return bounds.Size;
		}
		[System.Security.SecuritySafeCritical]
		internal static int MaxOf(int first, int second, char key1, char key2) {
			return Math.Max(first, second);
		}
		[System.Security.SecuritySafeCritical]
		internal static System.Drawing.Graphics CreateGraphics<T0>(T0 image, char key1, char key2) where T0 : System.Drawing.Image {
			return System.Drawing.Graphics.FromImage(image);
		}
		[System.Security.SecuritySafeCritical]
		internal static void LogMessage<T0>(T0 message, char key1, char key2) where T0 : class {
			CommandTarget.c((string)(object)message);
		}
		[System.Security.SecuritySafeCritical]
		internal static Flag ProcessRequest<T0, T1>(T1 host, T0 record, int key1, short key2) where T0 : ItemRecord where T1 : HostContext {
			return ((HostContext)host).v((ItemRecord)record);
		}
		[System.Security.SecuritySafeCritical]
		internal static bool IsReady3<T0>(T0 context, int key1, short key2) where T0 : Context2 {
			return context.j();
		}
		[System.Security.SecuritySafeCritical]
		internal static void DispatchCommand<T0, T1>(T1 listener, int index, T0 binding, char key1, short key2) where T0 : g.Binding where T1 : Listener {
			listener.l(index, (g.Binding)binding);
		}
	}
}
