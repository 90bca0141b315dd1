/*
 * Wraps library and platform calls for the rest of the program: a regex matcher that walks a match
 * collection with a cursor, int, long and float min/max/abs helpers, a table-driven string decoder
 * with a per-slot cache, small holder and exception types, and a tray notifier that shows a
 * balloon and later releases its icon on the UI thread. Several static helpers take two extra key
 * arguments and do their real work only when the keys XOR to a fixed value, otherwise returning a
 * fallback such as null, false, a default or one of the keys. RegexMatcher's text accessors depend
 * on NextMatch having returned true first.
 */
namespace App.Data {
	//This is a class wrapper for System.Text.RegularExpressions library.
	public class RegexMatcher {
		public StringValue Input;
		public System.Text.RegularExpressions.MatchCollection Matches;

		/// <summary>
		/// Advances the cursor and returns false once Index passes the last match (count - 1); with
		/// three matches the fourth call moves Index to 3 and returns false, so read GetGroup or
		/// GetMatchText only after a true result.
		/// </summary>
		public bool NextMatch() {
			Index += 1;
			if (Index > CustomFormatter.CountMatches<System.Text.RegularExpressions.MatchCollection>(
					Matches,
					419,
					496) - 1) {
				return false;
			}
			// The fetched match is discarded; only the cursor move above changes state.
			PathException.GetMatch<System.Text.RegularExpressions.MatchCollection>(
				Matches,
				Index,
				'\u030B',
				'\u0309');
			return true;
		}

		private StringValue pattern;

		//Returns the text of a single group of the current match. group is the number of the group to return.
		public StringValue GetGroup(int group) {
			// Groups are indexed by the caller's number, so 0 yields the whole match and 1 onward
			// the capture groups; the match read is the one at the current Index.
			return (StringValue)MatchGroupException.GetGroups<System.Text.RegularExpressions.Match>(
				PathException.GetMatch<System.Text.RegularExpressions.MatchCollection>(
					Matches,
					Index,
					'\u0320',
					'\u0322'),
				4,
				116)[group].ToString();
		}

		//Default index
		public int Index = -1;

		private StringPool.StateHolder state = new StringPool.StateHolder();//matching type.

		public RegexMatcher(StringValue input, StringValue pattern, int matchType) {
			this.Input = input;
			this.pattern = pattern;
			this.state.f = matchType;
			// This branch is checked first, so if DefaultWeight equals 0 the case-sensitive branch
			// below is never reached; any other matchType leaves Matches null.
			if(matchType == Descriptor.DefaultWeight) {
				this.Matches = Evaluator.MatchSet.FindMatches<string, string>((string)input, (string)pattern,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase,
					'\u00BA',
					243);
			} else if(matchType == 0) {
				// Unlike the branch above, this path passes no options, so matching is
				// case-sensitive.
				this.Matches = System.Text.RegularExpressions.Regex.Matches((string)input, (string)pattern);
			}
		}

		//Returns a single matched string
		public StringValue GetMatchText() {
			return (StringValue)MatchGroupException.GetGroups<System.Text.RegularExpressions.Match>(
				PathException.GetMatch<System.Text.RegularExpressions.MatchCollection>(
					Matches,
					Index,
					'\u0296',
					'\u0294'),
				884,
				772)[0].ToString();
		}

		[System.Security.SecuritySafeCritical]
		internal static void EnterLock<T0>(T0 target, ref bool lockTaken, char key1, char key2)
		{
			// The monitor is entered only when key1 XOR key2 equals 3; otherwise lockTaken is left
			// untouched.
			if ((key1 ^ key2) - 3 == 0)
			{
				System.Threading.Monitor.Enter((object)target, ref lockTaken);
			}
		}
	}

	public class MathUtil {

		public static int Min(int a, int b) {
			// Each MathUtil method forwards to a helper along with a fixed pair of key arguments
			// that the helper checks before computing.
			return LockedBuilder.Minimum(a, b, '\u0313', 851);
		}

		public static long Min(long a, long b) {
			return PortHelpers.MinOf(
					a,
					b,
					'\u00BA',
					'\u00E0');
		}

		public static int Max(int a, int b) {
			return Utilities.GetLarger(a, b, 284, 324);
		}

		public static long Max(long a, long b) {
			return Evaluator.ComputeMax(
					a,
					b,
					'\u0137',
					356);
		}

		public static int Abs(int a) {
			// AbsValue receives 266 and 256 here; their XOR is 10, which passes its check, so the
			// absolute value is returned rather than the key.
			return ObjectDisposer.AbsValue(
					a,
					266,
					'\u0100');
		}

		public static float Abs(float a) {
			return SyncDispatcher.AbsFloat(
					a,
					478,
					'\u01C9');
		}
	}

