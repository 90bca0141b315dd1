using System;
using System.Windows.Forms;
using g;
using y;

namespace Utilities {
	/// <summary>
	/// Settings page whose option controls each open the settings section matching the control's
	/// key when they change.
	/// </summary>
	internal class OptionsPage : PageBase {
		#region Fields

		private static readonly TextValue PageName;

		#endregion Fields


		#region Uncategorized

		internal HostContext HostForm;

		internal OptionsPage(Command command)
			: base(command) {
			}

		public override void OnInitialize(Builder builder) {
			// HostForm is set before base initialization so that anything the base or the
			// forwarded call reaches already sees a host.
			HostForm = this;
			base.OnInitialize(builder);
			var command = new Command();
			MainForm.ForwardCall<Command, HostContext>(this, ErrorCodes2.CodeB, command, 925, 936);
			Refresh();
			FormBase.aso = LookupException.ToFlag(true, 342, 343);
			DownloadForm.IsActive = (Flag)true;
			// Controls are bound last, after Refresh and the flag updates, so no change handler
			// fires against a half-initialized page.
			AddItems();
		}

		/// <summary>
		/// Binds ten keys, one per settings section, and their order matches the checks in
		/// GetSettingName.
		/// </summary>
		internal virtual void AddItems() {
			BindItem(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(1, 1, 847213517), '̵', '\u0344'));
			BindItem(ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109386232, typeof(RequestHelpers), 2, 9L), 'ŧ', 'Ė'));
			BindItem(ObjectConverters.CastEntry<string>(Downloader.DecodeString(1L, 4, 568810297), 'Ϻ', '\u038B'));
			BindItem(ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385622, typeof(ControlHost), 1, 13L), '˫', 'ʚ'));
			BindItem(ObjectConverters.CastEntry<string>(Downloader.DecodeString(1L, 6, 568809751), 'ʸ', 'ˉ'));
			BindItem(ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(2, 331856834, 7L, null), 'Ś', 'ī'));
			BindItem(ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(8, 1470444409, null), 'ɍ', 'ȼ'));
			BindItem((TextValue)ConnectionPolicy.BuildText(0, 4, 847213502));
			BindItem((TextValue)ResourceLoader3.DecodeString(1109385605, typeof(FlowHelpers), 0, 3L));
			BindItem((TextValue)Downloader.DecodeString(8L, 5, 568809728));
		}

		/// <summary>
		/// Each handler captures its own key, so a shared event method still knows which option
		/// changed.
		/// </summary>
		internal virtual void BindItem(TextValue item) {
			var handler = new ChangeHandler();
			handler.page = this;
			handler.key = item;
			object control = MainWindow2.FindByKey<PageBase, string>(this, DesignSurface.EntryComparer.ToStringKey<TextValue>(handler.key, 228, 182), 630, 'ȅ');
			// Controls that are not a MenuEntry, or were not found, are skipped, and their
			// changes open no section.
			if (control is MenuEntry) {
				((MenuEntry)control).SetHandler(new MenuEntry.MenuBinding(new EventHandler(handler.HandleChanged)));
			}
		}

		/// <summary>
		/// The name is ignored, so every option uses the same binding.
		/// </summary>
		private TypeBinding GetBinding(TextValue name) {
			return ServiceEndpoints.CacheBindingC;
		}

		/// <summary>
		/// Checks run in order and the first match wins. An unmatched name returns 0 rather than
		/// throwing.
		/// </summary>
		internal virtual int GetSettingName(TextValue name) {
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(name, ConnectionPolicy.BuildText(3, 12, 847213519), 694, 731), 'ǀ', 'Ǭ')) {
				return ResourceLoader4.XmlIds.settings_speedopt;
			}
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(name, ResourceLoader3.DecodeString(1109386235, typeof(FormBase), 1, 1L), 380, 273), '\u0085', '©')) {
				return ResourceLoader4.XmlIds.settings_autoretry;
			}
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(name, Downloader.DecodeString(15L, 7, 568810298), 485, 392), 'Ī', 'Ć')) {
				return ResourceLoader4.XmlIds.settings_webbrowser;
			}
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(name, ResourceLoader3.DecodeString(1109385617, typeof(RequestDispatcher), 6, 7L), 135, 234), '©', '\u0085')) {
				return ResourceLoader4.XmlIds.settings_download;
			}
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(name, Downloader.DecodeString(15L, 1, 568809744), 341, 312), 'ı', 'ĝ')) {
				return ResourceLoader4.XmlIds.settings_thumbnails;
			}
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(name, StringDecryptor.DecodeString(1, 331856833, 6L, null), 964, 937), 'Ŧ', 'Ŋ')) {
				return ResourceLoader4.XmlIds.settings_searchwebpages;
			}
			if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(name, ConfigStore.ResolveString(0, 1470444401, null), 367, 258), 'ȿ', 'ȓ')) {
				return ResourceLoader4.XmlIds.settings_notifications;
			}
			// The last three sections are matched through the key's own k call rather than the
			// shared flag check.
			if ((bool)name.ConvertTo((object)ConnectionPolicy.BuildText(3, 3, 847213501))) {
				return ResourceLoader4.XmlIds.settings_file;
			}
			if ((bool)name.ConvertTo((object)ResourceLoader3.DecodeString(1109385604, typeof(TransferHandler), 1, 8L))) {
				return ResourceLoader4.XmlIds.settings_service;
			}
			if ((bool)name.ConvertTo((object)Downloader.DecodeString(5L, 8, 568809741))) {
				return ResourceLoader4.XmlIds.settings_advanced;
			}
			return 0;
		}

		internal virtual void Refresh() {
		}

		[System.Security.SecuritySafeCritical]
		static OptionsPage() {
			// The resolver must be ready before PageName is resolved, which is why it is called
			// first.
			ResourceLoader4.InitializeResolver();
			PageName = ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(5, 1470443663, null), 'η', 'φ');
		}

		internal sealed class ChangeHandler {
			#region Fields

			public TextValue key;

			public OptionsPage page;

			#endregion Fields

			#region Uncategorized

			public ChangeHandler() {
			}

			internal void HandleChanged(object sender, System.EventArgs e) {
				// With an unmatched key the id is 0, and the command is still sent.
				int resourceId = this.page.GetSettingName(key);
				TypeBinding binding = this.page.GetBinding(key);
				// The command needs the host form and the binding, and its builder is filled
				// afterwards by command.c.
				var command = new Command(Helpers.ResolveItem<HostContext>(this.page.HostForm, 661, '˫'), binding);
				var builder = new Builder();
				ResponseHelper.ProcessSink<Builder, TextValue, IReadable>(builder, ObjectConverters.CastEntry<string>(Downloader.DecodeString(13L, 6, 568809933), 'Ú', '«'), StringTable.CastToRecord(resourceId, 'ˇ', '˿'), '̞', '͝');
				command.c(builder);
				// Dispatch goes through the host form, which is the page itself after
				// OnInitialize.
				this.page.HostForm.ts(command);
			}

			[System.Security.SecuritySafeCritical]
			static ChangeHandler() {
				ResourceLoader4.InitializeResolver();
			}

			#endregion Uncategorized
		}
		#endregion Uncategorized
	}
}
