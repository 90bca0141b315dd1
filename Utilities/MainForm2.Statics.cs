using System;
using System.IO;

namespace Utilities
{
    /// <summary>
    /// The program's settings readers and writers: each reads or writes one value of the shared
    /// settings store (EntryLoader.GetInstance). The keys are the program's own names; the
    /// section pages (xml/settings_*) show them; a missing value gives the default written here.
    /// </summary>
    internal static partial class MainForm2
    {
        private static bool Read(string key, bool fallback)
        {
            SettingsStore store = EntryLoader.GetInstance(null);
            return store == null ? fallback : (bool)store.ReadBool(key, (Flag)fallback);
        }

        private static int Read(string key, int fallback)
        {
            SettingsStore store = EntryLoader.GetInstance(null);
            if (store == null)
                return fallback;
            TextValue text = store.ReadString(key, (TextValue)fallback.ToString());
            return int.TryParse((string)text, out int value) ? value : fallback;
        }

        private static void Write(string key, bool value)
        {
            SettingsStore store = EntryLoader.GetInstance(null);
            if (store == null)
                return;
            SettingsStore.SettingsSnapshot record = store.CreateSnapshot();
            record.SetBool((TextValue)key, (Flag)value);
            record.Save();
        }

        private static void Write(string key, TextValue value)
        {
            SettingsStore store = EntryLoader.GetInstance(null);
            if (store == null)
                return;
            SettingsStore.SettingsSnapshot record = store.CreateSnapshot();
            record.SetString((TextValue)key, value);
            record.Save();
        }

        // Connections per download (written by DownloadViews.ApplyCountLimit).
        internal static int Connections(y.Context context) { return Read("connections", 4); }
        internal static void SetConnections(y.Context context, int count) { Write("connections", (TextValue)count.ToString()); }

        // Download folder (written with the folder chosen in DownloadDialog).
        internal static TextValue DownloadFolder(y.Context context)
        {
            SettingsStore store = EntryLoader.GetInstance(null);
            TextValue fallback = (TextValue)Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            return store == null ? fallback : store.ReadString("download_folder", fallback);
        }
        internal static void SetDownloadFolder(y.Context context, TextValue folder) { Write("download_folder", folder); }

        // Window shown (written by OnShown/OnHidden, Saver).
        internal static void SetWindowShown(y.Context context, Flag shown) { Write("window_shown", (bool)shown); }
        internal static Flag IsShown(y.Context context) { return (Flag)Read("window_shown", false); }

        // Start without the dialog (written with the answer to the start prompt).
        internal static void SetShowDialog(y.Context context, Flag value) { Write("show_dialog", (bool)value); }
        internal static Flag ShowDialog(y.Context context) { return (Flag)Read("show_dialog", true); }

        // Queue limits.
        internal static int MaxDownloads(y.Context context) { return Read("max_downloads", 3); }
        internal static int ToIndex(y.Context context) { return MaxDownloads(context); }
        internal static int MaxThreaded(y.Context context) { return Read("max_threaded", 2); }
        internal static int RetryLimit(y.Context context) { return Read("retry_limit", 5); }
        internal static Flag RetryFailed(y.Context context) { return (Flag)Read("retry_failed", true); }
        internal static Flag StopWhenIdle(y.Context context) { return (Flag)Read("stop_when_idle", true); }
        internal static Flag ReadFlag(y.Context context) { return (Flag)Read("save_queue", true); }
        internal static Flag TolerateFailedParts(y.Context context) { return (Flag)Read("tolerate_failed_parts", false); }

        // Modes (numbered choices of a list setting).
        internal static int GetMode(y.Context context) { return Read("close_mode", 1); }
        internal static int ExistingFileMode(y.Context context) { return Read("existing_file_mode", 1); }
        internal static int RenameMode(y.Context context) { return Read("rename_mode", 1); }
        internal static int SplitMode(y.Context context) { return Read("split_mode", 1); }
        internal static int ClickMode(y.Context context) { return Read("click_mode", 2); }
        internal static int IconScale(y.Context context) { return Read("icon_scale", 0); }
        internal static int TimeoutSeconds(y.Context context) { return Read("timeout_seconds", 30); }
        internal static int GetOrientation(y.Context context) { return Read("orientation", 0); }
        internal static int GetStatusCode(y.Context context) { return Read("status_icon", 2); }
        internal static int ReadStatusCount(y.Context context) { return Read("protocol_mode", 1); }

        // Switches.
        internal static Flag CloseAfterStart(y.Context context) { return (Flag)Read("close_after_start", false); }
        internal static Flag ProbeUrl(y.Context context) { return (Flag)Read("probe_url", true); }
        internal static Flag CustomTheme(y.Context context) { return (Flag)Read("custom_theme", false); }
        internal static Flag GetThemeFlag(y.Context context) { return (Flag)Read("status_theme", false); }
        internal static Flag GetOption(y.Context context) { return (Flag)Read("send_cookies", true); }
        internal static Flag OngoingNotice(y.Context context) { return (Flag)Read("ongoing_notice", true); }
        internal static Flag ShowNotice(y.Context context) { return (Flag)Read("show_notice", true); }
        internal static Flag ShowPreview(y.Context context) { return (Flag)Read("show_preview", true); }
        internal static Flag ToastOnFinish(y.Context context) { return (Flag)Read("toast_on_finish", true); }
        internal static Flag BufferedWrite(y.Context context) { return (Flag)Read("buffered_write", false); }
        internal static Flag KeepAwake(y.Context context) { return (Flag)Read("keep_awake", false); }
        internal static Flag NoCompression(y.Context context) { return (Flag)Read("no_compression", false); }
        internal static Flag SendKey(y.Context context) { return (Flag)Read("send_key", true); }
        internal static Flag IsActive(y.Context context) { return (Flag)Read("speed_in_title", true); }
        internal static Flag HasPendingChanges(y.Context context) { return (Flag)Read("snapshot_progress", false); }
        internal static Flag QueryHostFlag(y.Context context) { return (Flag)Read("show_file_row", true); }
        internal static Flag ReadAlignment(y.Context context) { return (Flag)Read("stop_on_part_error", false); }

        // Notices: alert, sound, vibrate; finished (Archive), running (Text), playing (Audio).
        internal static Flag NoticeAlert(y.Context context) { return (Flag)Read("notice_alert", true); }
        internal static Flag NoticeSound(y.Context context) { return (Flag)Read("notice_sound", false); }
        internal static Flag NoticeVibrate(y.Context context) { return (Flag)Read("notice_vibrate", false); }
        internal static Flag NoticeFinished(y.Context context) { return (Flag)Read("notice_finished", true); }
        internal static Flag NoticeRunning(y.Context context) { return (Flag)Read("notice_running", false); }
        internal static Flag NoticeAudio(y.Context context) { return (Flag)Read("notice_audio", true); }

        // State-change notices and scheduling.
        internal static Flag NotifyOnChange(y.Context context) { return (Flag)Read("notify_on_change", true); }
        internal static Flag IsAudioNoticeOff(y.Context context) { return (Flag)!Read("notice_audio", true); }
        internal static Flag IsArchiveNoticeOff(y.Context context) { return (Flag)!Read("notice_finished", true); }
        internal static Flag IsTextNoticeOff(y.Context context) { return (Flag)!Read("notice_running", false); }
        internal static Flag AutoScheduleEnabled(y.Context context) { return (Flag)Read("auto_schedule", false); }
        internal static Flag TimerEnabled(y.Context context) { return (Flag)Read("schedule_timer", false); }
    }
}