	public class BootstrapData {

		/// <summary>
		/// Data and Texts are static, so the decoded texts are produced once, when Texts is first
		/// touched.
		/// </summary>
		public static class ByteBank
		{
			internal static byte[] Data;

			public static class Texts
			{
				public static StringValue First = (StringValue)StringDecoder.DecodeString(7, null, 31, 626561739);
				public static StringValue Second = (StringValue)PlatformHelper.Decode(731645036, 3, 6);
			}
		}

		public class Options {
			public class Mode {
				public static readonly int Off = 0;
				public static readonly int On = 1;
			}
		}
		/// <summary>
		/// Mutable flag holder; it starts false.
		/// </summary>
		internal sealed class StateHolder
		{
			internal bool IsSet = false;
		}
	}

	public class CacheHolder
	{
		public CacheAccessor Accessor;

		public CacheAccessor GetAccessor() {
			return this.Accessor;
		}

		public void SetAccessor(CacheAccessor accessor) {
			Accessor = accessor;
		}

		[System.Security.SecuritySafeCritical]
		internal static string TrimText<T0>(T0 text, int key1, char key2) where T0 : class
		{
			// Trimming happens only when key1 XOR key2 equals 118; text must then be a string, as
			// the result of the as-cast is dereferenced.
			if ((key1 ^ key2) - 118 != 0)
			{
				return (string)null;
			}
			return (text as string).Trim();
		}

		[System.Security.SecuritySafeCritical]
		internal static System.DateTime GetDate(ref System.DateTime value, int key1, short key2)
		{
			if ((key1 ^ key2) - 53 != 0)
			{
				return default(System.DateTime);
			}
			// Date keeps the calendar day with the time of day set to midnight.
			return value.Date;
		}

		internal sealed class Message
		{
			internal string Text;
		}
	}

	public class Adapter : System.Exception
	{
		[System.Security.SecuritySafeCritical]
		internal static System.Type GetTypeOf<T0>(T0 value, int key1, short key2)
		{
			// On a failed key check the type of LookupKeyException is returned instead of the
			// value's runtime type.
			if ((key2 ^ key1) - 94 != 0)
			{
				return typeof(LookupKeyException);
			}
			return ((object)value).GetType();
		}

		[System.Security.SecuritySafeCritical]
		internal static string ConcatText<T0, T1>(
		  T1 first,
		  T0 second,
		  char key1,
		  short key2)
		  where T0 : class
		  where T1 : class
		{
			// Returns null unless key1 XOR key2 equals 72; both arguments are cast to string
			// before joining.
			if ((key1 ^ key2) - 72 != 0)
			{
				return null;
			}
			return string.Concat((string)(object)first, (string)(object)second);
		}
	}

	public class ObjectDisposer : oo {
		private AddKeyException.ReadState state;

		public bool IsSupported()
		{
			return true;
		}

		[System.Security.SecuritySafeCritical]
		internal static void i<T0>(T0 value, int key1, int key2)
		{
			((System.IDisposable)(object)value).Dispose();
		}

		public int GetOffset() {
			return state.Offset;
		}

		public ObjectDisposer() {
			// A fresh state is marked finished at construction, so GetOffset reads the offset of a
			// state that starts out finished.
			state = new AddKeyException.ReadState();
			bool b = true;
			state.Finished = b;
		}

		[System.Security.SecuritySafeCritical]
		internal static int AbsValue(int value, int key1, char key2)
		{
			if ((key1 ^ key2) - 10 != 0)
			{
				// On a failed key check the first key itself is returned, not the absolute value.
				return key1;
			}
			return System.Math.Abs(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void PulseLock<T0>(T0 target, short key1, int key2)
		{
			if ((key1 ^ key2) - 16 == 0)
			{
				// Pulse is issued only when the keys XOR to 16; the caller must already hold
				// target's monitor.
				System.Threading.Monitor.Pulse((object)target);
			}
		}
	}

	public class MessageException : System.Exception
	{
		private CacheHolder.Message details = new CacheHolder.Message();

		public MessageException(string message) : base(message) {
			this.details.Text = message;
		}

		public MessageException() {
		}
	}

	public class PlatformHelper : System.Exception
	{
		private static readonly char[] key;
		private static readonly char[] data;
		private static readonly string[] cache;

		internal static string Decode(int code, int shift, int reserved)
		{
			// The code and shift are folded into a start position in data; the characters at
			// position and position + 2, XORed, pick the cache slot, so repeat calls for the same
			// entry return the cached string.
			int position = (code ^ 731645050) ^ shift;
			char[] chars = data;
			int slot = chars[position];
			slot = chars[position + 2] ^ slot;
			string result = cache[slot];
			if (result != null)
			{
				return result;
			}
			char[] mask = key;
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			char seed = chars[position];
			// The first character is the seed; the second, XORed with it, is a header that encodes
			// the length.
			int header = chars[position + 1] ^ seed;
			position += 3;
			// Length joins the header's low 5 bits with bits 6 and up shifted down by one; for a
			// header of 69 that is 5 + 32 = 37. Bit 5 set means one more character follows and is
			// appended as the low 15 bits.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
			{
				length = length << 15 | chars[position++] ^ seed;
			}
			int maskLength = mask.Length;
			for (int index = 1; index <= length; index++)
			{
				// Characters are read from the end of the entry toward its start and each is XORed
				// with the seed and a key character chosen by a rotating index.
				builder.Append((char)(seed ^ chars[position + length - index] ^ mask[(index + position + 17) % maskLength]));
			}
			result = builder.ToString();
			cache[slot] = result;
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.PlatformID m<T0>(T0 system, int key1, int key2) where T0 : class
		{
			return ((System.OperatingSystem)(object)system).Platform;
		}

		[System.Security.SecuritySafeCritical]
		internal static long ParseLong<T0>(T0 text, char key1, int key2) where T0 : class
		{
			// Returns 1 rather than a parsed value when the keys do not XOR to 18.
			long result = 1L;
			if ((key2 ^ key1) - 18 == 0)
			{
				result = long.Parse((string)(object)text);
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Globalization.RegionInfo GetCurrentRegion(int key1, int key2)
		{
			if ((key1 ^ key2) - 85 != 0)
			{
				return (System.Globalization.RegionInfo)null;
			}
			return System.Globalization.RegionInfo.CurrentRegion;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsWritable<T0>(T0 stream, int key1, char key2) where T0 : System.IO.Stream
		{
			if ((key2 ^ key1) - 70 != 0)
			{
				return false;
			}
			return stream.CanWrite;
		}

		static PlatformHelper()
		{
			data = new char[] {
				'㜝', '㜜', '㜝', 'ᜲ', '\uF2D1', '\uF2D2', '\uF2D0', '\uFB35', '왖', '\uE834',
				'\uFA74', '\uFA7C', '\uFA76', '퇹', '\uDA4E', 'ퟖ', '\uF3D5', '캽', '\uE0C2', '\uE66F',
				'칱', '᥀', '᥌', '\u1943', '㥌', '㓛', 'Ⴥ', 'ⶴ', 'Ϛ', 'Ճ',
				'ⵘ', '㋝', '㥙', '㓅', 'Ⴭ', 'ⶾ', '渲', '渰', '渶', '嫛',
				'璢', 'ლ', 'ბ', 'ჟ', '\u0CD7', 'Ⓠ', '㭂', 'ヅ', '㵓', 'ᥐ',
				'\u242F', '\u0A56', '\u0CD4', 'Ⓚ', '㭊', '\uF211', '\uF215', '\uF217', '옯', '\uD9B0',
				'툲', '\uDFE9', 'ꦂ', 'ꦃ', 'ꦅ', 'ꀚ', 'ﶱ', 'ﶶ', 'ﶹ', '\uDDD7',
				'퀃', '\uF410', '쥹', '\uE715', '\uE183', '즻', '鵷', '鵰', '鵾', '\uA95A',
				'뛞', '뵛', '냕', '铝', 'ꦢ', '蟱'
			};
			key = new char[] { 'ᱚ', '᫅', '㒺', 'ৄ', 'ⷖ', '⁉', '⯑', '㑙' };
			// Ten slots, so slot values computed in Decode must fall in 0 to 9.
			cache = new string[10];
		}
	}

	public class Notice
	{
		public object Payload;
		public Factory Origin;
		public TextValue Text;
		public int Status;
		public int Priority;
		public static int Initial;
		public static int Lower;
		public static int Floor;
		public static int Increment;
		public static int Margin;
		public static int Padding;
		public static int Shift;
		public int First;
		public int Second;
		public int Third;
		public long Timestamp;
		public int Code;

		public void Configure(SubscriptionHub hub, TextValue text, TextValue detail, Factory factory)
		{
		}

		//One method to create an instance of the class
		public Notice(int code, TextValue text, long timestamp)
		{
			Code = code;
			Text = text;
			Timestamp = timestamp;
		}

		public Notice()
		{
		}

		/// <summary>
		/// Increment is the only shared value that starts non-zero.
		/// </summary>
		static Notice()
		{
			Notice.Initial = 0;
			Notice.Lower = 0;
			Notice.Floor = 0;
			Notice.Increment = 1;
			Notice.Margin = 0;
			Notice.Padding = 0;
			Notice.Shift = 0;
		}
	}

	public class TrayNotifier
	{
		public void ShowNotice(int code, Notice notice)
		{
			object info = null;
			try
			{
				// If the reader throws an Adapter exception it is observed and info stays null, so
				// the balloon is shown without a title.
				info = context.AppConfig.CreateReader().Create((StringValue)context.AppConfig.GetName(), (object)StubProvider.FirstState);
			}
			catch (Adapter ex)
			{
				ObjectExtensions.ObserveException(ex);
			}
			Show(info as BuildInfo, notice, ConversionHelper.ConcatValues<object>((object)code, 289, 290));
		}

		private Utilities.TrayContext context = new Utilities.TrayContext();

		public TrayNotifier(SubscriptionHub hub)
		{
			SubscriptionHub obj = hub;
			this.context.AppConfig = obj;
		}

		private void Show(BuildInfo info, Notice notice, string text)
		{
			object path = FileDataStore.BuildPath(notice.Code);
			// A null info, or one that is not a BuildInfo, leads to a null title, which
			// ShowBalloon skips.
			ShowBalloon(info == null ? null : (string)info.Channel, (string)notice.Text, (string)path);
		}

		private void ShowBalloon(string title, string text, string iconPath)
		{
			// An existing icon is released on the UI thread before a new one replaces the field.
			if (this.context.TrayIcon != null)
			{
				WorkerThread.InvokeOnUi(new System.Action(ReleaseCurrentIcon));
			}
			this.context.TrayIcon = new System.Windows.Forms.NotifyIcon();
			UriPartReader.j<System.Windows.Forms.NotifyIcon>(this.context.TrayIcon, true, '\u0388', '\u03F3');
			// Title and text are applied only when non-null, so either may be left unset.
			if (title != null)
			{
				StreamWrapper2.h<System.Windows.Forms.NotifyIcon, string>(this.context.TrayIcon, title, 673, '\u02A9');
			}
			if (text != null)
			{
				Counter.r<System.Windows.Forms.NotifyIcon, string>(this.context.TrayIcon, text, 618, 571);
			}
			// The icon file path is the data directory joined directly with the session id, with
			// no separator added.
			StringValue iconFile = (StringValue)Adapter.ConcatText<string, string>(FileDataStore.DataDirectory, Logger.SessionId, '\u03B0', 1016);
			SettingsStore2.k<System.Windows.Forms.NotifyIcon, System.Drawing.Icon>(this.context.TrayIcon, Utilities.LoadIcon<string>((string)iconFile, '[', '\u001A'), 250, 134);
			this.context.TrayIcon.ShowBalloonTip(5000);
			// The icon is released later by ExpireIcon; the delay passed is 6000, longer than the
			// 5000 ms balloon timeout.
			new SyncDispatcher(Flag2.CreateEnabled()).ScheduleDelayed(new System.Action(ExpireIcon), 6000L);
		}

		public void Hide()
		{
			if (this.context.TrayIcon != null)
			{
				WorkerThread.InvokeOnUi(new System.Action(HideIcon));
			}
		}

		public void Dismiss(int reason)
		{
			if (this.context.TrayIcon != null)
			{
				WorkerThread.InvokeOnUi(new System.Action(CloseIcon));
			}
		}

		public static void Report(string title, string text, bool flag, int code, string detail)
		{
		}

		public static bool IsSupported()
		{
			return true;
		}

		public static bool Enabled = true;

		private void ReleaseCurrentIcon()
		{
			// Every release handler swallows any exception, so a failure to release leaves the
			// icon in place without surfacing an error.
			try
			{
				StreamWrapper2.ReleaseComponent<System.ComponentModel.Component>(context.TrayIcon, 84, '\u0010');
			}
			catch (System.Exception)
			{
			}
		}

		private void ExpireIcon()
		{
			try
			{
				StreamWrapper2.ReleaseComponent<System.ComponentModel.Component>(context.TrayIcon, 243, '\u00B7');
			}
			catch (System.Exception)
			{
			}
		}

		private void HideIcon()
		{
			try
			{
				StreamWrapper2.ReleaseComponent<System.ComponentModel.Component>(context.TrayIcon, 980, '\u0390');
			}
			catch (System.Exception)
			{
			}
		}

		private void CloseIcon()
		{
			try
			{
				StreamWrapper2.ReleaseComponent<System.ComponentModel.Component>(context.TrayIcon, 445, '\u01F9');
			}
			catch (System.Exception) {
			}
		}
	}

	public class MessageFormatter
	{
		public string Text;

		public virtual string Format(object value)
		{
			return string.Format(
				PathException.JoinStrings<string, string, string>(
					StringDecoder.DecodeString(3, null, 31, 626561733),
					Text,
					StringPool.LookupString(8, 7, 1438388471),
					603,
					594),
				value);
		}
	}
}
